using System;
using System.Windows.Forms;

namespace Midarel.SFC
{
    /// <summary>
    /// 役割（機密モードのレベル）を切り替えるパスワードを入力するダイアログです。
    /// </summary>
    /// <remarks>
    /// 役割のパスワード（照合する値）はこのプログラムのソースにもデータ ファイルにも含まれていないため、
    /// どの入力も一致しないと知らせ、機密モードのレベル (Parameter.SecretModeLevel) は変えません。
    /// ダイアログは [キャンセル] で DialogResult.Cancel を返して閉じます。照合を省く手段はありません。
    /// </remarks>
    public partial class PasswordDialog : BaseWindow
    {
        #region コンストラクタ

        /// <summary>
        /// PasswordDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public PasswordDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            PasswordTextBox.Clear();
            OKButton.Enabled = false;
        }

        #endregion

        #region イベント

        /// <summary>
        /// パスワードが変わったときに発生します。入力があるときだけ [OK] を押せます。
        /// </summary>
        private void PasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            OKButton.Enabled = PasswordTextBox.TextLength > 0;
        }

        /// <summary>
        /// [OK] ボタンがクリックされたときに発生します。
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            TryAction(() =>
            {
                // 照合する役割のパスワードがないため、入力は一致しない。役割はそのままで、入力し直すか取り消す
                ShowMessage(MessageID.PasswordMismatch, MessageBoxIcon.Exclamation);
                PasswordTextBox.Clear();
                PasswordTextBox.Focus();
            });
        }

        #endregion
    }
}
