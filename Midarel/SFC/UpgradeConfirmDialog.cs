using System;
using System.IO;
using System.Windows.Forms;
using Midarel.Entity;

namespace Midarel.SFC
{
    /// <summary>
    /// アップグレード（OS 更新）のファイルのフォルダーを選ばせ、その版を表示して実行を確かめるダイアログです。
    /// </summary>
    /// <remarks>
    /// フォルダーには版のファイル（version.txt）、更新前にバックアップするフォルダーの一覧（backup.txt）と、
    /// 書き込むファイルの一覧（アップグレードは upgrade.txt、OS 更新は os_upgrade.txt）が要り、[OK] はそれが揃うときだけ閉じます。
    /// もう一方のパターンでのアップグレードは、機種が許すときだけ選べます。
    /// </remarks>
    public partial class UpgradeConfirmDialog : BaseWindow
    {
        #region 定数

        /// <summary>
        /// 更新のファイルの版のファイル名です。
        /// </summary>
        private const string VersionFileName = "version.txt";

        /// <summary>
        /// 更新前にバックアップするフォルダーの一覧のファイル名です。
        /// </summary>
        private const string BackupListFileName = "backup.txt";

        /// <summary>
        /// アップグレードで書き込むファイルの一覧のファイル名です。
        /// </summary>
        private const string UpgradeListFileName = "upgrade.txt";

        /// <summary>
        /// OS 更新で書き込むファイルの一覧のファイル名です。
        /// </summary>
        private const string OsUpgradeListFileName = "os_upgrade.txt";

        #endregion

        #region プロパティ

        /// <summary>
        /// もう一方のパターンでアップグレードできるかを取得または設定します。
        /// </summary>
        public bool CanUpgradeOther { get; set; }

        /// <summary>
        /// OS 更新（os_upgrade.txt の一覧で書き込む）かを取得または設定します。
        /// </summary>
        public bool EnableOsUpgrade { get; set; }

        /// <summary>
        /// 更新のファイルのフォルダーを取得します。
        /// </summary>
        public string UpgradeDirectory { get; private set; } = string.Empty;

        /// <summary>
        /// もう一方のパターンでアップグレードするかを取得します。
        /// </summary>
        public bool ExecuteOtherPattern { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// UpgradeConfirmDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public UpgradeConfirmDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// もう一方のパターンの選択を、選べるときだけ表示します。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.OtherPatternCheckBox.Visible = this.CanUpgradeOther && !this.EnableOsUpgrade;
            this.VersionLabel.Text = string.Empty;
        }

        /// <summary>
        /// [参照] ボタンで更新のファイルのフォルダーを選ばせます。
        /// </summary>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    dialog.Description = this.GetMessage(MessageID.SelectUpgradeFolder);
                    dialog.SelectedPath = this.UpgradeDirectoryTextBox.Text;
                    dialog.ShowNewFolderButton = false;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.UpgradeDirectoryTextBox.Text = dialog.SelectedPath;
                    }
                }
            });
        }

        /// <summary>
        /// フォルダーが変わったら、その更新のファイルの版を表示します（版のファイルがなければ何も表示しません）。
        /// </summary>
        private void UpgradeDirectoryTextBox_TextChanged(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                var versionFile = Path.Combine(this.UpgradeDirectoryTextBox.Text, VersionFileName);
                if (!System.IO.File.Exists(versionFile))
                {
                    this.VersionLabel.Text = string.Empty;
                    return;
                }

                var version = new ServerEntity(string.Empty);
                version.SetRomInformation(System.IO.File.ReadAllText(versionFile));
                this.VersionLabel.Text = this.GetMessage(MessageID.SoftwareVersion, version.Version, version.WebVersion, version.Release);
            });
        }

        /// <summary>
        /// [OK] ボタンで、フォルダーに更新のファイルが揃っていれば選択を確定して閉じます。
        /// </summary>
        private void OKActionButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                var directory = this.UpgradeDirectoryTextBox.Text;
                foreach (var name in new[] { VersionFileName, BackupListFileName, this.EnableOsUpgrade ? OsUpgradeListFileName : UpgradeListFileName })
                {
                    if (!System.IO.File.Exists(Path.Combine(directory, name)))
                    {
                        throw new ApplicationException(this.GetMessage(MessageID.NoUpgradeFileInFolder, name));
                    }
                }

                this.UpgradeDirectory = directory;
                this.ExecuteOtherPattern = this.OtherPatternCheckBox.Visible && this.OtherPatternCheckBox.Checked;
                this.DialogResult = DialogResult.OK;
            });
        }

        #endregion
    }
}
