/*
 * Shared base for device controllers: it keeps the handler lists for four events and a
 * synchronizing object, and creates a working directory for each device. Public event accessors
 * write straight into protected fields, so derived classes can read the combined delegates.
 * StatusChanged is raised through EventDispatcher, which runs handlers on the synchronizing
 * object's thread. MakeBackupDirectory joins the virtual GetBackupRoot, a cleaned-up device
 * address and the current local time.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using VALRIVIA.Framework.UI.Forms.Control;
    using ProgressChangedEventHandler = VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventHandler;

    /// <summary>
    /// 装置に対する操作を実行するコントローラーの基底クラスです。イベントを同期オブジェクトのスレッドで通知し、装置ごとのバックアップ(作業)ディレクトリを作成します。
    /// </summary>
    /// <remarks>
    /// 派生クラスはイベントのハンドラー(保護フィールド)を <see cref="CommandManager"/> と <see cref="ProxyInvoker"/> にそのまま渡します。
    /// </remarks>
    public abstract class AbstractCommandController
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        protected AbstractCommandController()
            : base()
        {
        }

        /// <summary>
        /// StatusChanged イベントを発生させます。
        /// </summary>
        /// <param name="eventType">イベントの種類。</param>
        /// <param name="device">対象の装置。</param>
        protected void OnStatusChanged(int eventType, INetDevice device)
        {
            // Passing null as the exception sends both overloads down one raise path.
            this.OnStatusChanged(eventType, device, null);
        }

        /// <summary>
        /// StatusChanged イベントを発生させます。
        /// </summary>
        /// <param name="eventType">イベントの種類。</param>
        /// <param name="device">対象の装置。</param>
        /// <param name="exception">発生した例外。ない場合は null。</param>
        protected void OnStatusChanged(int eventType, INetDevice device, Exception exception)
        {
            // EventDispatcher returns at once when no handler is attached. When the synchronizing
            // object belongs to another thread, the call waits there until every handler has
            // finished, so handlers see the events in order.
            EventDispatcher.Raise(this._synchronizingObject, this._statusChanged, this, new StatusChangedEventArgs(eventType, device, exception));
        }

        /// <summary>
        /// 装置のバックアップ(作業)ディレクトリを作成します。
        /// </summary>
        /// <param name="device">対象の装置。</param>
        /// <returns>作成したディレクトリ(バックアップのルート\装置のアドレス\日時)のパス。</returns>
        protected string MakeBackupDirectory(INetDevice device)
        {
            if (device == null)
            {
                // Thrown before any path is built, so a null device never creates a directory.
                throw new ArgumentNullException("device");
            }

            // A null address becomes an empty segment, which Path.Combine skips, giving
            // root\timestamp with no device folder.
            string name = device.Address ?? string.Empty;
            // Each character that is invalid in a file name becomes '_'. For example, "fe80::1"
            // becomes "fe80__1". Path separators are in that set, so an address always forms a
            // single folder level.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }

            // The timestamp has one-second resolution. Two calls for the same device within the
            // same second return the same path.
            string path = Path.Combine(this.GetBackupRoot(device), name, DateTime.Now.ToString("yyyyMMddHHmmss"));
            // CreateDirectory also creates missing parent folders. It does nothing if the folder
            // already exists, so a repeat within the same second reuses the folder rather than
            // failing.
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// バックアップのルートディレクトリを取得します。既定値は共通アプリケーションデータの「会社名\製品名\Backup」です。
        /// </summary>
        /// <param name="device">対象の装置。</param>
        /// <returns>バックアップのルートディレクトリのパス。</returns>
        protected virtual string GetBackupRoot(INetDevice device)
        {
            // The default path depends on the running application's company and product names.
            // Override this method to place backups elsewhere for a device.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Application.CompanyName, Application.ProductName, "Backup");
        }
        #endregion Methods

        #region Fields

        /// <summary>StatusChanged イベントのハンドラー</summary>
        protected EventHandler<StatusChangedEventArgs> _statusChanged;

        /// <summary>ActionExecution イベントのハンドラー</summary>
        protected EventHandler<ActionExecutionEventArgs> _actionExecution;

        /// <summary>ProcessStateChanged イベントのハンドラー</summary>
        protected ProcessStateChangedEventHandler _processStateChanged;

        /// <summary>ProgressChanged イベントのハンドラー</summary>
        protected ProgressChangedEventHandler _progressChanged;

        /// <summary>
        /// When null, handlers run on whichever thread raises the event.
        /// </summary>
        private ISynchronizeInvoke _synchronizingObject;
        private Dictionary<string, string> _messages;
        #endregion Fields

        #region Properties

        /// <summary>
        /// イベントのハンドラーを呼び出すスレッドの同期オブジェクト(通常はウィンドウ)を取得または設定します。
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            get { return this._synchronizingObject; }
            set { this._synchronizingObject = value; }
        }

        /// <summary>
        /// メッセージ番号とメッセージの対応を取得または設定します。
        /// </summary>
        public Dictionary<string, string> Messages
        {
            get { return this._messages; }
            set { this._messages = value; }
        }
        #endregion Properties

        #region Events

        /// <summary>
        /// 操作の開始、成功、失敗と、スクリプトが通知する状態のときに発生します。
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged
        {
            // Handlers are stored in the protected field rather than a field-like event, so
            // derived classes can pass the combined delegate on to other objects.
            add { this._statusChanged += value; }
            remove { this._statusChanged -= value; }
        }

        /// <summary>
        /// スクリプトのアクションを実行した後に発生します。
        /// </summary>
        public event EventHandler<ActionExecutionEventArgs> ActionExecution
        {
            add { this._actionExecution += value; }
            remove { this._actionExecution -= value; }
        }

        /// <summary>
        /// スクリプトの開始、終了、失敗と、ファイルの転送の開始のときに発生します。
        /// </summary>
        public event ProcessStateChangedEventHandler ProcessStateChanged
        {
            add { this._processStateChanged += value; }
            remove { this._processStateChanged -= value; }
        }

        /// <summary>
        /// スクリプトの進捗が変わったときに発生します。
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            add { this._progressChanged += value; }
            remove { this._progressChanged -= value; }
        }
        #endregion Events
    }
}
