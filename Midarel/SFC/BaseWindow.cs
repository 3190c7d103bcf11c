/*
 * Base form for the SFC windows. The constructor loads the message resource and builds the
 * message, control, position and status bar managers around one shared control list. At load time
 * the form fills that list, applies display strings and fonts, restores and clamps its position,
 * and then calls the Initialize override. The list stays empty until LoadResource runs, so
 * anything that relies on control mappings works only from OnLoad onward. When the window closes,
 * its position is saved if SavePosition is true. TryAction and the Show methods give derived
 * windows one way to run work, reporting ApplicationException as a warning and other exceptions as
 * logged errors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.Serialization;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using Trace = Midarel.Common.Trace;

namespace Midarel.SFC
{
    /// <summary>
    /// SFC のすべてのウィンドウの基底クラスです。
    /// </summary>
    /// <remarks>
    /// 共有のパラメータ、メッセージ・コントロール・位置の管理クラス、ステータスバーを持ちます。
    /// メッセージ リソースは現在の言語のもの（構成ファイルのキー Message、言語のフォルダー）をコンストラクタで読み込みます。
    /// 読み込み時 (OnLoad) にリソースとスタイルを適用し、位置を復元して画面内に収めてから Initialize を呼び出します。
    /// SavePosition が true のときは、閉じたときに位置を保存します。
    /// </remarks>
    public partial class BaseWindow : Form
    {
        #region 定数

        /// <summary>
        /// メッセージ リソースのファイルを示す構成ファイルのキーです。
        /// </summary>
        private const string MessageResourceKey = "Message";

        /// <summary>
        /// スタイルのファイルを示す構成ファイルのキーです。
        /// </summary>
        private const string StyleKey = "Style";

        /// <summary>
        /// 閉じるボタンを無効にするウィンドウ クラスのスタイル (CS_NOCLOSE) です。
        /// </summary>
        private const int ClassStyleNoClose = 0x200;

        /// <summary>
        /// 機密モードの最上位のレベルです。
        /// </summary>
        private static readonly SecretModeLevel MaxSecretModeLevel = Enum.GetValues(typeof(SecretModeLevel)).Cast<SecretModeLevel>().Max();

        #endregion

        #region メンバ変数

        /// <summary>
        /// 管理クラスが扱う、このウィンドウとそのコントロールです。LoadResource で作り直します。
        /// </summary>
        private readonly ControlMappingCollection _controls = new ControlMappingCollection();

        /// <summary>
        /// ステータスバーに説明を表示する管理クラスです。
        /// </summary>
        private readonly StatusStripManager _statusStripManager;

        /// <summary>
        /// Backing value for CloseBox. CreateParams reads it each time the window handle is
        /// created, and it starts true so the close button is enabled.
        /// </summary>
        private bool _closeBox = true;

        #endregion

        #region プロパティ

        /// <summary>
        /// 共有のパラメータ（プロジェクトの情報、機種の情報、機密モードのレベル）を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Parameter Parameter { get; set; }

        /// <summary>
        /// メッセージの管理クラスを取得します。
        /// </summary>
        [Browsable(false)]
        public MessageManager MessageManager { get; }

        /// <summary>
        /// コントロールの表示文字列の管理クラスを取得します。
        /// </summary>
        [Browsable(false)]
        public ControlManager ControlManager { get; }

        /// <summary>
        /// ウィンドウの位置の管理クラスを取得します。
        /// </summary>
        [Browsable(false)]
        public PositionManager PositionManager { get; }

        /// <summary>
        /// ウィンドウの位置を保存するかどうかを取得または設定します。
        /// </summary>
        /// <value>true: 読み込み時に前回の位置を復元し、閉じたときに保存する。</value>
        [DefaultValue(true)]
        public bool SavePosition { get; set; } = true;

        /// <summary>
        /// タイトルバーの閉じるボタンを有効にするかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public bool CloseBox
        {
            get { return this._closeBox; }
            set
            {
                this._closeBox = value;
                // ウィンドウ クラスのスタイルはハンドル作成時に決まるため、作成後はハンドルを作り直す
                if (this.IsHandleCreated)
                {
                    // RecreateHandle destroys and recreates the window, which calls CreateParams
                    // again and so adds or drops CS_NOCLOSE. Before the handle exists, the stored
                    // value is simply used when the handle is first created.
                    this.RecreateHandle();
                }
            }
        }

        /// <summary>
        /// 機密モードかどうかを取得します。
        /// </summary>
        protected bool IsSecretMode
        {
            // Without a Parameter the window counts as normal mode, so IsNormalMode is then true.
            get { return this.Parameter != null && this.Parameter.SecretMode; }
        }

        /// <summary>
        /// 通常モード（機密モードでない）かどうかを取得します。
        /// </summary>
        protected bool IsNormalMode
        {
            get { return !this.IsSecretMode; }
        }

        /// <summary>
        /// 機密モードが最上位のレベルかどうかを取得します。
        /// </summary>
        protected bool IsSecretMaxLavel
        {
            // MaxSecretModeLevel is the largest defined SecretModeLevel value, found once when the
            // class is first used; a null Parameter gives false.
            get { return this.Parameter != null && this.Parameter.SecretModeLevel == MaxSecretModeLevel; }
        }

        /// <summary>
        /// 現在の表示言語のカルチャを取得します。Name は "ja"、"en" などの言語識別子です。
        /// </summary>
        protected CultureInfo CultureEntity
        {
            // The culture is looked up again from the name in Language.Current each time the
            // property is read.
            get { return CultureInfo.GetCultureInfo(Language.Current); }
        }

        /// <summary>
        /// ウィンドウ作成時のパラメータを取得します。閉じるボタンを無効にするときはクラス スタイルに CS_NOCLOSE を加えます。
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (!this._closeBox)
                {
                    // Adding CS_NOCLOSE to the class style disables the title bar close button.
                    cp.ClassStyle |= ClassStyleNoClose;
                }
                return cp;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// BaseWindow クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BaseWindow()
        {
            // Runs first so the status bar exists before the managers are created.
            this.InitializeComponent();

            // 派生クラスのコンストラクタ（デザイナーのコード）からもメッセージを使うため、ここで読み込む
            ResourceCollection resource = ReadMessageResource();
            // One resource object is shared by the message, control and status bar managers, so
            // all three show text in the same language. ReadMessageResource throws when the
            // configuration has no Message key, and construction then fails.
            this.MessageManager = new MessageManager(this) { Resource = resource };
            this.ControlManager = new ControlManager(this._controls) { Resource = resource };
            // The managers receive the same _controls list, which is still empty here;
            // LoadResource fills it before the managers read it.
            this.PositionManager = new PositionManager(this._controls);
            this._statusStripManager = new StatusStripManager(this._controls) { Resource = resource };
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// ウィンドウの初期化処理を記述します。読み込み時 (OnLoad) に一度呼び出されます。
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// リソースをコントロールに適用します。
        /// </summary>
        /// <remarks>
        /// 派生クラスのコントロールがそろった後に、このウィンドウとそのすべてのコントロールを管理クラスに登録し直し、
        /// リソースの表示文字列を適用して、ステータスバーの説明の表示を始めます。
        /// </remarks>
        protected void LoadResource()
        {
            // Clearing first keeps repeated calls from registering the same controls twice.
            this._controls.Clear();
            // The window itself is registered first, followed by every control depth first.
            this._controls.Add(new ControlMapping(this));
            this.AddControlMappings(this);

            // Both loads read _controls, so they must follow the registration above.
            this.ControlManager.Load();
            this._statusStripManager.Load();
        }

        /// <summary>
        /// 表示用のスタイル（フォント）を読み込んで適用します。
        /// </summary>
        /// <remarks>
        /// 構成ファイルにキー Style があるときだけ、その現在の言語のファイル (StyleCollection) を読み込み、
        /// このウィンドウ（Control が空のエントリ）とコントロールのフォント名を変えます。大きさと書式はそのままです。
        /// </remarks>
        protected void LoadStyle()
        {
            string path = AppUtility.GetLocalizedPath(StyleKey);
            // Without a Style key in the configuration, fonts stay as the designer set them.
            if (path == null)
            {
                return;
            }

            StyleCollection styles = new XmlFileSerializer<StyleCollection>().Deserialize(path);
            // The window's own entry is looked up with an empty control name, and the window's
            // Name is the first key of every lookup in the file.
            this.ApplyStyle(this, styles.GetStyleEntity(this.Name, string.Empty));
            foreach (ControlMapping mapping in this._controls)
            {
                // Skips the window, which is already styled, and controls without a Name, because
                // entries are found by control name.
                if (mapping.Control != null && mapping.Control != this && !string.IsNullOrEmpty(mapping.Control.Name))
                {
                    this.ApplyStyle(mapping.Control, styles.GetStyleEntity(this.Name, mapping.Control.Name));
                }
            }
        }

        /// <summary>
        /// ウィンドウを画面の作業領域に収まる位置に調整します。
        /// </summary>
        /// <remarks>
        /// 復元した位置が画面の構成の変更などで画面外になっても、ウィンドウが作業領域の中に見えるようにします。
        /// 作業領域より大きいウィンドウは、大きさを変えられる場合は作業領域の大きさにします。
        /// </remarks>
        protected void FixWindowPosition()
        {
            // Maximized or minimized windows are left alone, since their Bounds do not describe
            // the restored placement.
            if (this.WindowState != FormWindowState.Normal)
            {
                return;
            }

            // Uses the working area of the screen that holds the window's bounds, which leaves out
            // areas such as the taskbar.
            Rectangle area = Screen.GetWorkingArea(this.Bounds);
            Size size = this.Size;
            // Only resizable borders may be shrunk; a fixed dialog keeps its size even when it is
            // larger than the area.
            if (this.FormBorderStyle == FormBorderStyle.Sizable || this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                size = new Size(Math.Min(size.Width, area.Width), Math.Min(size.Height, area.Height));
                this.Size = size;
            }

            // 右端・下端を先に合わせ、作業領域より大きい場合は左上を優先する
            int x = Math.Max(area.Left, Math.Min(this.Left, area.Right - size.Width));
            // Example: with an area of 0–1920 by 0–1040 and an 800×600 window at (1500, 900), x =
            // max(0, min(1500, 1120)) = 1120 and y = max(0, min(900, 440)) = 440. A fixed window
            // 2000 wide gives min(Left, -80) = -80 and then max(0, -80) = 0, so its left edge
            // stays visible.
            int y = Math.Max(area.Top, Math.Min(this.Top, area.Bottom - size.Height));
            // Location is set only when a coordinate changed, so a window that is already inside
            // is not moved.
            if (x != this.Left || y != this.Top)
            {
                this.Location = new Point(x, y);
            }
        }

        /// <summary>
        /// ウィンドウを最前面に表示してアクティブにします。最小化されている場合は元の大きさに戻します。
        /// </summary>
        public void BringToForeground()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                // Restoring first makes sure the activated window is actually visible.
                this.WindowState = FormWindowState.Normal;
            }

            // いったん最前面にして、ほかのアプリケーションのウィンドウより前に出す
            bool topMost = this.TopMost;
            this.TopMost = true;
            // Setting TopMost to true raises the window above the others, and restoring the old
            // value keeps it from staying always on top.
            this.TopMost = topMost;
            this.Activate();
        }

        #endregion

        #region メッセージ

        /// <summary>
        /// メッセージの文字列を取得します。引数がある場合は、メッセージの書式 ({0}、{1} …) に埋め込みます。
        /// </summary>
        /// <param name="id">メッセージ番号</param>
        /// <param name="args">書式に埋め込む値</param>
        /// <returns>メッセージの文字列。メッセージがない場合は空文字列。</returns>
        public string GetMessage(MessageID id, params object[] args)
        {
            // A null or empty argument list uses the lookup without format values.
            if (args == null || args.Length == 0)
            {
                return this.MessageManager.GetMessage(id);
            }
            return this.MessageManager.GetMessage(id, args);
        }

        /// <summary>
        /// メッセージを [OK] ボタンだけで表示します。
        /// </summary>
        /// <param name="id">メッセージ番号</param>
        /// <param name="icon">表示するアイコン</param>
        /// <returns>押されたボタン</returns>
        public DialogResult ShowMessage(MessageID id, MessageBoxIcon icon)
        {
            return this.MessageManager.Show(id, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// 確認のメッセージを [OK]・[キャンセル] ボタンと質問のアイコンで表示します。
        /// </summary>
        /// <param name="id">メッセージ番号</param>
        /// <returns>押されたボタン</returns>
        public DialogResult ShowConfirmMessage(MessageID id)
        {
            return this.ShowConfirmMessage(id, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 確認のメッセージを、指定したボタンとアイコンで表示します。
        /// </summary>
        /// <param name="id">メッセージ番号</param>
        /// <param name="buttons">表示するボタン</param>
        /// <param name="icon">表示するアイコン</param>
        /// <returns>押されたボタン</returns>
        public DialogResult ShowConfirmMessage(MessageID id, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return this.MessageManager.Show(id, buttons, icon);
        }

        /// <summary>
        /// 値を埋め込んだ確認のメッセージを、[OK]・[キャンセル] ボタンと指定したアイコンで表示します。
        /// </summary>
        /// <param name="id">メッセージ番号</param>
        /// <param name="icon">表示するアイコン</param>
        /// <param name="args">書式に埋め込む値</param>
        /// <returns>押されたボタン</returns>
        public DialogResult ShowConfirmMessage(MessageID id, MessageBoxIcon icon, params object[] args)
        {
            // Unlike the other overloads, this one formats the text itself and calls MessageBox
            // directly, with the window title as the caption.
            return MessageBox.Show(this, this.GetMessage(id, args), this.Text, MessageBoxButtons.OKCancel, icon);
        }

        /// <summary>
        /// 例外をトレースログに書き出し、そのメッセージをエラーとして表示します。
        /// </summary>
        /// <param name="ex">表示する例外</param>
        public void ShowException(Exception ex)
        {
            // The exception is logged before the message box opens, so the trace is written even
            // while the box waits for the user.
            Trace.Write(ex, true);
            MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 利用者に知らせるための例外（入力の誤りなど）のメッセージを警告として表示します。トレースログには書き出しません。
        /// </summary>
        /// <param name="ex">表示する例外</param>
        public void ShowApplicationException(Exception ex)
        {
            MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 処理を実行し、例外が発生した場合はそれを表示します。
        /// </summary>
        /// <param name="action">実行する処理</param>
        /// <remarks>
        /// <see cref="ApplicationException"/> は <see cref="ShowApplicationException"/> で、それ以外は <see cref="ShowException"/> で表示します。
        /// </remarks>
        public void TryAction(Action action)
        {
            // ApplicationException and its derived types go to the warning, and every other
            // exception goes to the logged error. Nothing is rethrown, so the caller continues
            // after TryAction.
            try
            {
                action();
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// Form.Load イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント データ</param>
        /// <remarks>
        /// リソースとスタイルを適用し、SavePosition が true なら前回の位置を復元して、画面内に収めてから Initialize を呼び出します。
        /// 失敗した場合は例外を表示し、ウィンドウはそのまま開きます。
        /// </remarks>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // Must run before LoadStyle and PositionManager.Load, because both use the control
                // list it fills.
                this.LoadResource();
                this.LoadStyle();

                if (this.SavePosition)
                {
                    // 保存した位置があるときは、既定の表示位置（親の中央など）で上書きしない
                    if (this.PositionManager.LoadFile().GetPositionEntity(this.Name) != null)
                    {
                        // A window with a saved entry gets Manual, so the StartPosition chosen in
                        // the designer, such as CenterParent, does not move it away from the
                        // restored location. Without a saved entry, the designer's StartPosition
                        // stays.
                        this.StartPosition = FormStartPosition.Manual;
                    }
                    this.PositionManager.Load();
                }

                // Clamping after the restore brings a position saved on a screen that is no longer
                // present back onto the working area.
                this.FixWindowPosition();
                // Initialize runs last, after text, fonts and position are in place. An exception
                // in any earlier step skips the remaining steps, including Initialize.
                this.Initialize();
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }

            // Called outside the try, so Load event handlers run even when the steps above failed.
            base.OnLoad(e);
        }

        /// <summary>
        /// Form.FormClosed イベントを発生させます。SavePosition が true なら、ウィンドウの位置を保存します。
        /// </summary>
        /// <param name="e">イベント データ</param>
        /// <remarks>
        /// FormClosing で SavePosition を変えた場合（最小化中は保存しないなど）は、その値に従います。
        /// 保存できない場合は例外を表示し、ウィンドウはそのまま閉じます。
        /// </remarks>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.SavePosition)
            {
                // The save runs through TryAction, so a failure is shown and the close still goes
                // on.
                this.TryAction(this.PositionManager.Save);
            }

            base.OnFormClosed(e);
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 現在の言語のメッセージ リソースを読み込みます。
        /// </summary>
        /// <returns>メッセージ リソース</returns>
        private static ResourceCollection ReadMessageResource()
        {
            string path = AppUtility.GetLocalizedPath(MessageResourceKey);
            if (path == null)
            {
                // Thrown from the constructor, so a window cannot be created without the Message
                // key.
                throw new InvalidOperationException(string.Format("構成ファイルにメッセージ リソースのキー {0} がありません。", MessageResourceKey));
            }

            // The resource is read from its file every time a window is constructed; nothing is
            // cached here.
            return new XmlFileSerializer<ResourceCollection>().Deserialize(path);
        }

        /// <summary>
        /// コントロールとその子コントロールをすべて管理クラスに登録します。
        /// </summary>
        /// <param name="parent">親のコントロール</param>
        private void AddControlMappings(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                this._controls.Add(new ControlMapping(control));
                // The recursion reaches controls nested inside container controls, and each parent
                // is registered before its children.
                this.AddControlMappings(control);
            }
        }

        /// <summary>
        /// スタイルのフォント名をコントロールに適用します。
        /// </summary>
        /// <param name="control">対象のコントロール</param>
        /// <param name="style">スタイル。ない場合は何もしません。</param>
        private void ApplyStyle(Control control, StyleEntity style)
        {
            // With no entry or an empty font name, the control's font is left unchanged.
            if (style == null || string.IsNullOrEmpty(style.FontName))
            {
                return;
            }

            // Only the face name changes; size, style and unit are taken from the current font.
            control.Font = new Font(style.FontName, control.Font.Size, control.Font.Style, control.Font.Unit);
        }

        #endregion
    }
}
