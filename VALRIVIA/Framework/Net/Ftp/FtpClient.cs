namespace VALRIVIA.Framework.Net.Ftp
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.Remoting.Messaging;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    /// <summary>
    /// FTPクライアントを実装します。
    /// </summary>
    public class FtpClient
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public FtpClient()
            : base()
        {
        }

        /// <summary>
        /// 直ちにファイルの転送を中断します。
        /// </summary>
        public void Abort()
        {
        }

        /// <summary>
        /// 直ちにファイルの転送を中断します。
        /// </summary>
        public void AbortTransfer() { }

        /// <summary>
        /// ファイルを非同期で削除します。
        /// </summary>
        /// <param name="searchPattern">NLST,LIST,STAT コマンドの作業ディレクトリの相対パスを参照する glob 式。</param>
        /// <param name="subDirectories">サブディレクトリも検索するかどうか。</param>
        /// <param name="removeEmptyDirectories">空になるディレクトリを削除するかどうか。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns> ファイルの非同期のリストに対するコールバック。</returns>
        public IAsyncResult BeginDelete(string searchPattern, bool subDirectories, bool removeEmptyDirectories, object state)
        {
            // Binds the three-argument Delete overload, the one whose signature matches
            // DeleteDelegate. The call returns at once while Delete runs on a thread-pool thread
            // through the delegate's BeginInvoke.
            DeleteDelegate invoker = new DeleteDelegate(this.Delete);
            // AsyncCallbackDelete receives the same IAsyncResult, calls EndInvoke on it and raises
            // EndDelete with the resulting array and the caller's state object.
            return invoker.BeginInvoke(searchPattern, subDirectories, removeEmptyDirectories, new AsyncCallback(this.AsyncCallbackDelete), state);
        }

        /// <summary>
        /// ファイルを非同期で取得します。
        /// </summary>
        /// <param name="remoteFileName">転送するリモートパスを伴うファイル名。</param>
        /// <param name="localFileName">転送するローカルパスを伴うファイル名。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns> ファイルの非同期コールバック。</returns>
        public IAsyncResult BeginGet(string remoteFileName, string localFileName, object state)
        {
            // The delegate type selects the Get overload that takes a local file name, so the
            // download is written to disk rather than to a caller's stream.
            GetFileDelegate invoker = new GetFileDelegate(this.Get);
            // Completion is reported through AsyncCallbackGetFile, which wraps the single FtpFile
            // in a one-element array so that EndGet always receives an array.
            return invoker.BeginInvoke(remoteFileName, localFileName, new AsyncCallback(this.AsyncCallbackGetFile), state);
        }

        /// <summary>
        /// ファイルを非同期で取得します。
        /// </summary>
        /// <param name="remoteFileName">転送するリモートパスを伴うファイル名。</param>
        /// <param name="localStream">ファイルのコンテンツが格納される出力ストリーム。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns> ファイルの非同期コールバック。</returns>
        public IAsyncResult BeginGet(string remoteFileName, Stream localStream, object state)
        {
            // Selects the stream overload of Get. The caller's stream is written from the worker
            // thread, so it must stay open until EndGet fires.
            GetStreamDelegate invoker = new GetStreamDelegate(this.Get);
            return invoker.BeginInvoke(remoteFileName, localStream, new AsyncCallback(this.AsyncCallbackGetStream), state);
        }

        /// <summary>
        /// 複数のファイルを非同期で取得します。
        /// </summary>
        /// <param name="remoteRoot">リモートのルートディレクトリ。または空白。</param>
        /// <param name="searchPattern">glob スタイルのフィルタ。</param>
        /// <param name="localRoot">ローカルのルートディレクトリ。または空白。</param>
        /// <param name="subDirectories">サブディレクトリも検索するかどうか。</param>
        /// <param name="synchronize">変更されたままのダウンロードファイルのみを対象にするかどうか。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns> ファイルの非同期コールバック。</returns>
        public IAsyncResult BeginGet(string remoteRoot, string searchPattern, string localRoot, bool subDirectories, bool synchronize, object state)
        {
            // Bound to the five-argument Get that writes files under a local root. Its result
            // array reaches EndGet unchanged through AsyncCallbackGetMulti.
            GetMultiDelagate invoker = new GetMultiDelagate(this.Get);
            return invoker.BeginInvoke(remoteRoot, searchPattern, localRoot, subDirectories, synchronize, new AsyncCallback(this.AsyncCallbackGetMulti), state);
        }

        /// <summary>
        /// サーバーコマンドを実行します。
        /// </summary>
        /// <param name="command">サーバーで実行するコマンド。</param>
        /// <param name="modifier">コマンドに付加される修飾子。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns>コマンドの非同期コールバック。</returns>
        public IAsyncResult BeginInvoke(FtpCommand command, string modifier, object state)
        {
            // InvokeDelegate has two parameters, so it binds to Invoke(command, modifier), which
            // throws on a 5xx reply. That exception resurfaces when the callback calls EndInvoke.
            InvokeDelegate invoker = new InvokeDelegate(this.Invoke);
            // AsyncCallbackInvoke splits the returned Invoke into its request text and response
            // before raising EndInvoke.
            return invoker.BeginInvoke(command, modifier, new AsyncCallback(this.AsyncCallbackInvoke), state);
        }

        /// <summary>
        /// ファイルの一覧のリストを非同期で取得します。
        /// </summary>
        /// <param name="searchPattern">NLST,LIST,STAT コマンドの作業ディレクトリの相対パスを参照する glob 式。</param>
        /// <param name="full">詳細なファイルのリストか否か。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns> ファイルの非同期のリストに対するコールバック。</returns>
        public IAsyncResult BeginList(string searchPattern, bool full, object state)
        {
            // Binds List(searchPattern, full), which lists relative to the server's current
            // working directory.
            ListDelegate invoker = new ListDelegate(this.List);
            return invoker.BeginInvoke(searchPattern, full, new AsyncCallback(this.AsyncCallbackList), state);
        }

        /// <summary>
        /// 複数のファイルを非同期で送信します。
        /// </summary>
        /// <param name="localRoot">転送するローカルルートディレクトリ。またはnull</param>
        /// <param name="searchPattern">glob スタイルのフィルタ。</param>
        /// <param name="remoteRoot">転送するリモートルートディレクトリ。またはnull</param>
        /// <param name="subDirectories">サブディレクトリを検索するかどうか。</param>
        /// <param name="synchronize">変更されたままのダウンロードファイルのみを対象にするかどうか。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns> ファイルの非同期コールバック。</returns>
        public IAsyncResult BeginPut(string localRoot, string searchPattern, string remoteRoot, bool subDirectories, bool synchronize, object state)
        {
            // Binds the directory-scanning Put overload. Completion goes through
            // AsyncCallbackPutMulli and then EndPut.
            PutMultiDelegate invoker = new PutMultiDelegate(this.Put);
            return invoker.BeginInvoke(localRoot, searchPattern, remoteRoot, subDirectories, synchronize, new AsyncCallback(this.AsyncCallbackPutMulli), state);
        }

        /// <summary>
        /// ファイルを非同期で送信します。
        /// </summary>
        /// <param name="localFileName">転送するローカルパスを伴うファイル名。</param>
        /// <param name="remoteFileName">転送するリモートパスを伴うファイル名。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns> ファイルの非同期コールバック。</returns>
        public IAsyncResult BeginPut(string localFileName, string remoteFileName, object state)
        {
            // Uploads from a local file path; the file is opened and closed inside Put on the
            // worker thread.
            PutFileDelegate invoker = new PutFileDelegate(this.Put);
            return invoker.BeginInvoke(localFileName, remoteFileName, new AsyncCallback(this.AsyncCallbackPutFile), state);
        }

        /// <summary>
        /// ファイルを非同期で送信します。
        /// </summary>
        /// <param name="localStream">ファイルのコンテンツが格納される入力ストリーム</param>
        /// <param name="remoteFileName">転送するリモートパスを伴うファイル名。</param>
        /// <param name="state">非同期の状態を示すユーザー定義のオブジェクト。</param>
        /// <returns> ファイルの非同期コールバック。</returns>
        public IAsyncResult BeginPut(Stream localStream, string remoteFileName, object state)
        {
            // Uploads from a caller-owned stream. It is read from its current position, not
            // rewound, and must stay open until EndPut fires.
            PutStreamDelegate invoker = new PutStreamDelegate(this.Put);
            return invoker.BeginInvoke(localStream, remoteFileName, new AsyncCallback(this.AsyncCallbackPutStream), state);
        }

        /// <summary>
        /// 制御接続を切断します。
        /// </summary>
        public Invoke Close() { return this.Close(false); }

        /// <summary>
        /// 制御接続を切断します。
        /// </summary>
        public Invoke Close(bool throwExeption)
        {
            // Stays null when no control connection is open, so callers of Close must handle a
            // null result.
            Invoke invoke = null;
            if (_connected == true)
            {
                // QUIT is sent with throwExeption false so that a 5xx reply does not throw inside
                // Send. The reply code is checked below only when the caller asked for it.
                invoke = this.Invoke(FtpCommand.Quit, string.Empty, false);
                // 221 is the reply confirming that the server is closing the control connection;
                // any other code raises ProtocolException when throwExeption is true.
                if (throwExeption == true && invoke.Response.Code != 221)
                {
                    throw new ProtocolException(invoke.ToString());
                }
            }

            // Runs whether or not QUIT was sent, so a client that never finished logging in still
            // drops its control socket and any buffered reply text.
            this.Disconnect();
            return invoke;
        }

        /// <summary>
        /// 指定したファイルを削除します。
        /// </summary>
        /// <param name="remoteRoot">リモートのルートディレクトリ。または空白。</param>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <returns>削除したファイル。</returns>
        public FtpFile Delete(string remoteRoot, string remoteFileName)
        {
            // Backslashes become slashes and a non-empty root gets a trailing slash, so "pub\data"
            // with "a.txt" yields the argument "pub/data/a.txt". An empty root leaves the file
            // name as given.
            remoteRoot  = remoteRoot.Replace('\\', '/');
            if (remoteRoot.Length > 0 && !remoteRoot.EndsWith("/"))
            {
                remoteRoot += "/";
            }

            string argument = remoteRoot + remoteFileName;
            FtpCommand command = FtpCommand.Delete;
            // The two-argument Invoke throws ProtocolException on any 5xx reply, so only other
            // non-250 codes, such as 4xx, reach the DeleteFailed branch.
            Invoke remove = Invoke(command, argument);

            FtpFileStatus status = FtpFileStatus.DeleteCompleted;
            if (remove.Response.Code != 250)
            {
                status = FtpFileStatus.DeleteFailed;
            }

            // The returned FtpFile carries the file name as passed in, without the root prefix.
            return new FtpFile(remoteFileName, status);
        }

        /// <summary>
        /// 指定したファイルを削除します。
        /// </summary>
        /// <param name="searchPattern">NLST,LIST,STAT コマンドの作業ディレクトリの相対パスを参照する glob 式。</param>
        /// <param name="subDirectories">サブディレクトリも検索するかどうか。</param>
        /// <param name="removeEmptyDirectories">空になるディレクトリを削除するかどうか。</param>
        /// <returns>削除したファイルのリスト。</returns>
        public FtpFile[] Delete(string searchPattern, bool subDirectories, bool removeEmptyDirectories)
        {
            // An empty root makes the listing and the deletes relative to the server's current
            // working directory.
            return this.Delete(string.Empty, searchPattern, subDirectories, removeEmptyDirectories);
        }

        /// <summary>
        /// ファイルを削除します。
        /// </summary>
        /// <param name="remoteRoot">削除するリモートのルートディレクトリ。または空白。</param>
        /// <param name="searchPattern">NLST,LIST,STAT コマンドの作業ディレクトリの相対パスを参照する glob 式。</param>
        /// <param name="subDirectories">サブディレクトリも検索するかどうか。</param>
        /// <param name="removeEmptyDirectories">空になるディレクトリを削除するかどうか。</param>
        /// <returns>削除したファイルのリスト。</returns>
        public FtpFile[] Delete(string remoteRoot, string searchPattern, bool subDirectories, bool removeEmptyDirectories)
        {
            // Same root normalization as the single-file Delete. The root serves both as the
            // listing path and as the prefix for entries that carry no path of their own.
            remoteRoot = remoteRoot.Replace('\\', '/');
            if (remoteRoot.Length > 0 && !remoteRoot.EndsWith("/"))
            {
                remoteRoot += "/";
            }

            List<FtpFile> remove = new List<FtpFile>();

            // A full LIST is requested because entry types are needed to tell files, links and
            // directories apart; NLST output would carry names only.
            foreach (ListEntry entry in this.List(searchPattern, remoteRoot, true))
            {
                // "." and ".." are skipped so the current and parent directories are never
                // removed. Entries of unknown type are skipped as well, and directories unless
                // removeEmptyDirectories is set.
                if (entry.Type != EntryType.Unknown && entry.Name != "." && entry.Name != ".." && (entry.Type != EntryType.Directory || removeEmptyDirectories))
                {
                    FtpCommand command = FtpCommand.Account;

                    // Directories are removed with RMD, and links and files with DELE. For these
                    // three types the switch replaces the initial command value.
                    switch (entry.Type)
                    {
                        case EntryType.Directory:
                            {
                                command = FtpCommand.RemoveDir;
                                break;
                            }
                        case EntryType.Link:
                        case EntryType.File:
                            {
                                command = FtpCommand.Delete;
                                break;
                            }
                    }

                    // Builds the remote path from the entry's path plus its name with that path
                    // stripped, so both name "pub/a.txt" and name "a.txt" under path "pub/" give
                    // "pub/a.txt".
                    string modifier = entry.Path + entry.Name.Replace(entry.Path, string.Empty);
                    if (string.IsNullOrEmpty(entry.Path))
                    {
                        // Entries listed without a path fall back to the normalized root, e.g.
                        // root "pub/" and name "a.txt" give "pub/a.txt".
                        modifier = remoteRoot + entry.Name;
                    }

                    // throwExeption is false here so that a 5xx reply to one entry is recorded
                    // rather than thrown, which lets the rest of the batch run.
                    Invoke invokeDelete = this.Invoke(command, modifier, false);

                    FtpFileStatus status = FtpFileStatus.DeleteCompleted;
                    // A non-250 reply to a single entry, such as a 5xx for a directory that is not
                    // empty, is recorded as DeleteFailed and the loop goes on.
                    if (invokeDelete.Response.Code != 250)
                    {
                        status = FtpFileStatus.DeleteFailed;
                    }

                    // Results keep listing order and use the entry name as listed, including any
                    // path it carried.
                    remove.Add(new FtpFile(entry.Name, status));
                }
            }

            // An empty listing yields an empty array, not null.
            return remove.ToArray();
        }

        /// <summary>
        /// ファイルをダウンロードします。
        /// </summary>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <param name="localFileName">ローカルパスを伴うファイル名。</param>
        /// <returns>ダウンロードしたファイル。</returns>
        public FtpFile Get(string remoteFileName, string localFileName)
        {
            // Trim is called on the argument itself, so a null name raises NullReferenceException
            // before this check, while an empty or blank name raises ArgumentException.
            if (string.IsNullOrEmpty(remoteFileName.Trim()))
            {
                throw new ArgumentException("要求された引数に無効な文字が含まれているか、引数が空か、または空白スペースのみが含まれています。", "remoteFileName");
            }

            if (string.IsNullOrEmpty(localFileName.Trim()))
            {
                // A blank local name defaults to the remote file's last path segment, so
                // "pub/a.txt" is saved as "a.txt" in the process's current directory.
                localFileName = Path.GetFileName(remoteFileName);
            }

            FtpFile file = null;

            // FileMode.Create truncates an existing file. The using block closes it even when Get
            // throws, so a failed transfer can leave a partial file behind.
            using (FileStream write = new FileStream(localFileName, FileMode.Create, FileAccess.Write))
            {
                file = this.Get(remoteFileName, write);
                // The result is rebuilt with the local name and the length actually written,
                // keeping the byte count reported by the stream download.
                file = new FtpFile(localFileName, remoteFileName, write.Length, file.Count, FtpFileStatus.TransferCompleted);
            }

            return file;
        }

        /// <summary>
        /// ファイルをダウンロードします。
        /// </summary>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <param name="localStream">ファイルのコンテンツが格納される出力ストリーム。</param>
        /// <returns>ダウンロードしたファイル。</returns>
        public FtpFile Get(string remoteFileName, Stream localStream)
        {
            if (string.IsNullOrEmpty(remoteFileName.Trim()))
            {
                throw new ArgumentException("要求された引数に無効な文字が含まれているか、引数が空か、または空白スペースのみが含まれています。", "remoteFileName");
            }

            string modifier = string.Empty;

            // The TYPE code follows the FileType property: Image sends "I", Ebcdic sends "E", and
            // every other value sends "A".
            switch (this._fileType)
            {
                case FileType.Image:
                    {
                        modifier = "I";
                        break;
                    }
                case FileType.Ebcdic:
                    {
                        modifier = "E";
                        break;
                    }
                default:
                    {
                        modifier = "A";
                        break;
                    }
            }

            // TYPE must be accepted with 200 before the data connection is opened; any other code
            // stops the download.
            Invoke invoke = this.Invoke(FtpCommand.Type, modifier);
            if (invoke.Response.Code != 200)
            {
                throw new ProtocolException(invoke.ToString());
            }

            // PASV and the data connection come before RETR so that the server has an open
            // connection to send the file on.
            this.ConnectTransfer();

            // 150 and 125 both announce that the server is opening or using the data connection;
            // any other code, including a 4xx, raises ProtocolException.
            invoke = this.Invoke(FtpCommand.Retrieve, remoteFileName);
            if (invoke.Response.Code != 150 && invoke.Response.Code != 125)
            {
                throw new ProtocolException(invoke.ToString());
            }

            // Picks up a size the server may include in its 150 text, such as "(1024 bytes)",
            // which yields 1024.
            Regex reg = new Regex("\\((?<size>.*)\\s+bytes\\)");
            Match match = reg.Match(invoke.Response.Text);
            int count;
            long size;

            // When there is no match the group value is empty and TryParse fails, so the download
            // falls back to reading until the data connection closes or stays idle for
            // TransferTimeout.
            if (long.TryParse(match.Groups["size"].Value, out size) == true)
            {
                // With a known size, reading stops once that many bytes have arrived, without
                // waiting for the server to close the data socket.
                count = this.ReceiveTransfer(localStream, size);
            }
            else
            {
                count = this.ReceiveTransfer(localStream);
            }

            // Built before the 226 check. If that check throws, the bytes already received stay in
            // localStream but no FtpFile is returned.
            FtpFile file = new FtpFile(localStream, remoteFileName, count, FtpFileStatus.TransferCompleted);
            // The data socket is closed before the completion reply is read. The 226 may already
            // sit in the reply buffer if it arrived together with the 150.
            this.DisconnectTransfer();

            // Reads the completion reply straight from Receive because no new command is sent; it
            // must be consumed here or the next command would read it as its own reply.
            Response response = new Response(this.Receive());
            if (response.Code != 226)
            {
                throw new ProtocolException(response.ToString());
            }

            if (localStream != null)
            {
                if (localStream.CanSeek == true)
                {
                    // Seekable streams are rewound so the caller, or the MemoryStream from the
                    // multi-file Get, can be read from the start.
                    localStream.Seek(0, SeekOrigin.Begin);
                }
            }

            return file;
        }

        /// <summary> 
        /// 複数のファイルをダウンロードします。
        /// </summary>
        /// <param name="remoteRoot">リモートのルートディレクトリ</param>
        /// <param name="searchPattern">glob スタイルのフィルタ。</param>
        /// <param name="subDirectories">サブディレクトリも検索するかどうか。</param> 
        /// <returns>ダウンロードしたファイルのリスト。</returns>
        public FtpFile[] Get(string remoteRoot, string searchPattern, bool subDirectories)
        {
            // The remote root is normalized the same way as in Delete, so it can be prepended to
            // the search pattern for LIST.
            remoteRoot = remoteRoot.Replace('\\', '/');
            if (remoteRoot.Length > 0 && !remoteRoot.EndsWith("/"))
            {
                remoteRoot += "/";
            }

            List<FtpFile> receive = new List<FtpFile>();

            foreach (ListEntry entry in this.List(searchPattern, remoteRoot, true))
            {
                // Only plain files are downloaded; directories, links and unknown entries are
                // passed over.
                if (entry.Type == EntryType.File)
                {
                    // Each file gets its own MemoryStream, which is handed to Get; nothing is
                    // written to disk by this overload.
                    MemoryStream write = new MemoryStream();
                    // Remote path built as in Delete: the entry's path plus its name with that
                    // path stripped.
                    string file = entry.Path + entry.Name.Replace(entry.Path, string.Empty);

                    receive.Add(this.Get(file, write));
                }
            }

            return receive.ToArray();
        }

        /// <summary>
        /// 複数のファイルをダウンロードします。
        /// </summary>
        /// <param name="remoteRoot">リモートのルートディレクトリ。または空白。</param>
        /// <param name="searchPattern">glob スタイルのフィルタ。</param>
        /// <param name="localRoot">ローカルのルートディレクトリ。または空白。</param>
        /// <param name="subDirectories">サブディレクトリも検索するかどうか。</param>
        /// <param name="synchronize">変更されたままのダウンロードファイルのみを対象にするかどうか。</param>
        /// <returns>ダウンロードしたファイルのリスト。</returns>
        public FtpFile[] Get(string remoteRoot, string searchPattern, string localRoot, bool subDirectories, bool synchronize)
        {
            // Remote root normalized with forward slashes and a trailing slash so it can prefix
            // the search pattern in the LIST argument.
            remoteRoot = remoteRoot.Replace('\\', '/');
            if (remoteRoot.Length > 0 && !remoteRoot.EndsWith("/"))
            {
                remoteRoot = remoteRoot + "/";
            }

            // The local root is made to end with a backslash so that file names can be appended
            // directly. An empty root becomes ".\", the process's current directory.
            localRoot = (localRoot.Length > 0 ? localRoot : ".").Replace('/', '\\');
            if (localRoot.Length > 0 && !localRoot.EndsWith("\\"))
            {
                localRoot = localRoot + "\\";
            }

            List<FtpFile> receive = new List<FtpFile>();

            // rootPath is the absolute local root with a trailing backslash; for example "dl"
            // under working directory C:\work gives "C:\work\dl\". Every target path is checked
            // against it below.
            string rootPath = Path.GetFullPath(localRoot);
            if (!rootPath.EndsWith("\\"))
            {
                rootPath = rootPath + "\\";
            }

            foreach (ListEntry entry in this.List(searchPattern, remoteRoot, true))
            {
                // Only file entries are downloaded; directories are created locally only as needed
                // for the files inside them.
                if (entry.Type == EntryType.File)
                {
                    // Recomputed for each entry so the subdirectory suffix added for one entry
                    // never carries over to the next.
                    string localPath = Path.GetFullPath(localRoot);

                    // Without subDirectories, every file lands directly in the local root whatever
                    // its remote path.
                    if (subDirectories == true)
                    {
                        // A leading slash is dropped so the remote path is appended under the root
                        // rather than treated as absolute; remote "/pub/x" becomes
                        // "C:\work\dl\pub\x\" once the trailing backslash is added below.
                        if (entry.Path.Length > 0 && entry.Path.StartsWith("/"))
                        {
                            localPath = localPath + entry.Path.Substring(1).Replace('/', '\\');
                        }
                        else
                        {
                            localPath = localPath + entry.Path.Replace('/', '\\');
                        }

                        if (entry.Path.Length > 0 && !entry.Path.EndsWith("/"))
                        {
                            localPath = localPath + "\\";
                        }

                        // IsWithinDirectory resolves ".." segments, so a remote path such as
                        // "/../other" that would lead outside the local root is skipped before any
                        // directory is created.
                        if (!IsWithinDirectory(localPath, rootPath))
                        {
                            continue;
                        }

                        if (Directory.Exists(localPath) == false)
                        {
                            // CreateDirectory creates every missing level of the path in a single
                            // call.
                            Directory.CreateDirectory(localPath);
                        }
                    }

                    // The local file name is the entry name with its path stripped, appended to
                    // the chosen directory.
                    string localFile = localPath + entry.Name.Replace(entry.Path, string.Empty);

                    // Checked again because the remaining name can itself contain ".." or
                    // separators.
                    if (!IsWithinDirectory(localFile, rootPath))
                    {
                        continue;
                    }

                    // With synchronize, a file is fetched only when it is missing locally or its
                    // local length differs from the listed size; a changed file of the same length
                    // is not fetched again.
                    if ((synchronize == false) || (File.Exists(localFile) == false) || ((new FileInfo(localFile).Length) != (entry.Size)))
                    {
                        string remoteFile = entry.Path + entry.Name.Replace(entry.Path, string.Empty);

                        // The file-name Get truncates and rewrites the local file and returns an
                        // FtpFile that carries the local name.
                        receive.Add(this.Get(remoteFile, localFile));
                    }
                }
            }

            return receive.ToArray();
        }

        /// <summary>
        /// パスが指定したディレクトリ配下にあるかどうかを判定します。
        /// </summary>
        private static bool IsWithinDirectory(string path, string rootPath)
        {
            // GetFullPath resolves ".", ".." and relative parts against the current directory
            // before the prefix test, so the comparison sees the final location.
            string fullPath = Path.GetFullPath(path);
            // The comparison ignores case, as Windows paths do. Because rootPath ends in a
            // backslash, "C:\work\dl2\a.txt" does not count as inside "C:\work\dl\".
            return fullPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// カレントディレクトリのパスを取得します。
        /// </summary>
        public string GetDirectory()
        {
            // PWD goes through the throwing Invoke, so a 5xx reply raises ProtocolException.
            Invoke invoke = this.Invoke(FtpCommand.PrintDir);
            // The reply text is returned unparsed, in whatever form the Response type gives it.
            return invoke.Response.Text;
        }

        /// <summary>
        /// ファイルのサイズを取得します。
        /// </summary>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <returns>ファイルのサイズ。</returns>
        public long GetSize(string remoteFileName)
        {
            // SIZE must be answered with 213; any other code raises ProtocolException.
            Invoke invoke = this.Invoke(FtpCommand.Size, remoteFileName);
            if (invoke.Response.Code != 213)
            {
                throw new ProtocolException(invoke.ToString());
            }

            // long.Parse throws FormatException if the reply text holds anything other than the
            // number.
            return long.Parse(invoke.Response.Text);
        }

        /// <summary>
        /// ファイルの一覧のリストを取得します。
        /// </summary>
        /// <param name="searchPattern">glob スタイルのフィルタ。</param>
        /// <param name="full">ファイルの概要のみのリストか、ファイルの詳細のリストかどうか。</param>
        /// <returns>取得したファイルの一覧。</returns>
        public Listing List(string searchPattern, bool full)
        {
            // An empty path lists relative to the server's current working directory.
            return this.List(searchPattern, string.Empty, full);
        }

        /// <summary>
        /// ファイルの一覧のリストを取得します。
        /// </summary>
        /// <param name="searchPattern">glob スタイルのフィルタ。</param>
        /// <param name="path">作業ディレクトリからの相対ディレクトリパスの情報。</param>
        /// <param name="full">ファイルの概要のみのリストか、ファイルの詳細のリストかどうか。</param>
        /// <returns>取得したファイルの一覧。</returns>
        public Listing List(string searchPattern, string path, bool full)
        {
            // Listings are always fetched in ASCII type whatever FileType is set to. A later Get
            // or Put sends its own TYPE again, so the switch does not carry over.
            Invoke invoke = this.Invoke(FtpCommand.Type, "A");
            if (invoke.Response.Code != 200)
            {
                throw new ProtocolException(invoke.ToString());
            }

            // The data connection is opened before LIST or NLST, in the same order as for
            // downloads.
            this.ConnectTransfer();

            // full selects LIST for detailed lines that include entry types and sizes; otherwise
            // NLST returns bare names.
            FtpCommand command = full == true ? FtpCommand.ListDir : FtpCommand.NameList;
            string modifier = path + searchPattern;
            invoke = this.Invoke(command, modifier);
            if (invoke.Response.Code != 150 && invoke.Response.Code != 125)
            {
                throw new ProtocolException(invoke.ToString());
            }

            String content = string.Empty;
            using (MemoryStream write = new MemoryStream())
            {
                // The unknown-size receive is used because a listing carries no byte count. With
                // TransferTimeout 0 it reads until the server closes the data connection.
                this.ReceiveTransfer(write);
                // Listing text is decoded with the Charset encoding, which ApplyExtension may have
                // switched to UTF-8.
                content = this._encoding.GetString(write.ToArray());
            }
            this.DisconnectTransfer();

            // The 226 completion reply must follow the closed data connection; anything else
            // raises ProtocolException.
            Response response = new Response(this.Receive());
            if (response.Code != 226)
            {
                throw new ProtocolException(response.ToString());
            }

            // The path is passed on so that Listing can give entries the path they were listed
            // under.
            return new Listing(content, path, full);
        }

        /// <summary>
        /// ディレクトリのパスを変更します。
        /// </summary>
        /// <param name="remoteDirectory">リモートのディレクトリのパスを伴うディレクトリ名。</param>
        public Invoke SetDirectory(string remoteDirectory)
        {
            // CWD must be answered with 250; anything else raises ProtocolException and the
            // working directory is left as it was.
            Invoke invoke = this.Invoke(FtpCommand.ChangeDir, remoteDirectory);
            if (invoke.Response.Code != 250)
            {
                throw new ProtocolException(invoke.ToString());
            }

            return invoke;
        }

        /// <summary>
        /// ファイル名を変更します。
        /// </summary>
        /// <param name="fromFileName">ファイル名の変更元のリモートパスを伴う変更前のファイル名。</param>
        /// <param name="toFileName">ファイル名の変更先のリモートパスを伴う変更後のファイル名。</param>
        public Invoke Rename(string fromFileName, string toFileName)
        {
            // RNFR must be answered with 350, meaning the server waits for the target name, before
            // RNTO is sent. The two commands must follow each other on the control connection.
            Invoke invoke = this.Invoke(FtpCommand.RenameFrom, fromFileName);
            if (invoke.Response.Code != 350)
            {
                throw new ProtocolException(invoke.ToString());
            }

            invoke = this.Invoke(FtpCommand.RenameTo, toFileName);
            // 250 confirms the rename; any other code raises ProtocolException.
            if (invoke.Response.Code != 250)
            {
                throw new ProtocolException(invoke.ToString());
            }

            return invoke;
        }

        /// <summary>
        /// サーバーコマンドを実行します。
        /// </summary>
        /// <param name="command">サーバーで実行するコマンド。</param>
        /// <returns>コマンドの応答。</returns>
        public Invoke Invoke(FtpCommand command) { return this.Invoke(command, string.Empty); }

        /// <summary>
        /// サーバーコマンドを実行します。
        /// </summary>
        /// <param name="command">サーバーで実行するコマンド。</param>
        /// <param name="modifier">コマンドに付加される修飾子。</param>
        /// <returns>コマンドの応答。</returns>
        public Invoke Invoke(FtpCommand command, string modifier) { return this.Invoke(command, modifier, true); }

        /// <summary>
        /// サーバーコマンドを実行します。
        /// </summary>
        /// <param name="command">サーバーで実行するコマンド。</param>
        /// <param name="modifier">コマンドに付加される修飾子。</param>
        /// <param name="throwExeption">サーバーからエラーが返った際に例外を発生させるかどうか。</param>
        /// <returns>コマンドの応答。</returns>
        public Invoke Invoke(FtpCommand command, string modifier, bool throwExeption)
        {
            // The request is built with the current Charset encoding, so names containing
            // non-ASCII characters depend on ApplyExtension or Charset having been set.
            FtpRequest request = FtpRequest.Create(command, modifier, this._encoding);
            Response response = this.Send(request, throwExeption);
            // The request text is kept next to the response for event arguments and exception
            // messages.
            return new Invoke(request.ToString(), response);
        }

        /// <summary>
        /// ファイルをアップロードします。
        /// </summary>
        /// <param name="localStream">ファイルのコンテンツが格納される入力ストリーム。</param>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <returns>アップロードしたファイル。</returns>
        public FtpFile Put(Stream localStream, string remoteFileName)
        {
            if (string.IsNullOrEmpty(remoteFileName.Trim()))
            {
                throw new ArgumentException("要求された引数に無効な文字が含まれているか、引数が空か、または空白スペースのみが含まれています。", "remoteFileName");
            }

            string modifier = string.Empty;

            // TYPE code chosen from FileType exactly as in Get.
            switch (this._fileType)
            {
                case FileType.Image:
                    {
                        modifier = "I";
                        break;
                    }
                case FileType.Ebcdic:
                    {
                        modifier = "E";
                        break;
                    }
                default:
                    {
                        modifier = "A";
                        break;
                    }
            }

            Invoke invoke = this.Invoke(FtpCommand.Type, modifier);
            if (invoke.Response.Code != 200)
            {
                throw new ProtocolException(invoke.ToString());
            }

            // With Allocate set, ALLO is sent before the data connection opens. Reading Length
            // requires a seekable stream.
            if (this._allocate == true)
            {
                // A 4096-byte stream sends the raw line "ALLO 4096"; a reply other than 200 raises
                // ProtocolException.
                modifier = "ALLO " + localStream.Length;
                invoke = this.Invoke(FtpCommand.Null, modifier);
                if (invoke.Response.Code != 200)
                {
                    throw new ProtocolException(invoke.ToString());
                }
            }

            // The PASV data connection is opened before the store command, as the server sends 150
            // only once it can use it.
            this.ConnectTransfer();

            modifier = remoteFileName;
            FtpCommand command = FtpCommand.Null;
            // StoreType selects the command: Unique uses STOU, Append uses APPE, and any other
            // value uses the replace command.
            switch (this._storeType)
            {
                case StoreType.Unique:
                    {
                        command = FtpCommand.StoreUnique;
                        break;
                    }
                case StoreType.Append:
                    {
                        command = FtpCommand.StoreAppend;
                        break;
                    }
                default:
                    {
                        command = FtpCommand.StoreReplace;
                        break;
                    }
            }

            invoke = this.Invoke(command, modifier);
            // 150 or 125 means the server is ready to read the file from the data connection; any
            // other code raises ProtocolException.
            if (invoke.Response.Code != 150 && invoke.Response.Code != 125)
            {
                throw new ProtocolException(invoke.ToString());
            }

            // Copies from the stream's current position to its end and returns the number of bytes
            // sent.
            int count = this.SendTransfer(localStream);
            FtpFile file = new FtpFile(remoteFileName, count, FtpFileStatus.TransferCompleted);
            // Closing the data socket marks the end of the file for the server. The 226 reply
            // comes only after that, so Receive must not be called before this step.
            this.DisconnectTransfer();

            // Reads the completion reply for the upload; anything but 226 raises
            // ProtocolException.
            Response response = new Response(this.Receive());
            if (response.Code != 226)
            {
                throw new ProtocolException(response.ToString());
            }

            return file;
        }

        /// <summary>
        /// ファイルをアップロードします。
        /// </summary>
        /// <param name="localFiles">アップロードするファイル。</param>
        /// <param name="remoteRoot">リモートのルートディレクトリ。または空白。</param>
        /// <param name="subDirectories">サブディレクトリも検索するかどうか。</param>
        /// <returns>アップロードしたファイルのリスト。</returns>
        public FtpFile[] Put(FtpFile[] localFiles, string remoteRoot, bool subDirectories)
        {
            // Root normalized so each file's remote name can be appended directly.
            remoteRoot = remoteRoot.Replace('\\', '/');
            if (remoteRoot.Length > 0 && !remoteRoot.EndsWith("/"))
            {
                remoteRoot = remoteRoot + "/";
            }

            List<FtpFile> send = new List<FtpFile>();

            foreach (FtpFile localFile in localFiles)
            {
                // An entry with no local file name but a stream is uploaded from that stream after
                // rewinding it.
                if (string.IsNullOrEmpty(localFile.LocalFileName) && localFile.LocalStream != null)
                {
                    // Streams that cannot seek or read are skipped, and nothing for them appears
                    // in the result.
                    if (localFile.LocalStream.CanSeek == true && localFile.LocalStream.CanRead)
                    {
                        localFile.LocalStream.Seek(0, SeekOrigin.Begin);
                        send.Add(this.Put(localFile.LocalStream, remoteRoot + localFile.RemoteFileName));
                    }
                }
                else
                {
                    // Otherwise the named local file is opened and uploaded, and its remote name
                    // is prefixed with the root.
                    send.Add(this.Put(localFile.LocalFileName, remoteRoot + localFile.RemoteFileName));
                }
            }

            return send.ToArray();
        }

        /// <summary>
        /// ファイルをアップロードします。
        /// </summary>
        /// <param name="localRoot">アップロードするローカルルートディレクトリ。または空白。</param>
        /// <param name="searchPattern">glob スタイルのフィルタ。</param>
        /// <param name="remoteRoot">アップロードするリモートルートディレクトリ。または空白。</param>
        /// <param name="subDirectories">サブディレクトリも検索するかどうか。</param>
        /// <param name="synchronize">変更されたままのダウンロードファイルのみを対象にするかどうか。</param>
        /// <returns>アップロードしたファイルのリスト。</returns>
        public FtpFile[] Put(string localRoot, string searchPattern, string remoteRoot, bool subDirectories, bool synchronize)
        {
            // Remote root gets forward slashes and a trailing slash.
            remoteRoot = remoteRoot.Replace('\\', '/');
            if (remoteRoot.Length > 0 && !remoteRoot.EndsWith("/"))
            {
                remoteRoot = remoteRoot + "/";
            }

            // Local root gets backslashes and a trailing backslash before it is handed to
            // DirectoryInfo.
            localRoot = localRoot.Replace('/', '\\');
            if (localRoot.Length > 0 && !localRoot.EndsWith("\\"))
            {
                localRoot = localRoot + "\\";
            }

            List<FtpFile> send = new List<FtpFile>();

            DirectoryInfo localDirectory = new DirectoryInfo(localRoot);
            // GetFiles with a pattern searches only the top directory, so files in subdirectories
            // are not uploaded by this loop.
            foreach (FileInfo localFile in localDirectory.GetFiles(searchPattern))
            {
                string modifier = localFile.FullName;
                string argument = localFile.Name;

                if (subDirectories == true)
                {
                    // With subDirectories, the local directory's own name is inserted, e.g. root
                    // "up/", directory "src" and file "a.txt" give "up/src/a.txt".
                    argument = localDirectory.Name + "/" + argument;
                }

                argument = remoteRoot + argument;
                // Each file goes through the file-name Put, which opens and closes it and returns
                // its result.
                send.Add(this.Put(modifier, argument));
            }

            return send.ToArray();
        }

        /// <summary>
        /// ファイルをアップロードします。
        /// </summary>
        /// <param name="localFileName">ローカルパスを伴うファイル名。</param>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <returns>アップロードしたファイル。</returns>
        public FtpFile Put(string localFileName, string remoteFileName)
        {
            // A null name raises NullReferenceException through Trim, and a blank name raises
            // ArgumentException.
            if (string.IsNullOrEmpty(localFileName.Trim()))
            {
                throw new ArgumentException("要求された引数に無効な文字が含まれているか、引数が空か、または空白スペースのみが含まれています。", "localFileName");
            }

            if (string.IsNullOrEmpty(remoteFileName.Trim()))
            {
                // A blank remote name defaults to the local file name, so "C:\data\a.txt" is
                // uploaded as "a.txt" in the server's working directory.
                remoteFileName = Path.GetFileName(localFileName);
            }

            FtpFile local = null;

            // FileShare.Read lets other readers open the file during the upload but refuses
            // writers.
            using (FileStream read = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                local = this.Put(read, remoteFileName);
                // Rebuilt with the local name and the local file length next to the byte count
                // actually sent.
                local = new FtpFile(localFileName, remoteFileName, read.Length, local.Count, FtpFileStatus.TransferCompleted);
            }

            return local;
        }

        /// <summary>
        /// サーバーコマンドを実行します。
        /// </summary>
        /// <param name="request">サーバーで実行するコマンド。</param>
        /// <param name="throwExeption">サーバーからエラーが返った際に例外を発生させるかどうか。</param>
        /// <returns>コマンドの応答。</returns>
        protected Response Send(FtpRequest request, bool throwExeption)
        {
            // The first request that needs authentication opens and logs in the control
            // connection, so callers need not call Connect themselves.
            if (_connected == false)
            {
                if (request.RequireAuthentication == true)
                {
                    this.Connect();
                }
            }

            // The request is converted to bytes in the encoding it was built with.
            byte[] data = request.ToBinary();

            _socket.Send(data, data.Length, SocketFlags.None);

            // Exactly one complete reply is read per command; Receive keeps any further reply text
            // for the next call.
            Response response = new Response(this.Receive());
            if (throwExeption == true)
            {
                // Only 5xx codes throw; 4xx replies are returned for the caller to check.
                if (response.Code >= 500)
                {
                    throw new ProtocolException(response.ToString());
                }
            }

            return response;
        }

        /// <summary>
        /// サーバーに接続します。
        /// </summary>
        protected void Connect()
        {
            // Any data socket left open is closed before the control socket is replaced.
            if (_socket != null)
            {
                this.DisconnectTransfer();
            }

            // IPv4 only. Timeout is applied to every blocking send and receive on the control
            // connection.
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _socket.SendTimeout = this._timeout;
            _socket.ReceiveTimeout = this._timeout;

            IPAddress entry = null;
            // An IP literal in Server is used as it is; anything else is resolved through DNS.
            if (!IPAddress.TryParse(_server, out entry))
            {
                // Only the first IPv4 address that DNS gives is tried. No fallback to other
                // addresses is attempted.
                entry = Array.Find(Dns.GetHostEntry(_server).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork);
            }
            // ServerPort is 21 unless set otherwise.
            IPEndPoint endpoint = new IPEndPoint(entry, _serverPort);
            _socket.Connect(endpoint);

            // The server must greet with 220 before any command is sent.
            Response response = new Response(this.Receive());
            if (response.Code != 220)
            {
                throw new ProtocolException(response.ToString());
            }

            // USER may be answered with 230, already logged in, or 331, password required;
            // anything else stops the login.
            Invoke user = this.Invoke(FtpCommand.Username, this._username);
            if (user.Response.Code != 331 && user.Response.Code != 230)
            {
                throw new ProtocolException(user.ToString());
            }

            if (user.Response.Code != 230)
            {
                // PASS is sent only after a 331 and accepts 230 or 202, the latter meaning no
                // password was needed.
                Invoke pass = this.Invoke(FtpCommand.Password, this._password);
                if (pass.Response.Code != 230 && pass.Response.Code != 202)
                {
                    throw new ProtocolException(pass.ToString());
                }
            }

            // Clear waits 500 ms and discards anything the server sends after login, such as extra
            // banner lines, so it is not mistaken for the next reply.
            this.Clear();

            // Set last, so Connected turns true only after the whole login has succeeded.
            this._connected = true;
        }

        /// <summary>
        /// サーバーの拡張機能(UTF8)のサポートを適用します。
        /// </summary>
        public void ApplyExtension()
        {
            // FEAT is sent raw and without throwing, so a server that does not support it leaves
            // the encoding unchanged.
            Invoke feat = this.Invoke(FtpCommand.Null, "FEAT", false);
            if (feat.Response.Code != 211)
            {
                return;
            }

            // Receive returns the whole multi-line 211 reply, so the feature list is in it.
            if (feat.Response.ToString().ToUpperInvariant().Contains("UTF8") == true)
            {
                // A 5xx answer here throws through the two-argument Invoke; any other code besides
                // 200 keeps the current Charset.
                Invoke opts = this.Invoke(FtpCommand.Null, "OPTS UTF8 ON");
                if (opts.Response.Code == 200)
                {
                    // From here on, requests and listing text use UTF-8, while Receive still
                    // decodes control replies as ASCII.
                    this.Charset = "UTF-8";
                }
            }
        }

        /// <summary>
        /// パッシブモードでデータ転送用の接続を確立します。
        /// </summary>
        protected void ConnectTransfer()
        {
            // Only one data connection exists at a time, so an old one is closed first.
            if (this._socketTransfer != null)
            {
                this.DisconnectTransfer();
            }

            // PASV is sent as a raw command line and must be answered with 227.
            Invoke pasv = this.Invoke(FtpCommand.Null, "PASV");
            if (pasv.Response.Code != 227)
            {
                throw new ProtocolException(pasv.ToString());
            }

            // Pulls four host numbers and two port numbers out of the 227 text, such as
            // "(h1,h2,h3,h4,19,137)".
            Regex reg = new Regex("(?<ip>\\d{1,3}\\,\\d{1,3}\\,\\d{1,3}\\,\\d{1,3})\\,(?<upper>\\d{1,3})\\,(?<lower>\\d{1,3})");
            Match match = reg.Match(pasv.Response.Text);
            // Replacing the commas with dots turns the four host numbers into a dotted address
            // string.
            string remoteAddress = match.Groups["ip"].Value.Replace(",", ".");
            // If the reply holds no such group, int.Parse receives an empty string and throws
            // FormatException.
            int upperPort = int.Parse(match.Groups["upper"].Value);
            int lowerPort = int.Parse(match.Groups["lower"].Value);

            // The data socket gets the same Timeout as the control socket.
            this._socketTransfer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            this._socketTransfer.SendTimeout = this._timeout;
            this._socketTransfer.ReceiveTimeout = this._timeout;

            // The resolved address is cached together with the string it came from, so repeated
            // transfers from the same address skip parsing and DNS.
            if (_address != remoteAddress || _entry == null)
            {
                _address = remoteAddress;
                if (!IPAddress.TryParse(remoteAddress, out _entry))
                {
                    // A non-literal address takes the first entry DNS returns, of any address
                    // family.
                    _entry = Dns.GetHostEntry(remoteAddress).AddressList[0];
                }
            }
            // The port is upper × 256 + lower, so 19 and 137 give 4864 + 137 = 5001.
            IPEndPoint endpoint = new IPEndPoint(_entry, (upperPort << 8) + lowerPort);
            _socketTransfer.Connect(endpoint);
        }

        /// <summary>
        /// バッファ利用したクイック送信機能を実現します。
        /// </summary>
        protected int SendTransfer(Stream stream)
        {
            // The buffer is BlockSize bytes, 8192 by default; with a size of 0 the first Read
            // returns 0 and nothing is sent.
            byte[] data = new byte[0];
            Array.Resize<byte>(ref data, this._blockSize);
            int total = 0;

            while (true)
            {
                // A 20000-byte stream with the default block is read as 8192, 8192, 3616 and then
                // 0, giving a total of 20000.
                int count = stream.Read(data, 0, data.Length);
                total += count;

                // A zero-byte read means the end of the stream and ends the upload.
                if (count <= 0)
                {
                    break;
                }

                this._socketTransfer.Send(data, count, SocketFlags.None);
            }

            return total;
        }

        /// <summary>
        /// ファイルサイズ未知の状態でのクイック受信機能を実現します。
        /// </summary>
        protected int ReceiveTransfer(Stream stream)
        {
            // Buffer sized from BlockSize, as in SendTransfer.
            byte[] data = new byte[0];
            Array.Resize<byte>(ref data, this._blockSize);
            int total = 0;

            // The stopwatch measures idle time since the last received block, not the total
            // transfer time.
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (true)
            {
                // When TransferTimeout is positive and no bytes are waiting, the loop only checks
                // the idle time; when it is 0 the loop always blocks in Receive.
                if (this._transferTimeout > 0 && this._socketTransfer.Available == 0)
                {
                    double msec = ((double)stopwatch.ElapsedTicks / Stopwatch.Frequency) * 1000;
                    // With TransferTimeout 2000, the loop ends once 2000 ms pass with nothing
                    // available, even if the server has not closed the data connection.
                    if (msec >= this._transferTimeout)
                    {
                        break;
                    }
                }
                else
                {
                    // Restarted on every pass that reads, so only continuous silence counts toward
                    // the timeout.
                    stopwatch = Stopwatch.StartNew();
                    Array.Clear(data, 0, data.Length);
                    // Receive blocks for up to Timeout; a return of 0 means the server closed the
                    // data connection, which ends a normal transfer.
                    int count = this._socketTransfer.Receive(data, data.Length, SocketFlags.None);
                    total += count;
                    if (count <= 0)
                    {
                        break;
                    }

                    // Only the count bytes actually received are written, never the whole buffer.
                    stream.Write(data, 0, count);
                }
            }

            return total;
        }

        /// <summary>
        /// ファイルサイズ確定の状態でのクイック受信機能を実現します。
        /// </summary>
        protected int ReceiveTransfer(Stream stream, long size)
        {
            // Buffer sized from BlockSize, as in the other transfer loops.
            byte[] data = new byte[0];
            Array.Resize<byte>(ref data, this._blockSize);
            int total = 0;

            // As a do-while, at least one Receive runs even for a size of 0, and it returns 0 once
            // the server closes.
            do
            {
                Array.Clear(data, 0, data.Length);
                int count = this._socketTransfer.Receive(data, data.Length, SocketFlags.None);
                // With size 10000 and the default block, reads of 8192 and 1808 bring the total to
                // 10000 and the loop stops.
                total += count;
                // A connection closed early ends the loop with a total smaller than size; the
                // caller receives that shorter count.
                if (count <= 0)
                {
                    break;
                }

                stream.Write(data, 0, count);
            }
            while (total < size);

            return total;
        }

        /// <summary>
        /// データ転送用の接続を切断します。
        /// </summary>
        protected void DisconnectTransfer()
        {
            // Does nothing when no data socket is open, so it can be called before every new
            // connection and after every transfer.
            if (this._socketTransfer != null)
            {
                this._socketTransfer.Close();
                // Set to null so that ConnectTransfer and Connect see that no data socket is open.
                this._socketTransfer = null;
            }
        }

        /// <summary>
        /// 指定したファイルを削除終了した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackDelete(IAsyncResult ar)
        {
            // EndInvoke returns Delete's result, or rethrows its exception on this thread-pool
            // thread before any handler runs.
            FtpFile[] result = ((DeleteDelegate)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            object state = ar.AsyncState;
            // The handler field is invoked directly, so EndDelete needs a subscriber before
            // BeginDelete is called.
            this._endDelete.Invoke(this, new FileEventArgs(result, state));
        }

        /// <summary>
        /// ファイルを受信終了した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackGetFile(IAsyncResult ar)
        {
            GetFileDelegate invoker = (GetFileDelegate)((AsyncResult)ar).AsyncDelegate;
            // The single result is wrapped in an array so that single-file and multi-file
            // downloads share FileEventArgs.
            FtpFile[] result = new FtpFile[] { invoker.EndInvoke(ar) };
            object state = ar.AsyncState;
            // Raised on the worker thread, so handlers that touch UI controls must marshal back
            // themselves.
            this._endGet.Invoke(this, new FileEventArgs(result, state));
        }

        /// <summary>
        /// ファイルを受信終了した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackGetStream(IAsyncResult ar)
        {
            GetStreamDelegate invoker = (GetStreamDelegate)((AsyncResult)ar).AsyncDelegate;
            // Stream downloads are wrapped and reported the same way as file downloads.
            FtpFile[] result = new FtpFile[] { invoker.EndInvoke(ar) };
            object state = ar.AsyncState;
            // Raises the same EndGet event as the file and multi-file downloads.
            this._endGet.Invoke(this, new FileEventArgs(result, state));
        }

        /// <summary>
        /// 複数のファイルを受信終了した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackGetMulti(IAsyncResult ar)
        {
            // The multi-file result is already an array and is passed on unchanged.
            FtpFile[] result = ((GetMultiDelagate)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            object state = ar.AsyncState;
            this._endGet.Invoke(this, new FileEventArgs(result, state));
        }

        /// <summary>
        /// サーバーコマンドを実行した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackInvoke(IAsyncResult ar)
        {
            // EndInvoke rethrows a ProtocolException raised by a 5xx reply before the event is
            // raised.
            Invoke result = ((InvokeDelegate)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            object state = ar.AsyncState;
            // The request text and response are passed separately together with the caller's
            // state.
            this._endInvoke.Invoke(this, new InvokeEventArgs(result.Request, result.Response, state));
        }

        /// <summary>
        /// ファイルの一覧のリストを取得した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackList(IAsyncResult ar)
        {
            // Listing result retrieved through EndInvoke, which also rethrows any exception from
            // List.
            Listing result = ((ListDelegate)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            object state = ar.AsyncState;
            // Raised on the worker thread with the parsed listing and the caller's state.
            this._endList.Invoke(this, new ListEventArgs(result, state));
        }

        /// <summary>
        /// 複数のファイルを送信した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackPutMulli(IAsyncResult ar)
        {
            // Multi-file upload results arrive as an array and are passed on unchanged.
            FtpFile[] result = ((PutMultiDelegate)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);
            object state = ar.AsyncState;
            // Raised on the worker thread with the caller's state object.
            this._endPut.Invoke(this, new FileEventArgs(result, state));
        }

        /// <summary>
        /// ファイルを送信した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackPutFile(IAsyncResult ar)
        {
            PutFileDelegate invoker = (PutFileDelegate)((AsyncResult)ar).AsyncDelegate;
            // The single uploaded file is wrapped in an array for FileEventArgs.
            FtpFile[] result = new FtpFile[] { invoker.EndInvoke(ar) };
            object state = ar.AsyncState;
            // Shares EndPut with the other upload callbacks.
            this._endPut.Invoke(this, new FileEventArgs(result, state));
        }

        /// <summary>
        /// ファイルを送信した際に呼び出されるコールバック。
        /// </summary>
        /// <param name="ar">デリゲートを実行した結果の IAsyncResult。</param>
        private void AsyncCallbackPutStream(IAsyncResult ar)
        {
            PutStreamDelegate invoker = (PutStreamDelegate)((AsyncResult)ar).AsyncDelegate;
            // The stream upload result is wrapped in an array the same way.
            FtpFile[] result = new FtpFile[] { invoker.EndInvoke(ar) };
            object state = ar.AsyncState;
            // Raised on the worker thread; the caller's stream is no longer used once this fires.
            this._endPut.Invoke(this, new FileEventArgs(result, state));
        }


        /// <summary>
        /// サーバーとの接続を切断します。
        /// </summary>
        protected void Disconnect()
        {
            // Closes the control socket if one exists; calling this again has no further effect.
            if (this._socket != null)
            {
                this._socket.Close();
                this._socket = null;
            }

            // Leftover reply text is dropped so that a later connection does not read old replies
            // in place of its greeting.
            this._pending = string.Empty;
            // With Connected false, the next Send of a request that needs authentication logs in
            // again.
            this._connected = false;
        }

        /// <summary>
        /// サーバーからの応答を受信します。
        /// </summary>
        protected string Receive()
        {
            // Reads until the first reply is complete (a multi-line reply up to its "nnn " line).
            // Anything after it, such as a 226 that arrived together with the 150, is kept for
            // the next call. Control replies are always decoded as ASCII.
            int length = ReplyLength(this._pending);
            // Keeps reading until the buffer holds at least one complete reply; ReplyLength
            // returns -1 while it does not.
            while (length < 0)
            {
                // A fresh buffer of BlockSize bytes is allocated for each read.
                byte[] data = new byte[this._blockSize];
                int count = _socket.Receive(data, data.Length, SocketFlags.None);
                // When the server closes the connection, whatever is buffered, possibly nothing,
                // is returned as the reply and the buffer is emptied.
                if (count <= 0)
                {
                    length = this._pending.Length;
                    break;
                }

                // Only the bytes actually received are decoded and appended to the pending text.
                this._pending += Encoding.ASCII.GetString(data, 0, count);
                length = ReplyLength(this._pending);
            }

            // The first complete reply is split off, and the rest stays pending for the next call.
            string content = this._pending.Substring(0, length);
            this._pending = this._pending.Substring(length);
            return content;
        }

        /// <summary>
        /// 受信済みのデータのうち最初の応答の長さを返します。応答が揃っていなければ -1 を返します。
        /// </summary>
        private static int ReplyLength(string buffer)
        {
            // Holds the three-digit code of the first reply once its opening line has been seen.
            string code = null;
            int start = 0;
            while (true)
            {
                // Only complete lines are examined; a trailing line without a newline makes the
                // reply incomplete, and -1 is returned.
                int end = buffer.IndexOf('\n', start);
                if (end < 0)
                {
                    return -1;
                }

                // A trailing carriage return is removed, so both CRLF and bare LF line endings
                // work.
                string line = buffer.Substring(start, end - start).TrimEnd('\r');
                start = end + 1;
                if (code == null)
                {
                    // Lines before the first one that starts with three digits are skipped without
                    // ending the search.
                    if (line.Length >= 3 && char.IsDigit(line[0]) && char.IsDigit(line[1]) && char.IsDigit(line[2]))
                    {
                        code = line.Substring(0, 3);
                        // A space or nothing after the code means a single-line reply; for "150
                        // Opening\r\n226 Done\r\n" the result is 13, the length of the first line
                        // with its CRLF.
                        if (line.Length == 3 || line[3] != '-')
                        {
                            return start;
                        }
                    }
                }
                else if (line == code || line.StartsWith(code + " "))
                {
                    // A hyphen after the code opens a multi-line reply that ends at a line equal
                    // to the code or starting with it plus a space; for "211-Features\r\n
                    // UTF8\r\n211 End\r\n" the whole text is one reply.
                    return start;
                }
            }
        }

        /// <summary>
        /// サーバーから送り込まれたデータをクリアします。
        /// </summary>
        public void Clear() { this.Clear(500); }

        /// <summary>
        /// サーバーから送り込まれたデータをクリアします。
        /// </summary>
        /// <param name="milliseconds">待機するミリ秒。</param>
        public void Clear(int milliseconds)
        {
            // The first wait gives the server time to send any trailing lines before the socket is
            // checked.
            Thread.Sleep(milliseconds);
            // Buffered reply text is discarded along with the unread socket data.
            this._pending = string.Empty;
            // Each round sleeps again before reading, so the call takes at least one wait and
            // longer while data keeps arriving.
            while (_socket.Available > 0)
            {
                Thread.Sleep(milliseconds);
                byte[] data = new byte[this._blockSize];
                // The received bytes are thrown away without being decoded.
                _socket.Receive(data, data.Length, SocketFlags.None);
            }
        }
        #endregion Methods

        #region Fields

        private int _clientPort = 0;
        /// <summary>
        /// False by default, so no ALLO is sent before uploads unless Allocate is set.
        /// </summary>
        private bool _allocate = false;
        private bool _restart = false;
        private StoreType _storeType;
        /// <summary>
        /// 0 by default, meaning unknown-size receives end only when the server closes the data
        /// connection.
        /// </summary>
        private int _transferTimeout;

        private string _server = string.Empty;
        /// <summary>
        /// Standard FTP control port, used by Connect.
        /// </summary>
        private int _serverPort = 21;
        private string _client = string.Empty;
        private string _clientDataPort = "0";
        private string _username = string.Empty;
        private string _password = string.Empty;
        private string _account = string.Empty;
        /// <summary>
        /// 8192 bytes, the size of every control and data buffer.
        /// </summary>
        private int _blockSize = 1024 * 8;
        private bool _passive = true;
        /// <summary>
        /// ASCII transfer type by default, sent as "A".
        /// </summary>
        private FileType _fileType = FileType.Ascii;
        /// <summary>
        /// 30000 ms, applied to each socket when it is created.
        /// </summary>
        private int _timeout = 30 * 1000;
        /// <summary>
        /// ASCII until Charset or ApplyExtension changes it; used for building requests and
        /// decoding listings.
        /// </summary>
        private Encoding _encoding = Encoding.ASCII;
        /// <summary>
        /// True only between a completed login and the next Disconnect.
        /// </summary>
        private bool _connected;
        private bool _busy;
        /// <summary>
        /// Control connection created in Connect and closed in Disconnect.
        /// </summary>
        private Socket _socket;
        /// <summary>
        /// Data connection, opened per transfer by ConnectTransfer and closed by
        /// DisconnectTransfer.
        /// </summary>
        private Socket _socketTransfer;
        /// <summary>
        /// Control text already received but not yet returned by Receive.
        /// </summary>
        private string _pending = string.Empty;
        /// <summary>
        /// Address string from the last PASV reply, paired with the resolved address in _entry.
        /// </summary>
        private string _address = string.Empty;
        /// <summary>
        /// Resolved data-connection address, reused while the PASV address string does not change.
        /// </summary>
        private IPAddress _entry;
        /// <summary>
        /// Backing handler field for EndDelete; null until a handler is added.
        /// </summary>
        private FileEventHandler _endDelete;
        private FileEventHandler _endGet;
        private InvokeEventHandler _endInvoke;
        private ListEventHandler _endList;
        private FileEventHandler _endPut;
        #endregion Fields

        #region Properties

        /// <summary>
        /// クライアントのポート番号を取得または設定します。
        /// </summary>
        public int ClientPort
        {
            get { return this._clientPort; }
            set { this._clientPort = value; }
        }

        /// <summary>
        /// 制御接続が可能なら true または false を返します。
        /// </summary>
        public bool Connected
        {
            // Reflects _connected, set only after a successful login and cleared by Disconnect.
            get { return this._connected; }
        }

        /// <summary>
        /// 制御接続が能動的なら true または false を返します。
        /// </summary>
        public bool Busy
        {
            get { return this._busy; }
        }

        /// <summary>
        /// ファイル送信前にストレージを先行割り当て(ALLO)するかどうかを取得または設定します。
        /// </summary>
        public bool Allocate
        {
            get { return this._allocate; }
            // When true, Put sends ALLO with the stream length, which needs a seekable stream.
            set { this._allocate = value; }
        }

        /// <summary>
        /// Stream と Socket 間でやり取りされるファイルの転送を行うブロック サイズの設定します。
        /// </summary>
        public int BlockSize
        {
            get { return this._blockSize; }
            // Read whenever a buffer is allocated; a value of 0 makes every transfer loop stop on
            // its first read.
            set { this._blockSize = value; }
        }

        /// <summary>
        /// パッシブモードにするかどうかを取得または設定します。
        /// </summary>
        public bool Passive
        {
            get { return this._passive; }
            set { this._passive = value; }
        }

        /// <summary>
        /// 再開する転送の設定をします。継続されているダウンロード転送ならば true を、それ以外ならば false を設定します。
        /// </summary>
        public bool Restart
        {
            get { return this._restart; }
            set { this._restart = value; }
        }

        /// <summary>
        /// ファイルを転送する種類を確定します(TYPE)。
        /// </summary>
        public FileType FileType
        {
            get { return this._fileType; }
            // Selects the TYPE code sent before Get and Put; List always uses ASCII.
            set { this._fileType = value; }
        }

        /// <summary>
        /// ファイルを保存場所を確定します(STOR,STOU,APPE)。
        /// </summary>
        public StoreType StoreType
        {
            get { return this._storeType; }
            // Selects STOU for Unique, APPE for Append, and the replace command for any other
            // value.
            set { this._storeType = value; }
        }

        /// <summary>
        /// 待受け接続または途絶するまでの時間(ミリ秒)を指定。
        /// </summary>
        public int Timeout
        {
            get { return this._timeout; }
            // Copied to the sockets only when they are created, so a change applies from the next
            // Connect or ConnectTransfer.
            set { this._timeout = value; }
        }

        /// <summary>
        /// 待受け接続または途絶するまでの時間(ミリ秒)を指定。
        /// </summary>
        public int TransferTimeout
        {
            get { return this._transferTimeout; }
            // Milliseconds of silence after which an unknown-size receive stops; 0 waits for the
            // server to close.
            set { this._transferTimeout = value; }
        }

        /// <summary>
        /// 文字セットの名前を取得または設定します。
        /// </summary>
        public string Charset
        {
            // Returns the web name of the current encoding, "us-ascii" by default.
            get { return this._encoding.WebName; }
            // Encoding.GetEncoding throws ArgumentException for an unknown name. The setting
            // affects requests and listings but not control replies.
            set { this._encoding = Encoding.GetEncoding(value); }
        }

        /// <summary>
        /// ファイルのコンテンツが格納されるサーバーを取得または設定します。
        /// </summary>
        public string Server
        {
            get { return this._server; }
            // An IP literal or a host name, read each time Connect runs.
            set { this._server = value; }
        }

        /// <summary>
        /// ファイルのコンテンツが格納されるポートを取得または設定します。
        /// </summary>
        public int ServerPort
        {
            get { return this._serverPort; }
            // Port used by Connect, 21 by default.
            set { this._serverPort = value; }
        }

        /// <summary>
        /// ファイルのコンテンツが格納されるクライアントを取得または設定します。
        /// </summary>
        public string Client
        {
            get { return this._client; }
            set { this._client = value; }
        }

        /// <summary>
        /// ファイルのコンテンツが格納されるデータのポートを取得または設定します。
        /// </summary>
        public string ClientDataPort
        {
            get { return this._clientDataPort; }
            set { this._clientDataPort = value; }
        }

        /// <summary>
        /// アカウント ユーザー名を取得または設定します。
        /// </summary>
        public string Username
        {
            get { return this._username; }
            // Sent with USER during Connect.
            set { this._username = value; }
        }

        /// <summary>
        /// アカウント パスワードを取得または設定します。
        /// </summary>
        public string Password
        {
            get { return this._password; }
            // Sent with PASS only when the server answers USER with 331.
            set { this._password = value; }
        }

        /// <summary>
        /// アカウント アカウント認証情報を取得または設定します。
        /// </summary>
        public string Account
        {
            get { return this._account; }
            set { this._account = value; }
        }
        #endregion Properties

        #region Delegates and Events

        // Delegates

        private delegate FtpFile[] DeleteDelegate(string searchPattern, bool subDirectories, bool removeEmptyDirectories);

        /// <summary>
        /// Each delegate mirrors one synchronous overload so that BeginInvoke and EndInvoke can run
        /// it on a worker thread with typed arguments and result.
        /// </summary>
        private delegate FtpFile GetFileDelegate(string remoteFileName, string localFileName);

        /// <summary>
        /// Matches Get(string, Stream), telling it apart from the file-name overload.
        /// </summary>
        private delegate FtpFile GetStreamDelegate(string remoteFileName, Stream localStream);

        /// <summary>
        /// Matches the five-argument Get that writes under a local root.
        /// </summary>
        private delegate FtpFile[] GetMultiDelagate(string remoteRoot, string searchPattern, string localRoot, bool subDirectories, bool synchronize);

        /// <summary>
        /// Matches the two-argument Invoke, which throws on 5xx replies.
        /// </summary>
        private delegate Invoke InvokeDelegate(FtpCommand command, string modifier);

        /// <summary>
        /// Matches List(searchPattern, full).
        /// </summary>
        private delegate Listing ListDelegate(string searchPattern, bool full);

        /// <summary>
        /// Matches the directory-scanning Put.
        /// </summary>
        private delegate FtpFile[] PutMultiDelegate(string localRoot, string searchPattern, string remoteRoot, bool subDirectories, bool synchronize);

        /// <summary>
        /// Matches Put(localFileName, remoteFileName).
        /// </summary>
        private delegate FtpFile PutFileDelegate(string localFileName, string remoteFileName);

        /// <summary>
        /// Matches Put(Stream, remoteFileName).
        /// </summary>
        private delegate FtpFile PutStreamDelegate(Stream localStream, string remoteFileName);

        // Events

        /// <summary>
        /// ファイルを削除後に呼び出されるコールバックを追加します。
        /// </summary>
        public event FileEventHandler EndDelete
        {
            add
            {
                // Adds to the backing field that AsyncCallbackDelete invokes after BeginDelete
                // completes.
                this._endDelete += value;
            }
            remove
            {
                this._endDelete -= value;
            }
        }

        /// <summary>
        /// ファイルを受信後に呼び出されるコールバックを追加します。
        /// </summary>
        public event FileEventHandler EndGet
        {
            add
            {
                // EndGet is raised by three callbacks: file, stream and multi-file downloads.
                this._endGet += value;
            }
            remove
            {
                this._endGet -= value;
            }
        }

        /// <summary>
        /// サーバーコマンドを実行後に呼び出されるコールバックを追加します。
        /// </summary>
        public event InvokeEventHandler EndInvoke
        {
            add
            {
                // Raised by AsyncCallbackInvoke once BeginInvoke finishes.
                this._endInvoke += value;
            }
            remove
            {
                this._endInvoke -= value;
            }
        }

        /// <summary>
        /// ファイルの一覧のリスト取得後に呼び出されるコールバックを追加します。
        /// </summary>
        public event ListEventHandler EndList
        {
            add
            {
                // Raised by AsyncCallbackList once BeginList finishes.
                this._endList += value;
            }
            remove
            {
                this._endList -= value;
            }
        }

        /// <summary>
        /// ファイルを送信後に呼び出されるコールバックを追加します。
        /// </summary>
        public event FileEventHandler EndPut
        {
            add
            {
                // EndPut is raised by three callbacks: file, stream and multi-file uploads.
                this._endPut += value;
            }
            remove
            {
                this._endPut -= value;
            }
        }
        #endregion Delegates and Events
    }
}
