using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Midarel.SFC.Utilities;

namespace Midarel.SFC
{
    /// <summary>
    /// リストアするバックアップのフォルダーと、トレンドもリストアするかを選ばせるダイアログです。
    /// </summary>
    /// <remarks>
    /// フォルダーはコントローラーのバックアップ（backup.tar）のあるフォルダーで、[OK] はそれがあるときだけ閉じます。
    /// トレンドの選択は、システムにトレンドのファイルを持つ機種があるときだけ表示します。
    /// </remarks>
    public partial class RestoreConfirmDialog : BaseWindow
    {
        #region 定数

        /// <summary>
        /// バックアップのファイル名（初期化ツールのバックアップがフォルダーに受け取るファイル）です。
        /// </summary>
        private const string BackupFileName = "backup.tar";

        #endregion

        #region プロパティ

        /// <summary>
        /// リストアするコントローラーのシステムを取得または設定します。
        /// </summary>
        public SystemTypes SystemType { get; set; }

        /// <summary>
        /// トレンドもリストアするかを取得します。
        /// </summary>
        public bool RestoreTrend { get; private set; }

        /// <summary>
        /// リストアするバックアップのフォルダーを取得します。
        /// </summary>
        public string RestoreDirectory { get; private set; } = string.Empty;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// RestoreConfirmDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public RestoreConfirmDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// フォルダーの初期値（バックアップの既定のフォルダー）とトレンドの選択を表示します。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.RestoreDirectoryTextBox.Text = AppUtility.GetDefaultBackupPath();
            this.RestoreTrendCheckBox.Visible = this.Parameter.SystemModelNameEntity
                .GetCorrespondenceModelCollection(this.SystemType, this.IsSecretMode)
                .Any(x => x.DefaultSetting.TrendFileEnabled);
        }

        /// <summary>
        /// [参照] ボタンでバックアップのフォルダーを選ばせます。
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    dialog.Description = this.GetMessage(MessageID.SelectBackupFolder);
                    dialog.SelectedPath = this.RestoreDirectoryTextBox.Text;
                    dialog.ShowNewFolderButton = false;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.RestoreDirectoryTextBox.Text = dialog.SelectedPath;
                    }
                }
            });
        }

        /// <summary>
        /// [OK] ボタンで、フォルダーにバックアップがあれば選択を確定して閉じます。
        /// </summary>
        private void OKActionButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                var directory = this.RestoreDirectoryTextBox.Text;
                if (!System.IO.File.Exists(Path.Combine(directory, BackupFileName)))
                {
                    throw new ApplicationException(this.GetMessage(MessageID.NoBackupInFolder, BackupFileName));
                }

                this.RestoreDirectory = directory;
                this.RestoreTrend = this.RestoreTrendCheckBox.Visible && this.RestoreTrendCheckBox.Checked;
                this.DialogResult = DialogResult.OK;
            });
        }

        #endregion
    }
}
