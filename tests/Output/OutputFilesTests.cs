/*
 * Builds a settings model the way the create screen does, saves it, and lets the file manager
 * chosen for the system write its controller files, then compares them line by line. Each xUnit
 * test gets a new instance, so each test has its own GUID-named temporary folder, created in the
 * constructor and deleted in Dispose. The helpers have to run in order: NewSettings, then
 * Equipment, then Renumber, then OutputToDef. The DEF rows carry the serial numbers that Renumber
 * assigns, and VERSION.DEF names the settings file recorded in OutputVersion. The JSON test
 * instead saves the settings and has the JSON manager update that same file in place.
 */
using System;
using System.IO;
using System.Linq;
using Midarel;
using Midarel.Entity;
using Midarel.SFC;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using Xunit;

namespace Tests.Output
{
    /// <summary>
    /// 設定モデルからコントローラーのファイル（DEF、JSON）を出力する仕事を、画面と同じ呼び出しで確かめます。
    /// </summary>
    public class OutputFilesTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so every instance gets a separate
        /// folder under the system temp path.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-output-" + Guid.NewGuid().ToString("N"));

        public OutputFilesTests()
        {
            Directory.CreateDirectory(this._folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes the def subfolder and the saved settings file; a
            // file still held open makes it throw, and the test then fails.
            Directory.Delete(this._folder, true);
        }

        /// <summary>
        /// 新規作成画面と同じ手順で設定を作り（初期化、サーバー初期化、既定の連絡先と名称）、室外機 1 台、室内機 2 台を置きます。
        /// </summary>
        internal static Settings NewSettings(SystemTypes systemType, ServerTypes serverType)
        {
            // Frequency 50 and customer "Europe" are the same arguments Equipment passes to
            // CapacityEquipmentManager.Read, so the capacity numbers refer to the equipment list
            // the tests load.
            var settings = new Settings(systemType) { ServerType = serverType, SystemModelNo = 1, Frequency = 50, Customer = "Europe", CountryType = Country.Current };
            // The initialisation calls follow the create screen's order, and SetDefine runs last
            // on the settings the earlier steps have filled in.
            settings.InitializeCreateLegacyCarrierSystem();
            SettingUtility.InitializeSystemSetting(settings);
            SettingUtility.InitializeServerSetting(settings, true);
            SettingUtility.CheckCorrectionSetting(settings);
            new DefineManager().SetDefine(settings);
            settings.SystemSetting.BuildingName = "Building A";
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 1, InterfaceNo = 1, LineAddress = 2, UnitType = UnitTypes.SMMS, CapacityNo = 1, ModelNo = 1, ModelName = "MMY-MAP0804" });
            for (int no = 1; no <= 2; no++)
            {
                // CapacityNo follows the loop counter, so Room1 gets 1 and Room2 gets 2;
                // LocalSerialNo 1 and 2 become the first column of INDOOR.DEF.
                settings.ZoneSetting.Add(new IndoorSetting("Room" + no) { No = no, InterfaceNo = 1, LineAddress = 2, UnitType = UnitTypes.SMMS, ModelType = ModelTypes.FourWay, CapacityNo = no, LocalSerialNo = no, UnitName = "Room" + no });
            }
            return settings;
        }

        /// <summary>
        /// 画面の CheckAndRenumber と同じく室外機の通し番号を振り、室内機に接続先の室外機の番号を付けます。
        /// </summary>
        private static void Renumber(Settings settings, EquipmentEntity equipment)
        {
            // The outdoor units get their serials here; OutputRulesTests shows that the numbering
            // follows line address rather than list order.
            settings.ZoneSetting.SetOutdoorLocalSerialNo(settings.OutdoorSettings, equipment);
            // Only multi indoor units get OutdoorUnitNo, which is the serial of their connected
            // outdoor unit and becomes the OUTDOOR column (1 in the expected rows); the result of
            // GetConnectedOutdoorSetting is used without a null check.
            foreach (var indoor in settings.GetIndoors().Where(i => i.IsMulti))
            {
                indoor.OutdoorUnitNo = settings.OutdoorSettings.GetConnectedOutdoorSetting(indoor).LocalSerialNo;
            }
        }

        private static EquipmentEntity Equipment()
        {
            // The list is sorted before use and passed both to Renumber and to the file manager
            // factory, so both see the same ordering.
            var equipment = new CapacityEquipmentManager().Read(50, "Europe");
            equipment.SortModels();
            return equipment;
        }

        /// <summary>
        /// 画面の OutputToDEF と同じく、設定を保存してから工場が選んだ管理クラスで DEF ファイルを出力します。
        /// </summary>
        private string OutputToDef(Settings settings, EquipmentEntity equipment)
        {
            // The extension comes from the system default, so a touch screen saves building.tsc
            // and Compliant saves building.cmp; the version files report exactly these names as
            // SETTING_FILE.
            string filePath = Path.Combine(this._folder, "building." + settings.SystemDefault().FileExtension);
            new SettingManager().Write(filePath, settings);
            string folder = Path.Combine(this._folder, "def");
            Directory.CreateDirectory(folder);
            // The factory picks the manager class from the system default. OutputVersion must be
            // set before OutputFiles, because the version file takes its system name and setting
            // file from it.
            var fileManager = new FileManagerFactory().GetFileManager(settings.SystemDefault(), settings, equipment);
            fileManager.OutputVersion = new OutputVersionEntity { FilePath = filePath, SystemName = new CountrySettingManager().GetSystemName(settings.SystemType) };
            // Writing into a separate def subfolder keeps the saved settings file out of the
            // folder whose files the assertions read.
            fileManager.OutputFiles(folder);
            return folder;
        }

        private static string[] Lines(string folder, string fileName)
        {
            return File.ReadAllLines(Path.Combine(folder, fileName));
        }

        [Fact]
        public void TouchScreen_WritesTheDefFilesOfTheUnitsAndChannels()
        {
            var settings = NewSettings(SystemTypes.TouchScreen128, ServerTypes.TouchScreenTypeCT);
            // The first channel of the first controller IO interface becomes a fire alarm, and
            // only Room1 refers to it. That is why Room1 has 1 in the FIRE column, Room2 has 0,
            // and FIRE.DEF has one row.
            settings.ControllerBuildInSetting.IOInterface[0].Channels[0].IOFunction = IOFunctions.FireAlarm;
            settings.ZoneSetting.GetIndoorSetting(1).FireAlarmChannel = settings.GetInterfaceUniqueNo(0, 0, 0, IFFunctions.ControllerIO);
            var equipment = Equipment();
            Renumber(settings, equipment);

            string folder = this.OutputToDef(settings, equipment);

            // The IP address and controller number come from the server initialisation in
            // NewSettings, and CONTACT.DEF holds the default contact lines set there.
            Assert.Equal(new[] { "[SYSTEM]", "BUILDING=Building A", "CONTROLLER_NO=1", "IP_ADDRESS=192.168.1.1", "TEMPERATURE_UNIT=C", "CODE_LANGUAGE=en" }, Lines(folder, "SYSTEM.DEF"));
            Assert.Equal(new[] { "[CONTACT]", "Service: Building Services Ltd.", "Tel: +00-0000-0000" }, Lines(folder, "CONTACT.DEF"));
            Assert.Equal(new[] { "[OUTDOOR]", ";SERIAL,INTERFACE,LINE,UNIT,MODEL", "1,1,2,1,MMY-MAP0804" }, Lines(folder, "OUTDOOR.DEF"));
            Assert.Equal(new[] { "[INDOOR]", ";SERIAL,INTERFACE,LINE,OUTDOOR,NAME,FIRE", "1,1,2,1,Room1,1", "2,1,2,1,Room2,0" }, Lines(folder, "INDOOR.DEF"));
            Assert.Equal(new[] { "[FIRE]", ";NO,KIND,INTERFACE,LOGIC", "1,10,0,1" }, Lines(folder, "FIRE.DEF"));
            // Only the first three lines are compared, so whatever the version file writes after
            // SETTING_FILE does not affect the test.
            Assert.Equal(new[] { "[VERSION]", "SYSTEM=Touch Screen Controller 128", "SETTING_FILE=building.tsc" }, Lines(folder, "VERSION.DEF").Take(3));
            // DEFNO.DEF is a single line, 0 followed by a yyyy/MM/dd date; the pattern keeps the
            // test independent of the run date.
            Assert.Matches(@"^0,\d{4}/\d{2}/\d{2}$", Lines(folder, "DEFNO.DEF").Single());
        }

        [Fact]
        public void Compliant_WritesTheDefFilesOfTheUnits()
        {
            // 取込みと同じくサーバーを 1 台置きます。
            var settings = new Settings(SystemTypes.Compliant) { ServerType = ServerTypes.WebServer, SystemModelNo = 1, Frequency = 50, Customer = "Europe", CountryType = Country.Current };
            // Without the Initialize calls, the only server is the one added here at index 0, and
            // its address appears as IP_ADDRESS in CMSYSTEM.DEF.
            settings.ServerSettings.Add(new ServerSetting(0, SystemTypes.Compliant) { IPAddress = "10.0.0.5" });
            new DefineManager().SetDefine(settings);
            settings.SystemSetting.BuildingName = "Building B";
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 1, InterfaceNo = 2, LineAddress = 5, UnitType = UnitTypes.SMMS, CapacityNo = 1, ModelNo = 1, ModelName = "MMY-MAP0804" });
            // LocalSerialNo 7 differs from No 1, which shows that the serial column of
            // CMINDOOR.DEF comes from LocalSerialNo.
            settings.ZoneSetting.Add(new IndoorSetting("Hall") { No = 1, InterfaceNo = 2, LineAddress = 5, UnitType = UnitTypes.SMMS, ModelType = ModelTypes.ConcealedDuct, CapacityNo = 1, LocalSerialNo = 7, UnitName = "Hall" });
            var equipment = Equipment();
            Renumber(settings, equipment);

            string folder = this.OutputToDef(settings, equipment);

            // Compliant output has no CONTACT file; the contact is folded into CMSYSTEM.DEF as one
            // CONTACT line.
            Assert.Equal(new[] { "[SYSTEM]", "BUILDING=Building B", "IP_ADDRESS=10.0.0.5", "CONTACT=Service: Building Services Ltd." }, Lines(folder, "CMSYSTEM.DEF"));
            Assert.Equal(new[] { "[OUTDOOR]", ";SERIAL,INTERFACE,LINE,MODEL", "1,2,5,MMY-MAP0804" }, Lines(folder, "CMOUTDOOR.DEF"));
            Assert.Equal(new[] { "[INDOOR]", ";SERIAL,INTERFACE,LINE,OUTDOOR,NAME", "7,2,5,1,Hall" }, Lines(folder, "CMINDOOR.DEF"));
            Assert.Equal(new[] { "[VERSION]", "SYSTEM=Compliant Manager G3", "SETTING_FILE=building.cmp" }, Lines(folder, "CMVERSION.DEF"));
        }

        [Fact]
        public void BACnet_WritesTheExchangeTableOfTheGatewaysUnits()
        {
            var settings = NewSettings(SystemTypes.BACnet, ServerTypes.Gateway);
            // Putting every unit on server 1 places them all under the gateway written in the
            // EXCHANGE.TXT header.
            settings.OutdoorSettings[0].Server = 1;
            settings.GetIndoors().ForEach(i => i.Server = 1);
            var equipment = Equipment();
            Renumber(settings, equipment);

            string folder = this.OutputToDef(settings, equipment);

            // Rows are tab separated: serial, interface, line, indoor name, and the model name of
            // the connected outdoor unit; a #END line closes the table.
            Assert.Equal(new[] { "#GATEWAY\t192.168.1.2", "#SERIAL\tINTERFACE\tLINE\tNAME\tOUTDOOR", "1\t1\t2\tRoom1\tMMY-MAP0804", "2\t1\t2\tRoom2\tMMY-MAP0804", "#END" }, Lines(folder, "EXCHANGE.TXT"));
        }

        [Fact]
        public void Json_UpdatesTheSavedSettingsFileWithTheComputedCapacities()
        {
            // 128 タッチスクリーンの新しい形式の機種 (TS2) なので、SettingManager は JSON で保存します。
            var settings = new Settings(SystemTypes.TouchScreen128) { ServerType = ServerTypes.TouchScreenTypeCT128, SystemModelNo = 2, Frequency = 50, Customer = "Europe", CountryType = Country.Current };
            settings.ServerSettings.Add(new ServerSetting(0, SystemTypes.TouchScreen128) { IPAddress = "10.0.0.9" });
            // CapacityNo 2 on both units drives the capacity values that the update computes and
            // the assertions below check.
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 1, InterfaceNo = 1, LineAddress = 1, UnitType = UnitTypes.SMMS, CapacityNo = 2, ModelNo = 1, ModelName = "MMY-AP1604" });
            settings.ZoneSetting.Add(new IndoorSetting("Office") { No = 1, InterfaceNo = 1, LineAddress = 1, UnitType = UnitTypes.SMMS, ModelType = ModelTypes.FourWay, CapacityNo = 2, LocalSerialNo = 1, UnitName = "Office" });
            var equipment = Equipment();
            Renumber(settings, equipment);
            string filePath = Path.Combine(this._folder, "building." + settings.SystemDefault().FileExtension);
            new SettingManager().Write(filePath, settings);

            // Unlike DEF output, this needs no output folder; UpdateOutputSetting rewrites the
            // settings file at filePath.
            var fileManager = new JsonFileManagerFactory().GetFileManager(settings.SystemDefault(), settings, equipment);
            fileManager.UpdateOutputSetting(filePath);

            var json = new Midarel.Json.SettingJsonManager().Read(filePath);
            // ValidatedOutput set to true shows that the update marked the saved settings as
            // output.
            Assert.True(json.OptionSetting.ValidatedOutput);
            Assert.Equal(2.0, json.ZoneSetting.Children.Single().IDUCapacity);
            Assert.Equal(1.0, json.ZoneSetting.Children.Single().IDUEstmWHMin);
            // The single outdoor unit comes back as two entries with ModelNo 1 and 2, one for each
            // model of its capacity.
            Assert.Equal(new[] { 1, 2 }, json.OutdoorSettings.Select(o => o.ModelNo));
            Assert.Equal(40.0, json.OutdoorSettings[0].ODUCapacity);
            Assert.Equal(32.0, json.OutdoorSettings[0].EstmBaseWHMin);
        }
    }
}
