/*
 * Adapts an FtpClient to the IFtpClient interface by forwarding every property and method to one
 * wrapped instance, returning its results and letting its exceptions pass through unchanged. The
 * wrapper adds no state or logic of its own. Callers such as FtpClientHelper can work against
 * IFtpClient while all connection settings and session state live in the wrapped client.
 */
using VALRIVIA.Framework.Net.Ftp;
using System.IO;

namespace Midarel.SFC.Connects
{
    public class FrameworkFtpClient : IFtpClient
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so settings written through the
        /// properties persist for the life of this wrapper.
        /// </summary>
        private readonly FtpClient _baseClient;

        #region プロパティ

        /// <summary>
        /// Each property reads and writes the wrapped client directly; nothing is cached here, so a
        /// value read back is whatever the wrapped client holds.
        /// </summary>
        public string Server { get => this._baseClient.Server; set => this._baseClient.Server = value; }

        public int Timeout { get => this._baseClient.Timeout; set => this._baseClient.Timeout = value; }
        public string Username { get => this._baseClient.Username; set => this._baseClient.Username = value; }

        public string Password { get => this._baseClient.Password; set => this._baseClient.Password = value; }

        public FileType FileType { get => this._baseClient.FileType; set => this._baseClient.FileType = value; }

        public string Charset { get => this._baseClient.Charset; set => this._baseClient.Charset = value; }

        /// <summary>
        /// Read-only here, because connection state is owned by the wrapped client.
        /// </summary>
        public bool Connected => this._baseClient.Connected;
        #endregion
        public FrameworkFtpClient()
        {
            this._baseClient = new FtpClient();
        }

        #region メソッド

        /// <summary>
        /// The three Invoke overloads map one-to-one onto the wrapped client's overloads, and the
        /// Invoke result is returned as given.
        /// </summary>
        public Invoke Invoke(FtpCommand command)
        {
            return this._baseClient.Invoke(command);
        }

        public Invoke Invoke(FtpCommand command, string modifier)
        {
            return this._baseClient.Invoke(command, modifier);
        }

        /// <summary>
        /// FtpClientHelper.MakeDirectoryRecursively calls this overload with throwExeption set to
        /// false when issuing MKD.
        /// </summary>
        public Invoke Invoke(FtpCommand command, string modifier, bool throwExeption)
        {
            return this._baseClient.Invoke(command, modifier, throwExeption);
        }
        public void ApplyExtension()
        {
            this._baseClient.ApplyExtension();
        }
        public void Clear()
        {
            this._baseClient.Clear();
        }

        /// <summary>
        /// Both Clear overloads forward as-is; the millisecond value is not checked here.
        /// </summary>
        public void Clear(int milliseconds)
        {
            this._baseClient.Clear(milliseconds);
        }

        public void Close()
        {
            this._baseClient.Close();
        }

        /// <summary>
        /// FtpClientHelper calls this with absolute paths, starting from "/".
        /// </summary>
        public void SetDirectory(string remoteDirectory)
        {
            this._baseClient.SetDirectory(remoteDirectory);
        }

        /// <summary>
        /// The List overloads differ only in whether a path is passed; the search pattern and the
        /// full flag go through untouched.
        /// </summary>
        public Listing List(string searchPattern, bool full)
        {
            return this._baseClient.List(searchPattern, full);
        }

        public Listing List(string searchPattern, string path, bool full)
        {
            return this._baseClient.List(searchPattern, path, full);
        }

        /// <summary>
        /// Get overloads are chosen by their parameters. A single remote file sent to a local file
        /// name or to a caller's Stream returns one FtpFile, while the root-and-pattern forms
        /// return FtpFile arrays.
        /// </summary>
        public FtpFile Get(string remoteFileName, string localFileName)
        {
            return this._baseClient.Get(remoteFileName, localFileName);
        }
        public FtpFile[] Get(string remoteRoot, string searchPattern, bool subDirectories)
        {
            return this._baseClient.Get(remoteRoot, searchPattern, subDirectories);
        }
        public FtpFile[] Get(string remoteRoot, string searchPattern, string localRoot, bool subDirectories, bool synchronize)
        {
            return this._baseClient.Get(remoteRoot, searchPattern, localRoot, subDirectories, synchronize);
        }
        public FtpFile Get(string remoteFileName, Stream localStream)
        {
            return this._baseClient.Get(remoteFileName, localStream);
        }

        /// <summary>
        /// Put overloads mirror Get: an FtpFile array, a single local file, a local root with a
        /// pattern, or a Stream. The array and root forms return arrays.
        /// </summary>
        public FtpFile[] Put(FtpFile[] localFiles, string remoteRoot, bool subDirectories)
        {
            return this._baseClient.Put(localFiles, remoteRoot, subDirectories);
        }
        public FtpFile Put(string localFileName, string remoteFileName)
        {
            return this._baseClient.Put(localFileName, remoteFileName);
        }
        public FtpFile[] Put(string localRoot, string searchPattern, string remoteRoot, bool subDirectories, bool synchronize)
        {
            return this._baseClient.Put(localRoot, searchPattern, remoteRoot, subDirectories, synchronize);
        }

        public FtpFile Put(Stream localStream, string remoteFileName)
        {
            return this._baseClient.Put(localStream, remoteFileName);
        }
        /// <summary>
        /// Delete overloads forward the pattern, subdirectory and empty-directory flags without
        /// change; only the two-string form returns a single FtpFile.
        /// </summary>
        public FtpFile[] Delete(string searchPattern, bool subDirectories, bool removeEmptyDirectories)
        {
            return this._baseClient.Delete(searchPattern, subDirectories, removeEmptyDirectories);
        }

        public FtpFile Delete(string remoteRoot, string remoteFileName)
        {
            return this._baseClient.Delete(remoteRoot, remoteFileName);
        }

        public FtpFile[] Delete(string remoteRoot, string searchPattern, bool subDirectories, bool removeEmptyDirectories)
        {
            return this._baseClient.Delete(remoteRoot, searchPattern, subDirectories, removeEmptyDirectories);
        }
        #endregion
    }

}
