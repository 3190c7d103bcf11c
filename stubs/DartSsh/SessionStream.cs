// Stand-in for the vendor SSH library (Dart PowerTCP SSH, Dart.Ssh), built on SSH.NET.
// Only the members that Midarel/SFC/Connects/DartSshClient.cs calls are written here.
namespace Dart.Ssh
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Renci.SshNet;
    using Renci.SshNet.Common;

    /// <summary>
    /// シェルのセッションでコマンドを送り、プロンプトまでの応答を受け取るストリームです。
    /// </summary>
    public class SessionStream : Stream
    {
        #region Methods

        /// <summary>
        /// SSH.NET のシェルストリームを包んでオブジェクトを初期化します。
        /// </summary>
        /// <param name="shell">開いたシェルのストリーム。</param>
        internal SessionStream(ShellStream shell)
            : base()
        {
            this._shell = shell;
            this._received = new ManualResetEventSlim(false);
            this._readTimeout = 0;
            this._shell.DataReceived += this.OnDataReceived;
            this._shell.Closed += this.OnClosed;
        }

        /// <summary>
        /// プロンプトを受信するまで待ち、それまでに受信した文字列を返します。
        /// 返す文字列にプロンプトは含まず、プロンプトまでの受信データは読み終えたものとして取り除きます。
        /// </summary>
        /// <param name="prompt">待つプロンプト。</param>
        /// <param name="alternatePrompt">このプロンプトを受信した場合も待ちを終えます。空文字列は使いません。</param>
        /// <returns>プロンプトの直前までに受信した文字列。</returns>
        /// <exception cref="TimeoutException"><see cref="ReadTimeout"/> を過ぎてもプロンプトを受信しませんでした。</exception>
        /// <exception cref="IOException">プロンプトを受信する前にセッションが閉じられました。</exception>
        public string Read(string prompt, string alternatePrompt)
        {
            if (string.IsNullOrEmpty(prompt))
            {
                throw new ArgumentException("プロンプトが指定されていません。", "prompt");
            }

            // Each marker is matched as plain text. SSH.NET hands the action the text up to and
            // including the marker; the action records which marker ended the wait so that exactly
            // that one is cut from the end of the result.
            string found = null;
            string received = null;
            List<ExpectAction> actions = new List<ExpectAction>();
            actions.Add(new ExpectAction(new Regex(Regex.Escape(prompt)), text => { received = text; found = prompt; }));
            if (!string.IsNullOrEmpty(alternatePrompt))
            {
                actions.Add(new ExpectAction(new Regex(Regex.Escape(alternatePrompt)), text => { received = text; found = alternatePrompt; }));
            }

            this._shell.Expect(this.TimeoutSpan, -1, actions.ToArray());
            if (received == null)
            {
                if (this.IsEnded)
                {
                    throw new IOException("プロンプトを受信する前にセッションが閉じられました。");
                }
                throw new TimeoutException(string.Format("プロンプト \"{0}\" を受信しないまま {1} ミリ秒が過ぎました。", prompt, this._readTimeout));
            }
            return received.Substring(0, received.Length - found.Length);
        }

        /// <summary>
        /// 文字列をシェルへ送信します。改行は付けません。
        /// </summary>
        /// <param name="text">送信する文字列。</param>
        public void Write(string text)
        {
            // ShellStream.Write(string) flushes, so the text leaves at once.
            this._shell.Write(text);
        }

        /// <summary>
        /// 受信したデータを読み取ります。データがなければ <see cref="ReadTimeout"/> まで待ちます。
        /// </summary>
        /// <param name="buffer">読み取ったデータを格納するバッファ。</param>
        /// <param name="offset">格納を始めるバッファの位置。</param>
        /// <param name="count">読み取る最大のバイト数。</param>
        /// <returns>読み取ったバイト数。セッションが閉じられていれば 0。</returns>
        /// <exception cref="TimeoutException"><see cref="ReadTimeout"/> を過ぎてもデータを受信しませんでした。</exception>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (this._readTimeout > 0)
            {
                // Reset before looking, so data that arrives after the look still wakes the wait.
                this._received.Reset();
                if (!this._shell.DataAvailable && !this._closed && !this._received.Wait(this._readTimeout))
                {
                    throw new TimeoutException(string.Format("{0} ミリ秒の間データを受信しませんでした。", this._readTimeout));
                }
            }
            return this._shell.Read(buffer, offset, count);
        }

        /// <summary>
        /// データをシェルへ送信します。
        /// </summary>
        /// <param name="buffer">送信するデータを格納したバッファ。</param>
        /// <param name="offset">送信を始めるバッファの位置。</param>
        /// <param name="count">送信するバイト数。</param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            this._shell.Write(buffer, offset, count);
            this._shell.Flush();
        }

        /// <summary>
        /// 送信されていないデータを送信します。
        /// </summary>
        public override void Flush()
        {
            this._shell.Flush();
        }

        /// <summary>
        /// シークには対応していません。
        /// </summary>
        /// <param name="offset">origin からのバイト数。</param>
        /// <param name="origin">位置の基準。</param>
        /// <returns>返しません。</returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 長さの設定には対応していません。
        /// </summary>
        /// <param name="value">新しい長さ。</param>
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// シェルのチャネルを閉じます。
        /// </summary>
        /// <param name="disposing">マネージリソースも解放するかどうか。</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing == true)
                {
                    this._shell.DataReceived -= this.OnDataReceived;
                    this._shell.Closed -= this.OnClosed;
                    this._shell.Dispose();
                    this._received.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// データの受信を待っている読み取りを起こします。
        /// </summary>
        private void OnDataReceived(object sender, ShellDataEventArgs e)
        {
            this._received.Set();
        }

        /// <summary>
        /// セッションが閉じられたことを記録し、待っている読み取りを起こします。
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            this._closed = true;
            this._received.Set();
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// SSH.NET のシェルストリーム。
        /// </summary>
        private readonly ShellStream _shell;

        /// <summary>
        /// データを受信したか、セッションが閉じられたときに立つ合図。
        /// </summary>
        private readonly ManualResetEventSlim _received;

        /// <summary>
        /// セッションが閉じられていれば true。
        /// </summary>
        private volatile bool _closed;

        /// <summary>
        /// 受信タイムアウト(ミリ秒)。0 以下は無制限。
        /// </summary>
        private int _readTimeout;
        #endregion Fields

        #region Properties

        /// <summary>
        /// 受信タイムアウト(ミリ秒)を取得または設定します。0 以下は無制限に待ちます。
        /// </summary>
        public override int ReadTimeout
        {
            get { return this._readTimeout; }
            set { this._readTimeout = value; }
        }

        /// <summary>
        /// 受信タイムアウトに対応しているので true を返します。
        /// </summary>
        public override bool CanTimeout
        {
            get { return true; }
        }

        /// <summary>
        /// セッションが開いていれば true を返します。
        /// </summary>
        public override bool CanRead
        {
            get { return this._shell.CanRead; }
        }

        /// <summary>
        /// シークには対応していないので false を返します。
        /// </summary>
        public override bool CanSeek
        {
            get { return false; }
        }

        /// <summary>
        /// セッションが開いていれば true を返します。
        /// </summary>
        public override bool CanWrite
        {
            get { return this._shell.CanWrite; }
        }

        /// <summary>
        /// 長さには対応していません。
        /// </summary>
        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// 位置には対応していません。
        /// </summary>
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// セッションが閉じられていれば true を返します。
        /// </summary>
        private bool IsEnded
        {
            get
            {
                if (this._closed)
                {
                    return true;
                }

                // When the channel closes, SSH.NET disposes the shell at once but raises Closed
                // later on another thread; Flush, with nothing left to send, only reports that
                // disposal.
                try
                {
                    this._shell.Flush();
                    return false;
                }
                catch (ObjectDisposedException)
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// 受信タイムアウトを SSH.NET の待ち時間で表したもの。
        /// </summary>
        private TimeSpan TimeoutSpan
        {
            get { return this._readTimeout > 0 ? TimeSpan.FromMilliseconds(this._readTimeout) : Timeout.InfiniteTimeSpan; }
        }
        #endregion Properties
    }
}
