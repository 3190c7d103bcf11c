/*
 * Borderless dialog that shows firmware update progress until a receiver reports the outcome.
 * Initialize starts the background worker. The worker creates a FirmwareUpdateProgressReceiver,
 * sends its progress events to the bar and the step label through SafeInvoke, and passes
 * MaxDisplayTimeSecond to Execute. Meanwhile a half-second timer cycles zero to three dots after
 * the main message. On completion the receiver's result is copied to ProcessResult and
 * DialogResult becomes OK, or Cancel after an error or any other result. Closing the form disposes
 * the worker, the receiver and the timer.
 */
using VALRIVIA.Framework.UI.Forms;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Midarel.Common;
using Midarel.SFC.Connects;
using Midarel.SFC.Extensions;

namespace Midarel.SFC
{
    /// <summary>
    /// ファームウェア更新進捗ウィンドウクラス
    /// </summary>
    public partial class FirmwareUpdateProgressDialog : BaseWindow
    {
        /// <summary>
        /// Read by DoWork when the worker starts, so it must be set before the dialog is shown;
        /// otherwise it stays at zero.
        /// </summary>
        public int MaxDisplayTimeSecond { get; set; }

        /// <summary>
        /// 非同期処理のインスタンスです。
        /// </summary>
        private FirmwareUpdateProgressReceiver Receiver { get; set; }

        /// <summary>
        /// Stays at Aboard unless the worker returns FirmwareUpdateProgressData, so callers see
        /// Aboard after an error.
        /// </summary>
        public FirmwareUpdateProcessResult ProcessResult { get; private set; } = FirmwareUpdateProcessResult.Aboard;

        private System.Windows.Forms.Timer ProgressTimer { get; } = new Timer();

        /// <summary>
        /// Set true once the timer is armed and false on close, so the timer is not restarted after
        /// the form closes.
        /// </summary>
        private bool Restartable { get; set; }

        private String PointText { get; } = ".";

        /// <summary>
        /// Number of dots now appended to the main message, cycling 0, 1, 2, 3, 0.
        /// </summary>
        private int PointCount { get; set; } = 0;


        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public FirmwareUpdateProgressDialog()
        {
            this.InitializeComponent();
            this.FormClosed += this.FirmwareUpdateProgressDialog_FormClosed;
        }

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.Text = this.Owner?.Text ?? this.Text;
            this.MainMessageLabel.Text = this.GetMessage(MessageID.Infoファームウエア更新進捗表示);
            this.StepLabel.Text = String.Empty;

            this.MainMessageLabel.Font = this.MainMessageLabel.Font.AddSize(1.5f);
            this.StepLabel.Font = this.StepLabel.Font.AddSize(0.5f);

            // Centering is done after the font is enlarged, so it uses the final text size.
            if (this.MainMessageLabel.Text.IsNotEmpty())
            {
                this.MainMessageLabel.SetCenterPositionX(this.Width);
            }

            // ProgressReceiverBackgroundWorker 非同期処理の開始
            this.ProgressReceiverBackgroundWorker.RunWorkerAsync();

            this.Restartable = true;

            this.ProgressTimer.Interval = 500;
            this.ProgressTimer.Tick += this.ProgressTimer_Tick;
            this.ProgressTimer.Start();
        }

        /// <summary>
        /// フォームが閉じられたときのイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareUpdateProgressDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.ProgressReceiverBackgroundWorker.Dispose();
                this.Receiver.Dispose();

                // Clearing this stops ProgressTimer_Tick's finally block from starting the timer
                // again.
                this.Restartable = false;
                this.ProgressTimer.Dispose();
            }
            catch (Exception exception)
            {
                Trace.Write(exception, true);
            }
        }

        /// <summary>
        /// プログレスバー進捗非同期処理です
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceSearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The receiver is created on the worker thread, so its events may arrive off the UI
            // thread; Receiver_ProgressReceived uses SafeInvoke for that reason.
            Receiver = new FirmwareUpdateProgressReceiver();
            Receiver.ProgressReceived += this.Receiver_ProgressReceived;
            // Whatever Execute returns becomes e.Result. RunWorkerCompleted uses it only if it is
            // FirmwareUpdateProgressData.
            e.Result = Receiver.Execute(this.MaxDisplayTimeSecond);
        }

        /// <summary>
        /// 非同期処理進捗イベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceSearchBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// 実行完了イベントです。
        /// メインの処理は別スレッド(DeviceSearchBackgroundWorker_DoWork)で並列処理しています。
        /// ここでは終了処理だけを記載してください
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceSearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    Trace.Write(e.Error, true);
                    // Rethrowing sends the worker's exception to the matching handler below: an
                    // ApplicationException is shown as an application message, anything else as a
                    // general exception.
                    throw e.Error;
                }

                // A result of any other type, null included, leaves DialogResult unset, and the
                // finally block then turns it into Cancel.
                if (e.Result is FirmwareUpdateProgressData progressData)
                {
                    this.ProcessResult = progressData.Result;

                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
            finally
            {
                // Every path ends with DialogResult set, and it is OK only when a progress result
                // was read.
                this.DialogResult = this.DialogResult == DialogResult.OK ? this.DialogResult : DialogResult.Cancel;
            }
        }

        /// <summary>
        /// 進捗情報が送られてきた時の処理です
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Receiver_ProgressReceived(object sender, ProgressReceiveEventArgs e)
        {
            try
            {
                this.ProcessProgressBar.SafeInvoke(() => this.ProcessProgressBar.Value = e.Data.StepPercentage);
                this.StepLabel.SafeInvoke(() =>
                {
                    // The step message ID is the waiting-step ID plus the numeric step value, so
                    // MessageID entries must follow the ProcessStep order. For example, step value
                    // 2 maps to the waiting ID plus 2.
                    var messageID = ((int)MessageID.Info機能書き込みステップ待機 + (int)e.Data.ProcessStep);
                    this.StepLabel.Text = this.GetMessage((MessageID)messageID);

                    if (this.StepLabel.Text.IsNotEmpty())
                    {
                        this.StepLabel.SetCenterPositionX(this.Width);
                    }
                });
            }
            catch (Exception exception)
            {
                Trace.Write(exception, true);
            }
        }

        /// <summary>
        /// メッセージ末尾のドットを追加・変更して表示し続けます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                var messageLabel = this.MainMessageLabel;
                // The timer stays stopped while the label is rewritten; the finally block restarts
                // it only while Restartable is true.
                this.ProgressTimer.Stop();
                if (string.IsNullOrEmpty(messageLabel.Text)) return;
                var message = messageLabel.Text;
                // Strips the dots added on the last tick. With PointCount 2 and text "Updating..",
                // the last two characters contain a dot, so "Updating" remains. With PointCount 0
                // the tail is empty and nothing is removed.
                if (message.Substring(message.Length - this.PointCount).Contains(this.PointText))
                {
                    message = message.Substring(0, message.Length - this.PointCount);
                }
                this.PointCount++;
                // After three dots the count wraps to zero, so ticks show one, two, three and then
                // no dots.
                if (this.PointCount > 3) this.PointCount = 0;
                // PadRight on an empty string yields PointCount copies of the pad character taken
                // from PointText, e.g. three periods when the count is 3.
                messageLabel.Text = message + string.Empty.PadRight(PointCount, PointText.GetIndexItem(0));
            }
            catch (Exception exception)
            {
                Trace.Write(exception, true);
            }
            finally
            {
                if (this.Restartable) this.ProgressTimer.Start();
            }
        }
    }
}
