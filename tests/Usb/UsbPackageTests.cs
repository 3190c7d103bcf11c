/*
 * Tests the BNIF USB package, both the upload and the download request, through BnifUsbDataManager
 * with the same calls the screen makes. A "drive" folder inside a GUID-named temporary folder
 * stands in for the USB root; the constructor creates it and Dispose deletes the whole temporary
 * folder. OutputToUsb builds and numbers the settings, saves them, then writes
 * drive\BNIF\UPLOAD.ZIP. The tests open that ZIP with the password and compare UPLOAD.TXT and the
 * entries it lists.
 */
using System;
using System.IO;
using System.Linq;
using Midarel;
using Midarel.Entity;
using Midarel.File;
using Midarel.SFC;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using Xunit;

namespace Tests.Usb
{
    /// <summary>
    /// BNIF の USB パッケージ（アップロード）と USB ダウンロード要求（BnifUsbDataManager）を、画面と同じ呼び出しで確かめます。
    /// USB メモリーの代わりにテストのフォルダーをドライブとして渡します。
    /// </summary>
    public class UsbPackageTests : IDisposable
    {
        private const string ZipPassword = "<ZIP_PASSWORD>";

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-usb-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Drive is recomputed on each access but always gives the same path under _folder.
        /// </summary>
        private string Drive => Path.Combine(this._folder, "drive");

        public UsbPackageTests()
        {
            Directory.CreateDirectory(this.Drive);
        }

        public void Dispose()
        {
            Directory.Delete(this._folder, true);
        }

        /// <summary>
        /// 新規作成画面と同じ手順で BNIF の設定を作り、室外機 1 台、室内機 2 台を置き、画面の CheckAndRenumber と同じく番号を振ります。
        /// </summary>
        private static Settings NewSettings(EquipmentEntity equipment)
        {
            var settings = new Settings(SystemTypes.BACnet) { ServerType = ServerTypes.BNIF, SystemModelNo = 2, Frequency = 50, Customer = "Europe", CountryType = Country.Current };
            settings.InitializeCreateLegacyCarrierSystem();
            SettingUtility.InitializeSystemSetting(settings);
            SettingUtility.InitializeServerSetting(settings, true);
            SettingUtility.CheckCorrectionSetting(settings);
            new DefineManager().SetDefine(settings);
            settings.SystemSetting.BuildingName = "Building A";
            // The temperature unit, interval and graph range set here are the values TEMPSET.TXT
            // is expected to contain.
            settings.SystemSetting.TemperatureUnit = TemperatureUnits.Celsius;
            settings.SystemSetting.TemperatureInterval = TemperatureIntervals.ZeroPointFive;
            settings.SystemSetting.TemperatureGraphDisplayMinimum = 10;
            settings.SystemSetting.TemperatureGraphDisplayMaximum = 30;
            // Every unit is on server 1, the server the package is built for.
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 1, Server = 1, InterfaceNo = 1, LineAddress = 2, UnitType = UnitTypes.SMMS, CapacityNo = 1, ModelNo = 1, ModelName = "MMY-MAP0804" });
            for (int no = 1; no <= 2; no++)
            {
                settings.ZoneSetting.Add(new IndoorSetting("Room" + no) { No = no, Server = 1, InterfaceNo = 1, LineAddress = 2, UnitType = UnitTypes.SMMS, ModelType = ModelTypes.FourWay, CapacityNo = no, LocalSerialNo = no, UnitName = "Room" + no });
            }
            // The same numbering as OutputFilesTests.Renumber, done inline so it uses the
            // equipment OutputToUsb passes in.
            settings.ZoneSetting.SetOutdoorLocalSerialNo(settings.OutdoorSettings, equipment);
            foreach (var indoor in settings.GetIndoors().Where(i => i.IsMulti))
            {
                indoor.OutdoorUnitNo = settings.OutdoorSettings.GetConnectedOutdoorSetting(indoor).LocalSerialNo;
            }
            return settings;
        }

        private static EquipmentEntity Equipment()
        {
            var equipment = new CapacityEquipmentManager().Read(50, "Europe");
            equipment.SortModels();
            return equipment;
        }

        /// <summary>
        /// 画面の OutputToUsb と同じく、設定を保存してから USB パッケージを書き出し、ドライブの ZIP のパスを返します。
        /// </summary>
        private string OutputToUsb(UsbOutputTypes type)
        {
            var equipment = Equipment();
            var settings = NewSettings(equipment);
            // The settings are saved before the package is written, the same order the screen
            // uses.
            new SettingManager().Write(Path.Combine(this._folder, "building.bnf"), settings);

            new BnifUsbDataManager(settings, equipment).OutputUploadFiles(this.Drive, type);

            // The returned path is fixed by convention; its existence is only proved when
            // ZipStream opens it.
            return Path.Combine(this.Drive, "BNIF", "UPLOAD.ZIP");
        }

        /// <summary>
        /// ZIP のエントリを行に分けて読みます。
        /// </summary>
        private static string[] ReadLines(ZipStream zip, string name)
        {
            // Read returns the entry's size; the entry name is passed as the assertion message, so
            // a failure shows which entry was missing.
            Assert.True(zip.Read(name) > 0, name);
            return new StreamReader(zip.BaseStream).ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void UploadPackage_HoldsTheOutputFilesTheSettingsCopyAndTheirList()
        {
            string package = this.OutputToUsb(UsbOutputTypes.AllFile);

            using (var zip = new ZipStream(package, ZipPassword))
            {
                // 一覧は "FUJI-SS" の後に 1 ファイル 1 行（ZIP 内のパス、サイズ、更新日時）
                var list = ReadLines(zip, "UPLOAD.TXT");
                Assert.Equal("FUJI-SS", list[0]);
                // From the second line on, each list line splits into path, size and timestamp;
                // paths start with a slash.
                var entries = list.Skip(1).Select(l => l.Split(',')).ToArray();
                Assert.Equal("/BNIF/TEMPSET.TXT", entries[0][0]);
                Assert.Matches(@"^/SETTING/\d{14}\.bnf$", entries[1][0]);
                Assert.Equal(2, entries.Length);
                foreach (var entry in entries)
                {
                    // Each listed size must equal the size Read reports for that path, so the list
                    // matches the packed entries.
                    Assert.Equal(long.Parse(entry[1]), zip.Read(entry[0]));
                }

                // Temperature values are written as enum names such as Celsius and ZeroPointFive,
                // not as numbers.
                Assert.Equal(new[] { "[TEMPERATURE]", "UNIT=Celsius", "INTERVAL=ZeroPointFive", "GRAPH_MIN=10", "GRAPH_MAX=30" }, ReadLines(zip, "BNIF/TEMPSET.TXT"));

                // 設定の写しは設定ファイルとして読める
                string copy = Path.Combine(this._folder, "copy.bnf");
                // The 14-digit copy is extracted and read with SettingManager, which proves it is
                // a complete settings file with both rooms.
                zip.Extract(entries[1][0], copy);
                var settings = new SettingManager().Read(copy);
                Assert.Equal("Building A", settings.SystemSetting.BuildingName);
                Assert.Equal(new[] { "Room1", "Room2" }, settings.GetIndoors().Select(i => i.UnitName));
            }
        }

        [Fact]
        public void DownloadRequest_IsAPasswordZipOfTheRequestText()
        {
            // 画面はシステム、サーバー、機種番号だけの設定を渡す
            var settings = new Settings { SystemType = SystemTypes.BACnet, ServerType = ServerTypes.BNIF, SystemModelNo = 2 };

            new BnifUsbDataManager(settings, Equipment()).OutputDownloadFiles(this.Drive);

            using (var zip = new ZipStream(Path.Combine(this.Drive, "BNIF", "DOWNLOAD.ZIP"), ZipPassword))
            {
                // The request holds a fixed header line followed by the requested paths, including
                // a wildcard for the settings copy.
                Assert.Equal(new[] { "FUJI-SS", "/BNIF/TEMPSET.TXT", "/SETTING/*.bnf" }, ReadLines(zip, "DOWNLOAD.TXT"));
            }
        }

        [Fact]
        public void NormalOutput_PacksOnlyTheSettingsCopy_AndAModelOutsideTheLibraryIsRefused()
        {
            // 全ファイル出力の後の通常出力は、前の作業フォルダーの残りを含めず、ドライブの ZIP を置き換える
            this.OutputToUsb(UsbOutputTypes.AllFile);
            string package = this.OutputToUsb(UsbOutputTypes.Usually);

            using (var zip = new ZipStream(package, ZipPassword))
            {
                var list = ReadLines(zip, "UPLOAD.TXT");
                // Two lines means the header plus a single file, the settings copy.
                Assert.Equal(2, list.Length);
                Assert.Matches(@"^/SETTING/\d{14}\.bnf,", list[1]);
                // TEMPSET.TXT from the earlier all-files run is absent, so the normal package
                // starts from a new work area and replaces the ZIP on the drive.
                Assert.False(zip.Exists("BNIF/TEMPSET.TXT"));
            }

            // SystemModelNo 9 is not in the library, so the constructor throws ArgumentException,
            // even with null equipment.
            var unknown = new Settings { SystemType = SystemTypes.BACnet, ServerType = ServerTypes.BNIF, SystemModelNo = 9 };
            Assert.Throws<ArgumentException>(() => new BnifUsbDataManager(unknown, null));
        }
    }
}
