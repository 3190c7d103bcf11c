/*
 * Checks the rules the output files depend on: how outdoor units are numbered, how a combined
 * model is expanded, how template lines are formatted and when a common check stops a file, and
 * how missing templates or managers are refused. Settings come from OutputFilesTests.NewSettings.
 * Templates are built in code by SettingTemplate and handed straight to TouchScreenFileManager,
 * with null equipment. A GUID-named temporary folder is created for each instance and deleted in
 * Dispose.
 */
using System;
using System.IO;
using System.Linq;
using Midarel;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Xunit;

namespace Tests.Output
{
    /// <summary>
    /// 出力ファイルが拠る規則（室外機の番号付け、テンプレートの行の書式と出力可否、テンプレートと機種の誤り）を確かめます。
    /// </summary>
    public class OutputRulesTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-output-rules-" + Guid.NewGuid().ToString("N"));

        public OutputRulesTests()
        {
            Directory.CreateDirectory(this._folder);
        }

        public void Dispose()
        {
            Directory.Delete(this._folder, true);
        }

        [Fact]
        public void OutdoorUnits_AreNumberedByLineAndACombinedModelGetsARowPerModel()
        {
            var settings = OutputFilesTests.NewSettings(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT);
            settings.OutdoorSettings[0].LineAddress = 9;
            settings.OutdoorSettings[0].CapacityNo = 2;
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 2, InterfaceNo = 1, LineAddress = 3, UnitType = UnitTypes.SMMS, CapacityNo = 1, ModelNo = 1, ModelName = "MMY-MAP0804" });
            settings.GetIndoors().ForEach(i => i.LineAddress = 3);
            // SortModels is not called here, unlike the Equipment helper in OutputFilesTests.
            var equipment = new CapacityEquipmentManager().Read(50, "Europe");

            settings.ZoneSetting.SetOutdoorLocalSerialNo(settings.OutdoorSettings, equipment);
            new FileManagerFactory().GetFileManager(settings.SystemDefault(), settings, equipment).OutputFiles(this._folder);

            Assert.Equal(new[] { 2, 1 }, settings.OutdoorSettings.Select(o => o.LocalSerialNo));
            Assert.Equal(new[] { "2,1,9,1,MMY-MAP0804", "2,1,9,2,MMY-MAP0804", "1,1,3,1,MMY-MAP0804" }, File.ReadAllLines(Path.Combine(this._folder, "OUTDOOR.DEF")).Skip(2));
        }

        [Fact]
        public void SettingTemplate_WritesContactLinesUpToTheLastOneAndNothingWhenTheCommonCheckForbids()
        {
            var settings = OutputFilesTests.NewSettings(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT);
            // Contact 3 is not set here. The expected file is A, an empty line, then C: an empty
            // contact between filled ones keeps its line, and nothing is written after C.
            settings.SystemSetting.Contacts[0] = "A";
            settings.SystemSetting.Contacts[1] = string.Empty;
            settings.SystemSetting.Contacts[2] = "C";
            var templates = new TemplateCollection();
            // Body placeholder {n} is filled from the field entry keyed n; SettingTemplate keys
            // the fields 0, 1, 2 and so on.
            templates.Items.Add(SettingTemplate("CONTACT.DEF", "{0}{1}{2}{3}", "contact0", "contact1", "contact2", "contact3"));
            // The doubled backslash puts a literal backslash and t into the template body, not a
            // tab character.
            var closed = SettingTemplate("CLOSED.DEF", "BUILDING={0}\\t", "systemBuildingName");
            var common = new FormatEntity(FormatAreas.Common, string.Empty);
            // NewSettings sets BuildingName to "Building A", which matches this check, so the
            // whole CLOSED.DEF file is suppressed.
            common.SubValue.Add("CheckAllowOutput,System,BuildingName,Building A");
            closed.Items.Add(common);
            templates.Items.Add(closed);

            new TouchScreenFileManager(settings, null, templates).OutputFiles(this._folder);

            Assert.Equal(new[] { "A", string.Empty, "C" }, File.ReadAllLines(Path.Combine(this._folder, "CONTACT.DEF")));
            Assert.False(File.Exists(Path.Combine(this._folder, "CLOSED.DEF")));
        }

        [Fact]
        public void AMissingTemplateFileAndASystemWithoutAManager_AreRefused()
        {
            var settings = OutputFilesTests.NewSettings(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT);
            // The template path points to a file that does not exist, so the factory fails when it
            // loads the template.
            var model = new CorrespondenceModel { No = 9, SystemType = SystemTypes.TouchScreen128 };
            model.DefaultSetting.TemplateFilePath = "Template/NotShipped.xml";
            var missing = new SystemModelDefault(model, new BmsEntity());
            // This template path is valid, but LonWorks has no file manager, so the refusal comes
            // from the system type.
            var lonWorks = new CorrespondenceModel { No = 1, SystemType = SystemTypes.LonWorks };
            lonWorks.DefaultSetting.TemplateFilePath = "Template/TouchScreen.xml";

            // Record.Exception returns null when nothing is thrown, and IsType then fails, so each
            // factory call must actually throw.
            var noTemplate = Record.Exception(() => new FileManagerFactory().GetFileManager(missing, settings, null));
            var noManager = Record.Exception(() => new FileManagerFactory().GetFileManager(new SystemModelDefault(lonWorks, new BmsEntity()), settings, null));
            // The default touch screen settings (SystemModelNo 1) are not the new format, so
            // JsonFileManagerFactory refuses them.
            var notNewFormat = Record.Exception(() => new JsonFileManagerFactory().GetFileManager(settings.SystemDefault(), settings, null));

            Assert.IsType<FileNotFoundException>(noTemplate);
            Assert.IsType<InvalidOperationException>(noManager);
            Assert.IsType<InvalidOperationException>(notNewFormat);
        }

        private static TemplateEntity SettingTemplate(string fileName, string body, params string[] fields)
        {
            // SourceType "setting" makes the field values resolve against the Settings model.
            var template = new TemplateEntity { FileName = fileName, SourceType = "setting" };
            template.Items.Add(new FormatEntity(FormatAreas.Body, string.Empty) { Value = body });
            for (int i = 0; i < fields.Length; i++)
            {
                template.Items.Add(new FormatEntity(FormatAreas.Field, i.ToString()) { Value = fields[i] });
            }
            return template;
        }
    }
}
