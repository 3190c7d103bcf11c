/*
 * Tests the Excel jobs: importing a filled-in input sheet, copying and exporting the input
 * template, and writing the model list. WriteSheet fills a copy of the address template with the
 * same controller calls a user's edits would need. Import then builds a fresh parameter and
 * manager, starts the import and waits for the first state notification. Each test instance owns
 * its own temporary folder and sets the global country and language first, so tests do not share
 * files.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Midarel;
using Midarel.Entity;
using Midarel.SFC;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using NPOI.HSSF.UserModel;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.UI.Forms.Control;
using Xunit;

namespace Tests.Excel
{
    /// <summary>
    /// Excel の仕事（入力シートの取込み、入力テンプレートの出力、機種リストの出力）を、メイン画面と同じ呼び出しで確かめます。
    /// </summary>
    public class ExcelJobsTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format gives every test instance a separate folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-excel-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for each test and each Theory case, so each one starts with
        /// an empty folder and the same country and language.
        /// </summary>
        public ExcelJobsTests()
        {
            Directory.CreateDirectory(this._folder);
            // 機種ライブラリは仕向地（その他）の、機種リストのひな形は言語（英語）のものを読みます。
            Country.SetOther();
            Language.SetEnglish();
        }

        public void Dispose()
        {
            // The recursive delete also removes every workbook the test saved into the folder.
            Directory.Delete(this._folder, true);
        }

        /// <summary>
        /// メイン画面の取込み・テンプレートメニューが選ぶタッチスクリーン（TouchScreen128）の機種既定値を取得します。
        /// </summary>
        private static SystemModelDefault TouchScreen()
        {
            // Import, WriteSheet and the manager tests all take their defaults from here, so the
            // template and the import always agree on the system.
            return new SystemModelDefaultManager().GetDefaultWithUpdateNo(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT, 1);
        }

        /// <summary>
        /// メイン画面の ChangeModelData と同じく、周波数と仕向地の機器モデル（基本と容量計算）を読んだパラメーターを作ります。
        /// </summary>
        private static Parameter NewParameter()
        {
            // The parameter is built anew on each call, so one test's import cannot change
            // another's equipment lists.
            var parameter = new Parameter { SystemModelNameEntity = new CorrespondenceModelManager().Read().GetSystemModelNameEntity() };
            // The frequency 50 and customer "Europe" set here are the same values passed to both
            // Read calls below, and they must stay in step.
            parameter.ProjectEntity.Frequency = 50;
            parameter.ProjectEntity.Customer = "Europe";
            // 基本の機器モデルは画面では ModelEditManagerが同じ EquipmentCollection の "Model" ファイルから読みます。
            parameter.LegacyEquipments = new CapacityEquipmentManager().Read(FileUtility.GetAppSettingPath("Model"), 50, "Europe");
            // Both equipment lists are sorted in the same way right after they are read.
            parameter.LegacyEquipments.SortModels();
            parameter.CapacityEquipments = new CapacityEquipmentManager().Read(50, "Europe");
            parameter.CapacityEquipments.SortModels();
            return parameter;
        }

        /// <summary>
        /// 取込みのメッセージ（行の誤り、範囲外、シートの誤り）を持つメッセージ管理を作ります。
        /// </summary>
        private static MessageManager Messages()
        {
            var resource = new ResourceCollection();
            resource.Add(new ResourceEntity(1801) { Text = "The sheet is not an input sheet of this system." });
            resource.Add(new ResourceEntity(1805) { Text = "{0} is out of range." });
            resource.Add(new ResourceEntity(1811) { Text = "Line address" });
            resource.Add(new ResourceEntity(1829) { Text = "No parent unit {0}." });
            resource.Add(new ResourceEntity(1833) { Text = "{0} (row {1})" });
            resource.Add(new ResourceEntity(1842) { Text = "Row {0} is blank." });
            return new MessageManager { Resource = resource };
        }

        /// <summary>
        /// 出力したテンプレートに利用者が書き込むのと同じく、入力テンプレートの写しに建物名と行を書き込みます。
        /// </summary>
        private string WriteSheet(string systemCell, params object[][] rows)
        {
            // The fixed name is safe because the folder is unique to the test instance.
            string path = Path.Combine(this._folder, "input.xls");
            // Disposing the controller after Save closes the file before Import opens it.
            using (IExcelController excel = ExcelControllerFactory.GetController())
            {
                excel.Load(TouchScreen().GetAddressFullPath());
                excel.Sheet = "Address";
                // SetValue takes the column first and then the row, as the loop below shows, so
                // (0, 0) is the system cell and (1, 2) is column 1, row 2.
                excel.SetValue(0, 0, systemCell);
                excel.SetValue(1, 2, "Tower A");
                for (int row = 0; row < rows.Length; row++)
                {
                    for (int column = 0; column < rows[row].Length; column++)
                    {
                        // Data rows start at row index 5, just below the headers in row index 4.
                        // The second row passed in (row = 1) lands at index 6, which the import
                        // reports as "row 7".
                        excel.SetValue(column, 5 + row, rows[row][column]);
                    }
                }
                excel.Save(path);
            }
            return path;
        }

        /// <summary>
        /// メイン画面の ImportTemplateFiles と同じく、工場が選んだ管理クラスで非同期に取り込み、終了の通知を待ちます。
        /// </summary>
        private static (Settings Settings, ProcessStateChangedEventArgs State) Import(string path)
        {
            var def = TouchScreen();
            var parameter = NewParameter();
            var manager = new ExcelManagerFactory().GetExcelManager(Messages(), def, parameter);
            // TrySetResult keeps only the first notification, so the first state change counts as
            // the end of the import.
            var finished = new TaskCompletionSource<ProcessStateChangedEventArgs>();
            manager.ProcessStateChanged += (s, e) => finished.TrySetResult(e);
            // This is set on the shared parameter after the manager is created but before the
            // import starts.
            parameter.UseCapacityEquipments = def.AllowNewSettingFileFormat;
            manager.BeginImportTemplate(path);
            // If no notification comes within 60 seconds, Wait returns false and the test fails
            // instead of hanging.
            Assert.True(finished.Task.Wait(TimeSpan.FromSeconds(60)));
            // The failing tests expect GetSettings to be null after a Faulted state.
            return (manager.GetSettings, finished.Task.Result);
        }

        /// <summary>
        /// Columns as the assertions read them: 1 is the outdoor name, 2 the outdoor model, 3 and 4
        /// the indoor name and model, 5 the interface, 6 the line address, 9 the parent, 10 and 11
        /// the floor and tenant, and 13 to 15 the channels written as interface-channel.
        /// </summary>
        private static readonly object[] Parent = { 1, "OU-1", "MMY-MAP0804", "Office 1", "MMU-AP0284", 1, 1, 1, 1, 0, "1F", "Sales", "North", "1-1", "2-1" };

        private static readonly object[] Child = { 2, "OU-1", "MMY-MAP0804", "Office 2", "MMD-AP0564", 1, 1, 2, 2, 1, "1F", "Sales", "North", "1-1", "2-1" };

        /// <summary>
        /// This row has one value more than the others. Its nulls leave the first two channels
        /// empty, and "3-2" sets only the third.
        /// </summary>
        private static readonly object[] Single = { 3, "OU-2", "MMY-AP1604", "Hall", "MMU-AP0564", 2, 3, 1, 0, 0, "2F", "Lobby", "South", null, null, "3-2" };

        [Fact]
        public void Import_GivesTheUnitsZonesAndChannelsOfTheSheet()
        {
            var (settings, state) = Import(this.WriteSheet("3", Parent, Child, Single));

            Assert.Equal(ProcessState.Completed, state.State);
            Assert.Equal("Tower A", settings.SystemSetting.BuildingName);
            // Parent and Child both name OU-1, so only two outdoor units result.
            Assert.Equal(new[] { "OU-1:MMY-MAP0804:1:1", "OU-2:MMY-AP1604:2:3" }, settings.OutdoorSettings.Select(o => $"{o.UnitName}:{o.CombinatedModel}:{o.InterfaceNo}:{o.LineAddress}"));
            // グリッドで作る室外機と同じ親機（ModelNo 1）で、親機だけの出力にも載る
            Assert.All(settings.OutdoorSettings, o => Assert.True(o.IsParent));
            var indoors = settings.GetIndoors();
            Assert.Equal(new[] { "Office 1:MMU-AP0284:FourWay:1", "Office 2:MMD-AP0564:ConcealedDuct:1", "Hall:MMU-AP0564:FourWay:2" },
                indoors.Select(i => $"{i.UnitName}:{i.ModelName}:{i.ModelType}:{i.CapacityNo}"));
            // ParentID follows column 9: Child's 1 against 0 for the other rows.
            Assert.Equal(new[] { 0, 1, 0 }, indoors.Select(i => i.ParentID));
            // "1F" is used twice but listed once. FloorNo 1, 1, 2 are the 1-based positions of
            // each row's floor in this list.
            Assert.Equal(new[] { "1F", "2F" }, settings.ZoneNameSetting.FloorNames.Select(n => n.Name));
            Assert.Equal(new[] { "Sales", "Lobby" }, settings.ZoneNameSetting.TenantNames.Select(n => n.Name));
            Assert.Equal(new[] { 1, 1, 2 }, indoors.Select(i => i.FloorNo));

            var server = settings.TargetServer();
            // Interface numbers 1 and 2 are the column-5 values of the two outdoor units.
            Assert.Equal(new[] { 1, 2 }, server.TcsNetInterface.Take(server.TcsNetCount).Select(i => i.InterfaceNo));
            Assert.Equal(1, server.PulseCount);
            Assert.Equal(IOFunctions.PowerMeter, server.PulseInterface[0].Channels[0].IOFunction);
            Assert.Equal(new[] { 2, 3 }, server.DigitalIOInterface.Take(server.DigitalIOCount).Select(i => i.InterfaceNo));
            Assert.Equal(IOFunctions.FireAlarm, server.DigitalIOInterface[0].Channels[0].IOFunction);
            Assert.Equal(IOFunctions.DoorLock, server.DigitalIOInterface[1].Channels[1].IOFunction);
            // "1-1" becomes index (0, 0). For example, "3-2" on Hall goes to the second digital
            // I/O interface (number 3) and its channel index 1.
            Assert.Equal(settings.GetInterfaceUniqueNo(server.No, 0, 0, IFFunctions.Pulse), indoors[0].PowerMeterChannel);
            Assert.Equal(settings.GetInterfaceUniqueNo(server.No, 0, 0, IFFunctions.DigitalIO), indoors[1].FireAlarmChannel);
            Assert.Equal(settings.GetInterfaceUniqueNo(server.No, 1, 1, IFFunctions.DigitalIO), indoors[2].DoorLockChannel);
        }

        [Fact]
        public void TemplateExport_CopiesTheInputSheetOfTheSystem()
        {
            // メイン画面の OutputTemplateFiles と同じく、機種既定値のアドレスファイルを選ばれた場所へ上書きで写します。
            string chosen = Path.Combine(this._folder, "template.xls");
            // The placeholder text shows that the copy overwrites an existing file.
            File.WriteAllText(chosen, "old");
            var def = new SystemModelDefaultManager().GetDefaultWithUpdateNo(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT, 1);

            File.Copy(def.GetAddressFullPath(), chosen, true);

            using (var stream = File.OpenRead(chosen))
            {
                var sheet = new HSSFWorkbook(stream).GetSheet(def.AddressSheetName);
                // Row 0, column 0 holds "3", the same system value WriteSheet writes and the
                // import accepts.
                Assert.Equal("3", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("Outdoor model", sheet.GetRow(4).GetCell(2).StringCellValue);
            }
        }

        [Fact]
        public void TemplateExportOfTheManager_ReportsItsEndAndItsFailure()
        {
            var manager = new ExcelManagerFactory().GetExcelManager(Messages(), TouchScreen(), NewParameter());
            // A blocking collection lets the test wait for each notification in turn, with a 30000
            // ms timeout on each TryTake.
            var states = new System.Collections.Concurrent.BlockingCollection<ProcessStateChangedEventArgs>();
            manager.ProcessStateChanged += (s, e) => states.Add(e);

            // 保存できる場所への出力は終了を、保存できない場所（無いフォルダー）への出力は失敗を通知する
            manager.BeginExportTemplate(Path.Combine(this._folder, "template.xls"));
            Assert.True(states.TryTake(out var done, 30000));
            Assert.Equal(ProcessState.Completed, done.State);
            // The "missing" subfolder is never created, so the save has nowhere to go.
            manager.BeginExportTemplate(Path.Combine(this._folder, "missing", "template.xls"));
            Assert.True(states.TryTake(out var failed, 30000));
            Assert.Equal(ProcessState.Faulted, failed.State);
        }

        [Fact]
        public async Task ModelListExport_WritesTheModelsOfTheListIntoTheSheet()
        {
            string chosen = Path.Combine(this._folder, "models.xls");
            var parameter = NewParameter();

            using (var model = new ModelListManager(Messages(), parameter, false))
            {
                await model.OutputAsync(chosen);
            }

            using (var stream = File.OpenRead(chosen))
            {
                var sheet = new HSSFWorkbook(stream).GetSheet("model");
                // The null-conditional calls return null for an absent row or cell, so a trailing
                // null shows that the list ends there.
                string Cell(int row, int column) => sheet.GetRow(row)?.GetCell(column)?.StringCellValue;
                Assert.Equal("Outdoor unit", Cell(2, 1));
                // Outdoor models fill column 1 from row 3, and indoor models fill column 2 from
                // row 3, below the header in row 2.
                Assert.Equal(new[] { "MMY-MAP0804", "MMY-AP1604", null }, Enumerable.Range(3, 3).Select(r => Cell(r, 1)));
                Assert.Equal(new[] { "MMU-AP0284", "MMU-AP0564", "MMD-AP0564", null }, Enumerable.Range(3, 4).Select(r => Cell(r, 2)));
            }
        }

        [Theory]
        [InlineData(6, 40, "Line address is out of range. (row 7)")]
        [InlineData(9, 9, "No parent unit 9. (row 7)")]
        public void Import_ARowThatBreaksARule_IsRefusedWithItsRow(int column, int value, string message)
        {
            // Cloning keeps the shared static Child row unchanged for the other tests.
            var wrong = (object[])Child.Clone();
            wrong[column] = value;

            // Single comes first, so the wrong row sits at row index 6, which the message reports
            // as row 7.
            var (settings, state) = Import(this.WriteSheet("3", Single, wrong));

            Assert.Equal(ProcessState.Faulted, state.State);
            Assert.Equal(message, state.Message);
            Assert.Null(settings);
        }

        [Fact]
        public void Import_TheSheetOfAnotherSystem_IsRefused()
        {
            // "110" in the system cell in place of "3" makes the import refuse the sheet as one
            // that belongs to another system.
            var (settings, state) = Import(this.WriteSheet("110", Parent));

            Assert.Equal(ProcessState.Faulted, state.State);
            Assert.Equal("The sheet is not an input sheet of this system.", state.Message);
            Assert.Null(settings);
        }
    }
}
