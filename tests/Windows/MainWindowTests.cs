/*
 * Tests the main window and the tools it opens — history list, recent-file menu, language and
 * frequency menus, Excel template export and import, new-file editing and output, data conversion,
 * the model editor and the engineer file editor — using settings files and history the tests
 * create. Every test opens MainWindow through Open inside a Responder, whose timer answers message
 * boxes, fills file dialogs from its Files queue and hands other modal windows to OnForm; Close
 * then answers the exit confirmation so the window disposes and saves its parameters. The
 * constructor snapshots the project parameter file, the model list and the model folder's file
 * list and points PositionManager at a temporary file; Dispose puts all of these back and resets
 * language and country.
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
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.UI.Forms.Control;
using VALRIVIA.Framework.Util;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// メイン画面（MainWindow）とそこから開くツールのウィンドウを、テストが作る設定ファイルと履歴で確かめます。
    /// メッセージボックスとファイル ダイアログ（Mono の実装）にはタイマーで答えます。メッセージは英語です。
    /// 終了時に保存されるパラメーターと、モデルエディターが書き換える機種リストは、テストの後に元に戻します。ウィンドウの位置はテストのファイルに保存します。
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per test instance holds the settings files, templates and outputs,
        /// so tests never share files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-main-" + Guid.NewGuid().ToString("N"));
        private readonly string _language = Language.Current;
        private readonly CountryTypes _country = Country.Current;
        /// <summary>
        /// The project parameter file that MainWindow writes on exit; the history deletion test
        /// reads it back after closing.
        /// </summary>
        private readonly string _projectPath = Path.Combine(AppUtility.GetLocalUsersAppDataPath(), AppUtils.GetAppSetting("ProjectEntity"));
        /// <summary>
        /// Null when no parameter file existed, which tells Dispose to delete the file instead of
        /// rewriting it.
        /// </summary>
        private readonly byte[] _savedProject;
        private readonly string _modelPath = FileUtility.GetAppSettingPath("Model");
        /// <summary>
        /// The model list's bytes, written back in Dispose because the model editor test overwrites
        /// the file.
        /// </summary>
        private readonly byte[] _model;
        /// <summary>
        /// The model folder's file list before the test, so Dispose can delete the backups the
        /// model editor adds there.
        /// </summary>
        private readonly string[] _modelFolderFiles;
        private readonly string _positionPath = Path.Combine(Path.GetTempPath(), "midarel-main-" + Guid.NewGuid().ToString("N") + ".setting");

        public MainWindowTests()
        {
            Directory.CreateDirectory(this._folder);
            Language.Current = "en";
            // Country.SetOther is used here, while Dispose restores the captured value through
            // Country.Current.
            Country.SetOther();
            // Read before any test runs, because closing a MainWindow saves parameters over this
            // file.
            this._savedProject = File.Exists(this._projectPath) ? File.ReadAllBytes(this._projectPath) : null;
            this._model = File.ReadAllBytes(this._modelPath);
            this._modelFolderFiles = Directory.GetFiles(Path.GetDirectoryName(this._modelPath));
            // The windows opened here keep their positions in a file of the test's own.
            PositionManager.SetDefaultPath(this._positionPath);
        }

        public void Dispose()
        {
            // Without a prior file, whatever the test saved is removed so the next run starts with
            // no parameter file.
            if (this._savedProject == null)
            {
                FileUtility.SafeFileDelete(this._projectPath);
            }
            else
            {
                File.WriteAllBytes(this._projectPath, this._savedProject);
            }
            File.WriteAllBytes(this._modelPath, this._model);
            // Removes files added during the test, such as the dated model_backup_ file and
            // model_backup_current.xml.
            foreach (string path in Directory.GetFiles(Path.GetDirectoryName(this._modelPath)).Except(this._modelFolderFiles))
            {
                File.Delete(path);
            }
            Directory.Delete(this._folder, true);
            // Points PositionManager back at the entry assembly's location plus ".setting", then
            // deletes the test's own position file.
            PositionManager.SetDefaultPath(AppUtils.GetEntryAssembly().Location + ".setting");
            File.Delete(this._positionPath);
            Language.Current = this._language;
            Country.Current = this._country;
        }

        [Fact]
        public void MainWindow_ListsTheHistoryNewestFirst_AndBuildsItsToolMenusFromTheData()
        {
            string older = this.WriteSettings("older.tsc");
            string newer = this.WriteSettings("newer.tsc");
            // History entries are added oldest first, so newer.tsc is the newest entry.
            var parameter = NewParameter(older, newer);
            // 他の仕向地の履歴は開けないので表示しない
            parameter.ProjectEntity.HistoryCollection.AddFileHistory(Path.Combine(this._folder, "japan.tsc"), new Settings(SystemTypes.TouchScreen128) { SystemModelNo = 1, CountryType = CountryTypes.Japan });

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                var grid = (DataGridView)Find<HistoryGridView>(window, "HistoryGridView").Grid;
                // The grid lists file names newest first.
                Assert.Equal(new[] { "newer.tsc", "older.tsc" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["FileName"].Value));
                // Recent-file menu items are numbered from 1 with an access key, newest first, for
                // example "&1 " followed by the newer file's full path.
                Assert.Equal(new[] { "&1 " + newer, "&2 " + older }, Texts(Item(window, "FileRecentUseToolStripMenuItem")));

                // 取込とテンプレートは、仕向地で取込ができるシステムのうち取込メニューのある機種
                string[] imports = { "Touch Screen Controller 128", "Compliant Manager G3", "BACnet (BACnet GW-1)", "BACnet (BNIF-1)" };
                Assert.Equal(imports, Texts(Item(window, "ToolImportToolStripMenuItem")));
                // The template menu adds a separator (empty text) and the model list and capacity
                // list items after the import systems.
                Assert.Equal(imports.Concat(new[] { "", "model list", "capacity list" }), Texts(Item(window, "ToolTemplateToolStripMenuItem")));
                // Both tools must be available for the country and data set up by this test.
                Assert.True(Item(window, "ToolDataConvertToolStripMenuItem").Available);
                Assert.True(Item(window, "ToolUsbDownloadStripMenuItem").Available);
                // The English item is checked because NewParameter stores "en" as the language.
                Assert.True(Item(window, "ToolLanguageEnglishToolStripMenuItem").Checked);

                // Every test ends through Close, which answers the exit confirmation and checks
                // the window was disposed.
                Close(window, responder);
            }
        }

        [Fact]
        public void HistoryEntry_OpensItsSettingsFile_AndAMovedFileIsReported()
        {
            string first = this.WriteSettings("first.tsc");
            string second = this.WriteSettings("second.tsc");
            string moved = Path.Combine(this._folder, "moved.tsc");
            // History order is moved, first, second (oldest first), so the newest-first menu lists
            // second, first, moved and index 2 is the moved file.
            var parameter = NewParameter(moved, first, second);

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                // 最近使ったファイルの 3 番目は移動したファイル
                Item(window, "FileRecentUseToolStripMenuItem").DropDownItems[2].PerformClick();
                // moved.tsc was never written, so opening it only reports that the file is
                // missing.
                Assert.Equal(new[] { "The file is not found. It may have been moved or deleted." }, responder.Messages);
                // No editor window was opened for the missing file.
                Assert.Empty(window.OwnedForms.OfType<SystemConfigurationWindow>());

                // 一覧の 2 行目 (first.tsc) のダブルクリックで開き、その履歴がいちばん新しくなる
                var grid = (DataGridView)Find<HistoryGridView>(window, "HistoryGridView").Grid;
                // OnCellDoubleClick is protected, so it is called by reflection; row 1 of the
                // newest-first grid is first.tsc.
                Invoke(grid, typeof(DataGridView), "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 1));
                // Pumping lets the editor window that the double click opens finish showing.
                Pump();
                var editor = window.OwnedForms.OfType<SystemConfigurationWindow>().Single();
                Assert.Equal(first, editor.FilePath);
                Assert.Equal(SystemTypes.TouchScreen128, editor.Settings.SystemType);
                // Opening first.tsc moves it to the end of the oldest-first history, making it the
                // newest entry.
                Assert.Equal(new[] { moved, second, first }, parameter.ProjectEntity.HistoryCollection.Select(h => h.FilePath));
                // The editor is closed before the main window so the exit answer is not taken by
                // the editor.
                editor.Close();

                Close(window, responder);
            }
        }

        [Fact]
        public void HistoryDelete_RemovesTheSelectedEntryOrAll_OnlyAfterConfirming()
        {
            string a = this.WriteSettings("a.tsc");
            string b = this.WriteSettings("b.tsc");
            var parameter = NewParameter(a, b);

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                var grid = (DataGridView)Find<HistoryGridView>(window, "HistoryGridView").Grid;
                // Row 1 of the newest-first grid is a.tsc, the older file.
                grid.Rows[1].Selected = true;

                // Delete キーで選択している履歴 (a.tsc) を削除する。取り消せば残る
                responder.Answers.Enqueue(DialogResult.Cancel);
                Invoke(grid, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // Both entries remain after the cancelled confirmation.
                Assert.Equal(2, parameter.ProjectEntity.HistoryCollection.Count);
                // Row 1 is selected again before the second Delete key.
                grid.Rows[1].Selected = true;
                Invoke(grid, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // Both Delete keys showed the same confirmation text.
                Assert.Equal(new[] { "Delete?", "Delete?" }, responder.Messages);
                // Only b.tsc is left after the confirmed delete.
                Assert.Equal(new[] { b }, parameter.ProjectEntity.HistoryCollection.Select(h => h.FilePath));
                // The recent-file menu follows the history and now has a single item.
                Assert.Equal(new[] { "&1 " + b }, Texts(Item(window, "FileRecentUseToolStripMenuItem")));

                Item(window, "ToolHistoryDeleteAllToolStripMenuItem").PerformClick();
                // Delete-all empties both the history and the grid.
                Assert.Empty(parameter.ProjectEntity.HistoryCollection);
                Assert.Equal(0, grid.Rows.Count);
                // With no history the recent-file menu is disabled.
                Assert.False(Item(window, "FileRecentUseToolStripMenuItem").Enabled);

                Close(window, responder);
            }

            // 終了時に、削除した後の履歴が保存される
            Assert.Empty(new ParameterManager().Read().ProjectEntity.HistoryCollection);
        }

        [Fact]
        public void Language_IsKeptForTheNextStart_AndTheUserIsToldSo()
        {
            var parameter = NewParameter();

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                Item(window, "ToolLanguageJapaneseToolStripMenuItem").PerformClick();
                // The choice is stored in ProjectEntity.Language, which is saved on exit and used
                // at the next start.
                Assert.Equal("ja", parameter.ProjectEntity.Language);
                Assert.True(Item(window, "ToolLanguageJapaneseToolStripMenuItem").Checked);
                Assert.False(Item(window, "ToolLanguageEnglishToolStripMenuItem").Checked);
                // Switching to Japanese shows one notice that the change applies from the next
                // start.
                Assert.Equal(new[] { "The new display language takes effect the next time the program starts." }, responder.Messages);
                // 今の言語に戻すときは知らせない
                Item(window, "ToolLanguageEnglishToolStripMenuItem").PerformClick();
                // Still a single message: switching back to the running language showed nothing
                // new.
                Assert.Single(responder.Messages);

                Close(window, responder);
            }
        }

        [Fact]
        public void ExcelImport_OpensTheSettingsOfTheFilledTemplate_AndAnEmptyOneIsReported()
        {
            string sheet = Path.Combine(this._folder, "input.xls");
            var parameter = NewParameter();

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                // 入力テンプレートを出力して、そのまま取り込む
                responder.Files.Enqueue(sheet);
                Item(window, "ToolTemplateToolStripMenuItem").DropDownItems[0].PerformClick();
                responder.Files.Enqueue(sheet);
                Item(window, "ToolImportToolStripMenuItem").DropDownItems[0].PerformClick();
                // The export reports output, then the import refuses the untouched template
                // because its building name is empty.
                Assert.Equal(new[] { "The file has been output.", "Building name is not entered." }, responder.Messages);
                // No editor window opens for the refused import.
                Assert.Empty(window.OwnedForms.OfType<SystemConfigurationWindow>());

                // 建物名と室内機 1 台を書き込んだテンプレートは、その設定で開く（ファイルがないので履歴には加えない）
                using (IExcelController excel = ExcelControllerFactory.GetController())
                {
                    excel.Load(sheet);
                    // The "Address" sheet holds the building name and the unit rows.
                    excel.Sheet = "Address";
                    // SetValue takes the column first, then the row: column 1, row 2 holds the
                    // building name.
                    excel.SetValue(1, 2, "Tower A");
                    // One row of 16 cells with the outdoor unit, its model, the indoor unit "Hall"
                    // and its model, addresses and location fields.
                    object[] row = { 1, "OU-2", "MMY-AP1604", "Hall", "MMU-AP0564", 2, 3, 1, 0, 0, "2F", "Lobby", "South", null, null, "3-2" };
                    for (int column = 0; column < row.Length; column++)
                    {
                        // The unit row is written at row 5, the first unit row of the template.
                        excel.SetValue(column, 5, row[column]);
                    }
                    // Saved before importing so the import reads the filled values.
                    excel.Save(sheet);
                }
                responder.Files.Enqueue(sheet);
                Item(window, "ToolImportToolStripMenuItem").DropDownItems[0].PerformClick();
                var editor = window.OwnedForms.OfType<SystemConfigurationWindow>().Single();
                // The editor opens with the imported building name and the single indoor unit from
                // the sheet.
                Assert.Equal("Tower A", editor.Settings.SystemSetting.BuildingName);
                Assert.Equal(new[] { "Hall" }, editor.Settings.GetIndoors().Select(i => i.UnitName));
                // The imported settings have no file path, so nothing is added to the history.
                Assert.Equal(string.Empty, editor.FilePath);
                Assert.Empty(parameter.ProjectEntity.HistoryCollection);
                editor.Close();

                Close(window, responder);
            }
        }

        [Theory]
        [InlineData("Compliant Manager G3", "building.cmp", "CMOUTDOOR.DEF", "[OUTDOOR]|;SERIAL,INTERFACE,LINE,MODEL|1,1,1,MMY-MAP0804|2,2,3,MMY-AP1604")]
        [InlineData("BACnet (BACnet GW-1)", "building.bgw", "EXCHANGE.TXT", "#GATEWAY\t192.168.1.11|#SERIAL\tINTERFACE\tLINE\tNAME\tOUTDOOR|0\t1\t1\tOffice 1\tMMY-MAP0804|0\t1\t1\tOffice 2\tMMY-MAP0804|0\t2\t3\tHall\tMMY-AP1604|#END")]
        public void ExcelImport_OfEachSystem_OpensTheUnitsOfItsSheet_AndOutputsThem(string system, string file, string output, string lines)
        {
            string sheet = Path.Combine(this._folder, "input.xls");
            // Three indoor units on two outdoor units: OU-1 holds Office 1 and Office 2, OU-2
            // holds Hall.
            object[][] rows =
            {
                new object[] { 1, "OU-1", "MMY-MAP0804", "Office 1", "MMU-AP0284", 1, null, 1, 1, 0, 0, "1F", "Sales", "North" },
                new object[] { 2, "OU-1", "MMY-MAP0804", "Office 2", "MMD-AP0564", 1, null, 1, 2, 0, 0, "1F", "Sales", "North" },
                new object[] { 3, "OU-2", "MMY-AP1604", "Hall", "MMU-AP0564", 2, null, 3, 1, 0, 0, "2F", "Lobby", "South" },
            };

            using (var responder = new Responder())
            using (var window = this.Open(NewParameter()))
            {
                // 出力の後のアップロードはしない
                responder.OnForm = form => form.DialogResult = form is CheckDialog ? DialogResult.Cancel : DialogResult.None;
                // そのシステムの入力テンプレートを出力し、建物名と 3 行（室外機 2 台、室内機 3 台）を書き込んで取り込む
                responder.Files.Enqueue(sheet);
                // The template item is chosen by its exact text, so each system exports its own
                // template.
                Item(window, "ToolTemplateToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == system).PerformClick();
                using (IExcelController excel = ExcelControllerFactory.GetController())
                {
                    excel.Load(sheet);
                    excel.Sheet = "Address";
                    excel.SetValue(1, 2, "Tower A");
                    for (int row = 0; row < rows.Length; row++)
                    {
                        for (int column = 0; column < rows[row].Length; column++)
                        {
                            // Unit rows start at sheet row 5 and follow one another, so the three
                            // units take rows 5, 6 and 7.
                            excel.SetValue(column, 5 + row, rows[row][column]);
                        }
                    }
                    excel.Save(sheet);
                }
                responder.Files.Enqueue(sheet);
                Item(window, "ToolImportToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == system).PerformClick();
                var editor = window.OwnedForms.OfType<SystemConfigurationWindow>().Single();
                // All three indoor units are imported in sheet order.
                Assert.Equal(new[] { "Office 1", "Office 2", "Hall" }, editor.Settings.GetIndoors().Select(i => i.UnitName));

                // 表示言語とサーバーのアドレスを入れて出力すると、グリッドで入れた室外機と同じく取り込んだ室外機（CMOUTDOOR.DEF は親機だけ）を書く
                TypeLanguageAndAddresses(editor);
                // The output path chosen in the save dialog; the output file checked below is
                // written into the same folder.
                responder.Files.Enqueue(Path.Combine(this._folder, file));
                // tsbOutput is a private field of the editor, reached by reflection.
                Field<ToolStripItem>(editor, "tsbOutput").PerformClick();
                Pump();
                editor.Close();
                Assert.Equal(new[] { "The file has been output." }, responder.Messages);
                Assert.Equal(lines, string.Join("|", File.ReadAllLines(Path.Combine(this._folder, output))));
                Close(window, responder);
            }
        }

        [Theory]
        [InlineData("Touch Screen Controller 128", "TS-128", "building.tsc", "OUTDOOR.DEF", "1,1,1,1,MMY-MAP0804")]
        [InlineData("Touch Screen Controller 128", "TS2-1", "building.ts2", "building.ts2", "\"ValidatedOutput\": true")]
        [InlineData("Compliant Manager G3", "CM-G3", "building.cmp", "CMOUTDOOR.DEF", "1,1,1,MMY-MAP0804")]
        [InlineData("BACnet", "BACnet GW-1", "building.bgw", "EXCHANGE.TXT", "1\t1\t1\tHall\tMMY-MAP0804")]
        [InlineData("BACnet", "BNIF-1", "building.bnf", "EXCHANGE.TXT", "1\t1\t1\tHall\tMMY-MAP0804")]
        public void NewFile_GetsItsUnitsFromTheGrids_AndIsOutput(string system, string model, string file, string output, string line)
        {
            using (var responder = new Responder())
            using (var window = this.Open(NewParameter()))
            {
                // 新規作成でシステムと機種を選び、型式の選択画面では最初の型式を選ぶ。出力先のフォルダーは保存したフォルダー、出力の後のアップロードはしない
                responder.OnForm = form =>
                {
                    // The system and model are chosen by their exact list texts from the
                    // InlineData.
                    if (form is SystemSelectDialog)
                    {
                        var systems = Find<ComboBox>(form, "SystemComboBox");
                        systems.SelectedIndex = systems.FindStringExact(system);
                        var models = Find<ComboBox>(form, "ModelComboBox");
                        models.SelectedIndex = models.FindStringExact(model);
                        Find<Button>(form, "OKButton").PerformClick();
                    }
                    else if (form is OutdoorModelSelectDialog)
                    {
                        var models = (DataGridView)Find<OutdoorSelectModelGridView>(form, "OutdoorSelectModelGridView").Grid;
                        // The first model row becomes current before OK, which selects that model.
                        models.CurrentCell = models.Rows[0].Cells[0];
                        Find<Button>(form, "OKActionButton").PerformClick();
                    }
                    else if (form is IndoorModelSelectDialog)
                    {
                        // The first capacity item is selected before OK.
                        Find<ListView>(form, "CapacityListView").Items[0].Selected = true;
                        Find<Button>(form, "OKActionButton").PerformClick();
                    }
                    else
                    {
                        // A CheckDialog is cancelled so no upload follows the output; any other
                        // window is accepted with OK.
                        form.DialogResult = form is CheckDialog ? DialogResult.Cancel : DialogResult.OK;
                    }
                };
                // File > New opens the system selection first, which OnForm answers; Pump lets the
                // editor finish opening.
                Item(window, "FileNewToolStripMenuItem").PerformClick();
                Pump();
                var editor = window.OwnedForms.OfType<SystemConfigurationWindow>().Single();

                // 表示言語（選べる機種）、サーバーのアドレス、室外機 1 台、室内機 1 台を、編集画面のグリッドで入れる
                TypeLanguageAndAddresses(editor);
                // The outdoor tab is selected before adding a unit, as a user would.
                Field<UltraTabPageControl>(editor, "OutdoorTabPage").Tab.Selected = true;
                // Adds one empty outdoor row, row 0, which the typing below fills.
                Field<ToolStripItem>(editor, "tsbOutdoorNew").PerformClick();
                var outdoor = (DataGridView)Find<OutdoorGridView>(editor, "OutdoorGridView").Grid;
                Type(outdoor, 0, "LineAddress", "1");
                // Clicking the ModelName cell opens the outdoor model selection, which OnForm
                // answers with the first model.
                Invoke(outdoor, typeof(DataGridView), "OnCellClick", new DataGridViewCellEventArgs(outdoor.Columns["ModelName"].Index, 0));
                Pump();
                Field<UltraTabPageControl>(editor, "IndoorTabPage").Tab.Selected = true;
                Field<ToolStripItem>(editor, "tsbIndoorNew").PerformClick();
                var indoor = (DataGridView)Find<IndoorGridView>(editor, "IndoorGridView").Grid;
                Type(indoor, 0, "LineAddress", "1");
                Type(indoor, 0, "UnitName", "Hall");
                // Line address, unit name and local serial number are typed before the model cell
                // is clicked.
                Type(indoor, 0, "LocalSerialNo", "1");
                // The ModelName click opens the indoor model selection, which OnForm answers with
                // the first capacity.
                Invoke(indoor, typeof(DataGridView), "OnCellClick", new DataGridViewCellEventArgs(indoor.Columns["ModelName"].Index, 0));
                Pump();

                // The save dialog for the output gets the InlineData file name in the test folder.
                responder.Files.Enqueue(Path.Combine(this._folder, file));
                Field<ToolStripItem>(editor, "tsbOutput").PerformClick();
                Pump();

                editor.Close();
                // No message at all: the output passed without a warning or error.
                Assert.Empty(responder.Messages);
                // For TS2-1 the settings file itself is the output, and it contains
                // "\"ValidatedOutput\": true".
                Assert.Contains(line, File.ReadAllText(Path.Combine(this._folder, output)));
                Close(window, responder);
            }
        }

        /// <summary>
        /// 編集画面のグリッドに、表示言語（選べる機種）と各サーバーのアドレスを入れます。
        /// </summary>
        private static void TypeLanguageAndAddresses(SystemConfigurationWindow editor)
        {
            var systemGrid = (DataGridView)Find<SystemGridView>(editor, "SystemGridView").Grid;
            // The display language column is shown only for some systems, so it is typed only when
            // visible.
            if (systemGrid.Columns["DisplayLanguage"].Visible)
            {
                Type(systemGrid, 0, "DisplayLanguage", "en-US");
            }
            var servers = (DataGridView)Find<ServerGridView>(editor, "ServerGridView").Grid;
            // Every server row gets an address, so systems with one or more servers are all
            // covered.
            foreach (DataGridViewRow row in servers.Rows)
            {
                Type(servers, row.Index, "IPAddress", "192.168.1." + (10 + row.Index));
                Type(servers, row.Index, "SubnetMask", "255.255.255.0");
            }
        }

        /// <summary>
        /// グリッドのセルに利用者のように値を入れて確定します。
        /// </summary>
        private static void Type(DataGridView grid, int row, string column, string text)
        {
            // Making the cell current first lets BeginEdit open the editor on that cell.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // BeginEdit(true) starts editing with the content selected; on a cell that cannot be
            // edited EditingControl stays null and the next line throws.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // EndEdit commits the typed text to the cell value as leaving the cell would.
            grid.EndEdit();
            // Pumping runs the handlers that react to the committed value.
            Pump();
        }

        [Fact]
        public void DataConvert_WritesTheFileForTheTargetModel_AndAddsItToTheHistory()
        {
            string source = this.WriteSettings("source.tsc");
            string converted = Path.Combine(this._folder, "converted.ts2");
            var parameter = NewParameter();

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                string[] targets = null;
                responder.OnForm = form =>
                {
                    var combo = Find<ComboBox>(form, "TargetComboBox");
                    // The texts of all targets are kept for the assertion after the window closes.
                    targets = combo.Items.Cast<object>().Select(combo.GetItemText).ToArray();
                    // Index 1 is the second target, Touch Screen Controller 128 (TS2-1).
                    combo.SelectedIndex = 1;
                    Find<TextBox>(form, "SourceFileTextBox").Text = source;
                    Find<TextBox>(form, "DestinationFileTextBox").Text = converted;
                    Find<Button>(form, "ConvertButton").PerformClick();
                    // 変換元にできない機種 (TS2) のファイルは変換しない
                    Find<TextBox>(form, "SourceFileTextBox").Text = converted;
                    Find<TextBox>(form, "DestinationFileTextBox").Text = Path.Combine(this._folder, "again.ts2");
                    Find<Button>(form, "ConvertButton").PerformClick();
                    // Closing the window ends its modal loop, which lets the menu click return.
                    form.Close();
                };
                Item(window, "ToolDataConvertToolStripMenuItem").PerformClick();

                // Two targets are offered, the TS-128 and the TS2-1 models.
                Assert.Equal(new[] { "Touch Screen Controller 128 (TS-128)", "Touch Screen Controller 128 (TS2-1)" }, targets);
                // The first conversion succeeded and the second was refused with the message to
                // choose another file.
                Assert.Equal(new[] { "The file has been output.", "This file cannot be specified. Specify another file." }, responder.Messages);
                // The refused conversion wrote no file.
                Assert.False(File.Exists(Path.Combine(this._folder, "again.ts2")));
                // TS2 は新形式 (JSON) で保存する機種
                Assert.StartsWith("{", File.ReadAllText(converted));
                var settings = new SettingManager().Read(converted);
                Assert.Equal(SystemTypes.TouchScreen128, settings.SystemType);
                // The converted file is read back as a TS-128 system with model number 2.
                Assert.Equal(2, settings.SystemModelNo);
                // Only the converted file was added to the history.
                Assert.Equal(new[] { "&1 " + converted }, Texts(Item(window, "FileRecentUseToolStripMenuItem")));

                Close(window, responder);
            }
        }

        [Fact]
        public void ModelEditor_SavesTheEditedModelList_AfterBackingItUp()
        {
            var parameter = NewParameter();

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                // 読めない機種リストは断り、保存を押しても書き換えない
                File.WriteAllText(this._modelPath, "<?xml version=\"1.0\"?>\n<EquipmentCollection>\n");
                responder.OnForm = form =>
                {
                    // Save is pressed even though the list could not be read.
                    FindItem(Find<MenuStrip>(form, "TopMenuStrip").Items, "FileSaveToolStripMenuItem").PerformClick();
                    form.Close();
                };
                Item(window, "ToolModelEditorToolStripMenuItem").PerformClick();
                // The model list still holds exactly the unreadable text, so the save wrote
                // nothing.
                Assert.Equal("<?xml version=\"1.0\"?>\n<EquipmentCollection>\n", File.ReadAllText(this._modelPath));
                // Messages[1] is the read error; index 0 is the model editor's start notice, which
                // the second run also shows first.
                Assert.StartsWith("The setting file cannot be read.", responder.Messages[1]);
                // The original list is written back and the messages cleared for the second run.
                File.WriteAllBytes(this._modelPath, this._model);
                responder.Messages.Clear();

                string[] tree = null;
                responder.OnForm = form =>
                {
                    var view = Find<TreeView>(form, "ModelTreeView");
                    // Flattens the tree in pre-order: each root followed by all of its
                    // descendants, giving the order asserted below.
                    tree = view.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Descendants(n))).Select(n => n.Text).ToArray();
                    // The first OutdoorCapacity node under the first root, the MMY-MAP0804 node in
                    // the asserted tree.
                    var capacity = Descendants(view.Nodes[0]).First(n => n.Tag is OutdoorCapacity);
                    view.SelectedNode = capacity;
                    // Selecting a node makes the property grid show the same object as the node's
                    // Tag.
                    Assert.Same(capacity.Tag, Find<PropertyGrid>(form, "ModelPropertyGrid").SelectedObject);
                    ((OutdoorCapacity)capacity.Tag).Name = "MMY-EDITED";
                    FindItem(Find<MenuStrip>(form, "TopMenuStrip").Items, "FileSaveToolStripMenuItem").PerformClick();
                    form.Close();
                };
                Item(window, "ToolModelEditorToolStripMenuItem").PerformClick();

                // Two roots, 50Hz Europe and 60Hz Korea, each with outdoor and indoor branches
                // listed in pre-order.
                Assert.Equal(new[] { "50Hz Europe", "Outdoor", "SMMS", "MMY-MAP0804", "MMY-AP1604", "Indoor", "4-way Air Discharge Cassette", "MMU-AP0284", "MMU-AP0564", "Concealed Duct Standard Type", "MMD-AP0564",
                    "60Hz Korea", "Outdoor", "SMMS", "MMY-MAP1006", "Indoor", "4-way Air Discharge Cassette", "MMU-AP0566" }, tree);
                Assert.Equal(new[] { "The model editor will start.", "The model list has been updated." }, responder.Messages);
                // The saved list is read back through the XML serializer; the first capacity of
                // the first outdoor entry carries the edited name.
                var saved = new GenericXmlSerializer<EquipmentCollection>().ReadObject(this._modelPath);
                Assert.Equal("MMY-EDITED", saved.Items[0].Outdoor[0].Capacity[0].Name);
                // 前の機種リストは本日のバックアップに、保存したものは _current に残る
                string folder = Path.GetDirectoryName(this._modelPath);
                // The previous list is backed up under today's date in yyyyMMdd form with the
                // sequence number 001.
                Assert.Equal(this._model, File.ReadAllBytes(Path.Combine(folder, $"model_backup_{DateTime.Now:yyyyMMdd}_001.xml")));
                // model_backup_current.xml holds the same bytes as the list just saved.
                Assert.Equal(File.ReadAllBytes(this._modelPath), File.ReadAllBytes(Path.Combine(folder, "model_backup_current.xml")));

                Close(window, responder);
            }
        }

        [Fact]
        public void FrequencyMenu_ChangesTheModelsANewFileOffers()
        {
            var parameter = NewParameter();

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                // 周波数設定には仕向地の仕向け（CountrySetting.xml）の項目だけがあり、保存した仕向けに印が付く
                Assert.True(Item(window, "ToolFrequencyToolStripMenuItem").Available);
                // Each frequency submenu lists only the customers set up for the current country.
                Assert.Equal(new[] { "&Europe Model" }, Texts(Item(window, "ToolFrequency50HzToolStripMenuItem")));
                Assert.Equal(new[] { "&Koria Model" }, Texts(Item(window, "ToolFrequency60HzToolStripMenuItem")));
                // 50Hz Europe is checked because NewParameter's customer setting for this country
                // is 50 and "Europe".
                Assert.True(Item(window, "ToolFrequency50HzEuropeModelToolStripMenuItem").Checked);
                Item(window, "ToolFrequency60HzKoreaModelToolStripMenuItem").PerformClick();
                Assert.False(Item(window, "ToolFrequency50HzEuropeModelToolStripMenuItem").Checked);
                // Choosing the 60Hz Korea item stores 60 and "Korea" in ProjectEntity.
                Assert.Equal("60 Korea", parameter.ProjectEntity.Frequency + " " + parameter.ProjectEntity.Customer);

                // 新規作成（TS-128）の編集画面で室外機を加え、その型式のセルで開く選択画面には 60Hz Korea の機種が並ぶ
                string[] offered = null;
                responder.OnForm = form =>
                {
                    if (form is SystemSelectDialog)
                    {
                        // The system selection is accepted with its default choices.
                        Find<Button>(form, "OKButton").PerformClick();
                        return;
                    }
                    // Any other window opened is the outdoor model selection, whose offered names
                    // are recorded before closing it.
                    var models = (DataGridView)Find<OutdoorSelectModelGridView>(form, "OutdoorSelectModelGridView").Grid;
                    offered = models.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Name"].Value).ToArray();
                    form.Close();
                };
                Item(window, "FileNewToolStripMenuItem").PerformClick();
                Pump();
                var editor = window.OwnedForms.OfType<SystemConfigurationWindow>().Single();
                Field<UltraTabPageControl>(editor, "OutdoorTabPage").Tab.Selected = true;
                Field<ToolStripItem>(editor, "tsbOutdoorNew").PerformClick();
                var grid = (DataGridView)Find<OutdoorGridView>(editor, "OutdoorGridView").Grid;
                // Clicking the ModelName cell of the new outdoor row opens the model selection
                // that OnForm reads.
                Invoke(grid, typeof(DataGridView), "OnCellClick", new DataGridViewCellEventArgs(grid.Columns["ModelName"].Index, 0));
                // Only the 60Hz Korea outdoor model is offered.
                Assert.Equal(new[] { "MMY-MAP1006" }, offered);
                editor.Close();

                Close(window, responder);
            }
        }

        [Fact]
        public void EngineerFile_SavesOnlyTextThatReadsAsASettingsFile()
        {
            string path = this.WriteSettings("engineer.tsc");
            string original = File.ReadAllText(path);
            var parameter = NewParameter();

            using (var responder = new Responder())
            using (var window = this.Open(parameter))
            {
                string broken = null;
                // The open dialog inside the engineer file window gets the settings file's path.
                responder.Files.Enqueue(path);
                responder.OnForm = form =>
                {
                    var menu = Find<MenuStrip>(form, "TopMenuStrip").Items;
                    FindItem(menu, "FileOpenToolStripMenuItem").PerformClick();
                    var box = Find<TextBox>(form, "FileTextBox");
                    // The text box shows the file exactly as it was written.
                    Assert.Equal(original, box.Text);

                    // 閉じていない要素があれば保存しない
                    box.Text = original.Replace("<Frequency>50</Frequency>", "<Frequency>60</Frequency>").Replace("</Settings>", "</Setting>");
                    FindItem(menu, "FileSaveToolStripMenuItem").PerformClick();
                    // The file is read right after the refused save to show it was left unchanged.
                    broken = File.ReadAllText(path);

                    // The same change with the closing tag intact is a readable settings file and
                    // is saved.
                    box.Text = original.Replace("<Frequency>50</Frequency>", "<Frequency>60</Frequency>");
                    FindItem(menu, "FileSaveToolStripMenuItem").PerformClick();
                    form.Close();
                };
                Item(window, "ToolEngineerFileToolStripMenuItem").PerformClick();

                Assert.Equal(original, broken);
                // Only one message, the read error; the successful save showed none.
                Assert.Single(responder.Messages);
                Assert.StartsWith("The setting file cannot be read. Line ", responder.Messages[0]);
                // Reading the file back gives frequency 60, so the second save wrote the edited
                // text.
                Assert.Equal(60, new SettingManager().Read(path).Frequency);

                Close(window, responder);
            }
        }

        #region Helpers

        /// <summary>
        /// 今の仕向地の機種情報と、指定したファイルの履歴（後ろほど新しい）を持つパラメーターを作ります。
        /// </summary>
        private static Parameter NewParameter(params string[] history)
        {
            // Country Other, language "en" and one customer setting with frequency 50 and customer
            // "Europe", which the frequency test expects to be checked.
            var parameter = new Parameter
            {
                ProjectEntity = new ProjectEntity { Country = CountryTypes.Other, Language = "en", CustomerSettings = { new CountryCustomerEntity { Country = CountryTypes.Other, Frequency = 50, Customer = "Europe" } } },
                SystemModelNameEntity = new CorrespondenceModelManager().Read().GetSystemModelNameEntity(),
                BaseSheetSetting = new SheetSettingManager().GetSheetSetting(),
            };
            // Entries are added in argument order, so the last path becomes the newest history
            // entry.
            foreach (string path in history)
            {
                // Each history entry is recorded as a TS-128 touch screen settings file for the
                // same country.
                parameter.ProjectEntity.HistoryCollection.AddFileHistory(path, new Settings(SystemTypes.TouchScreen128) { ServerType = ServerTypes.TouchScreenTypeCT, SystemModelNo = 1, CountryType = CountryTypes.Other });
            }
            return parameter;
        }

        /// <summary>
        /// TS-128 (TouchScreen128) の新しい設定ファイルを書きます。
        /// </summary>
        private string WriteSettings(string name)
        {
            string path = Path.Combine(this._folder, name);
            var settings = new Settings(SystemTypes.TouchScreen128) { ServerType = ServerTypes.TouchScreenTypeCT, SystemModelNo = 1, Frequency = 50, Customer = "Europe", CountryType = CountryTypes.Other };
            // The system setting is initialized before writing, so the file can be opened in the
            // editor.
            SettingUtility.InitializeSystemSetting(settings);
            new SettingManager().Write(path, settings);
            return path;
        }

        private MainWindow Open(Parameter parameter)
        {
            // Manual start position makes the window use the assigned location instead of placing
            // itself.
            var window = new MainWindow { Parameter = parameter, StartPosition = FormStartPosition.Manual };
            window.Show();
            // Pumping lets Load and any work it posts finish before the test touches the window.
            Pump();
            return window;
        }

        /// <summary>
        /// 終了の確認に OK で答えてメイン画面を閉じます（パラメーターが保存されます）。
        /// </summary>
        private static void Close(MainWindow window, Responder responder)
        {
            // The answer is queued before Close, which asks for confirmation in a message box the
            // Responder answers.
            responder.Answers.Enqueue(DialogResult.OK);
            window.Close();
            // IsDisposed is true only if the close went through, which is also when the parameters
            // are saved.
            Assert.True(window.IsDisposed);
        }

        private static void Pump()
        {
            // Five passes let chains of posted work, such as a BeginInvoke that opens another
            // window, run before returning.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws when the name is missing or matches more than one control.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static T Field<T>(object owner, string name)
        {
            // Both public and non-public instance fields are searched; an unknown name gives a
            // null field and GetValue throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static ToolStripMenuItem Item(MainWindow window, string name)
        {
            return FindItem(Find<MenuStrip>(window, "TopMenuStrip").Items, name);
        }

        private static ToolStripMenuItem FindItem(ToolStripItemCollection items, string name)
        {
            // Depth-first search through every item and its drop-down items; null is returned when
            // nothing matches.
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name)
                {
                    // The cast throws if the matching item is not a ToolStripMenuItem.
                    return (ToolStripMenuItem)item;
                }
                var found = item is ToolStripDropDownItem dropDown ? FindItem(dropDown.DropDownItems, name) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static string[] Texts(ToolStripMenuItem menu)
        {
            // Only available items are listed, in order; a separator's empty text appears as "".
            return menu.DropDownItems.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text).ToArray();
        }

        private static IEnumerable<TreeNode> Descendants(TreeNode node)
        {
            // Pre-order: each child is followed by its own descendants before the next child.
            return node.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Descendants(n)));
        }

        private static void Invoke(object target, Type declaring, string method, EventArgs e)
        {
            // The method is looked up on the given declaring type with the exact type of e, and
            // called on target with e as its only argument.
            declaring.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        /// <summary>
        /// 処理の中で開くメッセージボックス（文字列を記録して答える）、ファイル ダイアログ（Mono の DialogForm にパスを入れる）、
        /// ツールのウィンドウ（OnForm を一度だけ呼ぶ）にタイマーで応じます。
        /// </summary>
        private sealed class Responder : IDisposable
        {
            /// <summary>
            /// Ticks every 50 ms on the UI thread, including while modal windows run their own
            /// message loops.
            /// </summary>
            private readonly Timer _timer = new Timer { Interval = 50 };
            /// <summary>
            /// Forms already handed to OnForm; Add returns false on a repeat, so each window is
            /// handled at most once.
            /// </summary>
            private readonly HashSet<Form> _handled = new HashSet<Form>();
            public Responder()
            {
                this._timer.Tick += this.Tick;
                // The timer runs from construction until Dispose.
                this._timer.Start();
            }

            /// <summary>メッセージボックスへの答え。空なら OK（OK がなければ No）。</summary>
            public Queue<DialogResult> Answers { get; } = new Queue<DialogResult>();

            /// <summary>ファイル ダイアログに入れるパス。空なら取り消す。</summary>
            public Queue<string> Files { get; } = new Queue<string>();

            /// <summary>表示されたメッセージの文字列。</summary>
            public List<string> Messages { get; } = new List<string>();

            /// <summary>メッセージボックスとファイル ダイアログ以外のウィンドウが開いたときの処理。</summary>
            public Action<Form> OnForm { get; set; }

            public void Dispose()
            {
                this._timer.Dispose();
            }

            private void Tick(object sender, EventArgs e)
            {
                // Only visible forms are walked, over a copy, because answering a form closes it
                // and changes OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    var textField = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (textField != null)
                    {
                        this.Messages.Add((string)textField.GetValue(form));
                        // The button set is read to choose a default answer when the queue is
                        // empty.
                        var buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        // With an empty queue a box with OK or OKCancel gets OK and any other
                        // button set gets No; a queued answer is used as it is.
                        form.DialogResult = this.Answers.Count > 0 ? this.Answers.Dequeue()
                            : buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel ? DialogResult.OK : DialogResult.No;
                    }
                    else if (form.GetType().Name == "DialogForm")
                    {
                        this.AnswerFileDialog(form);
                    }
                    else if (this.OnForm != null && form.Modal && this._handled.Add(form))
                    {
                        // Run after this tick, so the message boxes the window opens are answered too.
                        var handler = this.OnForm;
                        form.BeginInvoke((Action)(() => handler(form)));
                    }
                }
            }

            private void AnswerFileDialog(Form form)
            {
                // The folder dialog (a tree of folders) is answered with the folder it shows.
                if (Flatten(form).OfType<TreeView>().Any())
                {
                    form.DialogResult = DialogResult.OK;
                    return;
                }
                // With no path queued, the file dialog is cancelled.
                if (this.Files.Count == 0)
                {
                    form.DialogResult = DialogResult.Cancel;
                    return;
                }
                var controls = Flatten(form).ToList();
                // The second plain combo box is the file name; the first is the file type.
                controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = this.Files.Dequeue();
                // The dialog is confirmed with whichever button is labelled Open or Save.
                controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            }

            private static IEnumerable<Control> Flatten(Control parent)
            {
                // Returns every nested control in pre-order, so controls inside panels are found
                // too.
                return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Flatten(c)));
            }
        }

        #endregion
    }
}
