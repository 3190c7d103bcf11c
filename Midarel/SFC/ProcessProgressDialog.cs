namespace Midarel.SFC
{
    using System;
    using System.Windows.Forms;
    using VALRIVIA.Framework.UI.Forms.Control;
    using ProgressChangedEventArgs = VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventArgs;
    using Trace = Midarel.Common.Trace;

    /// <summary>
    /// 別スレッドで進む処理（Excel の取込など）の進捗を表示するダイアログです。
    /// </summary>
    /// <remarks>
    /// 処理の ProcessStateChanged・ProgressChanged にこのダイアログの同名のメソッドをつなぎ、処理を始めてから ShowDialog で表示します。
    /// 処理が完了すると DialogResult.OK で、失敗するとエラーを表示して DialogResult.Abort で閉じます。
    /// 処理の途中で閉じた場合は DialogResult.Cancel です（処理の結果は使われません）。
    /// </remarks>
    public partial class ProcessProgressDialog : BaseWindow
    {

        #region <宣言Field>

        /// <summary>
        /// 表示される前に処理が終わったときの結果です。終わっていなければ None です。
        /// </summary>
        private DialogResult finishedResult = DialogResult.None;

        #endregion

        #region <基本Constructor>

        /// <summary>
        /// Midarel.SFC.ProcessProgressDialog の新しいインスタンスを作成します。
        /// </summary>
        public ProcessProgressDialog()
            : base()
        {
            this.Shown += this.ProcessProgressDialog_Shown;
            this.InitializeComponent();
            this.SavePosition = false;
        }

        #endregion

        #region <プロパティ>

        /// <summary>
        /// 処理の内容を示すメッセージを取得または設定します。
        /// </summary>
        public string Message
        {
            get { return this.MessageLabel.Text; }
            set { this.MessageLabel.Text = value; }
        }

        /// <summary>
        /// 進捗の最大値（処理の全ステップ数）を取得または設定します。
        /// </summary>
        public int MaxPercentage
        {
            get { return this.ProcessProgressBar.Maximum; }
            set { this.ProcessProgressBar.Maximum = Math.Max(1, value); }
        }

        #endregion

        #region <公開Method>

        /// <summary>
        /// 処理の状態が変わったときに呼ばれます。完了・失敗ならダイアログを閉じます。
        /// </summary>
        /// <param name="sender">処理</param>
        /// <param name="e">処理の状態</param>
        public void ProcessStateChanged(object sender, ProcessStateChangedEventArgs e)
        {
            try
            {
                switch (e.State)
                {
                    case ProcessState.Started:
                        if (!string.IsNullOrEmpty(e.Message))
                        {
                            this.ProgressLabel.Text = e.Message;
                        }
                        break;
                    case ProcessState.Completed:
                        this.ProcessProgressBar.Value = this.ProcessProgressBar.Maximum;
                        this.Finish(DialogResult.OK);
                        break;
                    case ProcessState.Faulted:
                        // A fault with only a message is a user-facing error (the input sheet);
                        // one with an exception is unexpected and goes to the trace as well.
                        if (e.Exception != null)
                        {
                            this.ShowException(e.Exception);
                        }
                        else
                        {
                            this.ShowApplicationException(new ApplicationException(e.Message));
                        }
                        this.Finish(DialogResult.Abort);
                        break;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex, true);
            }
        }

        /// <summary>
        /// 処理の進捗が変わったときに呼ばれます。進捗バーとメッセージを更新します。
        /// </summary>
        /// <param name="sender">処理</param>
        /// <param name="e">進捗（済んだステップ数）とメッセージ</param>
        public void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.ProcessProgressBar.Value = Math.Max(this.ProcessProgressBar.Minimum, Math.Min(this.ProcessProgressBar.Maximum, e.Percentage));
                if (!string.IsNullOrEmpty(e.Message))
                {
                    this.ProgressLabel.Text = e.Message;
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex, true);
            }
        }

        #endregion

        #region <イベントMethod>

        /// <summary>
        /// 表示されたときに発生します。表示より先に処理が終わっていれば閉じます。
        /// </summary>
        private void ProcessProgressDialog_Shown(object sender, EventArgs e)
        {
            if (this.finishedResult != DialogResult.None)
            {
                this.DialogResult = this.finishedResult;
            }
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// 処理の終わりの結果でダイアログを閉じます。まだ表示されていなければ、表示されたときに閉じます。
        /// </summary>
        /// <param name="result">ダイアログの結果</param>
        private void Finish(DialogResult result)
        {
            this.finishedResult = result;
            if (this.Visible)
            {
                // Setting the result closes a modal dialog; a modeless one is closed here.
                this.DialogResult = result;
                if (!this.Modal)
                {
                    this.Close();
                }
            }
        }

        #endregion

    }
}
