/*
 * Loads device-specific sets of scripts from an XML file and runs one operation's script against a
 * device, one action at a time. Load must run first: it builds a list of device entries, each made
 * of leaf-element conditions plus a deserialized ScriptCollection, and Execute takes the first
 * entry whose conditions match the device by reflection. Run drives the actions in order, handling
 * Echo itself and passing the rest to the shared ProxyInvoker, whose Response also supplies
 * message numbers on failure. Events go out through EventDispatcher with the optional
 * synchronizing object, and every run ends by closing the invoker's sessions.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using VALRIVIA.Framework.UI.Forms.Control;
    using ProgressChangedEventArgs = VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventArgs;
    using ProgressChangedEventHandler = VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventHandler;
    using VALRIVIA.Framework.Util;

    /// <summary>
    /// 装置のスクリプトを読み込み、操作のスクリプトを装置に対して実行します。
    /// </summary>
    /// <remarks>
    /// <para>スクリプトのファイルはアプリケーション構成ファイルの "Command" の設定(アプリケーションのフォルダーからの相対パス、既定値は "Command.xml")です。
    /// ScriptCollection の要素を子に持つ要素(装置の要素)ごとに、そのほかの値だけの子要素を条件とし、
    /// 同じ名前の装置のプロパティの値がすべて等しい最初の装置の要素のスクリプトを使います(例: DeviceEntity の SystemType、ServerType)。</para>
    /// <para>Echo のアクションはここで通知し(メッセージ番号は Messages でメッセージにします)、ほかのアクションは <see cref="ProxyInvoker"/> で実行します。</para>
    /// </remarks>
    public class CommandManager
    {
        #region Methods

        /// <summary>
        /// アクションを実行するインボーカーを指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="invoker">アクションを実行するインボーカー。</param>
        public CommandManager(ProxyInvoker invoker)
            : base()
        {
            // The invoker is required because every non-Echo action, and the session close at the
            // end of each run, go through it.
            if (invoker == null)
            {
                throw new ArgumentNullException("invoker");
            }

            this._invoker = invoker;
        }

        /// <summary>
        /// スクリプトのファイルを読み込みます。
        /// </summary>
        /// <exception cref="FileNotFoundException">ファイルがない場合。</exception>
        /// <exception cref="InvalidDataException">ファイルにスクリプトがない場合。</exception>
        public void Load()
        {
            // A missing or empty setting falls back to Command.xml. The name is combined with the
            // application folder, and Path.Combine keeps an absolute setting as it is.
            string fileName = AppUtils.GetAppSetting(ScriptFileSetting);
            string path = Path.Combine(AppUtils.GetAppPath(), string.IsNullOrEmpty(fileName) ? DefaultScriptFile : fileName);

            List<DeviceScripts> devices = new List<DeviceScripts>();
            XDocument document = XDocument.Load(path);
            // Every element, the root included, is checked in document order, so an earlier device
            // element wins in Execute when several match. A device element nested inside another
            // is visited after its parent.
            foreach (XElement element in document.Root.DescendantsAndSelf())
            {
                XElement scripts = element.Element(ScriptCollectionName);
                if (scripts == null)
                {
                    continue;
                }

                DeviceScripts device = new DeviceScripts();
                foreach (XElement condition in element.Elements())
                {
                    // Only leaf children other than the ScriptCollection become conditions. A
                    // repeated name keeps the last value, and values are trimmed, so <SystemType>
                    // A </SystemType> requires "A".
                    if (condition != scripts && condition.HasElements == false)
                    {
                        device.Conditions[condition.Name.LocalName] = condition.Value.Trim();
                    }
                }

                using (XmlReader reader = scripts.CreateReader())
                {
                    // The ScriptCollection subtree is deserialized on its own through a reader
                    // over that element, using the shared serializer whose root name is
                    // ScriptCollection.
                    device.Scripts = (ScriptCollection)Serializer.Deserialize(reader);
                }

                devices.Add(device);
            }

            if (devices.Count == 0)
            {
                throw new InvalidDataException("スクリプトがありません: " + path);
            }

            // The list is replaced only after the whole file has parsed, so a failed Load keeps
            // the scripts that were loaded before.
            this._devices = devices;
        }

        /// <summary>
        /// 操作のスクリプトを装置に対して実行します。
        /// </summary>
        /// <param name="operation">操作の番号(ScriptEntity.Operation)。</param>
        /// <param name="device">対象の装置。</param>
        /// <exception cref="InvalidOperationException">読み込んでいない場合、または装置や操作のスクリプトがない場合。</exception>
        /// <exception cref="ApplicationException">失敗したアクションにメッセージがある場合(元の例外は InnerException)。</exception>
        public void Execute(int operation, INetDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (this._devices == null)
            {
                throw new InvalidOperationException("スクリプトを読み込んでいません。");
            }

            ScriptCollection scripts = null;
            // The first matching entry is used even if it lacks the requested operation; later
            // entries are not tried.
            foreach (DeviceScripts item in this._devices)
            {
                if (item.Matches(device))
                {
                    scripts = item.Scripts;
                    break;
                }
            }

            if (scripts == null)
            {
                throw new InvalidOperationException("装置のスクリプトがありません: " + device.Address);
            }

            ScriptEntity script = scripts.GetEntity(operation);
            if (script == null)
            {
                throw new InvalidOperationException(string.Format("操作 {0} のスクリプトがありません: {1}", operation, device.Address));
            }

            this.Run(script, device);
        }

        /// <summary>
        /// スクリプトのアクションを順に実行します。
        /// </summary>
        private void Run(ScriptEntity script, INetDevice device)
        {
            // A null script name is reported as empty in the Started and Completed events.
            string name = script.Name ?? string.Empty;
            // This is the manager's own WorkDirectory. The {WorkDirectory} placeholders in
            // requests use the invoker's WorkDirectory property, which is set separately.
            if (!string.IsNullOrEmpty(this._workDirectory))
            {
                Directory.CreateDirectory(this._workDirectory);
            }

            // Started and 0 percent progress go out before the first action, so a listener sees
            // the script begin even when the first action fails.
            this.OnProcessStateChanged(new ProcessStateChangedEventArgs(ProcessState.Started, name));
            this.OnProgressChanged(new ProgressChangedEventArgs(0, string.Empty));

            ActionCollection actions = script.ActionCollection;
            // Declared outside the try so that the catch knows which action failed. It stays null
            // if the failure comes before the first action is taken.
            ActionEntity action = null;
            try
            {
                for (int i = 0; i < actions.Count; i++)
                {
                    action = actions[i];
                    string message = this.ExecuteAction(action, device);
                    // The percentage is the integer division of completed actions by the total:
                    // with 3 actions the values are 33, 66 and 100. An empty collection runs no
                    // action and reports only 0.
                    this.OnProgressChanged(new ProgressChangedEventArgs((i + 1) * 100 / actions.Count, message));
                }
            }
            catch (Exception exception)
            {
                // Faulted carries the translated exception. When nothing was translated, throw;
                // keeps the original stack; otherwise the ApplicationException is thrown with the
                // original exception inside it.
                Exception error = this.TranslateException(action, exception);
                this.OnProcessStateChanged(new ProcessStateChangedEventArgs(ProcessState.Faulted, error));
                if (error == exception)
                {
                    throw;
                }

                throw error;
            }
            finally
            {
                // Sessions a script leaves open are closed at its end, whether it failed or not.
                this._invoker.Close();
            }

            // Reached only on success and after the finally block, so Completed is raised when the
            // sessions are already closed.
            this.OnProcessStateChanged(new ProcessStateChangedEventArgs(ProcessState.Completed, name));
        }

        /// <summary>
        /// アクションを1つ実行し、進捗に表示するメッセージを返します。
        /// </summary>
        private string ExecuteAction(ActionEntity action, INetDevice device)
        {
            // Non-Echo actions raise their own ActionExecuting, ActionExecution and StatusChanged
            // events on the invoker, not on this manager.
            if (action.Service != Service.Echo)
            {
                // A device message number in the response (such as "M1002") is shown as its text.
                return this.FindMessage(this._invoker.Invoke(action, device)) ?? string.Empty;
            }

            // The Echo request is first tried as a message number. If Messages has no such key,
            // the request text itself is shown.
            string text = this.GetMessage(action.Request) ?? action.Request ?? string.Empty;
            this.OnActionExecution(new ActionExecutionEventArgs((ActionEntity)action.Clone(), null));
            // Echo cannot fail here, so StatusChanged follows directly when an event type of 0 or
            // more is set.
            if (action.EventType >= 0)
            {
                this.OnStatusChanged(new StatusChangedEventArgs(action.EventType, device, null));
            }

            return text;
        }

        /// <summary>
        /// 失敗したアクションのメッセージ(アクションの ExceptionMessage、なければ応答のメッセージ番号)があれば、そのメッセージの例外にします。
        /// </summary>
        private Exception TranslateException(ActionEntity action, Exception exception)
        {
            // Cancellation passes through unchanged, so callers can still catch
            // OperationCanceledException. Without a known action there is nothing to translate.
            if (action == null || exception is OperationCanceledException)
            {
                return exception;
            }

            string text = null;
            // The action's ExceptionMessage comes before the device response. It is first looked
            // up as a message number and otherwise used word for word.
            if (!string.IsNullOrEmpty(action.ExceptionMessage))
            {
                text = this.GetMessage(action.ExceptionMessage) ?? action.ExceptionMessage;
            }
            else if (exception is InvalidDataException)
            {
                // The response did not match Expect; a message number in it names the reason.
                text = this.FindMessage(this._invoker.Response);
            }

            // When no message is found, the original exception is returned, and Run then rethrows
            // it with throw;.
            return text == null ? exception : new ApplicationException(text, exception);
        }

        /// <summary>
        /// 文字列の中で最初に Messages にあるメッセージ番号(空白で区切られた語)のメッセージを取得します。
        /// </summary>
        private string FindMessage(string text)
        {
            if (string.IsNullOrEmpty(text) || this._messages == null)
            {
                return null;
            }

            // A null separator array splits on any whitespace. Example: for "NG E12 busy" the
            // words are tried in order, and the first one present in Messages decides the text.
            foreach (string word in text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            {
                string message = this.GetMessage(word);
                if (message != null)
                {
                    return message;
                }
            }

            return null;
        }

        /// <summary>
        /// メッセージ番号のメッセージを取得します。ない場合は null です。
        /// </summary>
        private string GetMessage(string key)
        {
            string message;
            if (key == null || this._messages == null || this._messages.TryGetValue(key, out message) == false)
            {
                return null;
            }

            return message;
        }

        /// <summary>
        /// StatusChanged イベントを発生させます。
        /// </summary>
        protected virtual void OnStatusChanged(StatusChangedEventArgs e)
        {
            EventDispatcher.Raise(this._synchronizingObject, this._statusChanged, this, e);
        }

        /// <summary>
        /// ActionExecution イベントを発生させます。
        /// </summary>
        protected virtual void OnActionExecution(ActionExecutionEventArgs e)
        {
            EventDispatcher.Raise(this._synchronizingObject, this._actionExecution, this, e);
        }

        /// <summary>
        /// ProcessStateChanged イベントを発生させます。
        /// </summary>
        protected virtual void OnProcessStateChanged(ProcessStateChangedEventArgs e)
        {
            EventDispatcher.Raise(this._synchronizingObject, this._processStateChanged, this, e);
        }

        /// <summary>
        /// ProgressChanged イベントを発生させます。
        /// </summary>
        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
            EventDispatcher.Raise(this._synchronizingObject, this._progressChanged, this, e);
        }
        #endregion Methods

        #region Fields

        private const string ScriptFileSetting = "Command";
        private const string DefaultScriptFile = "Command.xml";
        private const string ScriptCollectionName = "ScriptCollection";
        /// <summary>
        /// One serializer is built once and shared, with its root name set to the ScriptCollection
        /// element name used in the file.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ScriptCollection), new XmlRootAttribute(ScriptCollectionName));

        private readonly ProxyInvoker _invoker;
        /// <summary>
        /// Set by Load and null until then; Execute checks for null.
        /// </summary>
        private List<DeviceScripts> _devices;
        private ISynchronizeInvoke _synchronizingObject;
        private string _workDirectory;
        /// <summary>
        /// Shared lookup for Echo text, ExceptionMessage numbers and message numbers found in
        /// responses. When it is null, every lookup returns null.
        /// </summary>
        private Dictionary<string, string> _messages;
        private EventHandler<StatusChangedEventArgs> _statusChanged;
        private EventHandler<ActionExecutionEventArgs> _actionExecution;
        private ProcessStateChangedEventHandler _processStateChanged;
        private ProgressChangedEventHandler _progressChanged;
        #endregion Fields

        #region Properties

        /// <summary>
        /// イベントのハンドラーを呼び出すスレッドの同期オブジェクトを取得または設定します。null なら実行中のスレッドで呼び出します。
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            get { return this._synchronizingObject; }
            set { this._synchronizingObject = value; }
        }

        /// <summary>
        /// 作業ディレクトリを取得または設定します。スクリプトを実行する前に、なければ作成します。
        /// </summary>
        public string WorkDirectory
        {
            get { return this._workDirectory; }
            set { this._workDirectory = value; }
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
        /// Echo のアクションが StatusChanged で通知するイベントの種類を指定しているときに発生します。
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged
        {
            add { this._statusChanged += value; }
            remove { this._statusChanged -= value; }
        }

        /// <summary>
        /// Echo のアクションを通知した後に発生します(ほかのアクションでは <see cref="ProxyInvoker"/> で発生します)。
        /// </summary>
        public event EventHandler<ActionExecutionEventArgs> ActionExecution
        {
            add { this._actionExecution += value; }
            remove { this._actionExecution -= value; }
        }

        /// <summary>
        /// スクリプトの開始(Started、メッセージはスクリプトの名前)、終了(Completed)、失敗(Faulted、例外)のときに発生します。
        /// </summary>
        public event ProcessStateChangedEventHandler ProcessStateChanged
        {
            add { this._processStateChanged += value; }
            remove { this._processStateChanged -= value; }
        }

        /// <summary>
        /// アクションを1つ終えるごとに、進捗率とメッセージ(Echo のメッセージ、または応答のメッセージ番号のメッセージ)を通知します。
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            add { this._progressChanged += value; }
            remove { this._progressChanged -= value; }
        }
        #endregion Events

        #region Nested Types

        /// <summary>
        /// 1つの装置の条件とスクリプトを表します。
        /// </summary>
        private sealed class DeviceScripts
        {
            /// <summary>
            /// 条件(装置のプロパティ名とその値の XML の表記)を取得します。
            /// </summary>
            public readonly Dictionary<string, string> Conditions = new Dictionary<string, string>();

            /// <summary>
            /// 装置のスクリプトを取得または設定します。
            /// </summary>
            public ScriptCollection Scripts;

            /// <summary>
            /// 装置が条件をすべて満たすかどうかを判定します。装置にないプロパティの条件は問いません。
            /// </summary>
            public bool Matches(INetDevice device)
            {
                foreach (KeyValuePair<string, string> condition in this.Conditions)
                {
                    // A condition is skipped when it names no public, readable, non-indexed
                    // instance property on the device's runtime type. So an entry with only such
                    // conditions, or with none, matches every device.
                    PropertyInfo property = device.GetType().GetProperty(condition.Key, BindingFlags.Public | BindingFlags.Instance);
                    if (property == null || property.CanRead == false || property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }

                    object value = property.GetValue(device, null);
                    // Enums compare by value after the text is parsed, so flag names match in any
                    // order. Parsing is case-sensitive, and a name the enum lacks makes the entry
                    // fail to match instead of throwing.
                    if (value is Enum)
                    {
                        // XmlSerializer writes flags as space separated names.
                        object expected;
                        try
                        {
                            expected = Enum.Parse(value.GetType(), condition.Value.Replace(' ', ','));
                        }
                        catch (ArgumentException)
                        {
                            return false;
                        }

                        if (!value.Equals(expected))
                        {
                            return false;
                        }
                    }
                    else if (!string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), condition.Value, StringComparison.Ordinal))
                    {
                        return false;
                    }
                }

                return true;
            }
        }
        #endregion Nested Types
    }
}
