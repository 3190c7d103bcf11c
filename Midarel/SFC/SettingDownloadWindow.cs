/*
 * Fills a system list, a model list for the chosen system and that model's default address, then
 * gates the Ping and Download buttons on a selected model and a parseable address. Download sets
 * up a server entity, starts the controller's setting download, and shows a modal progress dialog
 * until a completion or error status closes it. It then reads the first file in the folder with
 * the model's extension, or builds settings from the downloaded DEF files when no such file
 * exists. A communication log window is made in Initialize, fed during the download, and disposed
 * when this form closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.Net.Scripts;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC
{
    /// <summary>
    /// コントローラーから設定をダウンロードするウィンドウです。
    /// </summary>
    /// <remarks>
    /// 選んだシステム・機種のコントローラーから、設定のファイルをフォルダーに受け取ります。機種の設定ファイルがあればそれを読み、
    /// なければ受け取った DEF ファイルから設定を作ります（ReadDefFileManager）。[ダウンロード] が終わると、
    /// その設定（DownloadSettings）と設定ファイルのパス（DownloadSettingFilePath）を残して OK で閉じます。
    /// </remarks>
    public partial class SettingDownloadWindow : BaseWindow
    {
        #region メンバ変数

        /// <summary>
        /// 初期化が終わるまで true。コンボ ボックスを埋める間の変更イベントを無視します。
        /// </summary>
        private bool _isInitialize = true;

        /// <summary>
        /// 通信記録の画面
        /// </summary>
        private DebugWindow _debug;

        #endregion

        #region プロパティ

        /// <summary>
        /// ダウンロードした設定を取得します。
        /// </summary>
        public Settings DownloadSettings { get; private set; }

        /// <summary>
        /// ダウンロードした設定ファイルのパスを取得します。DEF ファイルから作った設定のときは空です。
        /// </summary>
        public string DownloadSettingFilePath { get; private set; } = string.Empty;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// SettingDownloadWindow クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SettingDownloadWindow()
        {
            this.FormClosed += this.SettingDownloadWindow_FormClosed;
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// システムの一覧（アップロードできるシステム）、受け取るフォルダーの初期値を表示します。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Binding a data source raises SelectedIndexChanged, which is ignored while
            // _isInitialize is still true, so the model list is filled once, explicitly, just
            // below.
            this.TargetSystemComboBox.DataSource = new CountrySettingManager().GetSystemListResource(FunctionTypes.Upload);
            this.TargetSystemComboBox.DisplayMember = nameof(ResourceItem.Content);
            this.TargetSystemComboBox.ValueMember = nameof(ResourceItem.Value);
            this.DownloadFolderTextBox.Text = Path.Combine(AppUtility.GetAppTemporaryPath(), "Download");
            this._isInitialize = false;
            this.ChangeModelName();
            this.ShowDebugWindow();
        }

        /// <summary>
        /// 閉じたら通信記録の画面も閉じます。
        /// </summary>
        private void SettingDownloadWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.TryAction(() =>
            {
                // The log window is opened with Show and no owner, so it does not close with this
                // form and is disposed here instead.
                if (this._debug != null && !this._debug.IsDisposed)
                {
                    this._debug.Dispose();
                }
            });
        }

        /// <summary>
        /// システムが変わったら、その機種の一覧を表示します。
        /// </summary>
        private void TargetSystemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the system combo box is guarded; the model handler runs during binding too, and
            // copes with an empty selection through the null check on the default.
            if (this._isInitialize)
            {
                return;
            }

            this.TryAction(this.ChangeModelName);
        }

        /// <summary>
        /// 機種が変わったら、その既定のアドレスを表示します。
        /// </summary>
        private void TargetSystemModelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                var systemDefault = this.GetSystemDefault();
                if (systemDefault != null)
                {
                    this.IpAddressNetworkBox.Text = systemDefault.DefaultIpAddress;
                }

                // A model change can also end with no model selected, so the Download button is
                // re-evaluated here and not only on address changes.
                this.ChangeDownloadEnabled();
            });
        }

        /// <summary>
        /// アドレスを変えたら、Ping とダウンロードができるかを決め直します。
        /// </summary>
        private void IpAddressNetworkBox_FieldChanged(object sender, NetworkBoxFieldChangedEventArgs e)
        {
            // Forwarding each field edit keeps Ping and Download in step while the user types, not
            // only when the box loses focus.
            this.IpAddressNetworkBox_Validated(sender, e);
        }

        /// <summary>
        /// アドレスで Enter を押したら Ping します。
        /// </summary>
        private void IpAddressNetworkBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter pings only when Ping is enabled, which means the text currently parses as an
            // address.
            if (e.KeyCode == Keys.Return && this.PingButton.Enabled)
            {
                this.PingButton.PerformClick();
            }
        }

        /// <summary>
        /// アドレスとして読めるときだけ Ping ボタンを有効にします（ダウンロードもそれに従います）。
        /// </summary>
        private void IpAddressNetworkBox_Validated(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                // PingButton.Enabled doubles as the "address is valid" flag that
                // ChangeDownloadEnabled reads, so it must be set before that call.
                this.PingButton.Enabled = IPAddress.TryParse(this.IpAddressNetworkBox.Text, out _);
                this.ChangeDownloadEnabled();
            });
        }

        /// <summary>
        /// コントローラーに Ping して、結果を表示します。
        /// </summary>
        private async void PingButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabling the whole form blocks a second ping or a download while the ping runs,
                // and the finally block turns it back on even after an exception.
                this.Enabled = false;
                StringBuilder result = null;
                await Task.Run(() => result = NetworkUtility.CheckPing(this.IpAddressNetworkBox.Text, this.MessageManager));
                // A null result means no message box is shown.
                if (result != null)
                {
                    MessageBox.Show(this, result.ToString(), "ping");
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// [参照] ボタンで受け取るフォルダーを選ばせます。
        /// </summary>
        private void DownloadFolderButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    dialog.Description = this.GetMessage(MessageID.SelectDownloadFolder);
                    dialog.SelectedPath = this.DownloadFolderTextBox.Text;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.DownloadFolderTextBox.Text = dialog.SelectedPath;
                    }
                }
            });
        }

        /// <summary>
        /// [ダウンロード] ボタンで設定をダウンロードし、できたら OK で閉じます。
        /// </summary>
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                this.Execute();
                // This line is reached only when Execute returns without throwing, so OK is set
                // only after DownloadSettings has been filled.
                this.DialogResult = DialogResult.OK;
            });
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// コントローラーから設定のファイルをフォルダーに受け取り、設定を読みます（設定ファイルがなければ DEF ファイルから作ります）。
        /// 受け取る間は進み具合をダイアログに表示します。
        /// </summary>
        /// <exception cref="ApplicationException">受け取れなかった場合、または設定ファイルを読めなかった場合。</exception>
        private void Execute()
        {
            // The Download button is enabled only while a model is selected, which is what lets
            // the model default be used below without a null check.
            var systemDefault = this.GetSystemDefault();
            var folder = this.DownloadFolderTextBox.Text;
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(folder);

            var server = new ServerEntity(this.IpAddressNetworkBox.Text)
            {
                SystemType = systemDefault.SystemType,
                ServerType = systemDefault.ServerType
            };
            server.SetOperation(OperationSFC.SettingDownload);
            server.SetLanguage();
            server.SetSystemDefault(systemDefault);

            // Filled by the StatusChanged handler with the completion or error event; an error is
            // told apart by its Exception.
            StatusChangedEventArgs result = null;
            using (var progressDialog = new DownloadProgressDialog { Parameter = this.Parameter })
            {
                var controller = new OperationController { SynchronizingObject = this };
                // The dialog closes on the end event, so the result is known when ShowDialog
                // returns, also for a failure before the script starts.
                controller.ProcessStateChanged += (s, e) =>
                {
                    // Only the Started state is passed to the progress dialog.
                    if (e.State == ProcessState.Started)
                    {
                        progressDialog.ProcessStateChanged(s, e);
                    }
                };
                controller.ProgressChanged += progressDialog.ProgressChanged;
                controller.StatusChanged += (s, e) =>
                {
                    if (e.EventType == (int)EventType.SettingDownloadComplete || e.EventType == (int)EventType.SettingDownloadError)
                    {
                        result = e;
                        // Setting DialogResult on the modal dialog closes it, which makes
                        // ShowDialog below return.
                        progressDialog.DialogResult = DialogResult.OK;
                    }
                };
                if (this._debug != null)
                {
                    // _debug is created in Initialize, so the log is hooked up whether or not the
                    // log window is visible.
                    controller.ActionExecution += this._debug.ActionExecution;
                }

                // The download is started before ShowDialog, and ShowDialog blocks here until a
                // status event closes the dialog.
                controller.BeginSettingDownload(folder, server);
                progressDialog.ShowDialog(this);
            }

            // The log is written before the result is checked, so it is written for failed
            // downloads too.
            this._debug?.OutputLog();
            if (result.Exception != null)
            {
                throw new ApplicationException(this.GetMessage(MessageID.SettingDownloadFailed, result.Exception.Message), result.Exception);
            }

            // If several files match, the first by sort order wins, so for A and B with the
            // model's extension, A is read.
            var path = Directory.GetFiles(folder, "*." + systemDefault.FileExtension).OrderBy(x => x).FirstOrDefault();
            if (path != null)
            {
                var reader = new SettingManager();
                var settings = reader.Read(path);
                // Read returns null on failure, and the reader keeps the line number and text of
                // the failing line for the message.
                if (settings == null)
                {
                    throw new ApplicationException(this.GetMessage(MessageID.ReferenceErrorLine, reader.LastReadErrorLineNumber, reader.LastReadErrorLineText));
                }

                this.DownloadSettings = settings;
                this.DownloadSettingFilePath = path;
                // Returning here skips the DEF path, so DownloadSettingFilePath is non-empty only
                // for settings read from a file.
                return;
            }

            // Without a setting file, the setting is made the way a new file is and filled from
            // the downloaded DEF files.
            var newSettings = new Settings(systemDefault.SystemType)
            {
                ServerType = systemDefault.ServerType,
                SystemModelNo = systemDefault.ModelNo,
                Frequency = this.Parameter.ProjectEntity.Frequency,
                Customer = this.Parameter.ProjectEntity.Customer,
                CountryType = Country.Current
            };
            // The new settings are initialized first and given system defaults, and only then are
            // the DEF files in the folder read into them.
            newSettings.InitializeCreateLegacyCarrierSystem();
            SettingUtility.InitializeSystemSetting(newSettings);
            new ReadDefFileManager(newSettings).ReadDefFileSetting(folder);
            this.DownloadSettings = newSettings;
            // An empty path is how callers tell DEF-built settings from settings read from a file.
            this.DownloadSettingFilePath = string.Empty;
        }

        /// <summary>
        /// 選ばれているシステムの機種の一覧を表示し、既定の機種を選びます。
        /// </summary>
        private void ChangeModelName()
        {
            // When nothing is selected or the value is not an int, SystemTypes.None is used for
            // the model lookup.
            var systemType = this.TargetSystemComboBox.SelectedValue is int value ? (SystemTypes)value : SystemTypes.None;
            var models = this.Parameter.SystemModelNameEntity.GetCorrespondenceModelCollection(systemType, this.IsSecretMode);
            var modelList = models.Cast<CorrespondenceModel>().ToList();
            this.TargetSystemModelComboBox.DataSource = modelList;
            this.TargetSystemModelComboBox.DisplayMember = nameof(CorrespondenceModel.ModelName);
            // With only one model, the list shows it but cannot be changed.
            this.TargetSystemModelComboBox.Enabled = models.Count > 1;

            var defaultModel = models.GetDefaultModel();
            if (defaultModel != null)
            {
                // FindIndex gives -1 when the default model is not in the list, and setting
                // SelectedIndex to -1 clears the selection.
                this.TargetSystemModelComboBox.SelectedIndex = modelList.FindIndex(x => x.No == defaultModel.No);
            }

            // Called directly because SelectedIndexChanged fires only when the index actually
            // changes, so the address and Download state would otherwise keep values from the
            // previous system's model.
            this.TargetSystemModelComboBox_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 選ばれている機種の既定値を取得します。機種がなければ null です。
        /// </summary>
        private SystemModelDefault GetSystemDefault()
        {
            // ValueMember is not set on the model combo box, so SelectedValue is the
            // CorrespondenceModel item itself.
            var model = this.TargetSystemModelComboBox.SelectedValue as CorrespondenceModel;
            return model == null ? null : new SystemModelDefaultManager().GetSystemModelDefault(model, true);
        }

        /// <summary>
        /// 機種が選ばれ、アドレスが読めるときだけダウンロードできるようにします。
        /// </summary>
        private void ChangeDownloadEnabled()
        {
            // Both a selected model and a parseable address, as shown by PingButton.Enabled, are
            // needed before Download is enabled.
            this.DownloadButton.Enabled = this.TargetSystemModelComboBox.SelectedValue is CorrespondenceModel && this.PingButton.Enabled;
        }

        /// <summary>
        /// 通信記録の画面を作り、最上位の機密モードか通信記録を表示する設定のときは表示します。
        /// </summary>
        private void ShowDebugWindow()
        {
            // An existing log window is reused, so a second call does not create another one.
            this._debug = this._debug ?? new DebugWindow { Parameter = this.Parameter };
            // The window always exists after this method but is visible only in these two cases;
            // when hidden it still receives the log.
            if (this.IsSecretMaxLavel || AppUtility.AllowConnectionLog())
            {
                this._debug.Show();
            }
        }

        #endregion
    }
}
