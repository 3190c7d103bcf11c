using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Midarel.SFC
{
    /// <summary>
    /// 製品名とバージョンを表示するウィンドウです。起動時のスプラッシュと、バージョン情報のダイアログを兼ねます。
    /// </summary>
    /// <remarks>
    /// スプラッシュ: ShowSplash で指定した型のウィンドウを別のスレッドに枠なしで表示し、CloseSplash で閉じます。
    /// バージョン情報: ShowDialog で表示します。CanRollChange が true のときは、SetClickableRange で決めた範囲を
    /// クリックすると役割の切り替えのダイアログ (RollDialog) を開き、それが OK を返したら DialogResult.OK で閉じます。
    /// </remarks>
    public partial class SplashWindow : BaseWindow
    {
        #region メンバ変数

        /// <summary>
        /// スプラッシュとして表示しているウィンドウです。
        /// </summary>
        private Form _splash;

        /// <summary>
        /// スプラッシュを表示しているスレッドです。
        /// </summary>
        private Thread _splashThread;

        /// <summary>
        /// スプラッシュが表示された（またはスレッドが終わった）ことを知らせるイベントです。
        /// </summary>
        private ManualResetEvent _splashShown;

        /// <summary>
        /// 役割の切り替えのダイアログを開く、クリックできる範囲（クライアント座標）です。
        /// </summary>
        private Rectangle _clickableRange = Rectangle.Empty;

        #endregion

        #region プロパティ

        /// <summary>
        /// 役割（機密モードのレベル）を切り替えられるかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool CanRollChange { get; set; }

        /// <summary>
        /// 役割を切り替えるときに開くダイアログを取得または設定します。このウィンドウを閉じるときに破棄します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PasswordDialog RollDialog { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// SplashWindow クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SplashWindow()
        {
            InitializeComponent();

            // クリックできる範囲は子コントロールの上にもあるため、すべてのコントロールのクリックを受ける
            MouseClick += Window_MouseClick;
            foreach (Control control in Controls)
            {
                control.MouseClick += Window_MouseClick;
            }
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            ProductNameLabel.Text = Application.ProductName;
            VersionLabel.Text = string.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
        }

        /// <summary>
        /// 役割の切り替えのダイアログを開く、クリックできる範囲を設定します。範囲はロゴの表示領域です。
        /// </summary>
        public void SetClickableRange()
        {
            _clickableRange = LogoPictureBox.Bounds;
        }

        /// <summary>
        /// 指定した型のウィンドウをスプラッシュとして別のスレッドに表示します。表示されるまで戻りません。
        /// </summary>
        /// <param name="type">表示するウィンドウの型（Form の派生クラス）</param>
        public void ShowSplash(Type type)
        {
            // 表示中のスプラッシュは閉じてから表示し直す
            CloseSplash();

            // The event is set again when the thread ends, so it is disposed only after the join in CloseSplash.
            var shown = new ManualResetEvent(false);
            _splashShown = shown;
            _splashThread = new Thread(() =>
            {
                _splash = (Form)Activator.CreateInstance(type);
                (_splash as SplashWindow)?.ChangeToSplash();
                _splash.Shown += (s, e) => shown.Set();
                // Closing the splash ends this thread's message loop; a window that fails to
                // open must still release the waiting caller.
                try
                {
                    Application.Run(_splash);
                }
                finally
                {
                    shown.Set();
                }
            });
            _splashThread.SetApartmentState(ApartmentState.STA);
            _splashThread.IsBackground = true;
            _splashThread.Start();
            shown.WaitOne();
        }

        /// <summary>
        /// ShowSplash で表示したスプラッシュを閉じます。スプラッシュのスレッドが終わるまで戻りません。
        /// </summary>
        public void CloseSplash()
        {
            if (_splashThread == null)
            {
                return;
            }

            if (_splash != null && _splash.IsHandleCreated && !_splash.IsDisposed)
            {
                _splash.BeginInvoke(new Action(_splash.Close));
            }
            _splashThread.Join();
            _splash?.Dispose();
            _splashShown.Dispose();
            _splash = null;
            _splashShown = null;
            _splashThread = null;
        }

        /// <summary>
        /// このウィンドウをスプラッシュの表示（枠なし、閉じるボタンなし、画面の中央に最前面）にします。
        /// </summary>
        private void ChangeToSplash()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            CloseButton1.Visible = false;
        }

        #endregion

        #region イベント

        /// <summary>
        /// ウィンドウまたはその子コントロールがクリックされたときに発生します。
        /// </summary>
        private void Window_MouseClick(object sender, MouseEventArgs e)
        {
            if (!CanRollChange || RollDialog == null)
            {
                return;
            }

            // クリックした位置をこのウィンドウのクライアント座標にして、範囲の内側かを見る
            var point = PointToClient(((Control)sender).PointToScreen(e.Location));
            if (!_clickableRange.Contains(point))
            {
                return;
            }

            TryAction(() =>
            {
                if (RollDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // 役割が変わったことを呼び出し側に知らせる
                    DialogResult = DialogResult.OK;
                }
            });
        }

        /// <summary>
        /// Form.FormClosed イベントを発生させます。役割の切り替えのダイアログを破棄します。
        /// </summary>
        /// <param name="e">イベント データ</param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            RollDialog?.Dispose();
        }

        #endregion
    }
}
