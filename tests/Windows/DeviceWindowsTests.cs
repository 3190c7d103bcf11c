/*
 * Drives the windows that talk to a controller — upload, settings download, pulse check, and the
 * initializer's backup, restore and upgrade — against ControllerFixture, whose Root folder holds
 * the files those windows write to and read from the controller. Each test fills controls by name,
 * presses buttons, and lets Operate answer every message box and dialog from a WinForms timer
 * while recording message texts in _messages in the order they appeared. Upload and
 * DownloadAndSave are the shared steps: one writes a settings file and DEF files and sends them,
 * the other reads them back and rewrites them so both can be compared as text. The constructor
 * sets English, CountryTypes.Other and the controller's version; Dispose restores the globals and
 * removes the temporary folder and any backup logs the windows added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Midarel;
using Midarel.Entity;
using Midarel.SFC;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using Tests.Device;
using Tests.Output;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Tests.Windows
{
    /// <summary>
    /// コントローラーと通信するウィンドウ（アップロード、設定のダウンロード、アドレス検索、パルスチェック、初期化ツール）を、
    /// コントローラーの代役を相手に、利用者と同じ画面の操作から確かめます。確認のダイアログとメッセージには画面の操作で答えます。
    /// </summary>
    public class DeviceWindowsTests : IClassFixture<ControllerFixture>, IDisposable
    {
        /// <summary>
        /// The fixture is shared by every test in the class, so files written under its Root
        /// earlier can still be there when a later test runs.
        /// </summary>
        private readonly ControllerFixture _device;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-windows-" + Guid.NewGuid().ToString("N"));
        private readonly string _language = Language.Current;
        /// <summary>
        /// Captured before the constructor changes Country.Current, so Dispose can restore it.
        /// </summary>
        private readonly CountryTypes _country = Country.Current;
        private readonly string _backupLogFolder = Path.Combine(AppUtility.GetDefaultBackupPath(), "Log");
        /// <summary>
        /// Snapshot of the log files that existed before the test, so Dispose deletes only those
        /// added during it.
        /// </summary>
        private readonly string[] _backupLogs;

        /// <summary>表示されたメッセージ ボックスの文字列（[OK] で閉じた順）。</summary>
        private readonly List<string> _messages = new List<string>();

        /// <summary>最後のアップロードの後、画面の IP アドレスの欄にある文字列。</summary>
        private string _uploadedAddress;

        public DeviceWindowsTests(ControllerFixture device)
        {
            this._device = device;
            Directory.CreateDirectory(this._folder);
            // An empty array when the folder is missing keeps the Except in Dispose working
            // without a null check.
            this._backupLogs = Directory.Exists(this._backupLogFolder) ? Directory.GetFiles(this._backupLogFolder) : new string[0];
            // English is set because every expected message, such as "The upload is complete.", is
            // the English text.
            Language.Current = "en";
            Country.Current = CountryTypes.Other;
            // プログラムはメイン画面の初期化で通信記録の作業フォルダーを作る
            new ConnectionLogManager().Initialize();
            // The version text the fixture reports; the upgrade test later expects version.txt on
            // the controller to start with the package's "ROM:2.20" instead.
            device.SetVersion("ROM:2.10:2020/04/01\r\nWEB:1.05:2020/04/01\r\n");
        }

        public void Dispose()
        {
            Language.Current = this._language;
            Country.Current = this._country;
            // Recursive delete removes the DEF folders, downloads and results every test wrote
            // under the temporary folder.
            Directory.Delete(this._folder, true);
            // 通信記録の画面は、処理のたびに通信記録をバックアップのフォルダーへ写す
            if (Directory.Exists(this._backupLogFolder))
            {
                // Files are compared by full path against the snapshot, so only logs that appeared
                // during the test are deleted.
                foreach (string path in Directory.GetFiles(this._backupLogFolder).Except(this._backupLogs))
                {
                    File.Delete(path);
                }
            }
        }

        private string Folder(string name)
        {
            // CreateDirectory returns the existing folder when it already exists, so calling
            // Folder twice with one name reuses the folder and keeps files already in it.
            return Directory.CreateDirectory(Path.Combine(this._folder, name)).FullName;
        }

        private string DeviceFile(string path)
        {
            // Takes a controller-relative path such as "setting/SYSTEM.DEF" and places it under
            // the fixture's Root.
            return Path.Combine(this._device.Root, path);
        }

        private static Parameter NewParameter()
        {
            // Windows read the initial project and the system model names from Parameter, so each
            // window gets a fresh one with both filled.
            return new Parameter
            {
                ProjectEntity = new ParameterManager().ReadInitialProjectEntity(),
                SystemModelNameEntity = new CorrespondenceModelManager().Read().GetSystemModelNameEntity(),
            };
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls and takes the first match; an unknown name throws
            // because the returned array is empty.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Click(Form form, string itemField)
        {
            // Menu items are not in Controls, so the window's private field of that name is read
            // by reflection and clicked through PerformClick.
            var item = (ToolStripItem)form.GetType().GetField(itemField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            item.PerformClick();
        }

        /// <summary>
        /// 操作を行い、その間に開いたメッセージ ボックスは文字列を控えて [OK] で、ほかのダイアログは answer で閉じます。
        /// </summary>
        private void Operate(Action operation, Func<Form, bool> answer = null)
        {
            // Ticks run while operation is blocked inside modal dialogs, because those dialogs
            // pump messages on the UI thread.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // A copy of the open forms is walked, because answering a form closes it and
                    // changes Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (textField != null)
                        {
                            // Convert.ToString turns a null text into an empty string, so
                            // _messages never holds null.
                            this._messages.Add(Convert.ToString(textField.GetValue(form)));
                            form.DialogResult = DialogResult.OK;
                            // Only one form is answered per tick; any others open are handled on
                            // the following ticks.
                            return;
                        }

                        // answer returns true when it handled the form, which ends this tick;
                        // false lets the loop try the next open form, and a form neither path
                        // handles stays open.
                        if (answer != null && answer(form))
                        {
                            return;
                        }
                    }
                };
                timer.Start();
                operation();
            }
        }

        /// <summary>
        /// 条件が成り立つまでメッセージを処理しながら待ちます。
        /// </summary>
        private static void WaitUntil(Func<bool> condition, int seconds = 30)
        {
            // The deadline is fixed once, so the whole wait, not each pass, is limited to seconds
            // (30 by default).
            DateTime limit = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // Fails the test with "timed out" once the deadline passes without the condition
                // becoming true.
                Assert.True(DateTime.Now < limit, "timed out");
                // DoEvents lets timer ticks and work posted to the UI thread run, which is what
                // eventually makes the condition true.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 警告のダイアログで「内容を理解した」に印を付けて [OK] を押します。
        /// </summary>
        private static bool Acknowledge(Form form)
        {
            // Forms other than WarningDialog are refused so Operate can offer them to the next
            // handler or leave them for a later tick.
            if (!(form is WarningDialog))
            {
                return false;
            }

            // The check box is set before OK is pressed, matching the user's order of confirming
            // and then accepting.
            Find<CheckBox>(form, "MessageCheckBox").Checked = true;
            Find<Button>(form, "WarningOkButton").PerformClick();
            return true;
        }

        /// <summary>
        /// 保存のダイアログ（Mono の FileDialog の画面）にファイル名を入れて保存を押します。
        /// </summary>
        private static bool SaveAs(Form form, string path)
        {
            // The file dialog's form keeps its FileDialog in a private field named owner; forms
            // without that field or with another value fail the pattern below and return false.
            FieldInfo owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            if (!(owner?.GetValue(form) is FileDialog dialog))
            {
                return false;
            }

            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            // True tells Operate the form was handled; the path typed into the file name box is
            // where the window writes its result.
            return true;
        }

        private static Settings NewG3Settings()
        {
            var settings = new Settings(SystemTypes.Compliant) { ServerType = ServerTypes.WebServer, SystemModelNo = 1, Frequency = 50, Customer = "Europe", CountryType = Country.Current };
            settings.ServerSettings.Add(new ServerSetting(0, SystemTypes.Compliant) { IPAddress = "127.0.0.1" });
            // SetDefine runs first; the building name and the single outdoor and indoor unit on
            // interface 1, line address 2 are filled after it.
            new DefineManager().SetDefine(settings);
            settings.SystemSetting.BuildingName = "Building B";
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 1, InterfaceNo = 1, LineAddress = 2, UnitType = UnitTypes.SMMS, CapacityNo = 1, ModelNo = 1, ModelName = "MMY-MAP0804" });
            settings.ZoneSetting.Add(new IndoorSetting("Room1") { No = 1, InterfaceNo = 1, LineAddress = 2, UnitType = UnitTypes.SMMS, ModelType = ModelTypes.FourWay, CapacityNo = 1, LocalSerialNo = 1, UnitName = "Room1" });
            return settings;
        }

        /// <summary>
        /// 設定ファイルを書き、アップロードの画面でその設定ファイルとフォルダーの DEF ファイル（まだなければ中身は名前）をコントローラーへアップロードします。
        /// </summary>
        private string Upload(Settings settings, string file, params string[] names)
        {
            // The settings file is written before the window opens, because the window uploads the
            // file named in SelectedFile.
            new SettingManager().Write(file, settings);
            // One DEF folder per system type, for example def-Compliant, shared by every upload of
            // that type in a test.
            string defs = this.Folder("def-" + settings.SystemType);
            // Files already in the folder are kept, so files written there beforehand are uploaded
            // as they are; only missing names get a file.
            foreach (string name in names.Where(n => !File.Exists(Path.Combine(defs, n))))
            {
                // Worked example: name "SYSTEM.DEF" gets the content "SYSTEM.DEF,1\r\n", which the
                // test later expects to find unchanged on the controller.
                File.WriteAllText(Path.Combine(defs, name), name + ",1\r\n");
            }

            // The selections are set before Show so the window starts with the system, server
            // type, model and file already chosen.
            using (var window = new UploadWindow { Parameter = NewParameter(), SelectedSystem = settings.SystemType, SelectedServer = settings.ServerType, SelectedModelNo = 1, SelectedFile = file })
            {
                window.Show();
                Find<Control>(window, "FileFolderTextBox").Text = defs;
                Find<Control>(window, "IpAddressNetworkBox").Text = "127.0.0.1";
                // The upload button must be enabled once the folder and the address are filled,
                // otherwise the click below would do nothing.
                Assert.True(Find<Button>(window, "UploadButton").Enabled);

                this.Operate(() => Find<Button>(window, "UploadButton").PerformClick());
                // Read after the upload has finished, because the window can replace the address
                // box text during the upload, as the BNIF case shows.
                this._uploadedAddress = Find<Control>(window, "IpAddressNetworkBox").Text;
            }

            // Messages accumulate across uploads, so only the last one is checked here.
            Assert.Equal("The upload is complete.", this._messages.Last());
            return defs;
        }

        /// <summary>
        /// 設定のダウンロードの画面でコントローラーから設定をダウンロードし、画面が開く設定を保存したファイルの中身を返します。
        /// ダウンロードできず画面が開いたままのときは null を返します。
        /// </summary>
        private string DownloadAndSave(SystemTypes system, string address)
        {
            using (var window = new SettingDownloadWindow { Parameter = NewParameter() })
            {
                window.Show();
                // SelectedValue is set as an int, the type the combo box compares system values
                // with.
                Find<ComboBox>(window, "TargetSystemComboBox").SelectedValue = (int)system;
                // Each system downloads into its own subfolder of the temporary folder.
                Find<Control>(window, "DownloadFolderTextBox").Text = Path.Combine(this._folder, "download-" + system);
                Find<Control>(window, "IpAddressNetworkBox").Text = address;
                // Any failure message is recorded by Operate and closed with OK, so the click
                // returns either way.
                this.Operate(() => Find<Button>(window, "DownloadButton").PerformClick());
                // The window ends with OK only after a successful download; otherwise it stays
                // open and null is returned.
                if (window.DialogResult != DialogResult.OK)
                {
                    return null;
                }

                // The saved copy keeps the downloaded file's extension, for example .cmp, so its
                // text can be compared with the uploaded file of the same kind.
                string saved = Path.Combine(this._folder, "saved" + Path.GetExtension(window.DownloadSettingFilePath));
                // The settings are written out rather than the downloaded file copied, so the
                // comparison checks the DownloadSettings the window built.
                new SettingManager().Write(saved, window.DownloadSettings);
                return File.ReadAllText(saved);
            }
        }

        [Fact]
        public void UploadWindow_PutsTheListedFilesAndTheSettingFileIntoTheController()
        {
            string file = Path.Combine(this._folder, "ts128a.tsc");
            string[] names = { "SYSTEM.DEF", "CONTACT.DEF", "OUTDOOR.DEF", "INDOOR.DEF", "FIRE.DEF", "VERSION.DEF", "DEFNO.DEF" };
            // Upload returns the DEF folder, needed below to check what happened to DEFNO there.
            string defs = this.Upload(OutputFilesTests.NewSettings(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT), file, names);

            // Exactly one message was shown during the whole upload.
            Assert.Equal(new[] { "The upload is complete." }, this._messages);
            foreach (string name in names)
            {
                // Every DEF file arrived in the controller's setting folder with its content
                // unchanged.
                Assert.Equal(name + ",1\r\n", File.ReadAllText(this.DeviceFile("setting/" + name)));
            }

            // The settings file is copied byte for byte into the controller's setting folder under
            // its own name.
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(this.DeviceFile("setting/ts128a.tsc")));
            // コントローラーから受け取った DEF 番号のファイル（DEFNO.$$$）は、成功で DEFNO.DEF に写して消す
            Assert.False(File.Exists(Path.Combine(defs, "DEFNO.$$$")));
            // DEFNO.DEF keeps the content the test wrote, "DEFNO.DEF,1\r\n".
            Assert.Equal("DEFNO.DEF,1\r\n", File.ReadAllText(Path.Combine(defs, "DEFNO.DEF")));

            // BNIF のアップロードの後は、出力した交換表の #GATEWAY の行にある BNIF のアドレスを画面に出す
            var bnif = OutputFilesTests.NewSettings(SystemTypes.BACnet, ServerTypes.BNIF);
            // The BNIF server is the second server entry, and the outdoor unit and every indoor
            // unit are moved onto it (Server = 1).
            bnif.ServerSettings[1].IPAddress = "192.168.1.20";
            bnif.OutdoorSettings[0].Server = 1;
            bnif.GetIndoors().ForEach(i => i.Server = 1);
            // OutputFiles writes the real exchange files into def-BACnet first, so Upload finds
            // them and does not replace them with name-only files.
            new FileManagerFactory().GetFileManager(bnif.SystemDefault(), bnif, new CapacityEquipmentManager().Read(50, "Europe")).OutputFiles(this.Folder("def-BACnet"));
            this.Upload(bnif, Path.Combine(this._folder, "bnif.bnf"), "EXCHANGE.TXT", "TEMPSET.TXT");
            Assert.Equal("192.168.1.20", this._uploadedAddress);
        }

        [Fact]
        public void SettingDownloadWindow_ReadsBackTheUploadedSettings_OrSaysWhyNot()
        {
            string g3 = Path.Combine(this._folder, "building.cmp");
            this.Upload(NewG3Settings(), g3, "CMSYSTEM.DEF", "CMOUTDOOR.DEF", "CMINDOOR.DEF", "CMVERSION.DEF");
            // Cleared so the Single below sees only what the failed download showed.
            this._messages.Clear();

            Assert.Null(this.DownloadAndSave(SystemTypes.Compliant, "127.0.0.3"));
            Assert.StartsWith("The settings could not be downloaded.", this._messages.Single());

            // ダウンロードした設定（室外機、室内機、サーバーのアドレス）を保存すると、アップロードした設定ファイルと同じになる
            Assert.Equal(File.ReadAllText(g3), this.DownloadAndSave(SystemTypes.Compliant, "127.0.0.1"));

            // 2 度目のアップロードは前の設定を置き換え、ダウンロードは後からアップロードした設定を返す
            string[] names = { "SYSTEM.DEF", "CONTACT.DEF", "OUTDOOR.DEF", "INDOOR.DEF", "FIRE.DEF", "VERSION.DEF", "DEFNO.DEF" };
            this.Upload(OutputFilesTests.NewSettings(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT), Path.Combine(this._folder, "ts128.tsc"), names);
            // The later settings differ only in an outdoor unit name, so the comparison can tell
            // which of the two uploads the download returned.
            var later = OutputFilesTests.NewSettings(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT);
            later.OutdoorSettings[0].UnitName = "OU NEW";
            string touchScreen = Path.Combine(this._folder, "zz128.tsc");
            this.Upload(later, touchScreen, names);
            // The download of the TS-128 system matches zz128.tsc, the most recent upload, not
            // ts128.tsc.
            Assert.Equal(File.ReadAllText(touchScreen), this.DownloadAndSave(SystemTypes.TouchScreen128, "127.0.0.1"));
        }

        [Fact]
        public void PulseCheckWindow_RecordsThePulsesOfEachCheck()
        {
            Directory.CreateDirectory(this.DeviceFile("pulse"));
            // The controller's pulse file has a header line and one line per channel with device,
            // channel and pulse count.
            File.WriteAllText(this.DeviceFile("pulse/pulse.csv"), "DEVICE,CH,PULSE\r\n1,1,1200\r\n23,2,500\r\n");
            // The result file chosen in the save dialog when the check starts.
            string result = Path.Combine(this._folder, "result.xls");

            using (var window = new PulseCheckWindow { Parameter = NewParameter() })
            {
                window.Show();
                Find<ComboBox>(window, "TargetSystemComboBox").SelectedValue = (int)SystemTypes.Compliant;
                Find<Control>(window, "IpAddressNetworkBox").Text = "127.0.0.1";
                var toolbar = Find<ToolStrip>(window, "PulseToolStrip");
                // The private polling timer is read by reflection so the test can wait for it and
                // shorten its interval.
                var timer = (Timer)typeof(PulseCheckWindow).GetField("GetDataTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);

                // 開始で結果のファイルを選び、すぐに 1 回目を受け取る。次は間隔（分）の後
                this.Operate(() => toolbar.Items["StartToolStripButton"].PerformClick(), form => SaveAs(form, result));
                // The timer is enabled only after the start has finished and the first reading is
                // taken.
                WaitUntil(() => timer.Enabled);
                // The interval between readings is 20 minutes: 20 × 60000 = 1,200,000 ms.
                Assert.Equal(20 * 60000, timer.Interval);

                // The next reading changes the pulses to 1260 and 510, written without the header
                // line.
                File.WriteAllText(this.DeviceFile("pulse/pulse.csv"), "1,1,1260\r\n23,2,510\r\n");
                // Shortened to 100 ms so the second reading happens within the test instead of 20
                // minutes later.
                timer.Interval = 100;
                var grid = (DataGridView)Find<Midarel.SFC.UI.Forms.Control.PulseCheckGridView>(window, "PulseCheckGridView").Grid;
                // Waits until the grid shows the new present value of the first row, proving the
                // second reading has been processed.
                WaitUntil(() => Convert.ToInt32(grid.Rows[0].Cells["PulsePresentValue"].Value) == 1260);
                toolbar.Items["StopToolStripButton"].PerformClick();
            }

            // Counts are present minus start: 1260 − 1200 = 60 and 510 − 500 = 10, and the Wh
            // columns equal the pulses because Wh/pulse is 1.
            Assert.Equal(new[]
            {
                "No\tI/F\tCh\tWh/pulse\tStart\tPresent\tCount\tStart(Wh)\tPresent(Wh)\tCount(Wh)",
                "1\t0\t1\t1\t1200\t1260\t60\t1200\t1260\t60",
                "2\t3\t2\t1\t500\t510\t10\t500\t510\t10",
            }, File.ReadAllLines(result));
            // The history file is found by the pattern 2*.xls in the test folder; exactly one must
            // exist.
            string history = Directory.GetFiles(this._folder, "2*.xls").Single();
            string[] lines = File.ReadAllLines(history);
            // The first two lines are the header with one column per I/F-Ch pair ("0-1", "3-2")
            // and the Wh/pulse line.
            Assert.Equal(new[] { "DATE\t0-1\t3-2", "Wh/pulse\t1\t1" }, lines.Take(2));
            // Each reading appends one line ending with that reading's pulses: first 1200 and 500,
            // then 1260 and 510.
            Assert.EndsWith("\t1200\t500", lines[2]);
            Assert.EndsWith("\t1260\t510", lines[3]);
        }

        [Fact]
        public void InitializerWindow_FullBackup_ThenRestore_PutsBackTheSchedule()
        {
            // The schedule file is what the backup must capture and the restore must bring back.
            File.WriteAllText(this.DeviceFile("schedule/week.csv"), "Mon,08:00,ON\r\n");
            string backup = this.Folder("backup");
            string restoreDirectory = null;

            using (var window = new InitializerWindow { Parameter = NewParameter() })
            {
                window.Show();
                Find<ComboBox>(window, "TargetSystemComboBox").SelectedValue = (int)SystemTypes.Compliant;
                Find<Control>(window, "IpAddressNetworkBox").Text = "127.0.0.1";
                // Both backup controls are filled, so the full backup writes into the test's
                // backup folder.
                Find<CheckBox>(window, "BackupFolderCheckBox").Checked = true;
                Find<Control>(window, "BackupFolderTextBox").Text = backup;

                // Warnings shown by the full backup are acknowledged; the completion message is
                // recorded by Operate.
                this.Operate(() => Click(window, "ToolFullBackupToolStripMenuItem"), Acknowledge);
                // The archive may be in a subfolder of the backup folder; its folder also holds
                // the extracted files and is later given to the restore.
                string archive = Directory.GetFiles(backup, "backup.tar", SearchOption.AllDirectories).Single();
                restoreDirectory = Path.GetDirectoryName(archive);
                // The extracted copy next to backup.tar already contains the schedule with its
                // original text.
                Assert.Equal("Mon,08:00,ON\r\n", File.ReadAllText(Path.Combine(restoreDirectory, "schedule", "week.csv")));

                // Deleted from the controller so the assertion after the restore proves the
                // restore wrote it back.
                File.Delete(this.DeviceFile("schedule/week.csv"));
                this.Operate(() => Click(window, "ToolRestoreToolStripMenuItem"), form =>
                {
                    // Only RestoreConfirmDialog gets the restore folder; every other dialog is
                    // treated as a warning to acknowledge.
                    if (!(form is RestoreConfirmDialog))
                    {
                        return Acknowledge(form);
                    }

                    Find<Control>(form, "RestoreDirectoryTextBox").Text = restoreDirectory;
                    Find<Button>(form, "OKActionButton").PerformClick();
                    return true;
                });
            }

            // One completion message for the backup and one for the restore, in that order.
            Assert.Equal(new[] { "The operation is complete.", "The operation is complete." }, this._messages);
            Assert.Equal("Mon,08:00,ON\r\n", File.ReadAllText(this.DeviceFile("schedule/week.csv")));
        }

        [Fact]
        public void InitializerWindow_Upgrade_InstallsThePackage_AndFollowsTheFirmwareProgress()
        {
            string package = this.Folder("package");
            // The package's version.txt carries the new ROM and WEB versions the confirmation
            // dialog shows.
            File.WriteAllText(Path.Combine(package, "version.txt"), "ROM:2.20:2021/03/01\r\nWEB:1.10:2021/03/01\r\n");
            File.WriteAllText(Path.Combine(package, "backup.txt"), "setting\r\n");
            File.WriteAllText(Path.Combine(package, "upgrade.txt"), "app.bin\r\n");
            // The three bytes are compared later against the file the upgrade installs on the
            // controller.
            File.WriteAllBytes(Path.Combine(package, "app.bin"), new byte[] { 1, 2, 3 });
            // A log already in the update folder, which the upgrade is expected to remove.
            File.WriteAllText(this.DeviceFile("update/last.log"), "old\r\n");
            string version = null;
            bool progressShown = false;

            using (var window = new InitializerWindow { Parameter = NewParameter() })
            {
                window.Show();
                Find<ComboBox>(window, "TargetSystemComboBox").SelectedValue = (int)SystemTypes.Compliant;
                Find<Control>(window, "IpAddressNetworkBox").Text = "127.0.0.1";

                this.Operate(() => Click(window, "ToolUpgradeToolStripMenuItem"), form =>
                {
                    // Set by every tick that sees a FirmwareUpdateProgressDialog; |= keeps it true
                    // once seen.
                    progressShown |= form is FirmwareUpdateProgressDialog;
                    if (!(form is UpgradeConfirmDialog))
                    {
                        return Acknowledge(form);
                    }

                    Find<Control>(form, "UpgradeDirectoryTextBox").Text = package;
                    // Read after the directory is set, so the label shows the version read from
                    // the package's version.txt.
                    version = Find<Control>(form, "VersionLabel").Text;
                    Find<Button>(form, "OKActionButton").PerformClick();
                    return true;
                });
            }

            // The label lays out "ROM:2.20:2021/03/01" and "WEB:1.10:2021/03/01" as "ROM:
            // 2.20\nWEB: 1.10\nRelease: 2021/03/01".
            Assert.Equal("ROM: 2.20\nWEB: 1.10\nRelease: 2021/03/01", version);
            Assert.True(progressShown);
            Assert.Equal(new[] { "The operation is complete." }, this._messages);
            // The file listed in upgrade.txt, app.bin, is installed in the controller's firmware
            // folder with the same bytes.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(this.DeviceFile("firmware/app.bin")));
            // version.txt on the controller now starts with the package's ROM line instead of the
            // fixture's 2.10.
            Assert.StartsWith("ROM:2.20", File.ReadAllText(this.DeviceFile("version.txt")));
            // アップグレードは更新の記録（TruncateGroup.OSUpgrade）を消す
            Assert.Empty(Directory.GetFiles(this.DeviceFile("update")));
        }
    }
}
