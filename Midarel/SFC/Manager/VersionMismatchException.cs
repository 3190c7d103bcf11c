/*
 * The exception thrown when version checks fail. The two-string constructors also record the
 * server and client versions so callers can read them back; the other constructors leave both
 * properties null.
 */
using System;
using System.Runtime.Serialization;

namespace Midarel.SFC.Manager
{
    public class VersionMismatchException : Exception
    {
        private string _serverVersion;
        private string _clientVersion;

        public string ServerVersion { get { return _serverVersion; } }
        public string ClientVersion { get { return _clientVersion; } }

        public VersionMismatchException()
            : this("バージョンが一致しませんでした。")
        {
        }

        public VersionMismatchException(string message)
            : base(message)
        {
        }

        public VersionMismatchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected VersionMismatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Chains through the message constructor, then stores both versions.
        /// </summary>
        public VersionMismatchException(string serverVersion, string clientVersion)
            : this(string.Format("バージョンが一致しませんでした。Server:{0} Client:{1}", serverVersion, clientVersion))
        {
            this._serverVersion = serverVersion;
            this._clientVersion = clientVersion;
        }

        /// <summary>
        /// Unlike the two-argument form, this one uses the message as given and only stores the
        /// versions.
        /// </summary>
        public VersionMismatchException(string serverVersion, string clientVersion, string message)
            : base(message)
        {
            this._serverVersion = serverVersion;
            this._clientVersion = clientVersion;
        }
    }
}
