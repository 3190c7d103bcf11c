/*
 * Runs a repeating pulse check against one controller. The user picks a system and a model, which
 * fill in a default IP address, and Start becomes available once that address parses. Start picks
 * or reuses an output file, opens a PulseCheckFileManager on a template, and calls Execute, which
 * builds a one-shot OperationController and begins a pulse download into a work directory. When
 * the download ends, PulseDownloaded merges the values into _pulseCheckList, and StatusChanged
 * refreshes the grid, writes history and re-arms GetDataTimer, whose tick calls Execute again.
 * IsRunning is the shared switch: its setter locks the settings, Execute and StatusChanged check
 * it, and Stop clears it before writing the final result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using VALRIVIA.Framework.Net.Scripts;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;

namespace Midarel.SFC
{
    /// <summary>
    /// 死活監視ウィンドウです。
    /// </summary>
    public partial class PulseCheckWindow : BaseWindow
    {
        /// <summary>
        /// 最大実行間隔
        /// </summary>
        private const int MaxTimeSpan = 60;
        /// <summary>
        /// 最小実行間隔
        /// </summary>
        private const int MinTimeSpan = 5;
        /// <summary>
        /// デフォルト実行間隔
        /// </summary>
        private const int DefaultTimeSpan = 20;
        /// <summary>
        /// 1分
        /// </summary>
        private const int OneMinuteToMs = 60000;

        /// <summary>
        /// 送信先サーバータイプ
        /// </summary>
        private ServerTypes _serverType;

        /// <summary>
        /// 機種のNo
        /// </summary>
        private int _systemModelNo;

        /// <summary>
        /// 開始時刻
        /// </summary>
        private DateTime _startTime;

        /// <summary>
        /// 子画面
        /// </summary>
        private DebugWindow _debug;

        /// <summary>
        /// 実行中かどうか
        /// </summary>
        private bool _isRunning;

        /// <summary>
        /// 死活監視結果管理クラス
        /// </summary>
        private PulseCheckFileManager _fileManager;

        /// <summary>
        /// 死活監視結果リスト
        /// </summary>
        private List<PulseCheckEntity> _pulseCheckList;

        /// <summary>
        /// 実行中かどうかを取得または設定します。
        /// </summary>
        private bool IsRunning
        {
            get { return _isRunning; }
            set
            {
                // Every assignment runs the lines below, so the settings panel, the interval box
                // and the start, stop and exit commands follow the running state with no other
                // call.
                _isRunning = value;

                // コントロール更新
                SettingPanel.Enabled = !_isRunning;
                StartToolStripButton.Enabled = !_isRunning;
                StopToolStripButton.Enabled = _isRunning;
                OperationStartToolStripMenuItem.Enabled = !_isRunning;
                OperationStopToolStripMenuItem.Enabled = _isRunning;
                // Exit stays disabled during a run, and FormClosing also cancels any close while
                // IsRunning is true, so a run has to be stopped first.
                FileExitToolStripMenuItem.Enabled = !_isRunning;
                TimeSpanToolStripComboBox.Enabled = !_isRunning;
            }
        }

        /// <summary>
        /// 対象システム
        /// </summary>
        private SystemTypes _systemType = SystemTypes.None;

        /// <summary>
        /// 出力先
        /// </summary>
        private string _outputPath = string.Empty;

        /// <summary>
        /// 作業用フォルダ
        /// </summary>
        private string _workDirectory = string.Empty;

        /// <summary>
        /// 実行間隔の最小値を取得します。
        /// </summary>
        public int GetMinTimeSpan { get { return PulseCheckWindow.MinTimeSpan; } }

        /// <summary>
        /// 分指定の実行間隔
        /// </summary>
        private int _timeSpanMinute = PulseCheckWindow.DefaultTimeSpan;

        /// <summary>
        /// PulseCheckWindowクラスのコンストラクタです。
        /// </summary>
        public PulseCheckWindow()
        {
            this.FormClosing += new FormClosingEventHandler(this.PulseCheckWindow_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.PulseCheckWindow_FormClosed);
            this.InitializeComponent();
        }

        /// <summary>
        /// フォームが閉じられた時に発生するイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">FormClosedイベントのデータを格納したFormClosedEventArgs</param>
        private void PulseCheckWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // 通信記録を閉じる
                if (_debug != null && !_debug.IsDisposed)
                {
                    // The debug window is a separate form made in ShowDebugWindow and is not part
                    // of components, so it is disposed here.
                    _debug.Dispose();
                }
                // ファイル管理クラスのDispose
                if (_fileManager != null)
                {
                    // _fileManager is kept after Stop, so this also runs after a normal stop; it
                    // is null only if Start never reached its creation.
                    _fileManager.Close();
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// フォーム終了中イベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">FormClosingイベントのデータを格納したFormClosingEventArgs</param>
        private void PulseCheckWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.IsRunning)
                {
                    // Cancel keeps the window open while a check is running; Stop must run first
                    // so the final result is written and the file manager closed.
                    e.Cancel = true;
                    return;
                }
                // 位置保存
                this.SavePosition = !(this.WindowState == FormWindowState.Minimized);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// 分指定の実行間隔SelectedIndexChangedイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void TimeSpanToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int valid;
                // TryParse leaves valid at 0 when the item text isn't a number, and the value is
                // stored as is; the 5 to 60 clamp is applied only in the Leave handler.
                int.TryParse(TimeSpanToolStripComboBox.Text, out valid);
                _timeSpanMinute = valid;
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 分指定の実行間隔KeyPressイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">KeyPressイベントのデータを格納したKeyPressEventArgs</param>
        private void TimeSpanToolStripComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits pass, as do the characters converted from Keys.Back and Keys.Delete;
                // setting Handled for any other key keeps it out of the box, and MaxLength 2
                // limits the text to two characters.
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') ||
                    e.KeyChar == Convert.ToChar(Keys.Back) ||
                    e.KeyChar == Convert.ToChar(Keys.Delete))
                {
                    return;
                }

                e.Handled = true;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// 分指定の実行間隔Leaveイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void TimeSpanToolStripComboBox_Leave(object sender, EventArgs e)
        {
            try
            {
                int inputTimeSpan;
                // Leaving with text that isn't a number, such as an empty box, puts back the last
                // stored minutes, for example 20, and leaves _timeSpanMinute unchanged.
                if (!int.TryParse(TimeSpanToolStripComboBox.Text, out inputTimeSpan))
                {
                    TimeSpanToolStripComboBox.Text = _timeSpanMinute.ToString();
                    return;
                }

                // Out-of-range input is clamped and written back so the box shows the value in
                // use: 75 becomes 60, 3 becomes 5, and 30 is kept.
                if (inputTimeSpan > PulseCheckWindow.MaxTimeSpan)
                {
                    inputTimeSpan = PulseCheckWindow.MaxTimeSpan;
                    TimeSpanToolStripComboBox.Text = inputTimeSpan.ToString();
                }
                else if (inputTimeSpan < GetMinTimeSpan)
                {
                    inputTimeSpan = GetMinTimeSpan;
                    TimeSpanToolStripComboBox.Text = inputTimeSpan.ToString();
                }
                // StatusChanged reads _timeSpanMinute each time it re-arms GetDataTimer, so a new
                // value takes effect from the next wait.
                _timeSpanMinute = inputTimeSpan;
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 分指定の実行間隔 テキストが更新された場合に発生するイベントです。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void TimeSpanToolStripComboBox_TextUpdate(object sender, EventArgs e)
        {
            try
            {
                int validTimeSpan;

                // An empty box is allowed so the user can clear it and retype; any other text that
                // isn't an integer, such as pasted letters, is replaced by the stored minutes.
                if ( string.IsNullOrEmpty(TimeSpanToolStripComboBox.Text) == false
                    && !int.TryParse(TimeSpanToolStripComboBox.Text, out validTimeSpan) )
                {
                    TimeSpanToolStripComboBox.Text = _timeSpanMinute.ToString();
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// FieldChangedイベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">NetworkBoxFieldChangedEventArgsイベントのデータを格納したNetworkBoxFieldChangedEventArgs</param>
        private void IpAddressNetworkBox_FieldChanged(object sender, NetworkBoxFieldChangedEventArgs e)
        {
            // A change to any one of the address fields re-runs the same check as Validated, so
            // Ping and Start follow the address while it is typed.
            this.IpAddressNetworkBox_Validated(sender, e);
        }

        /// <summary>
        /// IPアドレスKeyDownイベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">KeyEventArgsイベントのデータを格納したKeyEventArgs</param>
        private void IpAddressNetworkBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the address box acts as the Ping button, but only while the address has
            // parsed and the button is enabled.
            if (e.KeyCode == Keys.Return && PingButton.Enabled)
            {
                PingButton.PerformClick();
            }
        }

        /// <summary>
        /// IPアドレスValidatedイベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void IpAddressNetworkBox_Validated(object sender, EventArgs e)
        {
            try
            {
                IPAddress valid;
                // Ping availability doubles as the address-valid flag: ChangeStartEnabled reads
                // PingButton.Enabled instead of parsing the address again.
                PingButton.Enabled = IPAddress.TryParse(IpAddressNetworkBox.Text, out valid);
            }
            catch (Exception ex)
            {
            	this.ShowException(ex);
            }
            finally
            {
                // Placed in finally so the start button is recomputed even when the parse step
                // throws.
                ChangeStartEnabled();
            }
        }

        /// <summary>
        /// Click
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private async void PingButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The whole form is disabled while the ping runs on a worker thread, so no other
                // command can start during the await.
                this.Enabled = false;

                StringBuilder result = null;
                // result is assigned inside the lambda on the worker thread and read only after
                // the await returns.
                await Task.Run(() => result = NetworkUtility.CheckPing(this.IpAddressNetworkBox.Text, this.MessageManager));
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
                // Re-enabling the form does not restore Start by itself, so ChangeStartEnabled
                // recomputes it from the system selection and the address.
                this.Enabled = true;
                ChangeStartEnabled();
            }
        }

        /// <summary>
        /// データ取得Tick
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void GetDataTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Execute stops this timer first, so ticks do not pile up while a download is in
                // progress.
                Execute();
            }
            catch (Exception ex)
            {
            	this.ShowException(ex);
            }
        }

        /// <summary>
        /// ステータスバーTimer
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void StatusBarTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Ticks once a minute, as set in Initialize, so the elapsed time shown moves in
                // one-minute steps.
                this.UpdateStatusBarLabel();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// 開始ボタンClick
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void StartButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.PulseCheckGridView.Focus(); // 保存前にCellに入力している場合に備える

                // 出力先が選択済の場合は、開始時刻および出力先を変更するかユーザーに確認する
                var isLogAdd = false;
                // _outputPath is set only from the save dialog below, so it is empty until an
                // earlier Start got past that dialog.
                if (string.IsNullOrEmpty(this._outputPath) == false)
                {
                    // Yes continues the previous log: the same file, start time and list are kept
                    // and the manager is opened with isLogAdd true. No goes on to choosing a new
                    // file, and Cancel leaves without starting.
                    switch (this.MessageManager.Show(MessageID.PulseCheckLogAdd
                        , MessageBoxButtons.YesNoCancel
                        , MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            isLogAdd = true;
                            break;

                        case DialogResult.No:
                            break;

                        case DialogResult.Cancel:
                            return;
                    }
                }
                
                // 出力先をユーザーに選択させて開始時刻を取得する
                if (isLogAdd == false)
                {
                    using (var dialog = new SaveFileDialog())
                    {
                        dialog.Filter = this.GetMessage(MessageID.ExcelFileFilter);
                        // Cancelling the dialog returns before anything has changed, so an earlier
                        // _outputPath and list survive.
                        if (dialog.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                        this._outputPath = dialog.FileName;
                    }

                    // A fresh run gets an empty list, a new start time and an empty grid; in
                    // append mode these lines are skipped and the earlier values carry on.
                    this._pulseCheckList = new List<PulseCheckEntity>();
                    this._startTime = DateTime.Now;
                    this.PulseCheckGridView.SetValue(this._pulseCheckList);
                }

                // テンプレートパスの取得
                var defaultManager = new SystemModelDefaultManager();
                // The template comes from the defaults of the selected system and model, the same
                // lookup that supplied the default IP address.
                var modelDefault = defaultManager.GetSystemModelDefault(this._systemType, this._systemModelNo, true);

                // ファイル管理クラスを取得テンプレートを読み込む
                this._fileManager = new PulseCheckFileManager(this._outputPath, isLogAdd, this._startTime);
                // If creating or loading throws, the catch shows it and IsRunning stays false, so
                // the window is left ready for another try.
                this._fileManager.Load(modelDefault.GetTemplateFullPath());

                // Setting IsRunning before Execute matters: Execute returns at once while it is
                // false.
                this.IsRunning = true;
                // The first tick, and so the first status text, comes one minute after this call.
                this.StatusBarTimer.Start();

                // The first check runs now instead of after one interval; later checks are
                // scheduled by StatusChanged.
                Execute();
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 停止ボタンClick
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void StopButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Stopping the timer first keeps a pending tick from starting another check during
                // the shutdown.
                this.GetDataTimer.Stop();

                this.StatusBarTimer.Stop();
                // IsRunning is cleared before UpdateStatusBarLabel so the label is emptied; a
                // download already under way then only refreshes the grid when it completes.
                this.IsRunning = false;
                this.UpdateStatusBarLabel();

                // The final result is written from the same list the grid shows, then the manager
                // is closed; any later Start creates a new one.
                this._fileManager.WritePulseResult(this._pulseCheckList);
                this._fileManager.Close();
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 対象システム、SelectedIndexChangedイベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void TargetSystemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedValue is unboxed to SystemTypes, and ChangeModelName then rebinds the
                // model list for that system.
                this._systemType = (SystemTypes)this.TargetSystemComboBox.SelectedValue;
                ChangeModelName();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// 機種名 選択変更イベント
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">EventArgsイベントのデータを格納したEventArgs</param>
        private void TargetSystemModelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With DisplayMember set and no ValueMember, SelectedValue is the bound item
                // itself; anything else, such as null for an empty list, is ignored.
                if (this.TargetSystemModelComboBox.SelectedValue is CorrespondenceModel == false)
                {
                    return;
                }

                var selectItem = (CorrespondenceModel)this.TargetSystemModelComboBox.SelectedValue;
                // A model that allows the new setting file format is refused: the warning is shown
                // and the whole window closes instead of keeping that selection.
                if (selectItem.DefaultSetting.AllowNewSettingFileFormat)
                {
                    // 制御対象機種 = 新書式機種の場合はメッセージ表示後、ウィンドウを閉じる
                    ShowMessage(MessageID.NewFormatModelDenyError, MessageBoxIcon.Warning);
                    this.Close();

                    return;
                }

                // 選択機種のNoとサーバータイプを保持する
                this._systemModelNo = selectItem.No;
                // The number and server type stored here are used by Execute to build the
                // ServerEntity and by Start to find the template.
                this._serverType = selectItem.TargetServerType;

                var defaultManager = new SystemModelDefaultManager();
                var modelDefault = defaultManager.GetSystemModelDefault(this._systemType, this._systemModelNo, true);

                // Each model change overwrites the address box with that model's default,
                // replacing whatever the user typed.
                this.IpAddressNetworkBox.Text = modelDefault.DefaultIpAddress;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// ステータス変更時のイベントを行う
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">StatusChangeイベントのデータを格納したStatusChangedEventArgs</param>
        private void StatusChanged(object sender, StatusChangedEventArgs e)
        {
            try
            {
                switch ((EventType)e.EventType)
                {
                    // PulseDownloaded is subscribed before this handler on the same controller, so
                    // the list already holds the new values and SetValue only refreshes the grid.
                    case EventType.PulseDownloadComplete:
                        this.PulseCheckGridView.SetValue(this._pulseCheckList);
                        // If Stop ran while the download was under way, the values are shown but
                        // no history is written and the timer stays stopped.
                        if (!this.IsRunning)
                        {
                            break;
                        }
                        this._fileManager.WritePulseHistory(this._pulseCheckList);
                        // The wait is counted from the end of this check: with 20 minutes the
                        // interval is 60000 × 20 = 1,200,000 ms.
                        this.GetDataTimer.Interval = OneMinuteToMs * _timeSpanMinute;
                        this.GetDataTimer.Start();
                        break;
                    case EventType.PulseDownloadError:
                        // 接続失敗
                        Midarel.Common.Trace.Write(e.Exception, true);
                        // A failed download is logged and reported, and the timer is still
                        // re-armed so checking resumes; this branch does not test IsRunning, but
                        // Execute does when the timer fires, and then stops.
                        ShowMessage(MessageID.PulseGetError, MessageBoxIcon.Error);
                        this.GetDataTimer.Interval = OneMinuteToMs * _timeSpanMinute;
                        this.GetDataTimer.Start();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// コントローラーからパルス値を受け取ります。受け取りが終わると（StatusChanged）結果を表示して履歴に書き、次の受け取りを待ちます。
        /// </summary>
        private void Execute()
        {
            // The timer is re-armed only when this check ends, so no tick starts a second check
            // meanwhile; after Stop no further check starts.
            this.GetDataTimer.Stop();
            // Reached from Start after IsRunning is set, and from a tick that fires after Stop,
            // where it only returns.
            if (!this.IsRunning)
            {
                return;
            }

            // PulseDownloaded reads every file in this directory, so whatever is there when the
            // download ends decides what is parsed; the directory is recreated here before each
            // download.
            this._workDirectory = Path.Combine(AppUtility.GetAppTemporaryPath(), "Pulse");
            FileUtility.TryRecreateDirectory(this._workDirectory);

            // The address is read from the box at each check; the settings panel is disabled while
            // running, so it stays the one in place at Start.
            var server = new ServerEntity(this.IpAddressNetworkBox.Text)
            {
                SystemType = this._systemType,
                ServerType = this._serverType
            };
            server.SetOperation(OperationSFC.PulseDownload);

            // A new controller is made for every check and gets this form as SynchronizingObject;
            // the handlers attached below use the grid, timers and file manager.
            var controller = new OperationController
            {
                SynchronizingObject = this
            };
            // The values are read before StatusChanged shows and writes them.
            controller.StatusChanged += this.PulseDownloaded;
            controller.StatusChanged += this.StatusChanged;
            // After Initialize _debug is always set, whether or not the debug window is shown, so
            // the controller's actions are passed to it either way.
            if (this._debug != null)
            {
                controller.ActionExecution += this._debug.ActionExecution;
            }

            // Success or failure is reported through StatusChanged, which re-arms the timer for
            // the next check.
            controller.BeginPulseDownload(this._workDirectory, server);
        }

        /// <summary>
        /// 受け取ったパルス値のファイル（1 行に「デバイスID,チャンネル番号,パルス値」）を読み、入力ごとの結果に入れます。
        /// 初めての入力は結果の最後に加えます（パルス単位は 1 Wh で、一覧で変えられます）。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">StatusChangeイベントのデータを格納したStatusChangedEventArgs</param>
        private void PulseDownloaded(object sender, StatusChangedEventArgs e)
        {
            // This handler shares the controller's StatusChanged event, so it ignores every event
            // except a completed download.
            if ((EventType)e.EventType != EventType.PulseDownloadComplete)
            {
                return;
            }

            // Files are read in name order, so when several files give the same device and
            // channel, the value from the last file in that order is kept.
            foreach (var path in Directory.GetFiles(this._workDirectory).OrderBy(x => x))
            {
                foreach (var line in System.IO.File.ReadAllLines(path))
                {
                    // Fields are split on every comma; NumberStyles.Integer with the invariant
                    // culture accepts surrounding spaces and a leading sign, so "12, 3, 4500"
                    // gives device 12, channel 3, pulse 4500.
                    var fields = line.Split(',');
                    int deviceID, channelNo, pulse;
                    // Lines that are not three numbers (a heading, a blank line) are skipped.
                    if (fields.Length != 3
                        || !int.TryParse(fields[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out deviceID)
                        || !int.TryParse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out channelNo)
                        || !int.TryParse(fields[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out pulse))
                    {
                        continue;
                    }

                    // Entries are matched by the device and channel pair; a pair missing from this
                    // download keeps its previous value.
                    var entity = this._pulseCheckList.FirstOrDefault(x => x.DeviceID == deviceID && x.ChannelNo == channelNo);
                    if (entity == null)
                    {
                        // No continues the list: with three entries a new pair gets No 4, and
                        // later downloads do not renumber it.
                        entity = new PulseCheckEntity { No = this._pulseCheckList.Count + 1, DeviceID = deviceID, ChannelNo = channelNo, ConstantPulse = 1 };
                        this._pulseCheckList.Add(entity);
                    }

                    // The present value is overwritten, not summed, so each entry holds the latest
                    // reading.
                    entity.PulsePresentValue = pulse;
                }
            }
        }

        /// <summary>
        /// 画面を初期化します。
        /// BeginWindowProcの初回実行時に一度だけ呼び出されます。
        /// </summary>
        protected override void Initialize()
        {
            // base.Initialize runs before any control in this window is set up.
            base.Initialize();

            InitializeMenu();
            this.BasicStatusBar1.Visible = true;

            // Both timers are stopped so nothing runs until Start.
            this.GetDataTimer.Stop();
            this.StatusBarTimer.Stop();

            // 分指定の実行間隔
            this.TimeSpanToolStripComboBox.Text = PulseCheckWindow.DefaultTimeSpan.ToString();
            // The status bar is refreshed once a minute, matching the hours:minutes precision of
            // the elapsed time.
            this.StatusBarTimer.Interval = PulseCheckWindow.OneMinuteToMs;

            // Ping and Start stay disabled until an address parses, and Stop until a run starts.
            this.PingButton.Enabled = false;
            this.StartToolStripButton.Enabled = false;
            this.StopToolStripButton.Enabled = false;
            this.OperationStartToolStripMenuItem.Enabled = false;
            this.OperationStopToolStripMenuItem.Enabled = false;

            this.TargetSystemComboBox.DataSource = new CountrySettingManager().GetSystemListResource(FunctionTypes.SettingFileCreation);
            // The handlers are called by hand and only subscribed afterwards, so the initial
            // system and model are handled once, and the DataSource and SelectedIndex changes made
            // during setup do not re-enter them.
            this.TargetSystemComboBox_SelectedIndexChanged(null, null);
            this.TargetSystemModelComboBox_SelectedIndexChanged(null, null);

            // From here on, each change of system re-runs ChangeModelName and each change of model
            // re-reads that model's defaults.
            this.TargetSystemComboBox.SelectedIndexChanged += this.TargetSystemComboBox_SelectedIndexChanged;
            this.TargetSystemModelComboBox.SelectedIndexChanged += this.TargetSystemModelComboBox_SelectedIndexChanged;

            // Runs last, after the model defaults are in place; the debug window is created here
            // even when it stays hidden.
            this.ShowDebugWindow();
        }

        /// <summary>
        /// メニュー制御の初期化
        /// </summary>
        private void InitializeMenu()
        {
            // メニューにツールボタン連動の設定を掛ける
            this.OperationStartToolStripMenuItem.LinkageTool(this.StartToolStripButton);
            // Only the menu items' Click events are wired to StartButton_Click and
            // StopButton_Click below.
            this.OperationStopToolStripMenuItem.LinkageTool(this.StopToolStripButton);

            this.OperationStartToolStripMenuItem.Click += this.StartButton_Click;
            this.OperationStopToolStripMenuItem.Click += this.StopButton_Click;
            // Goes through the normal Close path, so FormClosing still applies.
            this.FileExitToolStripMenuItem.Click += (_, __) =>
            {
                this.Close();
            };
        }

        /// <summary>
        /// モデル名を変更します。
        /// </summary>
        private void ChangeModelName()
        {
            // The model list depends on both the system and IsSecretMode.
            var systemModels = base.Parameter.SystemModelNameEntity.GetCorrespondenceModelCollection(this._systemType, this.IsSecretMode);
            this.TargetSystemModelComboBox.DataSource = systemModels.ToList();
            this.TargetSystemModelComboBox.DisplayMember = "ModelName";
            // The combo is enabled only for more than one model; with a single model no selection
            // is made here.
            this.TargetSystemModelComboBox.Enabled = systemModels.Count > 1;

            if (this.TargetSystemModelComboBox.Enabled)
            {
                var defaultModel = systemModels.GetDefaultModel();
                // A new-format default would make the model handler close the window, so the first
                // model without that format is chosen instead; if every model has it, setModel is
                // null and the default is used.
                var setModel = defaultModel.DefaultSetting.AllowNewSettingFileFormat
                    ? systemModels.FirstOrDefault(x => !x.DefaultSetting.AllowNewSettingFileFormat)
                    : defaultModel;
                SetModelName(setModel ?? defaultModel);
            }
        }

        /// <summary>
        /// モデル名を指定モデルに変更します。
        /// </summary>
        /// <param name="setModel">指定するモデル</param>
        private void SetModelName(CorrespondenceModel setModel)
        {
            if (setModel == null)
            {
                return;
            }

            // The cast holds because ChangeModelName binds a List of CorrespondenceModel through
            // ToList.
            var lists = (List<CorrespondenceModel>)this.TargetSystemModelComboBox.DataSource;
            for (var i = 0; i <= lists.Count - 1; i++)
            {
                // Models are matched by No, not by reference; if none matches, the selection is
                // left as it is.
                if (lists[i].No == setModel.No)
                {
                    this.TargetSystemModelComboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 開始ボタン制御
        /// </summary>
        private void ChangeStartEnabled()
        {
            // Start needs a selected system and an address that parsed, read through
            // PingButton.Enabled as set in IpAddressNetworkBox_Validated.
            var isEnabled = TargetSystemComboBox.SelectedIndex != -1 && PingButton.Enabled;
            StartToolStripButton.Enabled = isEnabled;
        }

        /// <summary>
        /// ステータスバーの文字列の更新
        /// </summary>
        private void UpdateStatusBarLabel()
        {
            if (this.IsRunning)
            {
                // 開始時刻と経過時間を表示
                var elapsedTime = DateTime.Now.Subtract(this._startTime);
                var timeSeparator = DateTimeFormatInfo.InvariantInfo.TimeSeparator;
                // Hours include whole days, so an elapsed 1 day 2 h 5 min shows as 26:05; the
                // invariant time separator is a colon.
                var elapsedTimeString = string.Format("{0:00}{2}{1:00}", elapsedTime.Days * 24 + elapsedTime.Hours, elapsedTime.Minutes, timeSeparator);
                // The message receives the start time as HH:mm, the elapsed hours:minutes and the
                // output path.
                this.StatusBarLabel.Text = base.GetMessage(MessageID.PulseCheckRuningStatus,
                    this._startTime.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture), elapsedTimeString, this._outputPath);

                // ツールチップを作成
                this.StatusBarToolTip.SetToolTip(this.StatusBarLabel, this.StatusBarLabel.Text);
                // The same text is set as a tooltip on both the label and the base status bar, so
                // the full text, long path included, shows on hover over either one.
                this.StatusBarToolTip.SetToolTip(this.BasicStatusBar1, this.StatusBarLabel.Text);
            }
            else
            {
                this.StatusBarLabel.Text = string.Empty;
                // RemoveAll clears every tooltip of this ToolTip, the label's and the status bar's
                // alike.
                this.StatusBarToolTip.RemoveAll();
            }
        }

        /// <summary>
        /// デバッグ用の子画面を生成して表示します。
        /// 機密モードが最上位レベルの場合は常に表示される。
        /// </summary>
        private void ShowDebugWindow()
        {
            // The window is created only once, even if this method is called again.
            this._debug = this._debug ?? new DebugWindow()
            {
                Parameter = this.Parameter
            };

            // It is shown at the highest secret level or when connection logging is allowed;
            // otherwise it exists but stays hidden.
            if (this.IsSecretMaxLavel || AppUtility.AllowConnectionLog())
            {
                this._debug.Show();
            }
        }
    }
}
