using Midarel.Entity;
using System;
using System.IO;

namespace Midarel.File
{

    /// <summary>
    /// 集計ファイルを読み込むストリームの基底クラス
    /// </summary>
    /// <remarks>
    /// 基礎のストリームを保持し、派生クラスが集計の種類に応じたレコードを読み込む。
    /// </remarks>
    public abstract class AbstractFileStream : IDisposable
    {

        #region フィールド

        /// <summary>
        /// 基礎の入力ストリーム
        /// </summary>
        private Stream _baseStream;

        /// <summary>
        /// 集計の種類
        /// </summary>
        private ReportType _reportType;

        /// <summary>
        /// 破棄済みのときはtrue
        /// </summary>
        private bool disposedValue;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 指定されたパスのファイルを読み取り専用で開いてストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <remarks></remarks>
        protected AbstractFileStream(string path)
            : this(new FileStream(path, FileMode.Open, FileAccess.Read))
        {
        }

        /// <summary>
        /// 指定されたパスおよび作成モードを使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <remarks></remarks>
        protected AbstractFileStream(string path, FileMode mode)
            : this(new FileStream(path, mode))
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、および読み取り/書き込みのアクセス許可 を使用してストリームを初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <remarks></remarks>
        protected AbstractFileStream(string path, FileMode mode, FileAccess access)
            : this(new FileStream(path, mode, access))
        {
        }

        /// <summary>
        /// 指定されたパス、作成モード、読み取り/書き込みアクセス許可、および共有許可を使用してストリームを
        /// 初期化します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="mode"></param>
        /// <param name="access"></param>
        /// <param name="share"></param>
        /// <remarks></remarks>
        protected AbstractFileStream(string path, FileMode mode, FileAccess access, FileShare share)
            : this(new FileStream(path, mode, access, share))
        {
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
        /// <remarks></remarks>
        protected AbstractFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize)
            : this(new FileStream(path, mode, access, share, bufferSize))
        {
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
        /// <remarks></remarks>
        protected AbstractFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
            : this(new FileStream(path, mode, access, share, bufferSize, options))
        {
        }

        /// <summary>
        /// 指定された入力ストリームからストリームを作成する
        /// </summary>
        /// <param name="stream"></param>
        /// <remarks>渡されたストリームはこのオブジェクトが所有し、破棄するときに閉じる。</remarks>
        protected AbstractFileStream(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            // The stream is kept as it is, not copied: FileStreamFactory hands over the FileStream
            // it opened, and Dispose closes it.
            _baseStream = stream;
            _reportType = ReportType.None;
            disposedValue = false;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 集計の種類（日報、月報など）。レコードの大きさと並びはこの値で決まる。
        /// </summary>
        public ReportType ReportType
        {
            get { return _reportType; }
            set { _reportType = value; }
        }

        /// <summary>
        /// ストリームの長さ（バイト数）
        /// </summary>
        public long Length
        {
            get { return _baseStream.Length; }
        }

        /// <summary>
        /// ストリームの現在位置
        /// </summary>
        public long Position
        {
            get { return _baseStream.Position; }
            set { _baseStream.Position = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ストリームを読み込んで、集計のプロパティに設定する。
        /// </summary>
        /// <param name="collection">読み込んだレコードを追加する集計</param>
        /// <returns>読み込んだバイト数</returns>
        /// <remarks></remarks>
        public abstract int Read(ReportCollection collection);

        /// <summary>
        /// バッファの長さだけストリームから読み込む。
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns>読み込んだバイト数</returns>
        /// <remarks></remarks>
        public int Read(byte[] buffer)
        {
            return this.Read(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// 指定されたバイト数をストリームから読み込む。
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns>読み込んだバイト数。ストリームの終わりに達したときは count より小さい。</returns>
        /// <remarks></remarks>
        public int Read(byte[] buffer, int offset, int count)
        {
            // The base stream may return fewer bytes than asked for, so reading goes on until
            // count bytes are in or the stream ends. Bytes not read keep their value.
            int result = 0;
            while (result < count)
            {
                int read = _baseStream.Read(buffer, offset + result, count - result);
                if (read <= 0)
                    break;
                result += read;
            }
            return result;
        }

        #endregion

        #region IDisposable Support

        //第1引数：Disposeメソッドであればtrue
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                if (disposing == true)
                {

                    //基礎ストリームを閉じる
                    if (_baseStream != null)
                    {
                        _baseStream.Close();
                    }
                }
            }
            disposedValue = true;
        }

        //Disposable パターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }

}
