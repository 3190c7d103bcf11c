/*
 * Lets the user start a device search on a background worker and lists the address of every device
 * that answered. The click handler disables the form and clears the list, and DoWork runs the
 * search off the UI thread. The completion handler then fills the list or reports failure, and
 * always re-enables the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Midarel.Common;
using Midarel.SFC.Connects;

namespace Midarel.SFC
{
    /// <summary>
    /// 同じ機種の装置を同時に何台も検索し、応答した装置のアドレスを一覧にするデバイスアドレス検索ウィンドウクラス
    /// </summary>
    public partial class AddressSearchMultiDialog : BaseWindow
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public AddressSearchMultiDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// デバイスアドレス検索ボタンのクリックイベントです。
        /// 一覧を空にして、デバイスアドレスの検索を開始します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceSearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The form stays disabled until the completion handler, so only one search runs.
                this.Enabled = false;
                // Clearing first keeps addresses from an earlier search out of the new result.
                this.AddressListBox.Items.Clear();
                this.DeviceSearchBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 検索実行非同期処理です。応答した装置のアドレスを結果にします。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceSearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception thrown here is not raised on this thread. BackgroundWorker hands it to
            // the completion handler as e.Error.
            e.Result = new MulticastMultiSearcher().Execute();
        }

        /// <summary>
        /// 実行完了イベントです。見つかったアドレスを一覧に表示し、見つからなければそれを知らせます。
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
                    // The underlying error is only traced. The user sees the generic search-error
                    // message through the ApplicationException branch below.
                    throw new ApplicationException(this.GetMessage(MessageID.Error検索));
                }

                var addresses = (string[])e.Result;
                this.AddressListBox.Items.AddRange(addresses);
                // An empty result still counts as success: the list stays empty and an information
                // message says no device was found.
                if (addresses.Length == 0)
                {
                    this.ShowMessage(MessageID.DeviceNotFound, MessageBoxIcon.Information);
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
                // Re-enabling in finally makes the form usable again after success, after an empty
                // result and after any error.
                this.Enabled = true;
            }
        }

        /// <summary>
        /// 閉じるボタンのクリックイベントです。
        /// 画面を終了させます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.TryAction(this.Close);
        }
    }
}
