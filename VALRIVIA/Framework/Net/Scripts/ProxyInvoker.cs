/*
 * Executes single script actions against a device and keeps the state that links one action to the
 * next: an open FTP session, an open Telnet-style session with its prompt, and the last response
 * for {Response}. Invoke raises a cancellable ActionExecuting and dispatches by service to the
 * FTP, Telnet or Process path. It then checks the response against Expect, reports the outcome
 * through ActionExecution, and only after that rethrows any failure. Each path first splits and
 * expands the request through GetArguments. The Telnet client and the process types are reached by
 * reflection, so any type with matching member names and string parameters can be used.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using VALRIVIA.Framework.Net.Ftp;
    using VALRIVIA.Framework.UI.Forms.Control;
    using VALRIVIA.Framework.Util;

    /// <summary>
    /// スクリプトのアクションを1つずつ、そのサービス(FTP、Telnet、処理クラス)で装置に対して実行します。
    /// </summary>
    /// <remarks>
    /// <para>FTP と Telnet のセッションは "login" のアクションで開き、"close" のアクションか <see cref="Close"/> まで続けて使います。</para>
    /// <para>FTP の要求: login ユーザー パスワード / cd ディレクトリ / mkdir ディレクトリ / put ローカル [リモート] / get リモート [ローカル] / delete リモート / close / それ以外は FTP コマンドとしてそのまま送ります。
    /// put、get、delete はファイル名に * か ? があるか、ディレクトリ(末尾が "/")を指定すると、そのディレクトリの直下のファイルをすべて対象にします。
    /// ローカルの相対パスは作業ディレクトリからのパスで、get のローカルを省略すると作業ディレクトリに受信します。</para>
    /// <para>Telnet の要求: login ユーザー パスワード プロンプト [ユーザー名の待ち合わせ文字列 パスワードの待ち合わせ文字列] / send コマンド(プロンプトを待たない) / wait 文字列 / close / それ以外はコマンドとして送り、プロンプトまでの出力を応答とします。</para>
    /// <para>Process の要求: 型名 [引数…]。型の Execute(INetDevice, ActionEntity, List&lt;object&gt;) を引数の文字列のリストで呼び出します。</para>
    /// <para>引数は空白で区切り、空白を含む引数は "" で囲みます。{WorkDirectory}、{Response}(前のアクションの応答)、{装置のプロパティ名} はその値に置き換えます。</para>
    /// </remarks>
    public class ProxyInvoker
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public ProxyInvoker()
            : base()
        {
        }

        /// <summary>
        /// アクションを1つ実行します。
        /// </summary>
        /// <param name="action">実行するアクション。サービスは Ftp、Telnet、Process のいずれかです(Echo はコマンドマネージャーが通知します)。</param>
        /// <param name="device">対象の装置。</param>
        /// <returns>アクションの応答。</returns>
        /// <exception cref="OperationCanceledException">ActionExecuting のハンドラーが実行を取り消した場合。</exception>
        public string Invoke(ActionEntity action, INetDevice device)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Handlers receive the script's own action object, not a copy. Cancellation throws
            // before any service is contacted and before ActionExecution is raised.
            ActionCancelEventArgs cancel = new ActionCancelEventArgs(action);
            this.OnActionExecuting(cancel);
            if (cancel.Cancel == true)
            {
                throw new OperationCanceledException("アクションの実行が取り消されました: " + action);
            }

            string response = null;
            Exception error = null;
            try
            {
                // Echo and None both fall to the default case and fail here, so the caller must
                // handle Echo.
                switch (action.Service)
                {
                    case Service.Ftp:
                        {
                            response = this.InvokeFtp(action, device);
                            break;
                        }
                    case Service.Telnet:
                        {
                            response = this.InvokeTelnet(action, device);
                            break;
                        }
                    case Service.Process:
                        {
                            response = this.InvokeProcess(action, device);
                            break;
                        }
                    default:
                        {
                            throw new NotSupportedException("このサービスのアクションは実行できません: " + action);
                        }
                }

                // The response is stored before the Expect check, so after a mismatch Response
                // still holds the rejected text, which CommandManager searches for a message
                // number. A Process action stores null.
                this._response = response;
                // Regex.IsMatch is not anchored, so Expect "OK" accepts "200 OK done". A null
                // response is tested as empty, and an empty Expect skips the check.
                if (!string.IsNullOrEmpty(action.Expect) && !Regex.IsMatch(response ?? string.Empty, action.Expect))
                {
                    throw new InvalidDataException(string.Format("応答が \"{0}\" に一致しません: {1}", action.Expect, response));
                }
            }
            catch (Exception exception)
            {
                // The failure is held instead of thrown, so ActionExecution is raised for failed
                // actions too.
                error = exception;
            }

            // The handlers get a copy, so a handler that masks the request for its log does not
            // change the script.
            this.OnActionExecution(new ActionExecutionEventArgs((ActionEntity)action.Clone(), error));
            if (error != null)
            {
                // Capture().Throw() rethrows the same exception object with its original stack
                // trace.
                ExceptionDispatchInfo.Capture(error).Throw();
            }

            // StatusChanged is raised only after a successful action, because a failure has
            // already been thrown above.
            if (action.EventType >= 0)
            {
                this.OnStatusChanged(new StatusChangedEventArgs(action.EventType, device, null));
            }

            return response;
        }

        /// <summary>
        /// 開いている FTP と Telnet のセッションを閉じます。閉じるときのエラーは無視します(トレースに書きます)。
        /// </summary>
        public void Close()
        {
            // Each session is closed in its own try, so a failure while closing FTP still lets the
            // Telnet session close. Both helpers clear their field first, so the sessions count as
            // closed even when closing throws.
            try
            {
                this.CloseFtp();
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.TraceWarning(exception.ToString());
            }

            try
            {
                this.CloseRemoteLogin();
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.TraceWarning(exception.ToString());
            }
        }

        #region Ftp

        /// <summary>
        /// FTP のアクションを実行します。
        /// </summary>
        private string InvokeFtp(ActionEntity action, INetDevice device)
        {
            // GetArguments always returns at least one element, so arguments[0] is the command
            // word. It is lowercased, so "LOGIN" and "login" behave alike.
            string[] arguments = this.GetArguments(action, device);
            string command = arguments[0].ToLowerInvariant();

            if (command == "login")
            {
                // Logging in again first ends the previous FTP session.
                this.CloseFtp();
                FtpClient ftp = new FtpClient();
                ftp.Server = device.Address;
                // The FtpPort setting overrides the client's default port; an unparsable value
                // throws FormatException.
                ftp.ServerPort = GetPortSetting("FtpPort", ftp.ServerPort);
                ftp.Username = GetArgument(arguments, 1, "ユーザー");
                // The password is optional and defaults to empty, while the user name is required.
                ftp.Password = arguments.Length > 2 ? arguments[2] : string.Empty;
                // Image, the binary type, is used for every transfer.
                ftp.FileType = FileType.Image;
                if (action.Timeout > 0)
                {
                    ftp.Timeout = action.Timeout;
                }

                // The client logs in with its first command, so PWD checks the address and the
                // account here rather than in the next action.
                Invoke invoke = ftp.Invoke(FtpCommand.PrintDir);
                // The session is kept only after PWD has succeeded, so a failed login leaves no
                // FTP session open.
                this._ftp = ftp;
                return invoke.Response.ToString();
            }

            if (command == "close")
            {
                return this.CloseFtp();
            }

            if (this._ftp == null)
            {
                throw new InvalidOperationException("FTP にログインしていません: " + action);
            }

            switch (command)
            {
                case "cd":
                    {
                        return this._ftp.SetDirectory(GetArgument(arguments, 1, "ディレクトリ")).Response.ToString();
                    }
                case "mkdir":
                    {
                        return this.MakeDirectory(GetArgument(arguments, 1, "ディレクトリ"));
                    }
                case "put":
                    {
                        // The local path is resolved against the work directory. An omitted remote
                        // path means the server's current directory, with the same file name.
                        return this.Put(this.ToLocalPath(GetArgument(arguments, 1, "ローカルのパス")), arguments.Length > 2 ? arguments[2] : string.Empty);
                    }
                case "get":
                    {
                        // An omitted local path becomes the work directory itself.
                        return this.Get(GetArgument(arguments, 1, "リモートのパス"), this.ToLocalPath(arguments.Length > 2 ? arguments[2] : string.Empty));
                    }
                case "delete":
                    {
                        return this.Delete(GetArgument(arguments, 1, "リモートのパス"));
                    }
                // The raw request is expanded again as one line instead of using the split
                // arguments, so quotes and spacing reach the server as written.
                default:
                    {
                        // Any other request is an FTP command line, such as "SITE CHMOD 755 a.sh".
                        return this._ftp.Invoke(FtpCommand.Null, this.Expand(action.Request.Trim(), device)).Response.ToString();
                    }
            }
        }

        /// <summary>
        /// リモートのディレクトリを上の階層から順に作成します。既にあるディレクトリはそのまま使います。
        /// </summary>
        private string MakeDirectory(string remoteDirectory)
        {
            // A leading slash keeps the path absolute. Example: "/a/b" sends MKD "/a" then MKD
            // "/a/b", while "a/b" sends "a" then "a/b", relative to the current directory.
            string path = remoteDirectory.StartsWith("/") ? "/" : string.Empty;
            foreach (string name in remoteDirectory.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path += name + "/";
                // An existing directory answers 550, so errors are not thrown here; the final
                // CWD check below fails if the directory could not be made.
                this._ftp.Invoke(FtpCommand.MKD, path.TrimEnd('/'), false);
            }

            // The current directory is read, the new one is entered to confirm it exists, and then
            // the old one is restored, so later relative paths are unaffected.
            string current = this._ftp.GetDirectory();
            Invoke invoke = this._ftp.SetDirectory(remoteDirectory);
            // ParseDirectory falls back to "/" when the PWD reply has no quoted path.
            this._ftp.SetDirectory(ParseDirectory(current));
            return invoke.Response.ToString();
        }

        /// <summary>
        /// ローカルのファイルを送信します。
        /// </summary>
        private string Put(string local, string remote)
        {
            List<string> files = new List<string>();
            string name = Path.GetFileName(local);
            if (HasWildcard(name))
            {
                string directory = GetDirectoryName(local);
                // A bare pattern with no folder part searches the current directory of the
                // process.
                files.AddRange(Directory.GetFiles(directory.Length == 0 ? "." : directory, name));
                remote = ToDirectory(remote);
            }
            else if (Directory.Exists(local))
            {
                files.AddRange(Directory.GetFiles(local));
                remote = ToDirectory(remote);
            }
            else
            {
                // A single path that is neither a pattern nor a directory is sent as it is.
                files.Add(local);
            }

            // Files go in ordinal name order, so the transfer order is the same on every run. When
            // nothing matches, nothing is sent and the response is empty.
            files.Sort(StringComparer.Ordinal);
            StringBuilder response = new StringBuilder();
            foreach (string file in files)
            {
                // An empty or slash-ended remote gets the local file name appended. Any other
                // remote is the exact target name for the single file.
                string remoteFile = remote.Length == 0 || remote.EndsWith("/") ? remote + Path.GetFileName(file) : remote;
                this.OnProcessStateChanged(new ProcessStateChangedEventArgs(ProcessState.Started, Path.GetFileName(file)));
                this._ftp.Put(file, remoteFile);
                // The response lists each remote name on its own line.
                response.AppendLine(remoteFile);
            }

            return response.ToString();
        }

        /// <summary>
        /// リモートのファイルを受信します。
        /// </summary>
        private string Get(string remote, string local)
        {
            List<string> files = new List<string>();
            string name = remote.Substring(remote.LastIndexOf('/') + 1);
            bool many = name.Length == 0 || HasWildcard(name);
            if (many)
            {
                files.AddRange(this.ListFiles(remote));
            }
            else
            {
                files.Add(remote);
            }

            // Several files always go into a folder. A single file also does when the local path
            // is empty, is an existing folder, or ends in a separator.
            bool toDirectory = many || local.Length == 0 || Directory.Exists(local) || local.EndsWith("/") || local.EndsWith("\\");
            // The target folder, or the parent folder of a single target file, is created first.
            // An empty local path, which happens only without a work directory, creates nothing,
            // and files then land relative to the current directory of the process.
            if (toDirectory && local.Length > 0)
            {
                Directory.CreateDirectory(local);
            }
            else if (!toDirectory && GetDirectoryName(local).Length > 0)
            {
                Directory.CreateDirectory(GetDirectoryName(local));
            }

            StringBuilder response = new StringBuilder();
            foreach (string file in files)
            {
                string fileName = file.Substring(file.LastIndexOf('/') + 1);
                // Remote names lose their folder part; with a folder target, "/logs/a.txt" is
                // saved as a.txt inside local.
                string localFile = toDirectory ? Path.Combine(local, fileName) : local;
                this.OnProcessStateChanged(new ProcessStateChangedEventArgs(ProcessState.Started, fileName));
                this._ftp.Get(file, localFile);
                response.AppendLine(localFile);
            }

            return response.ToString();
        }

        /// <summary>
        /// リモートのファイルを削除します。
        /// </summary>
        private string Delete(string remote)
        {
            string name = remote.Substring(remote.LastIndexOf('/') + 1);
            List<string> files = new List<string>();
            // Same selection rule as Get: an empty or wildcard name lists the folder.
            if (name.Length == 0 || HasWildcard(name))
            {
                files.AddRange(this.ListFiles(remote));
            }
            else
            {
                files.Add(remote);
            }

            StringBuilder response = new StringBuilder();
            foreach (string file in files)
            {
                FtpFile deleted = this._ftp.Delete(string.Empty, file);
                // Deletion stops at the first file the server does not confirm; files already
                // deleted stay deleted.
                if (deleted.Status != FtpFileStatus.DeleteCompleted)
                {
                    throw new IOException("ファイルを削除できませんでした: " + file);
                }

                response.AppendLine(file);
            }

            return response.ToString();
        }

        /// <summary>
        /// リモートのディレクトリの直下で、名前がパターンに一致するファイルのパスを取得します。
        /// </summary>
        /// <param name="remote">ディレクトリとパターン("dir/*.csv")。パターンがなければ("dir/")すべてのファイル。</param>
        private IEnumerable<string> ListFiles(string remote)
        {
            int slash = remote.LastIndexOf('/');
            string directory = remote.Substring(0, slash + 1);
            string pattern = remote.Substring(slash + 1);

            // The whole directory is listed and filtered here, so the result does not depend on
            // whether the server supports patterns in LIST.
            Regex match = new Regex("^" + Regex.Escape(pattern.Length == 0 ? "*" : pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$");
            // The wildcard becomes an anchored, case-sensitive regex: "*.csv" is escaped to
            // \*\.csv and turned into ^.*\.csv$, and ? matches one character. Only plain files are
            // kept, joined to the folder text and sorted ordinally, and ToList runs the listing at
            // once.
            return this._ftp.List(string.Empty, directory, true)
                .Where(entry => entry.Type == EntryType.File && match.IsMatch(entry.Name))
                .Select(entry => directory + entry.Name)
                .OrderBy(path => path, StringComparer.Ordinal)
                .ToList();
        }

        /// <summary>
        /// FTP のセッションを閉じます。
        /// </summary>
        private string CloseFtp()
        {
            FtpClient ftp = this._ftp;
            // The field is cleared before closing, so the session is gone even if Close throws,
            // and a second call returns empty.
            this._ftp = null;
            if (ftp == null)
            {
                return string.Empty;
            }

            Invoke invoke = ftp.Close();
            // A null result from Close gives an empty response.
            return invoke == null ? string.Empty : invoke.Response.ToString();
        }
        #endregion Ftp

        #region Telnet

        /// <summary>
        /// Telnet のアクションを実行します。
        /// </summary>
        private string InvokeTelnet(ActionEntity action, INetDevice device)
        {
            string[] arguments = this.GetArguments(action, device);
            string command = arguments[0].ToLowerInvariant();

            if (command == "login")
            {
                // A new login always ends the previous Telnet session first.
                this.CloseRemoteLogin();
                // A custom Client is looked up by name and needs a public parameterless
                // constructor for Activator.CreateInstance.
                Type type = string.IsNullOrEmpty(action.Client) ? typeof(VALRIVIA.Framework.Net.Telnet.Telnet) : ResolveType(action.Client);
                object client = Activator.CreateInstance(type);
                // Timeouts and the TelnetPort setting are applied only if the client has writable
                // properties with those names; an unparsable port throws FormatException.
                if (action.Timeout > 0)
                {
                    SetProperty(client, "ConnectTimeout", action.Timeout);
                    SetProperty(client, "ReceiveTimeout", action.Timeout);
                }

                string port = AppUtils.GetAppSetting("TelnetPort");
                if (!string.IsNullOrEmpty(port))
                {
                    SetProperty(client, "Port", int.Parse(port, CultureInfo.InvariantCulture));
                }

                string username = GetArgument(arguments, 1, "ユーザー");
                string password = GetArgument(arguments, 2, "パスワード");
                string prompt = GetArgument(arguments, 3, "プロンプト");
                // With five or more arguments, the six-string Login overload gets the address, the
                // user, the wait text for the user name, the password, the optional wait text for
                // the password, and the prompt. Otherwise the four-string overload gets the
                // address, user, password and prompt.
                if (arguments.Length > 4)
                {
                    CallMethod(client, "Login", device.Address, username, arguments[4], password, arguments.Length > 5 ? arguments[5] : string.Empty, prompt);
                }
                else
                {
                    CallMethod(client, "Login", device.Address, username, password, prompt);
                }

                // The client and prompt are stored only after Login has returned, so a failed
                // login leaves no session.
                this._remoteLogin = client;
                this._prompt = prompt;
                return string.Empty;
            }

            if (command == "close")
            {
                this.CloseRemoteLogin();
                return string.Empty;
            }

            if (this._remoteLogin == null)
            {
                throw new InvalidOperationException("Telnet にログインしていません: " + action);
            }

            // A per-action timeout replaces ReceiveTimeout for this command only. The finally
            // block restores the old value, but only when the client had one to read.
            object timeout = null;
            if (action.Timeout > 0)
            {
                timeout = GetProperty(this._remoteLogin, "ReceiveTimeout");
                SetProperty(this._remoteLogin, "ReceiveTimeout", action.Timeout);
            }

            try
            {
                // The whole trimmed request is expanded again for sending, so the command text
                // keeps its own quotes and spacing.
                string line = this.Expand(action.Request.Trim(), device);
                switch (command)
                {
                    // Substring(4) drops the command word: "send reboot -f" sends "reboot -f" plus
                    // a newline and returns at once with an empty response.
                    case "send":
                        {
                            // The device may not answer with a prompt, for example when it reboots.
                            CallMethod(this._remoteLogin, "Send", line.Substring(4).TrimStart() + "\n");
                            return string.Empty;
                        }
                    case "wait":
                        {
                            // Waits for the text in the second argument and returns the result of
                            // WaitFor as the response.
                            return (string)CallMethod(this._remoteLogin, "WaitFor", GetArgument(arguments, 1, "文字列"));
                        }
                    // Any other request is sent whole, and the output up to the stored prompt
                    // becomes the response.
                    default:
                        {
                            CallMethod(this._remoteLogin, "Send", line + "\n");
                            return (string)CallMethod(this._remoteLogin, "WaitFor", this._prompt);
                        }
                }
            }
            finally
            {
                if (timeout != null)
                {
                    SetProperty(this._remoteLogin, "ReceiveTimeout", timeout);
                }
            }
        }

        /// <summary>
        /// Telnet のセッションを閉じます。
        /// </summary>
        private void CloseRemoteLogin()
        {
            object client = this._remoteLogin;
            // Because the field is cleared before Close, the session is dropped even when Close
            // throws, and calling this twice does nothing the second time.
            this._remoteLogin = null;
            this._prompt = null;
            if (client != null)
            {
                CallMethod(client, "Close");
            }
        }
        #endregion Telnet

        #region Process

        /// <summary>
        /// 処理クラスのアクションを実行します。
        /// </summary>
        private string InvokeProcess(ActionEntity action, INetDevice device)
        {
            string[] arguments = this.GetArguments(action, device);
            // The first argument names the type; the remaining arguments are passed as strings
            // inside a List<object>.
            Type type = ResolveType(arguments[0]);
            // Only a public Execute with exactly these three parameter types is accepted. The type
            // also needs a public parameterless constructor.
            MethodInfo execute = type.GetMethod("Execute", new Type[] { typeof(INetDevice), typeof(ActionEntity), typeof(List<object>) });
            if (execute == null)
            {
                throw new MissingMethodException(type.FullName, "Execute(INetDevice, ActionEntity, List<object>)");
            }

            object process = Activator.CreateInstance(type);
            try
            {
                // The action itself is passed, so the process can set its ExceptionMessage before
                // it throws.
                List<object> args = arguments.Skip(1).Cast<object>().ToList();
                execute.Invoke(process, new object[] { device, action, args });
            }
            catch (TargetInvocationException exception)
            {
                // Reflection wraps the process's exception. Unwrapping keeps its type and stack,
                // so CommandManager can still recognize, for example, InvalidDataException.
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            }
            finally
            {
                // A disposable process is disposed whether Execute succeeded or failed.
                IDisposable disposable = process as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            // Process actions give no response, so {Response} expands to empty in the next action
            // and Expect is tested against an empty string.
            return null;
        }
        #endregion Process

        #region Requests

        /// <summary>
        /// 要求を引数に分け、それぞれの {名前} を値に置き換えます。
        /// </summary>
        private string[] GetArguments(ActionEntity action, INetDevice device)
        {
            List<string> arguments = new List<string>();
            // An argument is either a double-quoted run or a run of characters that are neither
            // spaces nor quotes. Example: put "my file.txt" /up/ gives put, my file.txt and /up/,
            // and "" gives an empty argument. Placeholders are expanded after splitting, so a
            // value that contains spaces stays one argument.
            foreach (Match match in Regex.Matches(action.Request ?? string.Empty, "\"(?<arg>[^\"]*)\"|(?<arg>[^\\s\"]+)"))
            {
                arguments.Add(this.Expand(match.Groups["arg"].Value, device));
            }

            // An empty or whitespace-only request has no arguments and is rejected here, before
            // the service code reads arguments[0].
            if (arguments.Count == 0)
            {
                throw new ArgumentException("アクションの要求がありません: " + action);
            }

            return arguments.ToArray();
        }

        /// <summary>
        /// 文字列の {WorkDirectory}、{Response}、{装置のプロパティ名} を値に置き換えます。知らない名前はそのまま残します。
        /// </summary>
        private string Expand(string text, INetDevice device)
        {
            // Names are word characters inside braces. WorkDirectory and Response are checked
            // first, so they win over device properties with the same name. An unknown name such
            // as {Foo} stays in the text, and a null property value becomes empty.
            return Regex.Replace(text, "\\{(?<name>\\w+)\\}", delegate (Match match)
            {
                string name = match.Groups["name"].Value;
                if (name == "WorkDirectory")
                {
                    return this._workDirectory ?? string.Empty;
                }

                if (name == "Response")
                {
                    return this._response ?? string.Empty;
                }

                PropertyInfo property = device.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || property.CanRead == false || property.GetIndexParameters().Length > 0)
                {
                    return match.Value;
                }

                // Values are formatted with the invariant culture, so the text does not depend on
                // the machine's regional settings.
                return Convert.ToString(property.GetValue(device, null), CultureInfo.InvariantCulture) ?? string.Empty;
            });
        }

        /// <summary>
        /// ローカルの相対パスを作業ディレクトリからのパスにします。空白なら作業ディレクトリです。
        /// </summary>
        private string ToLocalPath(string path)
        {
            // Path.Combine returns an absolute second path unchanged, so absolute local paths
            // ignore the work directory, and an empty path yields the work directory itself.
            return string.IsNullOrEmpty(this._workDirectory) ? path : Path.Combine(this._workDirectory, path);
        }

        /// <summary>
        /// 指定した位置の引数を取得します。ない場合は例外を投げます。
        /// </summary>
        private static string GetArgument(string[] arguments, int index, string name)
        {
            if (arguments.Length <= index)
            {
                // The message names the command from arguments[0], for example a missing user for
                // login.
                throw new ArgumentException(string.Format("{0} の{1}がありません。", arguments[0], name));
            }

            return arguments[index];
        }

        /// <summary>
        /// 名前にワイルドカード(* または ?)があるかどうかを判定します。
        /// </summary>
        private static bool HasWildcard(string name)
        {
            return name.IndexOfAny(new char[] { '*', '?' }) >= 0;
        }

        /// <summary>
        /// パスのディレクトリの部分を取得します。ない場合は空白です。
        /// </summary>
        private static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path) ?? string.Empty;
        }

        /// <summary>
        /// 空白でないリモートのパスの末尾を "/" にします。
        /// </summary>
        private static string ToDirectory(string remote)
        {
            // Example: "/up" becomes "/up/", "/up/" stays as it is, and an empty path stays empty,
            // meaning the current remote folder.
            return remote.Length == 0 || remote.EndsWith("/") ? remote : remote + "/";
        }

        /// <summary>
        /// PWD の応答("257 "/dir" is the current directory")からディレクトリを取り出します。
        /// </summary>
        private static string ParseDirectory(string text)
        {
            // The path is the first double-quoted part, with doubled quotes undone: 257 "/a""b"
            // gives /a"b. Without a quoted part, the root "/" is assumed.
            Match match = Regex.Match(text, "\"(?<path>(?:[^\"]|\"\")*)\"");
            return match.Success ? match.Groups["path"].Value.Replace("\"\"", "\"") : "/";
        }

        /// <summary>
        /// アプリケーション構成ファイルのポートの設定を取得します。ない場合は既定値です。
        /// </summary>
        private static int GetPortSetting(string key, int defaultPort)
        {
            string value = AppUtils.GetAppSetting(key);
            // A missing or empty setting keeps the default; an unparsable value throws
            // FormatException.
            return string.IsNullOrEmpty(value) ? defaultPort : int.Parse(value, CultureInfo.InvariantCulture);
        }
        #endregion Requests

        #region Reflection

        /// <summary>
        /// 型名(名前空間を含む名前、またはアセンブリ修飾名)から型を取得します。読み込み済みのアセンブリも探します。
        /// </summary>
        private static Type ResolveType(string name)
        {
            // Type.GetType finds assembly-qualified names and types in this assembly or the core
            // library. Otherwise the loaded assemblies are searched in order and the first hit
            // wins, so an assembly that is not yet loaded is found only through an
            // assembly-qualified name.
            Type type = Type.GetType(name, false);
            if (type == null)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = assembly.GetType(name, false);
                    if (type != null)
                    {
                        break;
                    }
                }
            }

            if (type == null)
            {
                throw new TypeLoadException("型が見つかりません: " + name);
            }

            return type;
        }

        /// <summary>
        /// 文字列の引数を取るメソッドを呼び出します。メソッドの例外はそのまま投げます。
        /// </summary>
        private static object CallMethod(object target, string name, params string[] arguments)
        {
            // The overload is chosen by the number of arguments, with every parameter typed
            // string, so Login with four arguments and Login with six are different methods.
            MethodInfo method = target.GetType().GetMethod(name, Enumerable.Repeat(typeof(string), arguments.Length).ToArray());
            if (method == null)
            {
                throw new MissingMethodException(target.GetType().FullName, name);
            }

            try
            {
                return method.Invoke(target, arguments);
            }
            catch (TargetInvocationException exception)
            {
                // The inner exception is rethrown with its stack. The throw; after it is never
                // reached, but it gives the catch block an ending the compiler accepts.
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// プロパティがあれば値を取得します。ない場合は null です。
        /// </summary>
        private static object GetProperty(object target, string name)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            // A missing or write-only property yields null, which InvokeTelnet treats as nothing
            // to restore.
            return property == null || property.CanRead == false ? null : property.GetValue(target, null);
        }

        /// <summary>
        /// プロパティがあれば値を設定します。
        /// </summary>
        private static void SetProperty(object target, string name, object value)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            // A missing or read-only property is skipped silently. The value must fit the
            // property's type, as an int does for the timeouts and the port.
            if (property != null && property.CanWrite == true)
            {
                property.SetValue(target, value, null);
            }
        }
        #endregion Reflection

        #region Events

        /// <summary>
        /// ActionExecuting イベントを発生させます。
        /// </summary>
        protected virtual void OnActionExecuting(ActionCancelEventArgs e)
        {
            EventDispatcher.Raise(this._synchronizingObject, this._actionExecuting, this, e);
        }

        /// <summary>
        /// ActionExecution イベントを発生させます。
        /// </summary>
        protected virtual void OnActionExecution(ActionExecutionEventArgs e)
        {
            EventDispatcher.Raise(this._synchronizingObject, this._actionExecution, this, e);
        }

        /// <summary>
        /// StatusChanged イベントを発生させます。
        /// </summary>
        protected virtual void OnStatusChanged(StatusChangedEventArgs e)
        {
            EventDispatcher.Raise(this._synchronizingObject, this._statusChanged, this, e);
        }

        /// <summary>
        /// ProcessStateChanged イベントを発生させます。
        /// </summary>
        protected virtual void OnProcessStateChanged(ProcessStateChangedEventArgs e)
        {
            EventDispatcher.Raise(this._synchronizingObject, this._processStateChanged, this, e);
        }
        #endregion Events
        #endregion Methods

        #region Fields

        private ISynchronizeInvoke _synchronizingObject;
        private string _workDirectory;
        /// <summary>
        /// Shared between consecutive actions. It is overwritten whenever a service call returns,
        /// even if Expect then fails; a service that throws leaves the previous value.
        /// </summary>
        private string _response;
        /// <summary>
        /// The open FTP session, or null; a successful login sets it and a close clears it.
        /// </summary>
        private FtpClient _ftp;
        /// <summary>
        /// The Telnet-style client is reached only through reflection, so its type is whatever the
        /// action's Client named.
        /// </summary>
        private object _remoteLogin;
        private string _prompt;
        private EventHandler<StatusChangedEventArgs> _statusChanged;
        private EventHandler<ActionCancelEventArgs> _actionExecuting;
        private EventHandler<ActionExecutionEventArgs> _actionExecution;
        private ProcessStateChangedEventHandler _processStateChanged;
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
        /// 作業ディレクトリ(要求の {WorkDirectory})を取得または設定します。
        /// </summary>
        public string WorkDirectory
        {
            get { return this._workDirectory; }
            set { this._workDirectory = value; }
        }

        /// <summary>
        /// 最後に実行したアクションの応答(要求の {Response})を取得します。
        /// </summary>
        public string Response
        {
            get { return this._response; }
        }
        #endregion Properties

        #region Events

        /// <summary>
        /// アクションが StatusChanged で通知するイベントの種類を指定していて、成功したときに発生します。
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged
        {
            add { this._statusChanged += value; }
            remove { this._statusChanged -= value; }
        }

        /// <summary>
        /// アクションを実行する前に発生します。Cancel を true にするとスクリプトを中止します。
        /// </summary>
        public event EventHandler<ActionCancelEventArgs> ActionExecuting
        {
            add { this._actionExecuting += value; }
            remove { this._actionExecuting -= value; }
        }

        /// <summary>
        /// アクションを実行した後(失敗したときも)に発生します。
        /// </summary>
        public event EventHandler<ActionExecutionEventArgs> ActionExecution
        {
            add { this._actionExecution += value; }
            remove { this._actionExecution -= value; }
        }

        /// <summary>
        /// FTP でファイルを1つ転送し始めるとき(状態は Started、メッセージはファイル名)に発生します。
        /// </summary>
        public event ProcessStateChangedEventHandler ProcessStateChanged
        {
            add { this._processStateChanged += value; }
            remove { this._processStateChanged -= value; }
        }
        #endregion Events
    }
}
