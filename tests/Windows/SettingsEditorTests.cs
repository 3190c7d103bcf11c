/*
 * Tests the settings editing window by opening a settings file the same way the main screen does,
 * then driving it through menus, tool buttons and grid cells and checking the grids, the title,
 * the saved file and the output files. The constructor writes a fixture file into a private
 * temporary folder and shows an owner form. Open reads that file back and shows the window owned
 * by that form, and Dispose closes the window, restores the language and deletes the folder.
 * Controls are reached by field name through reflection. Any click that opens modal dialogs runs
 * inside Drive, whose timer passes the topmost visible modal form to each step in turn. Open must
 * run before SelectTab, Click or the window assertions, because they all use the _window it sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Midarel;
using Midarel.Entity;
using Midarel.SFC;
using Midarel.SFC.Checker;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// 設定の編集画面（SystemConfigurationWindow）を、メイン画面の Execute と同じく設定ファイルから開き、利用者の操作（メニュー、ツール ボタン、セルの値）で確かめます。
    /// 設定はタッチスクリーン（TouchScreen128、機種 1）に室外機 1 台、室内機 2 台、ゾーン名称（フロア 2 つ、テナント、エリア）を置いたものです。
    /// </summary>
    public class SettingsEditorTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body switches to English, so this keeps
        /// the language from before the test and Dispose can put it back.
        /// </summary>
        private readonly string _language = Language.Current;
        /// <summary>
        /// The "N" format gives the GUID as 32 hex digits with no hyphens. Each test instance
        /// therefore gets its own folder, and Dispose deletes it with everything the test wrote
        /// there.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-editor-" + Guid.NewGuid().ToString("N"));
        private readonly string _path;
        /// <summary>
        /// With a manual start position the form does not move to a default location. It is shown
        /// in the constructor so that Open can show the window as owned by it.
        /// </summary>
        private readonly Form _owner = new Form { Text = "Main", StartPosition = FormStartPosition.Manual };
        /// <summary>
        /// Stays null until Open runs, so Dispose only closes a window for tests that opened one.
        /// </summary>
        private SystemConfigurationWindow _window;

        public SettingsEditorTests()
        {
            Directory.CreateDirectory(this._folder);
            // Country and language are set before NewSettings, which copies Country.Current into
            // the settings. English makes the message texts match the strings the tests compare.
            Country.SetOther();
            Language.SetEnglish();
            this._path = Path.Combine(this._folder, "building.tsc");
            // Every test that opens the window starts from this file. The saving tests overwrite
            // it, and one replaces it with a folder.
            new SettingManager().Write(this._path, NewSettings());
            this._owner.Show();
        }

        /// <summary>
        /// If the window is still open, it is closed, then disposed, before the owner is disposed.
        /// </summary>
        public void Dispose()
        {
            // The IndoorChecker test never calls Open, so this branch is skipped there.
            if (this._window != null)
            {
                // 編集したままなら閉じる前の確認に「いいえ」（保存しない）で答える
                Drive(this._window.Close, f => Box(f, DialogResult.No, null));
                // If Close asks nothing, the step never runs, and Drive returns as soon as Close
                // returns.
                this._window.Dispose();
            }

            this._owner.Dispose();
            Language.Current = this._language;
            // The recursive delete also removes tree.txt, MAIL.DEF and the folder that one test
            // creates at the settings file's path.
            Directory.Delete(this._folder, true);
        }

        /// <summary>
        /// メイン画面の新規作成と同じ手順で設定を作り、室外機、室内機、ゾーン名称を置きます。
        /// </summary>
        private static Settings NewSettings()
        {
            // Country.Current here is the value set by the constructor's Country.SetOther call.
            var settings = new Settings(SystemTypes.TouchScreen128) { ServerType = ServerTypes.TouchScreenTypeCT, SystemModelNo = 1, Frequency = 50, Customer = "Europe", CountryType = Country.Current };
            settings.InitializeCreateLegacyCarrierSystem();
            SettingUtility.InitializeSystemSetting(settings);

            // サーバーは画面の Startup と同じく初期化し、利用者がサーバーのタブで入力するように IP アドレスとサブネット マスクを付ける
            SettingUtility.InitializeServerSetting(settings);
            // The number of servers comes from InitializeServerSetting. Each server gets a last
            // address part of 10 plus its index, so the first is .10 and the second is .11.
            for (int index = 0; index < settings.ServerSettings.Count; index++)
            {
                settings.ServerSettings[index].IPAddress = "192.168.1." + (10 + index);
                settings.ServerSettings[index].SubnetMask = "255.255.255.0";
            }

            // Zone names carry numbers 1 and 2. The indoor units refer to these numbers through
            // FloorNo, TenantNo and AreaNo, and the grid displays the matching names.
            settings.ZoneNameSetting.FloorNames.Add(new ZoneNameEntity(1) { Name = "1F" });
            settings.ZoneNameSetting.FloorNames.Add(new ZoneNameEntity(2) { Name = "2F" });
            settings.ZoneNameSetting.TenantNames.Add(new ZoneNameEntity(1) { Name = "Shop" });
            settings.ZoneNameSetting.AreaNames.Add(new ZoneNameEntity(1) { Name = "East" });
            // The single outdoor unit sits on interface 1, line address 2, the same line the
            // indoor units use.
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 1, InterfaceNo = 1, LineAddress = 2, UnitType = UnitTypes.SMMS, CapacityNo = 1, ModelNo = 1, ModelName = "MMY-MAP0804" });
            var names = new[] { "MMU-AP0284", "MMU-AP0564" };
            // For no = 1 and 2, the unit's No, ModelNo, CapacityNo and FloorNo all equal no. So
            // Room1 is on floor 1 ("1F") and Room2 is on floor 2 ("2F"). Their different ModelNo
            // values on the same line are what the checker test later makes equal.
            for (int no = 1; no <= 2; no++)
            {
                settings.ZoneSetting.Add(new IndoorSetting("Room" + no)
                {
                    No = no, ModelNo = no, InterfaceNo = 1, LineAddress = 2, UnitType = UnitTypes.SMMS, ModelType = ModelTypes.FourWay,
                    CapacityNo = no, ModelName = names[no - 1], UnitName = "Room" + no, FloorNo = no, TenantNo = 1, AreaNo = 1,
                });
            }

            return settings;
        }

        /// <summary>
        /// メイン画面の Execute（ファイルを読み、機種既定値と機器モデルを揃えて Startup、Show）と同じく、設定ファイルを編集画面で開きます。
        /// </summary>
        private SystemConfigurationWindow Open()
        {
            // The settings come from disk, not from NewSettings, so the window sees exactly what
            // was written.
            var settings = new SettingManager().Read(this._path);
            var def = new SystemModelDefaultManager().GetSystemModelDefault(settings);
            var parameter = NewParameter(settings);
            // Capacity equipment models are used only when the system model default allows the
            // newer file format.
            parameter.UseCapacityEquipments = def.AllowNewSettingFileFormat;
            // FilePath supplies the file name that appears at the start of the window title.
            this._window = new SystemConfigurationWindow { SystemDefault = def, FilePath = this._path, Settings = settings, Parameter = parameter, StartPosition = FormStartPosition.Manual };
            // Startup runs before Show so the grids are filled when the window first appears.
            this._window.Startup();
            this._window.Show(this._owner);
            // Lets the shown window handle its pending messages before the tests read its
            // controls.
            Application.DoEvents();
            return this._window;
        }

        /// <summary>
        /// 起動時（Startup.cs）とメイン画面の ChangeModelData と同じパラメーター（プロジェクト、型式対応表、機器モデル）を作ります。
        /// </summary>
        private static Parameter NewParameter(Settings settings)
        {
            // The IndoorChecker test also uses this method without any window.
            var parameter = new Parameter
            {
                ProjectEntity = new ParameterManager().ReadInitialProjectEntity(),
                SystemModelNameEntity = new CorrespondenceModelManager().Read().GetSystemModelNameEntity(),
                BaseSheetSetting = new SheetSettingManager().GetSheetSetting(),
                LegacyEquipments = new ModelEditManager().Read(settings.Frequency, settings.Customer),
                CapacityEquipments = new CapacityEquipmentManager().Read(settings.Frequency, settings.Customer),
            };
            parameter.LegacyEquipments.SortModels();
            parameter.CapacityEquipments.SortModels();
            return parameter;
        }

        /// <summary>
        /// Reads a public or non-public instance field of the object's runtime type by name, which
        /// is how designer-created controls are reached. An unknown name makes GetField return
        /// null, so GetValue throws. A field of another type fails the cast.
        /// </summary>
        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// 画面のタブ ページを利用者がクリックしたように選びます。
        /// </summary>
        private void SelectTab(string page)
        {
            // Selecting the page's tab runs the window's tab-change handling the same way a click
            // does. DoEvents lets that handling finish.
            Get<UltraTabPageControl>(this._window, page).Tab.Selected = true;
            Application.DoEvents();
        }

        /// <summary>
        /// 画面のツール ボタンかメニュー項目をクリックします。
        /// </summary>
        private void Click(string item)
        {
            // PerformClick raises Click synchronously. If the handler opens a modal dialog, this
            // call does not return until the dialog closes, which is why such clicks are wrapped
            // in Drive.
            Get<ToolStripItem>(this._window, item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Returns one stored cell value per row, in row order. These are raw values such as floor
        /// numbers, not the displayed text that FormattedValue gives.
        /// </summary>
        private static object[] Cells(AbstractGridView view, string key)
        {
            return ((DataGridView)view.Grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[key].Value).ToArray();
        }

        /// <summary>
        /// 処理の中で順に開くモーダルのフォームを、手順ごとに 1 つずつ扱います。
        /// 手順は一番手前のフォームを受け取り、扱ったら true を返します（次の画面を開く操作は BeginInvoke で後から行います）。
        /// </summary>
        private static void Drive(Action show, params Func<Form, bool>[] steps)
        {
            // Index of the step still waiting. It only moves on when that step returns true.
            var next = 0;
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
            // message loop that show() enters. Disposing the timer when show returns stops it.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms lists forms in the order they opened, so the last visible modal
                    // form is the dialog in front. The main window and its owner are not modal and
                    // are never picked.
                    var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    // A step that returns false has not found its form yet and is tried again on
                    // the next tick, 50 ms later.
                    if (top != null && next < steps.Length && steps[next](top))
                    {
                        next++;
                    }
                };
                timer.Start();
                // Runs inside the using block so the timer is alive for as long as show blocks.
                show();
            }
        }

        /// <summary>
        /// メッセージ ボックスなら文字列を読み（"タイトル|本文"）、指定したボタンで閉じます。
        /// </summary>
        private static bool Box(Form form, DialogResult answer, List<string> shown)
        {
            // Only the message box form has this private field. Any other form returns false, so
            // the step keeps waiting for a message box.
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null)
            {
                return false;
            }

            // A null list means the caller only wants the box answered. Otherwise the text is
            // recorded as the title and the text joined by "|".
            shown?.Add(form.Text + "|" + field.GetValue(form));
            // Setting DialogResult on a modal form closes it and ends its loop.
            form.DialogResult = answer;
            return true;
        }

        [Fact]
        public void OpenedFile_ShowsItsUnitsAndZoneNamesInTheGrids()
        {
            var window = this.Open();

            // No asterisk follows the file name because nothing has been edited yet.
            Assert.Equal("building.tsc - Data Input Main", window.Text);
            var outdoor = Get<OutdoorGridView>(window, "OutdoorGridView");
            Assert.Equal(new object[] { "MMY-MAP0804" }, Cells(outdoor, "ModelName"));
            Assert.Equal(new object[] { 2 }, Cells(outdoor, "LineAddress"));

            var indoor = Get<IndoorGridView>(window, "IndoorGridView");
            Assert.Equal(new object[] { "Room1", "Room2" }, Cells(indoor, "UnitName"));
            Assert.Equal(new object[] { "MMU-AP0284", "MMU-AP0564" }, Cells(indoor, "ModelName"));
            Assert.Equal(new object[] { 1, 2 }, Cells(indoor, "FloorNo"));
            // The stored floor numbers 1 and 2 are displayed as the names of floors 1 and 2.
            Assert.Equal(new object[] { "1F", "2F" }, ((DataGridView)indoor.Grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FloorNo"].FormattedValue));

            // ゾーン名称は、そのタブを開いたときに表示する（既定はフロア）
            this.SelectTab("ZoneTabPage");
            // The zone name grid lists the floors first.
            Assert.Equal(new object[] { "1F", "2F" }, Cells(Get<ZoneNameGridView>(window, "ZoneNameGridView"), "Name"));
        }

        [Fact]
        public void RowOperations_ChangeTheSettingsAndAreSaved()
        {
            var window = this.Open();
            var indoor = Get<IndoorGridView>(window, "IndoorGridView");
            this.SelectTab("IndoorTabPage");
            // The current cell picks the row that Copy and Up act on, here row 0, Room1.
            indoor.Grid.CurrentCell = ((DataGridView)indoor.Grid).Rows[0].Cells["UnitName"];

            // Room1 をコピーし（すぐ後ろに新しい機器No 3 で入る）、コピーを上へ移し、新規の室内機を最後に加える
            this.Click("tsbIndoorCopy");
            this.Click("IndoorUpToolStripButton");
            this.Click("tsbIndoorNew");
            // Trace: copying gives Nos [1, 3, 2], moving the copy up gives [3, 1, 2], and adding a
            // new unit appends No 4. The new unit's name is empty.
            Assert.Equal(new[] { 3, 1, 2, 4 }, window.Settings.GetIndoors().Select(i => i.No));
            Assert.Equal(new[] { "Room1", "Room1", "Room2", "" }, window.Settings.GetIndoors().Select(i => i.UnitName));
            // The system's indoor unit count follows the four rows.
            Assert.Equal(4, window.Settings.SystemSetting.IndoorUnitCount);

            this.SelectTab("OutdoorTabPage");
            var outdoor = Get<OutdoorGridView>(window, "OutdoorGridView");
            outdoor.Grid.CurrentCell = ((DataGridView)outdoor.Grid).Rows[0].Cells["LineAddress"];
            this.Click("tsbOutdoorCopy");
            Assert.Equal(new[] { "MMY-MAP0804", "MMY-MAP0804" }, window.Settings.OutdoorSettings.Select(o => o.ModelName));
            // The asterisk after the file name marks unsaved edits.
            Assert.Equal("building.tsc* - Data Input Main", window.Text);

            // 編集したので、上書きしてよいかを確かめてから保存する
            var shown = new List<string>();
            // The only dialog here is the overwrite question, and OK lets the save go ahead.
            Drive(() => this.Click("tsbSave"), f => Box(f, DialogResult.OK, shown));
            Assert.Equal(new[] { "building.tsc* - Data Input Main|Overwrite building.tsc?" }, shown);
            // Saving clears the asterisk.
            Assert.Equal("building.tsc - Data Input Main", window.Text);
            var saved = new SettingManager().Read(this._path);
            // The file keeps the grid's order and the Nos as they were; nothing is renumbered on
            // saving.
            Assert.Equal(new[] { 3, 1, 2, 4 }, saved.GetIndoors().Select(i => i.No));
            Assert.Equal(2, saved.OutdoorSettings.Count);

            // 保存できない（ファイルの場所がフォルダーになった）まま閉じて「はい」と答えると、誤りを見せて画面と編集を残す
            this.Click("tsbIndoorNew");
            // Once the file's path is a folder, writing the settings there fails.
            File.Delete(this._path);
            Directory.CreateDirectory(this._path);
            shown.Clear();
            // The first box is the save-before-closing question, answered Yes. The second box
            // reports the failed save and is closed with OK. After that the window stays open and
            // stays marked as edited.
            Drive(window.Close, f => Box(f, DialogResult.Yes, shown), f => Box(f, DialogResult.OK, shown));
            Assert.Equal(2, shown.Count);
            Assert.False(window.IsDisposed);
            Assert.Equal("building.tsc* - Data Input Main", window.Text);
        }

        [Fact]
        public void BadCell_IsCaughtByItsCheckerBeforeOutputAndNothingIsOutput()
        {
            var window = this.Open();
            var indoor = Get<IndoorGridView>(window, "IndoorGridView");
            this.SelectTab("IndoorTabPage");

            // 2 台目の室内機の親機No に、どの室内機の機器No でもない値を入力して確定し、出力する
            var grid = (DataGridView)indoor.Grid;
            // Row 1 is Room2.
            grid.CurrentCell = grid.Rows[1].Cells["ParentID"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "9";
            // Ending the edit commits the typed text to the cell, and the next assertion shows the
            // cell writes straight through to window.Settings.
            grid.EndEdit();
            Application.DoEvents();
            Assert.Equal(9, window.Settings.GetIndoors()[1].ParentID);

            // 上書きの確認に OK、出力先のフォルダー（設定ファイルのフォルダー）の選択に OK と答えると、
            // 出力の前の CheckTouchScreen で室内機の検査（IndoorChecker）が 2 台目の親機No のセルを捕まえる
            var shown = new List<string>();
            // The three steps answer, in order, the overwrite question, the folder chooser and the
            // error box.
            Drive(
                () => this.Click("tsbOutput"),
                f => Box(f, DialogResult.OK, shown),
                f =>
                {
                    // The folder chooser is recognised by the tree it contains; any other form
                    // waits.
                    if (!All(f).OfType<TreeView>().Any())
                    {
                        return false;
                    }

                    f.DialogResult = DialogResult.OK;
                    return true;
                },
                f => Box(f, DialogResult.OK, shown));

            // The second title has no asterisk because the file was already saved before the check
            // ran.
            Assert.Equal(
                new[]
                {
                    "building.tsc* - Data Input Main|Overwrite building.tsc?",
                    "building.tsc - Data Input Main|There is no parent indoor unit with the parent ID 9.",
                },
                shown);
            // Only the settings file is in the folder, so the output wrote nothing.
            Assert.Equal(new[] { this._path }, Directory.GetFiles(this._folder));
            // The check moves the current cell to the failing cell, row 1 in the ParentID column.
            Assert.Equal(new[] { 1, grid.Columns["ParentID"].Index }, new[] { grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex });
        }

        [Fact]
        public void ZoneTree_ShowsTheUnitsUnderTheirZonesAndIsSavedAsText()
        {
            var window = this.Open();
            // The tree text goes into the temporary folder so that Dispose removes it.
            string treePath = Path.Combine(this._folder, "tree.txt");
            var shown = new List<string>();
            string[] floors = null;

            Drive(
                // ツリー表示のメニューとボタンはどのシステムでも隠れている（InitializeSystemTypeVisible の HideTreeDisplay）ので、その処理を直接呼ぶ
                () => this._window.GetType().GetMethod("TreeDisplayToolStripButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this._window, new object[] { null, EventArgs.Empty }),
                f =>
                {
                    // ツリー画面: フロアを読み、ファイル/保存を選ぶ
                    if (!(f is ZoneNameDialog dialog))
                    {
                        return false;
                    }

                    // The top-level nodes are the floors.
                    floors = Get<TreeView>(dialog, "ZoneNameTreeView").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    // The click is queued so that this step can return true and the step counter
                    // can advance before the save dialog's modal loop starts. Called directly, the
                    // click would block inside the timer tick.
                    dialog.BeginInvoke((Action)(() => Get<ToolStripItem>(dialog, "FileSaveToolStripMenuItem").PerformClick()));
                    return true;
                },
                f =>
                {
                    // 保存ダイアログ: ファイル名を入れて保存
                    var controls = All(f).ToList();
                    // The save dialog is recognised by a button reading "Save" once the mnemonic
                    // ampersand is removed.
                    var save = controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Save");
                    if (save == null)
                    {
                        return false;
                    }

                    // The editable drop-down is the file name box.
                    controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = treePath;
                    f.BeginInvoke((Action)save.PerformClick);
                    return true;
                },
                f => Box(f, DialogResult.OK, shown),
                f =>
                {
                    // ツリー画面を閉じる（隠して次に使う）
                    if (!(f is ZoneNameDialog dialog))
                    {
                        return false;
                    }

                    // Exit is queued for the same reason as the save click above.
                    dialog.BeginInvoke((Action)(() => Get<ToolStripItem>(dialog, "FileExitToolStripMenuItem").PerformClick()));
                    return true;
                });

            Assert.Equal(new[] { "1F", "2F" }, floors);
            Assert.Equal(new[] { "Zone name|The file has been saved." }, shown);
            // Each level is indented four characters further. A "|" is kept where more siblings
            // follow below. 2F is the last floor, so the lines under it use spaces. Each room sits
            // under its floor, tenant and area numbers.
            Assert.Equal(
                new[]
                {
                    "+---1F",
                    "|   +---Shop",
                    "|       +---East",
                    "|           +---Room1",
                    "+---2F",
                    "    +---Shop",
                    "        +---East",
                    "            +---Room2",
                },
                File.ReadAllLines(treePath));
        }

        [Fact]
        public void LevelNames_AreSetInTheDialogAndNameTheZoneColumns()
        {
            var window = this.Open();
            var enabled = new List<bool>();

            // 階層名称設定で 1～3 のレベルに名称を入力して OK
            Drive(
                () => this.Click("OperationLevelToolStripMenuItem"),
                f =>
                {
                    // Waits until the level dialog is in front.
                    if (!(f is LevelSettingDialog dialog))
                    {
                        return false;
                    }

                    var names = new[] { "Wing", "Shop", "Room" };
                    for (int i = 0; i < names.Length; i++)
                    {
                        // Reads the boxes txtZone1Name, txtZone2Name and txtZone3Name as i goes
                        // from 0 to 2.
                        var box = Get<TextBox>(dialog, "txtZone" + (i + 1) + "Name");
                        // Enabled is recorded before typing so the test can show that all three
                        // levels can be edited.
                        enabled.Add(box.Enabled);
                        box.Text = names[i];
                    }

                    dialog.BeginInvoke((Action)Get<Button>(dialog, "btnOK").PerformClick);
                    return true;
                });

            Assert.Equal(new[] { true, true, true }, enabled);
            var indoor = (DataGridView)Get<IndoorGridView>(window, "IndoorGridView").Grid;
            // The three zone columns of the indoor grid take the level names as their headers.
            Assert.Equal(new[] { "Wing", "Shop", "Room" }, new[] { "FloorNo", "TenantNo", "AreaNo" }.Select(k => indoor.Columns[k].HeaderText));
            // The overwrite question is answered OK without recording it.
            Drive(() => this.Click("tsbSave"), f => Box(f, DialogResult.OK, null));
            var saved = new SettingManager().Read(this._path).LevelSetting.Levels.Take(3);
            // The first three saved levels hold the typed names, and each is marked in use.
            Assert.Equal(new[] { "Wing|True", "Shop|True", "Room|True" }, saved.Select(l => l.Name + "|" + l.Use));
        }

        [Fact]
        public void MailSetting_IsTakenInTheDialog_SavedAndOutput()
        {
            var window = this.Open();
            // Path of the project parameter file in the user's local application data. The output
            // also writes this file, so its bytes are kept for restoring.
            string project = Path.Combine(AppUtility.GetLocalUsersAppDataPath(), VALRIVIA.Framework.Util.AppUtils.GetAppSetting("ProjectEntity"));
            // Null means the file did not exist before, and it is deleted again afterwards.
            byte[] saved = File.Exists(project) ? File.ReadAllBytes(project) : null;

            // 操作メニューのメール設定で送信メールサーバーと宛先・件名・本文を入力して OK
            Assert.True(Get<ToolStripItem>(window, "OperationMailToolStripMenuItem").Available);
            Drive(
                () => this.Click("OperationMailToolStripMenuItem"),
                f =>
                {
                    if (!(f is MailSettingDialog dialog))
                    {
                        return false;
                    }

                    Get<Control>(dialog, "SmtpIpAddressTextBox").Text = "192.168.1.25";
                    Get<Control>(dialog, "AddressTextBox").Text = "ops@example.com";
                    Get<Control>(dialog, "SubjectTextBox").Text = "Alarm";
                    Get<Control>(dialog, "BodyTextBox").Text = "Unit stopped";
                    // OK is queued so the step returns before the dialog closes.
                    dialog.BeginInvoke((Action)Get<Button>(dialog, "OKActionButton").PerformClick);
                    return true;
                });

            // 出力（上書きの確認、出力先のフォルダー、完了の確認に OK）で設定ファイルを保存し、MAIL.DEF を書く（出力はパラメーターも保存するので元に戻す）
            Drive(
                () => this.Click("tsbOutput"),
                f => Box(f, DialogResult.OK, null),
                f => Answer(f, All(f).OfType<TreeView>().Any()),
                f => Answer(f, f is CheckDialog));
            // Puts the project parameter file back the way it was before the output wrote it.
            if (saved == null)
            {
                File.Delete(project);
            }
            else
            {
                File.WriteAllBytes(project, saved);
            }

            // The port was never entered in the dialog, yet it is expected to be 25.
            var mail = new SettingManager().Read(this._path).MailSetting;
            Assert.Equal("192.168.1.25:25 ops@example.com Alarm Unit stopped", $"{mail.SmtpServer.IPAddress}:{mail.SmtpServer.PortNumber} {mail.Address} {mail.Subject} {mail.Body}");
            // MAIL.DEF is written to the output folder, which is the settings file's folder, with
            // one key per line under the [MAIL] section.
            Assert.Equal(new[] { "[MAIL]", "SMTP_ADDRESS=192.168.1.25", "SMTP_PORT=25", "ADDRESS=ops@example.com", "SUBJECT=Alarm", "BODY=Unit stopped" }, File.ReadAllLines(Path.Combine(this._folder, "MAIL.DEF")));
        }

        [Fact]
        public void IndoorZoneCell_StoresTheChosenNameAlsoOneAddedInTheSession()
        {
            var window = this.Open();

            // ゾーン名称のタブでフロアを 1 つ加えて名称を入力する
            this.SelectTab("ZoneTabPage");
            // The new floor row comes after 1F and 2F, so it is row index 2, on the floor list the
            // tab shows first.
            this.Click("tsbZoneNameNew");
            var zone = (DataGridView)Get<ZoneNameGridView>(window, "ZoneNameGridView").Grid;
            zone.CurrentCell = zone.Rows[2].Cells["Name"];
            zone.BeginEdit(true);
            zone.EditingControl.Text = "3F";
            zone.EndEdit();

            // 室内機のタブで 1 台目のフロアのドロップダウンから加えた名称を選ぶ
            this.SelectTab("IndoorTabPage");
            var grid = (DataGridView)Get<IndoorGridView>(window, "IndoorGridView").Grid;
            grid.CurrentCell = grid.Rows[0].Cells["FloorNo"];
            grid.BeginEdit(true);
            // The editing control of a zone cell is a combo box listing the zone names, including
            // one added during this session.
            var combo = (ComboBox)grid.EditingControl;
            // FindStringExact returns the item's index, or -1 when the name is not listed.
            combo.SelectedIndex = combo.FindStringExact("3F");
            // EndEdit returns true when the chosen value was committed.
            Assert.True(grid.EndEdit());
            Assert.Equal(new object[] { "3F", "2F" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FloorNo"].FormattedValue));

            Drive(() => this.Click("tsbSave"), f => Box(f, DialogResult.OK, null));
            // The new floor's number, 3, is what gets stored for the first unit.
            Assert.Equal(new[] { 3, 2 }, new SettingManager().Read(this._path).GetIndoors().Select(i => i.FloorNo));
        }

        [Fact]
        public void IndoorChecker_RefusesTheSameAddressTwiceOnALineAndAChildWithoutItsParent()
        {
            // No window is opened. The checker is run again after each change to these units.
            var settings = NewSettings();
            var indoors = settings.GetIndoors();
            var parameter = NewParameter(settings);

            // 画面の Startup と CheckAndRenumber と同じく、グリッドに設定を表示してから検査する
            Func<InadequateInputGridException> check = () =>
            {
                // A new grid is built for each check. Initialize gets a null first argument, and
                // SetValue fills the rows from the settings.
                using (var view = new IndoorGridView())
                {
                    view.Initialize(null, parameter, settings);
                    view.SetValue();
                    // Record.Exception returns whatever was thrown, or null. The as cast also
                    // yields null for exceptions of any other type.
                    return Record.Exception(() => new IndoorChecker(view, settings, parameter.EquipmentEntity).InputCheck()) as InadequateInputGridException;
                }
            };
            Assert.Null(check());

            // 同じインターフェースの同じ回路アドレスに同じ形名番号の室内機を置くことはできない（回路アドレスが違えばよい）
            indoors[1].ModelNo = 1;
            // With ModelNo 1, Room2 repeats Room1's model number on interface 1, line address 2,
            // so the error points at row 1, column 4.
            var error = check();
            Assert.Equal(MessageID.M235, error.MessageID);
            Assert.Equal(new[] { 1, 4 }, new[] { error.Row, error.Column });
            // Moving Room2 to line address 3 clears that error.
            indoors[1].LineAddress = 3;
            Assert.Null(check());

            // 子機の親機No は、ある親機の機器No を指さなければならない
            indoors[1].ParentID = 9;
            // ParentID 9 matches no unit, and the error points at row 1, column 2 with 9 in its
            // message.
            error = check();
            Assert.Contains("9", error.Message);
            Assert.Equal(new[] { 1, 2 }, new[] { error.Row, error.Column });
            // Pointing the parent at Room1's ModelID passes the check.
            indoors[1].ParentID = indoors[0].ModelID;
            Assert.Null(check());
        }

        /// <summary>
        /// 求めるフォームなら [OK] で閉じます。
        /// </summary>
        private static bool Answer(Form form, bool wanted)
        {
            // A form that is not the wanted one is left open, and returning false keeps the step
            // waiting.
            if (wanted)
            {
                form.DialogResult = DialogResult.OK;
            }

            return wanted;
        }

        /// <summary>
        /// Lazily yields every descendant control depth-first, each parent before its children, but
        /// not the control itself.
        /// </summary>
        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var inner in All(child))
                {
                    yield return inner;
                }
            }
        }
    }
}
