/*
 * Validates the edited settings for the current system type, renumbers them, saves them and writes
 * the output, and also hides tab pages and menu items that do not apply to the system type. Every
 * output path runs the same steps in order: optional destination prompt, CheckAndRenumber,
 * SaveFile(FilePath), then writing under a wait cursor. CheckAndRenumber sends control to one
 * Check method chosen by the series predicates on Settings. The failures raised in those methods
 * are thrown as exceptions, so one bad setting ends the output before the save. SaveFile writes
 * Settings to disk, records file history, updates FilePath and clears IsEdited. The
 * InitializeVisible methods each collect the tab pages to hide for the system type and hide them,
 * leaving every other page as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALRIVIA.Framework.Util;
using Infragistics.Win.UltraWinTabControl;
using Midarel.Entity;
using Midarel.SFC.Checker;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.UI.Forms;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;
using Control = System.Windows.Forms.Control;


namespace Midarel.SFC
{
    public partial class SystemConfigurationWindow : BaseWindow
    {

        /// <summary>
        /// タッチパネルタイプのチェック処理を行う.
        /// </summary>
        private void CheckTouchScreen()
        {
            // システムチェック
            new SystemChecker(this.SystemGridView, this.Settings).InputCheck();

            // サーバーチェック
            new ServerChecker(this.ServerGridView, this.Settings).InputCheck();

            // チャンネルチェック
            if (SettingUtility.HasNoFunctionChannel(this.Settings))
            {
                // Aborts with W2001 as soon as SettingUtility reports a channel without a
                // function, before pulse, outdoor or indoor checks run.
                throw new ApplicationException(this.GetMessage(MessageID.W2001));
            }

            // 外部インタフェースの数をチェック
            foreach (IOFunctions ioFunction in new[] { IOFunctions.FireAlarm, IOFunctions.DoorLock, IOFunctions.Demand })
            {
                // Counts the configured interfaces that carry this function; the false argument is
                // passed through unchanged. For example, three fire-alarm interfaces against a
                // maximum of two fails the check below.
                int interfaceCount = this.Settings.TargetInterfaces(ioFunction, false).Count();
                // The loop only visits the three functions handled in the switch, so max is always
                // replaced by one of the Settings limits.
                int max = 0;
                switch (ioFunction)
                {
                    case IOFunctions.FireAlarm:
                        max = this.Settings.GetMaxInterfaceFireAlarm();
                        break;
                    case IOFunctions.DoorLock:
                        max = this.Settings.GetMaxInterfaceDoorLock();
                        break;
                    case IOFunctions.Demand:
                        max = this.Settings.GetMaxInterfaceDemand();
                        break;
                }

                // The comparison is strict, so a count equal to the limit is accepted: two
                // interfaces with a maximum of two pass.
                if (interfaceCount > max)
                {
                    // Picks the label for the function that went over its limit, so E271 names it
                    // together with the limit value.
                    string ioFunctionText = string.Empty;
                    switch (ioFunction)
                    {
                        case IOFunctions.FireAlarm:
                            ioFunctionText = this.GetMessage(MessageID.E239);
                            break;
                        case IOFunctions.DoorLock:
                            ioFunctionText = this.GetMessage(MessageID.E240);
                            break;
                        case IOFunctions.Demand:
                            ioFunctionText = this.GetMessage(MessageID.E243);
                            break;
                    }

                    // The digital I/O grid and the "IOFunction" column key travel with the
                    // message, whichever of the three functions overflowed, and the first
                    // overflowing function stops the loop.
                    throw new InadequateInputGridException(this.GetMessage(MessageID.E271, ioFunctionText, max), this.DigitalIOGridView.Grid, "IOFunction");
                }
            }


            // パルス番号振り直し
            this.Settings.NumberingPowerMeterNo();

            // パルスチェック
            new PulseChecker(this.PulseGridView, this.Settings).InputCheck();

            // 室外機チェック
            new OutdoorChecker(this.OutdoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

            // 室内機チェック
            // 警報チェックの室内機設定状況チェックが行えるように最後に実施すること。
            new IndoorChecker(this.IndoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

            // カスタム室外機通し番号振直し
            this.Settings.NumberingCustomOutdoorSerialNo();

            // ゾーン名称チェック
            new ZoneNameChecker(this.ZoneNameGridView, this.Settings).InputCheck();

            // 台数制御レベル名称チェック
            for (int i = 0; i <= this.Settings.LevelSetting.Levels.Length - 1; i++)
            {
                // Levels are read through the LevelSetting indexer, while the loop bound comes
                // from the Levels array length.
                LevelEntity level = this.Settings.LevelSetting[i];
                if (StringUtility.HasExclusionCharacter(SystemDefault.ExclusionString, level.Name, this.Settings.SystemType))
                {
                    // The level number in E213 is one-based, so a bad name at i = 2 is reported as
                    // level 3; the first bad name ends the check.
                    throw new ApplicationException(this.GetMessage(MessageID.E213, i + 1));
                }
            }

            // デジタルI/O種別設定チェック
            new DigitalIOEquipmentChecker(this.DigitalIOEquipmentGridView, this.Settings).InputCheck();

            // デマンド制御設定
            this.PeakcutSettingGridView.ValidateGrid();
        }

        /// <summary>
        /// タッチパネルコンプライアンスタイプのチェック処理を行う.
        /// </summary>
        private void CheckCompliant()
        {
            // システムチェック
            new SystemChecker(this.SystemGridView, this.Settings).InputCheck();

            // サーバーチェック
            new ServerChecker(this.ServerGridView, this.Settings).InputCheck();

            // チャンネルチェック
            if (SettingUtility.HasNoFunctionChannel(this.Settings))
            {
                // Same channel-function guard as the touch panel check, run before pulse
                // numbering.
                throw new ApplicationException(this.GetMessage(MessageID.W2001));
            }

            // パルス番号振り直し
            this.Settings.NumberingPowerMeterNo();

            // パルスチェック
            new PulseChecker(this.PulseGridView, this.Settings).InputCheck();

            // ２次側コントローラデジタルI/Oインタフェースの火災警報信号入力
            // ディップスイッチ個数分まで登録できる
            // コントローラ内蔵IOのインタフェース設定でIO使用可が０（フリー）
            // の場合はインタフェースの数をチェックしない。
            if (this.Settings.SystemSetting.ControllerBuiltInIO == Permissions.Allowed)
            {
                // Fire-alarm channels from the digital I/O interfaces and the built-in I/O
                // interfaces are added into one total. For example, two on digital I/O and one
                // built-in give 3, which is compared with the single fire-alarm limit.
                int fireAlarmCount = 0;

                // デジタルI/O
                for (int j = 0; j <= this.Settings.CompliantSetting.DigitalIOInterface.Length - 1; j++)
                {
                    // Each channel of each digital I/O interface is inspected; channels with other
                    // functions are not counted.
                    RelayInterface digitalInterface = this.Settings.CompliantSetting.DigitalIOInterface[j];
                    for (int k = 0; k <= digitalInterface.Channels.Length - 1; k++)
                    {
                        if (digitalInterface.Channels[k].IOFunction == IOFunctions.FireAlarm)
                        {
                            fireAlarmCount++;
                        }
                    }
                }
                // コントローラ内蔵IO
                for (int j = 0; j <= this.Settings.CompliantSetting.BuiltInIOInterface.Length - 1; j++)
                {
                    // Built-in I/O channels are added to the same running total as the digital I/O
                    // channels.
                    RelayInterface builtInInterface = this.Settings.CompliantSetting.BuiltInIOInterface[j];
                    for (int k = 0; k <= builtInInterface.Channels.Length - 1; k++)
                    {
                        if (builtInInterface.Channels[k].IOFunction == IOFunctions.FireAlarm)
                        {
                            fireAlarmCount++;
                        }
                    }
                }

                // With the limit at 2, a combined count of 3 fails here, while 2 passes.
                if (fireAlarmCount > this.Settings.GetMaxInterfaceFireAlarm())
                {
                    // The error points at the digital I/O grid even when built-in I/O channels
                    // pushed the total past the limit.
                    throw new InadequateInputGridException(this.GetMessage(MessageID.E271, this.GetMessage(MessageID.E239), this.Settings.GetMaxInterfaceFireAlarm()), this.DigitalIOGridView.Grid, "IOFunction");
                }
            }

            // 室外機チェック
            new OutdoorChecker(this.OutdoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

            // 室内機チェック
            // 警報チェックの室内機設定状況チェックが行えるように最後に実施すること。
            new IndoorChecker(this.IndoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

            // ゾーン名称チェック
            new ZoneNameChecker(this.ZoneNameGridView, this.Settings).InputCheck();

            // 台数制御レベル名称チェック
            for (int i = 0; i <= this.Settings.LevelSetting.Levels.Length - 1; i++)
            {
                LevelEntity level = this.Settings.LevelSetting[i];
                if (StringUtility.HasExclusionCharacter(SystemDefault.ExclusionString, level.Name, this.Settings.SystemType))
                {
                    throw new ApplicationException(this.GetMessage(MessageID.E213, i + 1));
                }
            }

            // SEE-MAS II対応時、デマンド制御設定でピーク電力記憶用パルスⅡの入力をチェック
            if (!this.Settings.IsSeemasII())
            {
                // Systems other than SEE-MAS II end the check here, skipping the second pulse
                // renumbering and the demand control pulse grid validation.
                return;
            }

            // パルス番号振り直し
            this.Settings.NumberingPowerMeterNo();
            // Runs after the renumbering above, so the grid is validated against the freshly
            // assigned power meter numbers.
            this.DemandControlInterfacePulseGridView.ValidateGrid();
        }

        /// <summary>
        /// BACnetタイプのチェック処理を行う.
        /// </summary>
        private void CheckBACnet()
        {
            // The finally block sets Enabled to true on every exit, including when a check throws
            // before the window was disabled.
            try
            {
                // システムチェック
                new SystemChecker(this.SystemGridView, this.Settings).InputCheck();

                // サーバーチェック
                new ServerChecker(this.ServerGridView, this.Settings).InputCheck();

                // チャンネルチェック
                if (SettingUtility.HasNoFunctionChannel(this.Settings))
                {
                    // Same channel-function guard as the other series, raised inside the try so
                    // the finally block still runs.
                    throw new ApplicationException(this.GetMessage(MessageID.W2001));
                }

                // デジタルI/Oインタフェースの制御リンク可設定は、どの室内機も同じ設定であるかチェック
                this.DigitalIOGridView.CheckSameControlLinkFunction();

                // 室外機チェック
                new OutdoorChecker(this.OutdoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

                // The window stays disabled while the indoor check and all the control activity
                // grid validations run.
                this.Enabled = false;
                // 室内機チェック
                // 警報チェックの室内機設定状況チェックが行えるように最後に実施すること。
                new IndoorChecker(this.IndoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

                // 制御活動表示リンク
                this.ControlLinkGridView.ValidateGrid();

                // 制御活動表示パートナー
                this.ControlPartnerGridView.ValidateGrid();

                // 制御活動表示他機種
                this.ControlForeignDeviceGridView.ValidateGrid();

                // 制御活動表示デマンド
                this.ControlDemandGridView.ValidateGrid();

                // 制御活動表示火災警報
                this.ControlFireAlarmGridView.ValidateGrid();

                // 制御活動表示停電警報
                this.ControlPowerOutageGridView.ValidateGrid();

                // 制御活動防犯警報
                this.ControlSecurityGridView.ValidateGrid();

                // 制御活動表示自家発電警報
                this.ControlPrivatePowerGenerationGridView.ValidateGrid();

                // 制御活動表示一般警報
                this.ControlGeneralGridView.ValidateGrid();
            }
            finally
            {
                // Re-enables the window whether validation finished or threw, so a failed check
                // does not leave the form locked.
                this.Enabled = true;
            }
        }

        /// <summary>
        /// チラーリモコンタイプのチェック処理を行う.
        /// </summary>
        private void CheckChillerRemote()
        {
            // システムチェック
            new SystemChecker(this.SystemGridView, this.Settings).InputCheck();

            // サーバーチェック
            new ServerChecker(this.ServerGridView, this.Settings).InputCheck();
        }

        /// <summary>
        /// マルチ操作子タイプのチェック処理を行う.
        /// </summary>
        private void CheckMultiRemote()
        {
            // システムチェック
            new SystemChecker(this.SystemGridView, this.Settings).InputCheck();

            // サーバーチェック
            new ServerChecker(this.ServerGridView, this.Settings).InputCheck();

            // 室外機チェック
            new OutdoorChecker(this.OutdoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

            // 室内機チェック
            // 警報チェックの室内機設定状況チェックが行えるように最後に実施すること。
            new IndoorChecker(this.IndoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

            // Object serial numbers are renumbered only after both unit checks have returned
            // normally, using the settings and the equipment entity.
            SettingUtility.NumberingObjectSerialNo(this.Settings, this.Parameter.EquipmentEntity);
        }

        /// <summary>
        /// WiFiコントロールタイプのチェック処理を行う.
        /// </summary>
        private void CheckWifiControl()
        {
            // システムチェック
            new SystemChecker(this.SystemGridView, this.Settings).InputCheck();

            // サーバーチェック
            new ServerChecker(this.ServerGridView, this.Settings).InputCheck();

            // 室外機チェック
            new OutdoorChecker(this.OutdoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

            // 室内機チェック
            new IndoorChecker(this.IndoorGridView, this.Settings, this.Parameter.EquipmentEntity).InputCheck();

            // ゾーン名称チェック
            new ZoneNameChecker(this.ZoneNameGridView, this.Settings).InputCheck();
        }

        /// <summary>
        /// Chooses the output route from the SystemDefault flag: JSON output when
        /// AllowNewSettingFileFormat is set, folder-based output otherwise.
        /// </summary>
        private void Output()
        {
            // 出力フォルダ → Jsonファイルへの変更に対応するため分岐
            if (SystemDefault.AllowNewSettingFileFormat)
            {
                OutputToJson();
            }
            else
            {
                OutputToDEF();
            }
        }

        /// <summary>
        /// Folder-based output. The folder prompt comes first, so cancelling it leaves the settings
        /// unchecked, unsaved and unwritten. After a successful write it offers an upload through
        /// CheckDialog.
        /// </summary>
        private void OutputToDEF()
        {
            // フォルダ選択ダイアログ
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                // The dialog description comes from message I903.
                folderBrowserDialog.Description = this.GetMessage(MessageID.I903);

                // フォルダ名
                HistoryEntity history = this.Parameter.ProjectEntity.HistoryCollection.GetFileHistory(this.FilePath);
                // Starts the browser in the folder of this file's history entry when that
                // directory name is non-empty and exists on disk; otherwise it starts in the
                // application path.
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(history.FilePath)) && Directory.Exists(Path.GetDirectoryName(history.FilePath)))
                {
                    folderBrowserDialog.SelectedPath = Path.GetDirectoryName(history.FilePath);
                }
                else
                {
                    folderBrowserDialog.SelectedPath = AppUtils.GetAppPath();
                }

                // The dialog is owned by this window, so it opens modally over it.
                DialogResult result = folderBrowserDialog.ShowDialog(this);
                // Any result other than OK returns at once, and neither the save nor the upload
                // prompt happens.
                if (result != DialogResult.OK)
                {
                    return;
                }

                // チェック・番号再割り当て
                this.CheckAndRenumber();

                // 保存
                this.SaveFile(this.FilePath);

                // 書き出し
                Cursor old = Cursor.Current;
                // The try/finally restores the previous cursor even when writing the files throws.
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // The factory is given SystemDefault, Settings and the equipment entity to
                    // produce the file manager used for this output.
                    var fileManager = new FileManagerFactory().GetFileManager(this.SystemDefault, this.Settings, this.Parameter.EquipmentEntity);
                    // The version entity carries the settings file path and the system name that
                    // CountrySettingManager gives for the current system type.
                    var output = new OutputVersionEntity()
                    {
                        FilePath = this.FilePath,
                        SystemName = new CountrySettingManager().GetSystemName(this.Settings.SystemType)
                    };
                    // The version data and the secret-mode flag are assigned before OutputFiles
                    // writes into the chosen folder.
                    fileManager.OutputVersion = output;
                    fileManager.IsSecretMode = this.IsSecretMode;
                    // Files go to the folder picked in the dialog, which can differ from the
                    // folder of the saved settings file.
                    fileManager.OutputFiles(folderBrowserDialog.SelectedPath);

                    // フォルダ履歴更新
                    this.Parameter.ProjectEntity.HistoryCollection.AddFolderHistory(this.FilePath, folderBrowserDialog.SelectedPath);

                    // Parameter is written after AddFolderHistory, so the new folder history entry
                    // is persisted along with it.
                    var parameterManager = new ParameterManager();
                    parameterManager.Write(this.Parameter);
                }
                finally
                {
                    // Puts back the cursor captured before the wait cursor was shown.
                    Cursor.Current = old;
                }
            }

            // Reached only when the check, save and write finished without throwing; an exception
            // skips this prompt.
            using (CheckDialog dlg = new CheckDialog())
            {
                dlg.Text = this.Text;
                // I003 is the completion notice for folder output, while the JSON route uses I008.
                dlg.NotificationMessage = this.GetMessage(MessageID.I003);
                dlg.ProcessMessage = this.GetMessage(MessageID.I601);
                dlg.ShowDialog(this);
                // When the user chooses to go ahead, the upload toolbar handler is called directly
                // with null sender and arguments.
                if (dlg.IsExecute)
                {
                    // Starts the upload in the same way as the toolbar button.
                    this.tsbUpload_Click(null, null);
                }
            }
        }

        /// <summary>
        /// USB output. A drive must be chosen before any check or save runs, and the completion
        /// message is shown only after the write returns.
        /// </summary>
        private void OutputToUsb(UsbOutputTypes usbOutputType)
        {
            // ドライブ選択ダイアログ
            using (DriveSelectDialog driveSelectDialog = new DriveSelectDialog())
            {
                // The title comes from the normal USB menu item for UsbOutputTypes.Usually and
                // from the all-file menu item otherwise. The "&" marks are removed because
                // WinForms uses them for menu mnemonics.
                driveSelectDialog.DialogTitle = usbOutputType == UsbOutputTypes.Usually ? this.FileUsbOutputToolStripMenuItem.Text : this.FileAllFileOutputToolStripMenuItem.Text.Replace("&", "");
                DialogResult result = driveSelectDialog.ShowDialog(this);
                // Cancelling, or confirming without a drive path, returns without checking, saving
                // or writing.
                if (result != DialogResult.OK || string.IsNullOrEmpty(driveSelectDialog.SelectDrivePath))
                {
                    return;
                }

                // チェック・番号再割り当て
                this.CheckAndRenumber();

                // 保存
                this.SaveFile(this.FilePath);

                // 書き出し
                Cursor old = Cursor.Current;
                // The try/finally restores the previous cursor even when the USB write throws.
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // BnifUsbDataManager is used here regardless of system type, built from the
                    // same settings and equipment entity.
                    var fileManager = new BnifUsbDataManager(this.Settings, this.Parameter.EquipmentEntity);
                    // The output type picked by the caller is passed on, so the same write serves
                    // both USB menu commands.
                    fileManager.OutputUploadFiles(driveSelectDialog.SelectDrivePath, usbOutputType);
                }
                finally
                {
                    Cursor.Current = old;
                }
            }

            // Shown after the dialog is disposed, and only when no exception escaped the check,
            // save or write.
            base.ShowMessage(MessageID.I003, MessageBoxIcon.Information);
        }

        /// <summary>
        /// JSON output needs no destination prompt: it checks, saves to the current FilePath and
        /// updates the output setting for that path. It then offers an upload as the folder route
        /// does.
        /// </summary>
        private void OutputToJson()
        {
            // チェック・番号再割り当て
            this.CheckAndRenumber();

            // 保存
            this.SaveFile(this.FilePath);

            // 書き出し
            Cursor old = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The JSON factory takes the same inputs as the folder factory.
                var fileManager = new JsonFileManagerFactory().GetFileManager(this.SystemDefault, this.Settings, this.Parameter.EquipmentEntity);
                fileManager.IsSecretMode = this.IsSecretMode;
                // Works from the settings file path that SaveFile has just stored.
                fileManager.UpdateOutputSetting(this.FilePath);

            }
            finally
            {
                // Puts back the cursor captured before the wait cursor was shown.
                Cursor.Current = old;
            }

            // As in the folder route, this prompt is reached only when every earlier step
            // succeeded.
            using (CheckDialog dlg = new CheckDialog())
            {
                dlg.Text = this.Text;
                // I008 is the JSON completion notice.
                dlg.NotificationMessage = this.GetMessage(MessageID.I008);
                dlg.ProcessMessage = this.GetMessage(MessageID.I601);
                dlg.ShowDialog(this);
                // Confirmation starts the upload handler with null sender and arguments.
                if (dlg.IsExecute)
                {
                    this.tsbUpload_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Runs the check for the first series predicate that matches. The order matters if a
        /// setting satisfies more than one. SetOutdoorUnitNo runs after every check except the
        /// chiller remote one, and only when that check returned normally. If no predicate matches,
        /// nothing is checked or renumbered.
        /// </summary>
        private void CheckAndRenumber()
        {
            // 絞込みされた状態で出力できるか否かを判定するために
            // 絞込みを解除してチェックを行わなければならない。
            this.IndoorGridView.SetSortAscendingForNo();

            // Touch panel is tested first, so it wins over every later predicate.
            if (this.Settings.IsTouchScreenSeries())
            {
                this.CheckTouchScreen();
                this.SetOutdoorUnitNo();
            }
            else if (this.Settings.IsCompliantSeries())
            {
                this.CheckCompliant();
                this.SetOutdoorUnitNo();
            }
            else if (this.Settings.IsBACnet())
            {
                this.CheckBACnet();
                this.SetOutdoorUnitNo();
            }
            else if (this.Settings.IsChillerRemote())
            {
                // The chiller remote check only covers the system and server grids and never
                // assigns outdoor unit numbers.
                this.CheckChillerRemote();
            }
            else if (this.Settings.IsMultiRemote())
            {
                this.CheckMultiRemote();
                this.SetOutdoorUnitNo();
            }
            else if (this.Settings.IsSDCI())
            {
                this.CheckWifiControl();
                this.SetOutdoorUnitNo();
            }
        }

        /// <summary>
        /// Returns whether a save happened. A new file prompts for a path, while an existing file
        /// asks to confirm overwriting it under its current name (I226). Cancelling either prompt
        /// returns false and leaves the settings unsaved.
        /// </summary>
        private bool CheckSaveFile()
        {
            bool isSaved = false;
            if (this.IsNewFile)
            {
                // 新規保存
                isSaved = this.SaveFile();
            }
            else
            {
                // The confirmation shows FileName and the window title with OK and Cancel buttons,
                // and only OK goes on to overwrite.
                DialogResult result = MessageBox.Show(this.GetMessage(MessageID.I226, this.FileName), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    // 現在編集中のファイルに上書き保存
                    isSaved = this.SaveFile(this.FilePath);
                }
            }
            // Stays false when the user cancelled either prompt.
            return isSaved;
        }

        /// <summary>
        /// Save-as path. The filter comes from message I005 and the pattern "*." plus the
        /// configured extension, so an extension "xyz" gives "*.xyz". Cancelling the dialog returns
        /// false without writing.
        /// </summary>
        private bool SaveFile()
        {
            // ファイルを保存する場所・ファイル名を取得
            using (SaveFileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.Filter = this.GetMessage(MessageID.I005, string.Format("*.{0}", this.SystemDefault.FileExtension));
                DialogResult result = fileDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // Hands off to the path overload, which updates FilePath to the chosen name.
                    return this.SaveFile(fileDialog.FileName);
                }

                return false;
            }
        }

        /// <summary>
        /// Adjusts the control indoor grids, writes Settings to the path, records file history,
        /// then makes that path the current FilePath and clears IsEdited. Failures inside are not
        /// caught, so the only false result in this file comes from the save-as overload.
        /// </summary>
        private bool SaveFile(string filePath)
        {
            // 制御アドレスの室内機用が編集可で、制御アドレスの室外機用が編集不可（相対芯線が1芯）の場合、制御アドレスの室内機用が未入力の場合とする。
            this.ChangeControlIndoorGrids();

            // 設定ファイルを更新
            var manager = new SettingManager();
            // A failed write throws here, before history, FilePath and IsEdited are touched.
            manager.Write(filePath, this.Settings);

            // 更新履歴を更新
            this.Parameter.ProjectEntity.HistoryCollection.AddFileHistory(filePath, this.Settings);

            // ファイルパスを保存
            this.FilePath = filePath;
            
            // Cleared only after the write and the history update have both succeeded.
            this.IsEdited = false;

            // Every call that gets this far reports success.
            return true;
        }

        /// <summary>
        /// Hides the tree display, then hides tabs in each tab group and main menu items that do
        /// not fit the system type. Mail menu state comes from SystemDefault.
        /// </summary>
        private void InitializeSystemTypeVisible()
        {
            this.HideTreeDisplay();
            this.InitializeVisibleSystemTabControl();
            this.InitializeVisibleServerTabControl();
            this.InitializeVisibleDemandTabControl();
            this.InitializeVisibleControlCommunicationTabControl();
            this.InitializeVisibleControlIndoorTabControl();
            this.InitializeVisibleMainMenuItems();

            // メール関連
            this.OperationMailToolStripMenuItem.Enabled = this.SystemDefault.MailSettingEnabled;
            // Available both shows or hides the mail item and drops it from the layout; Enabled is
            // set separately, so the item can be visible but greyed out.
            this.OperationMailToolStripMenuItem.Available = this.SystemDefault.MailSettingAvailable;
            // The separator follows the mail item's availability, so no separator is left over
            // when the item is removed.
            this.OperationToolStripSeparator2.Available = this.SystemDefault.MailSettingAvailable;
        }

        /// <summary>
        /// A follow-up step kept apart from the initial hiding: for the BACnet system type, when
        /// IsBNIF is also true, it changes the visibility of the detail settings.
        /// </summary>
        private void InitializeSystemTypeVisibleAfterStartup()
        {
            // Read once from Settings and then compared with BACnet.
            SystemTypes systemType = this.Settings.SystemType;
            if (systemType == SystemTypes.BACnet && this.Settings.IsBNIF())
            {
                this.ChangeVisibleDetailSettings();
            }
        }


        /// <summary>
        /// Builds the sequence of system tab pages to hide for the system type. The demand and
        /// peak-cut pages are added for every type, and the Other page is added in normal mode. The
        /// lazy Concat chain is enumerated only when the pages are hidden at the end.
        /// </summary>
        private void InitializeVisibleSystemTabControl()
        {
            IEnumerable<UltraTabPageControl> tabControls = Enumerable.Empty<UltraTabPageControl>();

            // 設定なしは、最低限度のみ表示
            switch (this.Settings.SystemType)
            {
                // AE200A hides only the control communication and control indoor pages, and it
                // keeps the demand control page that the default case hides.
                case SystemTypes.AE200A:
                    tabControls = new UltraTabPageControl[]
                    {
                        ControlCommunicationTabPage,
                        ControlIndoorTabPage,
                    };
                    break;
                // BNIF2 always hides the zone and demand control pages.
                case SystemTypes.BNIF2:
                    tabControls = new UltraTabPageControl[]
                    {
                        ZoneTabPage,
                        DemandControlTabPage,
                    };
                    // The control indoor page is hidden for BNIF2 only when IsBNIF is also true.
                    if (this.Settings.IsBNIF())
                    {
                        tabControls = tabControls.Concat(new[]
                        {
                            ControlIndoorTabPage,
                        });
                    }
                    break;
                // Type B hides the most pages, including the outdoor and indoor unit pages.
                case SystemTypes.B:
                    tabControls = new UltraTabPageControl[]
                    {
                        OutdoorTabPage,
                        ZoneTabPage,
                        IndoorTabPage,
                        OtherTabPage,
                        ControlCommunicationTabPage,
                        ControlIndoorTabPage,
                        DemandControlTabPage
                    };
                    break;
                // B_BACnet_MS_TP keeps the outdoor, indoor and Other pages that type B hides.
                case SystemTypes.B_BACnet_MS_TP:
                    tabControls = new UltraTabPageControl[]
                    {
                        ZoneTabPage,
                        ControlCommunicationTabPage,
                        ControlIndoorTabPage,
                        DemandControlTabPage
                    };
                    break;
                // Every type not listed above hides the control communication, control indoor and
                // demand control pages.
                default:
                    tabControls = new UltraTabPageControl[]
                    {
                        ControlCommunicationTabPage,
                        ControlIndoorTabPage,
                        DemandControlTabPage
                    };
                    break;
            }

            // The demand and peak-cut pages are appended for every type, whatever case ran above.
            tabControls = tabControls.Concat(new[]
            {
                DemandTabPage,
                PeakcutTabPage,
            });

            // The Other page is added in normal mode even for type B, which has already listed it.
            if (this.IsNormalMode)
            {
                tabControls = tabControls.Concat(new[]
                {
                    OtherTabPage,
                });
            }

            // 非表示にする
            tabControls.Iterate(x => x.HideTab());
        }

        /// <summary>
        /// Hides interface pages on the server tab control. Only BNIF2 with IsBNIF, B_BACnet_MS_TP,
        /// B and B_MultiPack hide anything; for other types the empty sequence hides nothing.
        /// </summary>
        private void InitializeVisibleServerTabControl()
        {
            IEnumerable<UltraTabPageControl> tabControls = Enumerable.Empty<UltraTabPageControl>();

            switch (this.Settings.SystemType)
            {
                case SystemTypes.BNIF2:
                    // When IsBNIF is false the sequence stays empty for BNIF2.
                    if (this.Settings.IsBNIF())
                    {
                        tabControls = new UltraTabPageControl[]
                        {
                            InterfaceAddressTabPage,
                            InterfaceSettingTabPage,
                        };
                    }
                    break;
                // B_BACnet_MS_TP keeps the interface address page and hides only the interface
                // setting page.
                case SystemTypes.B_BACnet_MS_TP:
                    tabControls = new UltraTabPageControl[]
                    {
                        InterfaceSettingTabPage,
                    };
                    break;
                // B and B_MultiPack share one case and hide both interface pages.
                case SystemTypes.B:
                case SystemTypes.B_MultiPack:
                    tabControls = new UltraTabPageControl[]
                    {
                        InterfaceAddressTabPage,
                        InterfaceSettingTabPage,
                    };
                    break;
            }

            // 非表示にする
            tabControls.Iterate(x => x.HideTab());
        }

        /// <summary>
        /// Hides the outdoor demand page: for AE_200 only when the country type is Japan, and for
        /// ME unconditionally.
        /// </summary>
        private void InitializeVisibleDemandTabControl()
        {
            IEnumerable<UltraTabPageControl> tabControls = Enumerable.Empty<UltraTabPageControl>();

            switch (this.Settings.SystemType)
            {
                case SystemTypes.AE_200:
                    // AE_200 installations outside Japan keep the outdoor demand page.
                    if (this.Settings.CountryType.IsJapan())
                    {
                        tabControls = new UltraTabPageControl[]
                        {
                            DemandOutdoorTabPage
                        };
                    }
                    break;
                case SystemTypes.ME:
                    tabControls = new UltraTabPageControl[]
                    {
                        DemandOutdoorTabPage
                    };
                    break;
            }

            // 非表示にする
            tabControls.Iterate(x => x.HideTab());
        }

        /// <summary>
        /// Hides the control object, link, priority and partner pages only for BNIF2 with IsBNIF;
        /// every other case leaves the sequence empty.
        /// </summary>
        private void InitializeVisibleControlCommunicationTabControl()
        {
            IEnumerable<UltraTabPageControl> tabControls = Enumerable.Empty<UltraTabPageControl>();

            switch (this.Settings.SystemType)
            {
                case SystemTypes.BNIF2:
                    if (this.Settings.IsBNIF())
                    {
                        tabControls = new UltraTabPageControl[]
                        {
                            ControlObjectTabPage,
                            ControlLinkTabPage,
                            ControlPriorityTabPage,
                            ControlPartnerTabPage,
                        };
                    }
                    break;
            }

            // 非表示にする
            tabControls.Iterate(x => x.HideTab());
        }

        /// <summary>
        /// For BNIF2 with IsBNIF, hides the control indoor pages for demand, fire alarm, power
        /// outage, security, private power generation and general alarms, the same grids
        /// CheckBACnet validates.
        /// </summary>
        private void InitializeVisibleControlIndoorTabControl()
        {
            IEnumerable<UltraTabPageControl> tabControls = Enumerable.Empty<UltraTabPageControl>();

            switch (this.Settings.SystemType)
            {
                case SystemTypes.BNIF2:
                    if (this.Settings.IsBNIF())
                    {
                        tabControls = new UltraTabPageControl[]
                        {
                            ControlDemandTabPage,
                            ControlFireAlarmTabPage,
                            ControlPowerOutageTabPage,
                            ControlSecurityTabPage,
                            ControlPrivatePowerGenerationTabPage,
                            ControlGeneralTabPage,
                        };
                    }
                    break;
            }

            // 非表示にする
            tabControls.Iterate(x => x.HideTab());
        }

        /// <summary>
        /// Sets main menu visibility. BNIF2, B and B_BACnet_MS_TP hide the zone name item, and B
        /// also hides the outdoor and indoor items. Level, USB output and BACnet tool entries then
        /// follow SystemDefault flags for every type.
        /// </summary>
        private void InitializeVisibleMainMenuItems()
        {
            // メインメニュー
            switch (this.Settings.SystemType)
            {
                // BNIF2 keeps the outdoor and indoor menu items.
                case SystemTypes.BNIF2:
                    this.OperationZoneNameToolStripMenuItem.Visible = false;
                    break;

                // Type B hides the outdoor and indoor items, matching the outdoor and indoor tab
                // pages hidden for it.
                case SystemTypes.B:
                    this.OperationZoneNameToolStripMenuItem.Visible = false;
                    this.OperationOutdoorToolStripMenuItem.Visible = false;
                    this.OperationIndoorToolStripMenuItem.Visible = false;
                    break;

                case SystemTypes.B_BACnet_MS_TP:
                    this.OperationZoneNameToolStripMenuItem.Visible = false;
                    break;
            }

            // 台数制御レベル名称設定は熱量等の引数を非表示の場合は使用しないため非表示
            this.OperationLevelToolStripMenuItem.Available = !this.SystemDefault.HideLevelSetting;
            // The USB output menu item and its toolbar button share one flag, so they appear or
            // disappear together.
            this.FileUsbOutputToolStripMenuItem.Available = this.SystemDefault.AllowUsbOutput;
            this.UsbOutputToolStripButton.Available = this.SystemDefault.AllowUsbOutput;

            // BACnet通信チェック表示
            ToolBACnetSettingToolStripMenuItem.Available = this.SystemDefault.EnableBACnetToolMenuForNormalMode;
        }

        /// <summary>
        /// ツリー表示を非表示に設定する.
        /// </summary>
        private void HideTreeDisplay()
        {
            // The toolbar button, the operation menu item and the separator are hidden together so
            // no stray separator is left.
            this.TreeDisplayToolStripButton.Visible = false;
            this.OperationTreeDisplayToolStripMenuItem.Visible = false;
            this.ToolStripSeparator2.Visible = false;
        }
    }
}
