/*
 * Wraps a caller-supplied stream and forwards every read, write, seek, flush, length, position and
 * timeout call to it unchanged, adding no buffering or state of its own. The inner stream, fixed
 * at construction, is the only state. Disposing the wrapper also disposes the inner stream, so the
 * caller hands over ownership when wrapping it.
 */
namespace VALRIVIA.Framework.Net
{
    using System;
    using System.IO;

    /// <summary>
    /// 通信のデータストリーム(TCP やセッションのストリーム)を包み、読み書きをそのまま内側のストリームへ渡すストリームです。
    /// </summary>
    public class SegmentedStream : Stream
    {
        #region Methods

        /// <summary>
        /// 内側のストリームを指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="stream">読み書きを渡す内側のストリーム。</param>
        public SegmentedStream(Stream stream)
            : base()
        {
            // Rejecting null here lets every forwarding member below use the inner stream without
            // its own check.
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            this._stream = stream;
        }

        /// <summary>
        /// 内側のストリームへ書き込まれていないデータを送信します。
        /// </summary>
        public override void Flush()
        {
            this._stream.Flush();
        }

        /// <summary>
        /// 内側のストリームからデータを読み取ります。
        /// </summary>
        /// <param name="buffer">読み取ったデータを格納するバッファ。</param>
        /// <param name="offset">格納を始めるバッファの位置。</param>
        /// <param name="count">読み取る最大のバイト数。</param>
        /// <returns>読み取ったバイト数。ストリームの終わりでは 0。</returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // The count returned may be smaller than requested. A return of 0 comes from the inner
            // stream and, under the Stream contract, means its end was reached, so callers must
            // loop until they have all the bytes they need.
            return this._stream.Read(buffer, offset, count);
        }

        /// <summary>
        /// 内側のストリームへデータを書き込みます。
        /// </summary>
        /// <param name="buffer">書き込むデータを格納したバッファ。</param>
        /// <param name="offset">書き込みを始めるバッファの位置。</param>
        /// <param name="count">書き込むバイト数。</param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            this._stream.Write(buffer, offset, count);
        }

        /// <summary>
        /// 内側のストリームの位置を設定します。
        /// </summary>
        /// <param name="offset">origin からのバイト数。</param>
        /// <param name="origin">位置の基準。</param>
        /// <returns>新しい位置。</returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            // Seeking depends entirely on the inner stream, and so do Length, Position and
            // SetLength. CanSeek reports the same capability, so callers should check it before
            // calling any of these.
            return this._stream.Seek(offset, origin);
        }

        /// <summary>
        /// 内側のストリームの長さを設定します。
        /// </summary>
        /// <param name="value">新しい長さ。</param>
        public override void SetLength(long value)
        {
            this._stream.SetLength(value);
        }

        /// <summary>
        /// ストリームを閉じます。内側のストリームも閉じます。
        /// </summary>
        /// <param name="disposing">マネージリソースも解放するかどうか。</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // With disposing false the call comes from a finalizer, where the inner stream may
                // already have been finalized, so it is only touched on an explicit Dispose.
                if (disposing == true)
                {
                    this._stream.Dispose();
                }
            }
            finally
            {
                // Running in finally makes the base Stream finish its own disposal even when
                // disposing the inner stream throws.
                base.Dispose(disposing);
            }
        }
        #endregion Methods

        #region Fields

        private readonly Stream _stream;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 内側のストリームが読み取りに対応していれば true を返します。
        /// </summary>
        public override bool CanRead
        {
            get { return this._stream.CanRead; }
        }

        /// <summary>
        /// 内側のストリームがシークに対応していれば true を返します。
        /// </summary>
        public override bool CanSeek
        {
            get { return this._stream.CanSeek; }
        }

        /// <summary>
        /// 内側のストリームが書き込みに対応していれば true を返します。
        /// </summary>
        public override bool CanWrite
        {
            get { return this._stream.CanWrite; }
        }

        /// <summary>
        /// 内側のストリームがタイムアウトに対応していれば true を返します。
        /// </summary>
        public override bool CanTimeout
        {
            get { return this._stream.CanTimeout; }
        }

        /// <summary>
        /// 内側のストリームの長さを取得します。
        /// </summary>
        public override long Length
        {
            get { return this._stream.Length; }
        }

        /// <summary>
        /// 内側のストリームの位置を取得または設定します。
        /// </summary>
        public override long Position
        {
            get { return this._stream.Position; }
            set { this._stream.Position = value; }
        }

        /// <summary>
        /// 読み取りのタイムアウト(ミリ秒)を取得または設定します。
        /// </summary>
        public override int ReadTimeout
        {
            // Timeouts are stored on the inner stream, so setting them through the wrapper changes
            // that stream directly.
            get { return this._stream.ReadTimeout; }
            set { this._stream.ReadTimeout = value; }
        }

        /// <summary>
        /// 書き込みのタイムアウト(ミリ秒)を取得または設定します。
        /// </summary>
        public override int WriteTimeout
        {
            get { return this._stream.WriteTimeout; }
            set { this._stream.WriteTimeout = value; }
        }
        #endregion Properties
    }
}
