/*
 * Records one file's outcome of a transfer or delete: the local side as a file name or a stream,
 * the remote name, the local length, the bytes moved and an FtpFileStatus. Each public constructor
 * fills a different subset and chains to the private one, which sets every field, so anything a
 * constructor leaves out stays null or 0. All fields are readonly, so an instance cannot change
 * once built.
 */
namespace VALRIVIA.Framework.Net.Ftp
{
    using System.IO;

    /// <summary>
    /// 転送または削除したファイル(または送信するファイルの指定)を表します。
    /// </summary>
    public class FtpFile
    {
        #region Methods

        /// <summary>
        /// リモートのファイルだけを指定してオブジェクトを初期化します(削除の結果)。
        /// </summary>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <param name="status">ファイルの状態。</param>
        public FtpFile(string remoteFileName, FtpFileStatus status)
            : this(null, null, remoteFileName, 0, 0, status)
        {
        }

        /// <summary>
        /// ローカルとリモートのファイルを指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="localFileName">ローカルパスを伴うファイル名。</param>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <param name="localLength">ローカルのファイルのバイト数。</param>
        /// <param name="count">転送したバイト数。</param>
        /// <param name="status">ファイルの状態。</param>
        public FtpFile(string localFileName, string remoteFileName, long localLength, int count, FtpFileStatus status)
            : this(localFileName, null, remoteFileName, localLength, count, status)
        {
        }

        /// <summary>
        /// ローカルのストリームとリモートのファイルを指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="localStream">ファイルのコンテンツが格納されるストリーム。</param>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <param name="count">転送したバイト数。</param>
        /// <param name="status">ファイルの状態。</param>
        public FtpFile(Stream localStream, string remoteFileName, int count, FtpFileStatus status)
            : this(null, localStream, remoteFileName, 0, count, status)
        {
            // The chained constructor stored 0 as the local length, and it is replaced only for a
            // seekable stream, because Length throws NotSupportedException on a stream that cannot
            // seek; such streams keep 0.
            if (localStream != null && localStream.CanSeek)
            {
                // Length is the whole stream size, not what remains after Position: a 1000-byte
                // stream positioned at 400 still gives 1000.
                this._localLength = localStream.Length;
            }
        }

        /// <summary>
        /// リモートのファイルと転送したバイト数を指定してオブジェクトを初期化します(送信の結果)。
        /// </summary>
        /// <param name="remoteFileName">リモートパスを伴うファイル名。</param>
        /// <param name="count">転送したバイト数。</param>
        /// <param name="status">ファイルの状態。</param>
        public FtpFile(string remoteFileName, int count, FtpFileStatus status)
            : this(null, null, remoteFileName, 0, count, status)
        {
        }

        /// <summary>
        /// すべての値を指定してオブジェクトを初期化します。
        /// </summary>
        private FtpFile(string localFileName, Stream localStream, string remoteFileName, long localLength, int count, FtpFileStatus status)
        {
            // No argument is checked here, so a null remote name or a negative count is stored as
            // given.
            this._localFileName = localFileName;
            this._localStream = localStream;
            this._remoteFileName = remoteFileName;
            this._localLength = localLength;
            this._count = count;
            this._status = status;
        }
        #endregion Methods

        #region Fields

        private readonly string _localFileName;
        /// <summary>
        /// The stream is only referenced: this class never reads, repositions or disposes it.
        /// </summary>
        private readonly Stream _localStream;
        private readonly string _remoteFileName;
        private readonly long _localLength;
        private readonly int _count;
        private readonly FtpFileStatus _status;
        #endregion Fields

        #region Properties

        /// <summary>
        /// ローカルパスを伴うファイル名を取得します。ストリームやリモートだけの場合は null です。
        /// </summary>
        public string LocalFileName
        {
            // Null for the stream, remote-only and send-result constructors.
            get { return this._localFileName; }
        }

        /// <summary>
        /// ファイルのコンテンツが格納されるストリームを取得します。ファイル名で指定した場合は null です。
        /// </summary>
        public Stream LocalStream
        {
            get { return this._localStream; }
        }

        /// <summary>
        /// リモートパスを伴うファイル名を取得します。
        /// </summary>
        public string RemoteFileName
        {
            get { return this._remoteFileName; }
        }

        /// <summary>
        /// ローカルのファイル(またはシーク可能なストリーム)のバイト数を取得します。
        /// </summary>
        public long LocalLength
        {
            // 0 when no local file name or seekable stream supplied a length, so 0 cannot tell an
            // empty file from an unknown size.
            get { return this._localLength; }
        }

        /// <summary>
        /// 転送したバイト数を取得します。
        /// </summary>
        public int Count
        {
            // 0 for the remote-only constructor used for delete results.
            get { return this._count; }
        }

        /// <summary>
        /// ファイルの状態を取得します。
        /// </summary>
        public FtpFileStatus Status
        {
            get { return this._status; }
        }
        #endregion Properties
    }
}
