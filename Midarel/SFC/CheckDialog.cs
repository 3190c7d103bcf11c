using System;
using System.Windows.Forms;

namespace Midarel.SFC
{
    /// <summary>
    /// 処理の完了を知らせ、続けて行う処理をチェック ボックスで選ばせるダイアログです。
    /// </summary>
    /// <remarks>
    /// NotificationMessage（知らせる内容）と ProcessMessage（続けて行う処理。チェック ボックスの文字列）を表示し、
    /// [OK] で閉じたときにチェックされていれば IsExecute が true になります。
    /// </remarks>
    public partial class CheckDialog : BaseWindow
    {
        #region プロパティ

        /// <summary>
        /// 知らせる内容を取得または設定します。
        /// </summary>
        public string NotificationMessage { get; set; }

        /// <summary>
        /// 続けて行う処理（チェック ボックスの文字列）を取得または設定します。
        /// </summary>
        public string ProcessMessage { get; set; }

        /// <summary>
        /// 続けて処理を行うか（[OK] で閉じたときにチェックされていたか）を取得します。
        /// </summary>
        public bool IsExecute { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// CheckDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public CheckDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 知らせる内容と続けて行う処理を表示します。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.IconPictureBox.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            this.NotificationMessageLabel.Text = this.NotificationMessage;
            this.ProcessCheckBox.Text = this.ProcessMessage;
            this.ProcessCheckBox.Visible = !string.IsNullOrEmpty(this.ProcessMessage);
        }

        /// <summary>
        /// [OK] ボタンでチェックの状態を確定して閉じます。
        /// </summary>
        private void OKActionButton_Click(object sender, EventArgs e)
        {
            this.IsExecute = this.ProcessCheckBox.Visible && this.ProcessCheckBox.Checked;
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
