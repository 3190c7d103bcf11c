/*
 * Picks a report-file reader from the file's extension and gives it a stream over the file's
 * bytes. Each overload that takes open options fills in defaults and calls the next longer one.
 * The seven-argument overload opens a FileStream and passes it to the overload that takes a
 * Stream. That overload compares the lowercased extension with six known endings, builds the
 * matching AbstractFileStream subclass around the stream and sets the given ReportType on it. Any
 * other extension gives null, so callers must check the result.
 */
using Midarel.File;
using System;
using System.IO;

namespace Midarel.File
{

    /// <summary>
    /// ファイルを読み込んでストリームを作成する。
    /// </summary>
    /// <remarks></remarks>
    public class FileStreamFactory
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public FileStreamFactory()
        {
        }

        /// <summary>
        /// 指定されたパスを使用して、指定された読み取り/書き込みアクセス許可、共有許可、およびバッファサイズで、
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public AbstractFileStream CreateFileStream(ReportType reportType, string path)
        {
            // Defaults used by the shorter overloads are: open an existing file read-only, let
            // other readers share it, buffer size 8 and no extra FileOptions. Because of
            // FileMode.Open, a missing file throws in the FileStream constructor instead of
            // returning null.
            return this.CreateFileStream(reportType, path, FileMode.Open, FileAccess.Read, FileShare.Read, 8, FileOptions.None);
        }

        /// <summary>
        /// 指定されたパスおよび作成モードを使用して、指定された読み取り/書き込みアクセス許可、共有許可、
        /// およびバッファ サイズでストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public AbstractFileStream CreateFileStream(ReportType reportType, string path, FileMode mode)
        {
            return this.CreateFileStream(reportType, path, mode, FileAccess.Read, FileShare.Read, 8, FileOptions.None);
        }

        /// <summary>
        /// 指定されたパス、作成モード、および読み取り/書き込みのアクセス許可 を使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public AbstractFileStream CreateFileStream(ReportType reportType, string path, FileMode mode, FileAccess access)
        {
            return this.CreateFileStream(reportType, path, mode, access, FileShare.Read, 8, FileOptions.None);
        }

        /// <summary>
        /// 指定されたパス、作成モード、読み取り/書き込みアクセス許可、および共有許可を使用してストリームを
        /// 初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public AbstractFileStream CreateFileStream(ReportType reportType, string path, FileMode mode, FileAccess access, FileShare share)
        {
            return this.CreateFileStream(reportType, path, mode, access, share, 8, FileOptions.None);
        }

        /// <summary>
        /// 指定されたパス、作成モード、読み取り/書き込みアクセス許可、共有許可、およびバッファ サイズを使用して
        /// ストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        /// <param name="bufferSize"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public AbstractFileStream CreateFileStream(ReportType reportType, string path, FileMode mode, FileAccess access, FileShare share, int bufferSize)
        {
            return this.CreateFileStream(reportType, path, mode, access, share, bufferSize, FileOptions.None);
        }

        /// <summary>
        /// 指定されたパス、作成モード、読み取り/書き込みのアクセス許可、共有許可、バッファ サイズ、
        /// およびその他のファイルオプションを使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        /// <param name="bufferSize"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public AbstractFileStream CreateFileStream(ReportType reportType, string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
        {
            // The FileStream opened here is passed on as is, so the overload below never sees a
            // null stream on this path.
            return this.CreateFileStream(reportType, path, new FileStream(path, mode, access, share, bufferSize, options));
        }

        /// <summary>
        /// ファイル名からストリームを作成する
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="stream"></param>
        /// <returns></returns>
        public AbstractFileStream CreateFileStream(ReportType reportType, string path, Stream stream)
        {

            AbstractFileStream result = null;
            // When no stream is given, the whole file is read into a MemoryStream, and the file
            // handle is closed before the reader sees the data. If the file does not exist, the
            // stream stays null and is passed to the reader constructor as null.
            if (stream == null && System.IO.File.Exists(path) == true)
                stream = new MemoryStream(System.IO.File.ReadAllBytes(path));

            //エクステンションで対象オブジェクトを判定
            string extension = System.IO.Path.GetExtension(path).ToLower();
            // ToLower makes the match case-insensitive, so a path ending in .WH_ also gives
            // PowerMeterFileStream.
            switch (extension)
            {

                case ".rp_":
                    result = new OperationFileStream(stream);
                    break;

                case ".wh_":
                    result = new PowerMeterFileStream(stream);
                    break;

                case ".he_":
                    result = new OutdoorHeaterFileStream(stream);
                    break;

                case ".hs_":
                    result = new PastRecordFileStream(stream);
                    break;

                case ".pu_":
                    result = new LastPulseFileStream(stream);
                    break;

                case ".de_":
                    result = new MeaterReaderFileStream(stream);
                    break;

            }

            //対応しない種類のファイルは無視する。
            if (result != null)
                result.ReportType = reportType;
            // ReportType is set after construction, so the subclass constructors cannot see it. It
            // only matters when Read is called later, where it selects the record layout.
            return result;
        }

    }

}
