/*
 * Finds a device address with a multicast search and shows it in the address box. The search
 * button disables the whole form and starts the background worker. DoWork runs the searcher off
 * the UI thread and returns the primary address as a string, or an empty string when no device
 * answers. RunWorkerCompleted reports any error as a search-failure message, fills the box only
 * for a non-empty result, and re-enables the form.
 */
using VALRIVIA.Framework.UI.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Midarel.Common;

namespace Midarel.SFC
{
    /// <summary>
    /// デバイスアドレス検索ウィンドウクラス
    /// </summary>
    public partial class AddressSearchDialog : BaseWindow
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public AddressSearchDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// デバイスアドレス検索ボタンボタンのクリックイベントです。
        /// デバイスアドレスの検索を開始します
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceSearchButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabling the form keeps a second click from starting the worker again while it
                // is still busy; RunWorkerCompleted turns it back on.
                Enabled = false;
                DeviceSearchBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 検索実行非同期処理です
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceSearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var searcher = new Midarel.SFC.Connects.MulticastSearcher();
                var deviceAddress = searcher.Execute();
                // A null search result becomes an empty string, so "no device found" arrives as a
                // normal result rather than as an error.
                e.Result = deviceAddress != null ? deviceAddress.PrimaryAddress.ToString() : string.Empty;
            }
            catch (Exception)
            {
                // The BackgroundWorker catches the rethrown exception and hands it to
                // RunWorkerCompleted as e.Error.
                throw;
            }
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
                    // The real error only goes to the trace log; the user sees the generic
                    // search-failure message through the ApplicationException handler below.
                    throw new ApplicationException(base.GetMessage(MessageID.Error検索));
                }
                // Cancelled is tested first because reading Result after a cancelled run throws.
                // An empty result leaves the box's current text as it was.
                if (!e.Cancelled && !string.IsNullOrEmpty(e.Result.ToString()))
                {
                    this.IpAddressNetworkBox.Text = e.Result.ToString();
                }
                return;
            }
            catch (ApplicationException ex)
            {
                base.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
            finally
            {
                // Runs on the early return and after both handlers, so the dialog is re-enabled
                // after every search.
                Enabled = true;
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
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }
    }
}
