/*
 * Checks the settings models by saving and reading XML through GenericXmlSerializer and JSON
 * through SettingJsonManager, converting between the two with SettingConverter, reading a JSON
 * file with SettingManager, and round-tripping a ZipStream archive. NewSettings builds one sample
 * with two servers, two outdoor units, three indoor units and I/O channels, and the tests assert
 * its specific values after each trip. xUnit makes a new instance per test, so each test gets its
 * own temporary folder, created in the constructor and deleted with everything in it in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Midarel;
using Midarel.Converter;
using Midarel.Entity;
using Midarel.File;
using SettingJsonManager = Midarel.Json.SettingJsonManager;
using Midarel.SFC.Utilities;
using Xunit;

namespace Tests.Model
{
    /// <summary>
    /// 設定モデル（Midarel.Entity の XML、Midarel.Json の JSON、Midarel.Converter の変換）の保存、読込み、変換を確かめます。
    /// </summary>
    public class SettingsModelTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives the GUID as 32 hex digits without hyphens, making each instance's
        /// folder name unique.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-model-" + Guid.NewGuid().ToString("N"));

        public SettingsModelTests()
        {
            Directory.CreateDirectory(this._folder);
        }

        public void Dispose()
        {
            // Recursive delete removes every file the test wrote.
            Directory.Delete(this._folder, true);
        }

        /// <summary>
        /// 2 台のサーバー、室外機、ゾーンの室内機、I/O のチャンネルを持つ設定を作ります。
        /// </summary>
        internal static Midarel.Entity.Settings NewSettings()
        {
            // Internal so other tests in the assembly can reuse the same sample.
            var settings = new Midarel.Entity.Settings(SystemTypes.TouchScreen128) { Customer = "Building A", Frequency = 50 };
            for (int no = 1; no <= 2; no++)
            {
                var server = new ServerSetting(no, SystemTypes.TouchScreen128) { Name = "Server" + no, IPAddress = "192.168.1." + (10 + no) };
                // On each server, channel 0 is a fire alarm named "FA-1" or "FA-2" and channel 1 a
                // power meter; DigitalIOCount 1 marks one interface in use.
                server.DigitalIOInterface[0].Channels[0].IOFunction = IOFunctions.FireAlarm;
                server.DigitalIOInterface[0].Channels[0].DisplayName = "FA-" + no;
                server.DigitalIOInterface[0].Channels[1].IOFunction = IOFunctions.PowerMeter;
                server.DigitalIOCount = 1;
                settings.ServerSettings.Add(server);
            }
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 1, Server = 1, InterfaceNo = 1, LineAddress = 1, ModelName = "OU-1" });
            settings.OutdoorSettings.Add(new OutdoorSetting { No = 2, Server = 2, InterfaceNo = 1, LineAddress = 2, ModelName = "OU-2" });
            for (int no = 1; no <= 3; no++)
            {
                // Room1 and Room2 go to server 1 and Room3 to server 2, with LineAddress equal to
                // no and ModelNo 101 to 103.
                settings.ZoneSetting.Add(new IndoorSetting("Room" + no) { No = no, Server = no == 3 ? 2 : 1, InterfaceNo = 1, LineAddress = no, ModelNo = 100 + no, UnitName = "Room" + no });
            }
            return settings;
        }

        /// <summary>
        /// Serializes with a plain XmlSerializer to a string so two objects can be compared by
        /// their full XML text.
        /// </summary>
        private static string Xml(Midarel.Entity.Settings settings)
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(Midarel.Entity.Settings)).Serialize(writer, settings);
            return writer.ToString();
        }

        [Fact]
        public void XmlFile_GivesBackTheSameSettings()
        {
            var settings = NewSettings();
            // 既定値（1）に等しいリターン口数とブランチは書かれず、読み込みでも 1 のまま
            settings.ZoneSetting.GetIndoorSetting(1).ReturnSetting = 1;
            settings.ZoneSetting.GetIndoorSetting(1).Branch = 1;
            settings.OutdoorSettings[0].Branch = 1;
            string path = Path.Combine(this._folder, "a.xml");
            var serializer = new GenericXmlSerializer<Midarel.Entity.Settings>();

            serializer.WriteObject(path, settings);
            var read = serializer.ReadObject(path);

            Assert.False(serializer.HasLastReadError);
            // Equal XML text covers every serialized field at once rather than a chosen few.
            Assert.Equal(Xml(settings), Xml(read));
            // Only Room1 and Room2 belong to server 1, so Room3 must be absent.
            Assert.Equal(new[] { "Room1", "Room2" }, read.ZoneSetting.GetIndoorListToServer(1).Select(i => i.UnitName));
            Assert.Equal(IOFunctions.FireAlarm, read.ServerSettings[1].DigitalIOInterface[0].Channels[0].IOFunction);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { read.ZoneSetting.GetIndoorSetting(1).ReturnSetting, read.ZoneSetting.GetIndoorSetting(1).Branch, read.OutdoorSettings[0].Branch });
        }

        [Fact]
        public void JsonFile_GivesBackTheSameSettings()
        {
            var json = new SettingConverter().ConvertToJson(NewSettings());
            string path = Path.Combine(this._folder, "a.json");
            var manager = new SettingJsonManager();

            manager.Write(json, path);
            var read = manager.Read(path);
            // Writing what was read and getting identical text shows Read and Write lose nothing
            // the JSON holds.
            manager.Write(read, path + ".2");

            Assert.Equal(File.ReadAllText(path), File.ReadAllText(path + ".2"));
            Assert.Equal(3, read.ZoneSetting.Children.Count);
            Assert.Equal("FA-2", read.ServerSettings[1].DigitalIOInterface[0].Channels[0].DisplayName);
        }

        [Fact]
        public void Clones_EqualTheirSource_AndKeepTheirType()
        {
            // 室内機の容量は組合せと運転モードの一覧まで同じ値の複製と等しい
            var capacity = new IndoorCapacity { No = 1, Name = "MMU-AP0284" };
            capacity.CombinedModel.Add("MMY-MAP0804");
            capacity.OperationMode.Add("Cool");
            Assert.Equal(capacity, capacity.Clone());

            // JSON のゾーンの複製はゾーンのまま、室内機も写す
            var zone = new SettingConverter().ConvertToJson(NewSettings()).ZoneSetting;
            // IsType requires the exact type, not a base, and hands back the cast copy.
            var copy = Assert.IsType<Midarel.Json.Entity.ZoneComposite>(zone.Clone());
            Assert.Equal(zone.Children.Select(i => i.UnitName), copy.Children.Select(i => i.UnitName));
        }

        [Fact]
        public void XmlToJsonToXml_KeepsTheValuesBothModelsHold()
        {
            var settings = NewSettings();
            var converter = new SettingConverter();

            // Only values both models hold are checked after the XML to JSON to XML trip.
            var back = converter.ConvertToXML(converter.ConvertToJson(settings));

            Assert.Equal("Building A", back.Customer);
            Assert.Equal(SystemTypes.TouchScreen128, back.SystemType);
            Assert.Equal(new[] { "192.168.1.11", "192.168.1.12" }, back.ServerSettings.Select(s => s.IPAddress));
            Assert.Equal(IOFunctions.PowerMeter, back.ServerSettings[0].DigitalIOInterface[0].Channels[1].IOFunction);
            Assert.Equal(2, back.OutdoorSettings[1].Server);
            Assert.Equal(2, back.OutdoorSettings[1].LineAddress);
            // Unit 3 is the only one on server 2, so it also checks that per-unit addressing
            // survives: server 2, line address 3, model 103.
            var indoor = back.ZoneSetting.GetIndoorSetting(3);
            Assert.Equal(2, indoor.Server);
            Assert.Equal(1, indoor.InterfaceNo);
            Assert.Equal(3, indoor.LineAddress);
            Assert.Equal(103, indoor.ModelNo);
        }

        [Fact]
        public void JsonFile_OpenedByTheProgram_KeepsItsTopLevelOutdoorUnits_AndTheFirstFreshAirUnitOnly()
        {
            var json = new SettingConverter().ConvertToJson(NewSettings());
            // ParentID 2 marks this entry as a child of the second outdoor unit; it is expected
            // not to be read back.
            json.OutdoorSettings.Insert(2, new Midarel.Json.Entity.OutdoorSetting { No = 3, ParentID = 2, ModelNo = 2, ModelName = "OU-2 module" });
            json.OutdoorSettings.Add(new Midarel.Json.Entity.OutdoorSetting { No = 4, UnitType = Midarel.Json.UnitTypes.Fresh, ModelName = "PAE-1" });
            // A second fresh air unit, expected to be dropped.
            json.OutdoorSettings.Add(new Midarel.Json.Entity.OutdoorSetting { No = 5, UnitType = Midarel.Json.UnitTypes.Fresh, ModelName = "PAE-2" });
            string path = Path.Combine(this._folder, "a.ts2");
            new SettingJsonManager().Write(json, path);

            // 最上位の室外機を読み、出力が加えた組合せの子（ParentID ≠ 0）は読まず、外気処理装置は最初の 1 台だけを読む
            var read = new Midarel.SFC.Manager.SettingManager().Read(path);

            // The child module and PAE-2 are gone, and PAE-1 follows the two top-level units.
            Assert.Equal(new[] { "OU-1", "OU-2", "PAE-1" }, read.OutdoorSettings.Select(o => o.ModelName));
            Assert.Equal(3, read.ZoneSetting.Children.Count);

            // 外気処理装置は XML では FRESH_TANK、書き戻した JSON では Fresh
            Assert.Equal(UnitTypes.FRESH_TANK, read.OutdoorSettings[2].UnitType);
            // Converting back to JSON overwrites the same file for the text check below.
            new SettingJsonManager().Write(new SettingConverter().ConvertToJson(read), path);
            Assert.Contains("\"UnitType\": \"Fresh\"", File.ReadAllText(path));
        }

        [Fact]
        public void AFileThatIsNotASettingsFileAndAnEmptyFile_FailAsTheReadersSay()
        {
            string other = Path.Combine(this._folder, "other.xml");
            // Well-formed XML with another root, so it is not a settings file.
            File.WriteAllText(other, "<?xml version=\"1.0\"?>\n<Catalog>\n  <Item>1</Item>\n</Catalog>\n");
            string broken = Path.Combine(this._folder, "broken.xml");
            // SystemSetting is never closed, so parsing fails at the closing Settings tag.
            File.WriteAllText(broken, "<?xml version=\"1.0\"?>\n<Settings>\n  <SystemSetting>\n</Settings>\n");
            string empty = Path.Combine(this._folder, "empty.xml");
            File.WriteAllText(empty, string.Empty);
            var serializer = new GenericXmlSerializer<Midarel.Entity.Settings>();

            // 別の形式の XML、壊れた XML、空のファイルは既定値（null）になり、壊れた行は覚えておく
            Assert.Null(serializer.ReadObject(other));
            Assert.Null(serializer.ReadObject(broken));
            Assert.True(serializer.HasLastReadError);
            Assert.Equal(4, serializer.LastReadLineNumber);
            Assert.Null(serializer.ReadObject(empty));
            Assert.Null(serializer.ReadObject(Path.Combine(this._folder, "missing.xml")));
            // The error flag reflects only the latest read: after the empty and missing files it
            // is false again.
            Assert.False(serializer.HasLastReadError);

            // JSON の読込みは例外を投げ、空のファイルは null になる
            Assert.ThrowsAny<Newtonsoft.Json.JsonException>(() => new SettingJsonManager().Read(broken));
            Assert.Null(new SettingJsonManager().Read(empty));
        }

        [Fact]
        public void ZipStream_WritesAPasswordArchiveAndReadsItBack()
        {
            string path = Path.Combine(this._folder, "upload.zip");
            byte[] data = System.Text.Encoding.ASCII.GetBytes("ROM:1.2.3\r\n");
            // Disposing the first stream finishes the archive before it is reopened with the same
            // password.
            using (var zip = new ZipStream(path, "pw"))
            {
                zip.Write(new MemoryStream(data), "version.txt");
            }

            using (var zip = new ZipStream(path, "pw"))
            {
                Assert.True(zip.Exists("version.txt"));
                // Read returns the entry's byte count, 11 for "ROM:1.2.3\r\n", and leaves the
                // bytes in BaseStream; an absent entry gives -1.
                Assert.Equal(data.Length, zip.Read("version.txt"));
                Assert.Equal(data, zip.BaseStream.ToArray());
                Assert.Equal(-1, zip.Read("missing.txt"));
            }
        }
    }
}
