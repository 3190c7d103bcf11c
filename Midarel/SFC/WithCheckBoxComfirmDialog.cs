using System;
using System.Drawing;
using System.Windows.Forms;

namespace Midarel.SFC
{
    /// <summary>
    /// 確認のメッセージに、あわせて行う処理のチェック ボックスを添えた、[OK]・[キャンセル] の確認ダイアログです。
    /// </summary>
    /// <remarks>
    /// NotificationMessage（確認の内容）を MessageIcon のアイコンと表示し、ProcessMessage をチェック ボックスの文字列にします。
    /// [OK] で閉じたときにチェックされていれば IsExecute が true になります。[キャンセル] のときは false です。
    /// </remarks>
    public partial class WithCheckBoxComfirmDialog : BaseWindow
    {
        #region プロパティ

        /// <summary>
        /// 確認の内容を取得または設定します。
        /// </summary>
        public string NotificationMessage { get; set; }

        /// <summary>
        /// あわせて行う処理（チェック ボックスの文字列）を取得または設定します。
        /// </summary>
        public string ProcessMessage { get; set; }

        /// <summary>
        /// 表示するアイコンを取得または設定します。既定は質問のアイコンです。
        /// </summary>
        public MessageBoxIcon MessageIcon { get; set; } = MessageBoxIcon.Question;

        /// <summary>
        /// あわせて処理を行うか（[OK] で閉じたときにチェックされていたか）を取得します。
        /// </summary>
        public bool IsExecute { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// WithCheckBoxComfirmDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WithCheckBoxComfirmDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 確認の内容、アイコン、あわせて行う処理を表示します。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            Icon icon = GetSystemIcon(this.MessageIcon);
            this.IconPictureBox.Image = icon != null ? icon.ToBitmap() : null;
            this.IconPictureBox.Visible = icon != null;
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

        /// <summary>
        /// [キャンセル] ボタンで処理を行わずに閉じます。
        /// </summary>
        private void CancelActionButton_Click(object sender, EventArgs e)
        {
            this.IsExecute = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// メッセージ ボックスのアイコンに対応するシステムのアイコンを取得します。
        /// </summary>
        /// <param name="icon">メッセージ ボックスのアイコン</param>
        /// <returns>システムのアイコン。None の場合は null。</returns>
        private static Icon GetSystemIcon(MessageBoxIcon icon)
        {
            // Asterisk と Information、Exclamation と Warning、Hand と Error と Stop は同じ値
            switch (icon)
            {
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                default:
                    return null;
            }
        }

        #endregion
    }
}
