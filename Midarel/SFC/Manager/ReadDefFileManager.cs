/*
 * Loads device settings from text and binary definition files in a given folder into a shared
 * Settings object, steered by templates that describe each file's name, encoding, separator,
 * comment prefix, field count and per-column property mapping. ReadDefFileSetting stores the
 * folder and, depending on the system type and feature flags, calls a fixed sequence of readers.
 * Text readers mostly go through GetDefFileFields, which turns file lines into fields tagged with
 * their line index and template format. Fields are then written by property name onto settings,
 * zones, indoor, outdoor or equipment entities after ConvertStringBehavior and
 * ConvertValueInvariant. Binary readers instead slice raw bytes at fixed offsets or template-given
 * lengths.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.Common;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    /// <summary>
    /// Must be built with a Settings whose SystemDefault can supply the template path, and
    /// ReadDefFileSetting must run before any reader because it sets the folder every file path is
    /// combined with.
    /// </summary>
    public class ReadDefFileManager
    {
        #region ConstField

        /// <summary>
        /// 入力元TYPE "設定ファイル取込（FLOOR）"
        /// </summary>
        private readonly string SourceTypeReadFloor = "ReadFloorNameFile";

        /// <summary>
        /// 入力元TYPE "設定ファイル取込（TENANT）"
        /// </summary>
        private readonly string SourceTypeReadTenant = "ReadTenantNameFile";

        /// <summary>
        /// 入力元TYPE "設定ファイル取込（AREA）"
        /// </summary>
        private readonly string SourceTypeReadArea = "ReadAreaNameFile";

        /// <summary>
        /// 入力元TYPE "設定ファイル取込（ANBUN）"
        /// </summary>
        private readonly string SourceTypeReadAnbun = "ReadAnbunNameFile";

        #endregion

        #region Property

        /// <summary>セッティング情報を取得または設定します。</summary>
        /// <value>セッティング情報。</value>
        private Settings Settings { get; set; }

        /// <summary>テンプレートコレクションを取得または設定します。</summary>
        /// <value>テンプレートコレクション。</value>
        private TemplateCollection TemplateCollection { get; set; }

        /// <summary>読込対象ファイルパスを取得または設定します。</summary>
        /// <value>対象ファイルパスのパス情報。</value>
        private string CurrentDirectory { get; set; }

        #endregion

        #region SystemDefault

        /// <summary>
        /// Re-evaluated through Settings.SystemDefault() on every access rather than cached, so it
        /// reflects the current Settings object.
        /// </summary>
        private SFC.Entity.SystemModelDefault SystemDefault =>
            Settings.SystemDefault();

        #endregion

        #region Constracter

        /// <summary>コンストラクター。</summary>
        public ReadDefFileManager(Settings settings)
        {
            this.Settings = settings;
            // Settings must be assigned first because SystemDefault reads it to find the template
            // file; the loaded templates are then shared by every reader in this instance.
            this.TemplateCollection = new TemplateManager().Load(this.SystemDefault.GetTemplateFullPath());
        }

        #endregion

        #region Method

        #region SettingReadFile

        /// <summary>設定ファイルを取込んで本体値にセットします。</summary>
        public void ReadDefFileSetting(string defFolderPath)
        {
            // When the new settings file format is allowed, nothing is read and CurrentDirectory
            // stays unchanged.
            if (SystemDefault.AllowNewSettingFileFormat)
                return;

            // Every reader builds its file path from this folder plus the template's file name, so
            // it has to be set before the switch runs.
            this.CurrentDirectory = defFolderPath;

            // Each system type reads its own subset of files in a fixed order; types not listed
            // fall to default and read nothing.
            switch (this.Settings.SystemType)
            {
                // 工事店ソフト（V1.0XX世代 or V2世代）の場合、工事店ソフト専用＋共通設定取り込みメソッドを呼ぶ
                case SystemTypes.ManFAS:
                    this.ReadReportDef();                                   // 日報メンテナンス
                    this.ReadReportDefMonthly();                            // 月報メンテナンス
                    this.ReadSummerTimeDef();                               // サマータイム設定
                    this.ReadZoneNameDef(ZoneNameItems.Floor);              // 階名称設定
                    this.ReadZoneNameDef(ZoneNameItems.Tenant);             // テナント名称設定
                    this.ReadZoneNameDef(ZoneNameItems.Area);               // エリア名称設定
                    this.ReadZoneNameDef(ZoneNameItems.MonthlyReportTenant);// 月報テナント名称設定
                    break;
                case SystemTypes.eWebFas:
                    this.ReadReportDef();                                   // 日報メンテナンス
                    this.ReadReportDefMonthly();                            // 月報メンテナンス
                    this.ReadSummerTimeDef();                               // サマータイム設定
                    this.ReadZoneNameDef(ZoneNameItems.Floor);              // 階名称設定
                    this.ReadZoneNameDef(ZoneNameItems.Tenant);             // テナント名称設定
                    this.ReadZoneNameDef(ZoneNameItems.Area);               // エリア名称設定
                    this.ReadZoneNameDef(ZoneNameItems.MonthlyReportTenant);// 月報テナント名称設定

                    // Files from temperature through demand allocation are only read when
                    // IsNewerUpdate(1) is true; otherwise eWebFas stops after the zone names.
                    if (!this.SystemDefault.IsNewerUpdate(1))
                        break;

                    this.ReadTemperatureDef();                              // 温度設定
                    this.ReadLanguageDef();                                 // 言語、遠隔設定
                    this.ReadDisplayModeDef();                              // 画面表示
                    this.ReadAcNameDef();                                   // 室内機名称
                    this.ReadAcNameDefDioEquipment();                       // 室内機名称:DIO201
                    this.ReadAcMapDef();                                    // アドレスマップ
                    this.ReadAcMapDefDioEquipment();                        // アドレスマップ:DIO201
                    this.ReadPeackcutSettingDef();                          // ピークカット設定
                    this.ReadPeackcutOutdoorDef();                          // 室内機台数制御
                    this.ReadDemandOutdoorDef();                            // 室内機割当
                    break;
                case SystemTypes.AdapterManFAS:
                case SystemTypes.AdapterManFAS2:
                    this.ReadReportDefBinary();                             // 日報メンテナンス
                    this.ReadZoneNameDef(ZoneNameItems.Floor);              // 階名称設定
                    this.ReadZoneNameDef(ZoneNameItems.Tenant);             // テナント名称設定
                    this.ReadZoneNameDef(ZoneNameItems.Area);               // エリア名称設定
                    this.ReadZoneNameDef(ZoneNameItems.MonthlyReportTenant);// 月報テナント名称設定

                    // Adapter systems read the summer time file only when CorrectSummerTime is
                    // set, and always after the zone name files.
                    if (!this.SystemDefault.CorrectSummerTime)
                        break;

                    this.ReadSummerTimeDef();                               // サマータイム設定
                    break;
                // 工事店ソフトRB3種の場合、工事店ソフト専用＋共通設定取り込みメソッドを呼ぶ
                case SystemTypes.DemandControl:
                    this.ReadReportDefBinary();                             // 日報メンテナンス
                    this.ReadZoneNameDef(ZoneNameItems.Floor);              // 階名称設定
                    this.ReadZoneNameDef(ZoneNameItems.Tenant);             // テナント名称設定
                    this.ReadZoneNameDef(ZoneNameItems.Area);               // エリア名称設定
                    this.ReadZoneNameDef(ZoneNameItems.MonthlyReportTenant);// 月報テナント名称設定
                    this.ReadDemandControlSystemDefBinary();                // デマンド制御システム設定
                    this.ReadDemandControlIndoorDefBinary();                // デマンド制御設定
                    break;
                // HPR160の場合、設置工事店ソフト
                case SystemTypes.Gms0MA:
                    this.ReadZoneNameDef(ZoneNameItems.Floor);              // 階名称設定
                    this.ReadAcNameDef();                                   // 室内機名称
                    break;
                default:
                    break;
            }

        }

        /// <summary>日報間隔の設定ファイルを取り込む。</summary>
        private void ReadReportDef()
        {
            // Skipped entirely when report settings are hidden, leaving the current daily report
            // values untouched.
            if (this.SystemDefault.HideReportSettings)
                return;

            TemplateEntity template = this.GetTemplate("ReadReportFile");

            using (var sr = new StreamReader(Path.Combine(this.CurrentDirectory, template.FileName), template.GetEncoding()))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();

                    if (line.IsKeyStart(template.LineComment))
                        continue;

                    var values = line.Split(template.Separator.ToCharArray());

                    // Lines whose field count differs from the count in the template's Rows entry
                    // are ignored; for example with a Rows value of three separated names, a line
                    // with four fields is dropped.
                    if (values.Length == 0 || template.GetTemplate(FormatAreas.Rows).Value.Split(template.Separator.ToCharArray()).Length != values.Length)
                        continue;

                    for (int i = 0; i <= values.Length - 1; i++)
                    {
                        // Body formats are keyed by the column index as a string ("0", "1", ...);
                        // columns without a format are skipped.
                        FormatEntity format = template.Items.GetFormat(FormatAreas.Body, i.ToString());

                        if (format == null)
                            continue;

                        // DailyReport is parsed with DateTime.Parse outside any try block, so an
                        // unparsable value raises from this method, while other columns fall back
                        // to ConvertValueInvariant's defaults.
                        if (format.Value.IsKeyword("DailyReport"))
                            this.Settings.SystemSetting.DailyReport = DateTime.Parse(values[i], CultureInfo.InvariantCulture.DateTimeFormat);
                        else
                            this.Settings.SystemSetting.SetPropertyValue(format.Value, this.ConvertValueInvariant(values[i], format.Type));
                    }
                }
            }
        }

        /// <summary>月報メンテナンスの設定ファイルを取り込む。</summary>
        private void ReadReportDefMonthly()
        {
            // Same hide flag as the daily report: when set, the monthly list is not cleared or
            // reloaded.
            if (this.SystemDefault.HideReportSettings)
                return;

            TemplateEntity template = GetTemplate("ReadReportMonthly");
            string readFile = Path.Combine(this.CurrentDirectory, template.FileName);

            // The list is cleared before reading, so the file replaces the existing entries
            // instead of adding to them.
            this.Settings.SystemSetting.MonthlyMeterReadings.Clear();
            using (var sr = new StreamReader(readFile, template.GetEncoding()))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();

                    if (line.IsKeyStart(template.LineComment))
                        continue;

                    var values = line.Split(template.Separator.ToCharArray());

                    if (values.Length == 0 || template.GetTemplate(FormatAreas.Rows).Value.Split(template.Separator.ToCharArray()).Length != values.Length)
                        continue;

                    // One entity is created and added per accepted line, even when some of its
                    // columns have no format and stay unset.
                    var md = new MonthlyMeterReadingEntity();

                    for (int i = 0; i <= values.Length - 1; i++)
                    {
                        FormatEntity format = template.Items.GetFormat(FormatAreas.Body, i.ToString());

                        if (format == null)
                            continue;

                        // YearMonth is parsed directly with DateTime.Parse and can throw; other
                        // columns go through ConvertValueInvariant.
                        if (format.Value.IsKeyword("YearMonth"))
                            md.YearMonth = DateTime.Parse(values[i], CultureInfo.InvariantCulture.DateTimeFormat);
                        else
                            md.SetPropertyValue(format.Value, this.ConvertValueInvariant(values[i], format.Type));
                    }

                    this.Settings.SystemSetting.MonthlyMeterReadings.Add(md);
                }
            }
        }

        /// <summary>サマータイムの設定ファイルを取り込む。</summary>
        private void ReadSummerTimeDef()
        {
            // The summer time values are written straight onto SystemSetting by property name.
            this.SetSettingSingleRowDef("ReadSummerTimeFile", this.Settings.SystemSetting);
        }

        /// <summary>ゾーン名称の設定ファイルを取り込む。</summary>
        private void ReadZoneNameDef(ZoneNameItems zone)
        {
            // Anything that is not floor, tenant or area, such as MonthlyReportTenant, falls
            // through to the Anbun source type and the MonthlyReportTenants collection.
            var souceType = zone.IsFloor() ? this.SourceTypeReadFloor :
                            zone.IsTenant() ? this.SourceTypeReadTenant :
                            zone.IsArea() ? this.SourceTypeReadArea : this.SourceTypeReadAnbun;

            var zoneNames = zone.IsFloor() ? this.Settings.ZoneNameSetting.FloorNames :
                            zone.IsTenant() ? this.Settings.ZoneNameSetting.TenantNames :
                            zone.IsArea() ? this.Settings.ZoneNameSetting.AreaNames : this.Settings.ZoneNameSetting.MonthlyReportTenants;

            // Both ternary chains use the same tests in the same order, so the chosen source type
            // and collection always belong to the same zone kind.
            this.ReadZoneNameDef(souceType, zoneNames);
        }

        /// <summary>属性名に応じた値を設定の階、テナント、エリア、安文住所にセットします。</summary>
        /// <param name="sourceType">出力元TYPE</param>
        /// <param name="zoneNames">ゾーン名称のリスト</param>
        /// <param name="keyNo">属性名 既定値：No</param>
        private void ReadZoneNameDef(string sourceType, ZoneNameCollection zoneNames, string keyNo = "No")
        {
            // Fields are grouped per kept line; each line updates at most one existing zone,
            // selected by its key column.
            this.GetDefFileFields(sourceType).
                GroupBy(x => x.LineIndex).
                Iterate(g =>
                {
                    var currentNo = 0;
                    // If the key field is missing or not numeric, TryParse leaves currentNo at 0,
                    // so the line targets a zone numbered 0 if one exists.
                    int.TryParse(g.FirstOrDefault(x => x.IsSameValue(keyNo))?.Field, out currentNo);
                    // The first zone with a matching No, or null when there is none, is handed to
                    // ExistAction; lines whose number matches no zone add nothing, since the
                    // collection is never extended here.
                    zoneNames.FirstOrDefault(zone => zone.No == currentNo).ExistAction(zone =>
                    {
                        // The key field itself is excluded so that only the other columns are
                        // written as properties.
                        g.Where(f => !f.IsSameValue(keyNo)).Iterate(f =>
                        {
                            var result = this.ConvertStringBehavior(f.Field, f.Format);
                            zone.SetPropertyValue(f.Format.Value, this.ConvertValueInvariant(result, f.Format.Type));
                        });
                    });
                });
        }

        /// <summary>AC名称の設定ファイルを取り込む。</summary>
        private void ReadAcNameDef()
        {
            // Indoor names are matched to existing indoor units by LocalSerialNo, the default key
            // of SetSettingMultiRowIndoor.
            this.SetSettingMultiRowIndoor("ReadAcNameFile");
        }

        /// <summary>アドレスマップの設定ファイルを取り込む。</summary>
        private void ReadAcMapDef()
        {
            // Uses the same indoor matching as the name file, so map columns are written onto the
            // same indoor objects.
            this.SetSettingMultiRowIndoor("ReadAcMapFile");
        }

        /// <summary>AC名称の設定ファイルを取り込む。DIO201配下</summary>
        private void ReadAcNameDefDioEquipment()
        {
            // Rows are matched to DIO equipment by EquipmentNumber instead of an indoor serial
            // number.
            this.SetSettingMultiRowDioEquipment("ReadAcNameFileDioEquip");
        }

        /// <summary>アドレスマップの設定ファイルを取り込む。DIO201配下</summary>
        private void ReadAcMapDefDioEquipment()
        {
            this.SetSettingMultiRowDioEquipment("ReadAcMapFileDioEquip");
        }

        /// <summary>日報間隔の設定ファイルを取り込む。（バイナリ）</summary>
        private void ReadReportDefBinary()
        {
            // Unlike the text readers, this method has no hide-report check and reads a fixed-size
            // byte block.
            TemplateEntity template = this.GetTemplate("ReadReportBinary");
            string readFile = Path.Combine(this.CurrentDirectory, template.FileName);

            // 起動時ファイル読込取込
            byte[] readResult = null;

            // FileMode.OpenOrCreate creates an empty file when none exists, so a missing file does
            // not raise on open.
            using (var sr = new BinaryReader(new FileStream(readFile, FileMode.OpenOrCreate), template.GetEncoding()))
            {
                // The byte count comes from the template's Rows value as an integer; ReadBytes
                // returns fewer bytes if the file is shorter.
                readResult = sr.ReadBytes(int.Parse(template.GetTemplate(FormatAreas.Rows).Value));
            }

            // 値変換
            DateTime.TryParse(string.Format("{0}:{1}", readResult[0], readResult[1]), CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out DateTime dailyReport);
            // Bytes 0 and 1 form an "hour:minute" text; for example 8 and 30 give "8:30", parsed
            // as 08:30 on the current date, while a failed parse leaves the default DateTime.
            this.Settings.SystemSetting.DailyReport = dailyReport;
            // Byte 2 is stored directly as the monthly report value.
            this.Settings.SystemSetting.MonthlyReport = readResult[2];

            //検針日、集計日  ※月報日１、月報日２
            this.Settings.SystemSetting.MonthlyMeterReadings.Clear();
            // Each month i uses four bytes from index i*4-1: year low byte, year high byte, first
            // day, second day, so the twelve months span indices 3 to 50.
            for (int i = 1; i <= 12; i++)
            {
                // A month is only added when at least one year byte is non-zero; months whose year
                // bytes are both 0 produce no entry.
                if (readResult[i * 4] != 0 || readResult[(i * 4) - 1] != 0)
                {
                    // The year is high*256+low; for month 1, bytes 3 = 232 and 4 = 7 give
                    // 7*256+232 = 2024, so YearMonth becomes the first day of January 2024.
                    MonthlyMeterReadingEntity md = new MonthlyMeterReadingEntity()
                    {
                        YearMonth = new DateTime(readResult[i * 4] * 256 + readResult[(i * 4) - 1], i, 1),
                        FirstDay = readResult[(i * 4) + 1],
                        SecondDay = readResult[(i * 4) + 2]
                    };

                    this.Settings.SystemSetting.MonthlyMeterReadings.Add(md);
                }
            }
        }

        /// <summary>節電Demand設定の設定をバイナリファイルから取り込みます。</summary>
        private void ReadDemandControlSystemDefBinary()
        {
            TemplateEntity template = this.GetTemplate("ReadDemandControlSystemBinary");
            string readFile = Path.Combine(this.CurrentDirectory, template.FileName);

            // 起動時ファイル読込取込
            byte[] readResult = null;

            using (var sr = new BinaryReader(new FileStream(readFile, FileMode.OpenOrCreate), template.GetEncoding()))
            {
                // The whole file is read; with OpenOrCreate a missing file becomes empty and
                // yields an empty array.
                readResult = sr.ReadBytes(Convert.ToInt32(sr.BaseStream.Length));
            }

            // Number of channels
            int.TryParse(template.GetTemplateValue(FormatAreas.Body), out int nofChannels);
            int position = 0;

            // Channels are read back to back from position 0, each with its own byte length from
            // the format's first SubValue.
            for (int i = 0; i <= nofChannels - 1; i++)
            {
                FormatEntity format = template.GetTemplate(FormatAreas.Body, i.ToString());

                // A channel index without a format is skipped without moving position, so the next
                // channel starts reading at the same offset.
                if (format == null)
                    continue;

                int.TryParse(format.SubValue[0], out int length);
                // The value is copied into a zeroed four-byte buffer, so a two-byte field 0x10
                // 0x00 becomes 16 on a little-endian machine through BitConverter.ToInt32.
                byte[] target = new byte[4];
                Buffer.BlockCopy(readResult, position, target, 0, length);
                // Position advances before the name check, so channels that are not written still
                // consume their bytes.
                position += length;

                var value = format.Value;

                // Only channels whose property name starts with DemandControl are applied; others
                // are read past and ignored.
                if (string.IsNullOrEmpty(value) || !value.IsKeyStart("DemandControl"))
                    continue;

                // Removing the thirteen characters of the DemandControl prefix leaves the
                // DemandControlSetting property name.
                value = value.Substring(13);    // DemandControlより後ろを取得

                int number = BitConverter.ToInt32(target, 0);
                this.Settings.DemandControlSetting.SetPropertyValue(value, number);
            }
        }

        /// <summary>節電Demand設定の設定をバイナリファイルから取り込みます。</summary>
        private void ReadDemandControlIndoorDefBinary()
        {
            TemplateEntity template = this.GetTemplate("ReadDemandControlIndoorBinary");
            string readFile = Path.Combine(this.CurrentDirectory, template.FileName);

            // 起動時ファイル読込取込
            byte[] readResult = null;

            using (var sr = new BinaryReader(new FileStream(readFile, FileMode.OpenOrCreate), template.GetEncoding()))
            {
                // The whole file is consumed as repeated records, each laid out as the sequence of
                // channels defined by the template.
                readResult = sr.ReadBytes(Convert.ToInt32(sr.BaseStream.Length));
            }

            // Number of channels
            int.TryParse(template.GetTemplateValue(FormatAreas.Body), out int nofChannels);
            int position = 0;

            // Reading continues until position reaches the end of the data, one record per pass of
            // the inner loop.
            while (position < readResult.Length)
            {
                // Reset for every record, so the channel that selects the indoor unit must come
                // before that record's DemandIndoor channels.
                IndoorSetting indoor = null;

                for (int i = 0; i <= nofChannels - 1; i++)
                {
                    FormatEntity format = template.GetTemplate(FormatAreas.Body, i.ToString());

                    if (format == null)
                        continue;

                    // The first SubValue of the format gives the byte width of this channel within
                    // the record.
                    int.TryParse(format.SubValue[0], out int length);
                    byte[] target = new byte[4];
                    Buffer.BlockCopy(readResult, position, target, 0, length);
                    position += length;

                    var value = format.Value;

                    if (string.IsNullOrEmpty(value))
                        continue;

                    // This channel carries the indoor unit's LocalSerialNo; the unit found here
                    // receives the rest of the record's values.
                    if (value.IsKeyStart("IndoorLocalSerialNo"))
                    {
                        // 室内機アドレスだけのデータが入っているとき
                        // 一行分を取得
                        // [データ配列, 項目名、室内機アドレス]

                        value = value.Substring(6);    // Indoorより後ろを取得
                        int targetNo = BitConverter.ToInt32(target, 0);
                        // Find returns null when no indoor unit in the zone setting list has that
                        // serial number.
                        indoor = this.Settings.ZoneSetting.GetIndoorList().Find(x => x.LocalSerialNo == targetNo);
                    }
                    else
                    {
                        // 室内機アドレス意外のデータが入っているとき
                        // データ配列、項目名、室内機アドレス

                        if (!value.IsKeyStart("DemandIndoor"))
                            continue;

                        // Removing the twelve characters of the DemandIndoor prefix leaves the
                        // property name on DemandControlIndoor.
                        value = value.Substring(12);    // DemandIndoorより後ろを取得
                        int number = BitConverter.ToInt32(target, 0);
                        // Depends on indoor having been set by an earlier serial-number channel in
                        // the same record.
                        indoor.DemandControlIndoor.SetPropertyValue(value, number);
                    }
                }
            }
        }

        /// <summary>温度設定読込</summary>
        private void ReadTemperatureDef()
        {
            // Temperature values go onto SystemSetting through the same single-row mapping as the
            // summer time file.
            this.SetSettingSingleRowDef("ReadTemperatureFile", this.Settings.SystemSetting);
        }

        /// <summary>言語・遠隔設定（言語、遠隔、集中）読込</summary>
        private void ReadLanguageDef()
        {
            // Language and remote values are loaded before zone names may be reset below.
            this.SetSettingSingleRowDef("ReadLanguageFile", this.Settings.SystemSetting);

            // When level settings are hidden, DefineManager rewrites zone names from these
            // Settings after the language file has been applied.
            if (SystemDefault.HideLevelSetting)
                new DefineManager().SetZoneName(Settings, true);
        }

        /// <summary>画面表示の読込読込</summary>
        private void ReadDisplayModeDef()
        {
            TemplateEntity template = this.GetTemplate("ReadDispModeFile");
            // Collects the field from column "1" of every accepted line, in file order, so
            // values[0], values[1] and values[2] come from the first three lines.
            string[] values = this.GetDefFileFields(template.SourceType).
                Where(x => x.IsSameColumn("1")).
                Select(x => x.Field).
                ToArray();

            // 画面表示モード
            FormatEntity format = template.GetTemplate(FormatAreas.Body, "Row1-2");

            // The first two values are joined with an underscore, for example "1" and "0" give
            // "1_0", and passed through the Row1-2 format's Select mapping before conversion.
            var result = this.ConvertStringBehavior(values[0] + "_" + values[1], format);
            this.Settings.SystemSetting.SetPropertyValue(format.Value, this.ConvertValueInvariant(result, format.Type));

            // 画面表示色
            FormatEntity format2 = template.GetTemplate(FormatAreas.Body, "Row3");
            // The third value is converted directly with the Row3 format, without any behavior
            // mapping.
            this.Settings.SystemSetting.SetPropertyValue(format2.Value, this.ConvertValueInvariant(values[2], format2.Type));
        }

        /// <summary>ピーククット設定読込</summary>
        private void ReadPeackcutSettingDef()
        {
            // Peak cut base values are written onto PeakCutSetting rather than SystemSetting.
            this.SetSettingSingleRowDef("ReadPeakcutBaseFile", this.Settings.PeakCutSetting);
        }

        /// <summary>室外機ピークカットの設定ファイルを取り込みます。</summary>
        private void ReadPeackcutOutdoorDef()
        {
            // Outdoor rows are matched by LocalSerialNo, with Peakcut-prefixed columns routed to
            // the unit's peak cut object.
            this.SetSettingMultiRowOutdoor("ReadPeakcutOutdoorFile");
        }

        /// <summary>室内機割当の設定ファイルを取り込みます。</summary>
        private void ReadDemandOutdoorDef()
        {
            TemplateEntity template = this.GetTemplate("ReadDemandOutdoorFile");
            string readFile = Path.Combine(this.CurrentDirectory, template.FileName);
            // The header's Enhanced keyword decides how GetDemandNo numbers each demand alarm
            // entry when matching DemandNo below.
            bool isEnhanced = template.GetTemplateValue(FormatAreas.Header).IsKeyword("Enhanced");

            // Unlike GetDefFileFields, lines are not filtered by field count, so lines may list
            // any number of outdoor units after the mapped columns.
            File.ReadLines(readFile, template.GetEncoding()).
                Where(l => !l.IsKeyStart(template.LineComment)).
                Select(l => l.Split(template.Separator.ToCharArray())).
                SelectMany((fs, li) => fs.Select((f, i) =>
                new TextFileField()
                {
                    LineIndex = li,
                    Field = f,
                    Format = template.Items.GetFormat(FormatAreas.Body, i.ToString()),
                })).
                GroupBy(x => x.LineIndex).
                Select(g =>
                {
                    // Missing or non-numeric DemandNo or ControlMode fields become 0 through
                    // TryParse.
                    int.TryParse(g.FirstOrDefault(x => x.IsSameValue("DemandNo"))?.Field, out int no);
                    int.TryParse(g.FirstOrDefault(x => x.IsSameValue("ControlMode"))?.Field, out int mode);
                    // Columns without a Body format are treated as outdoor serial numbers or ALL;
                    // duplicates are removed.
                    var values = g.Where(x => !x.HasFormat).Select(x => x.Field).Distinct();
                    return new { No = no, value = mode, outdoors = values.ToArray() };
                }).
                Iterate(x =>
                {
                    // Every outdoor unit whose serial number is listed, or every unit when ALL
                    // appears, gets the mode on its first demand alarm entry with a matching
                    // demand number.
                    this.Settings.OutdoorSettings.
                    Where(o => x.outdoors.HasKeyword(o.LocalSerialNo.ToString()) || x.outdoors.HasKeyword("ALL")).
                    Iterate(o => o.DemandAlarmSetting.FirstOrDefault(d => x.No == this.Settings.GetDemandNo(d, isEnhanced)).ExistAction(d => d.DemandAlarm = x.value));
                });
        }

        /// <summary>値をInvariantの形式に変換し戻り値に返却します。</summary>
        /// <param name="parameter">オブジェクト</param>
        /// <param name="type">型情報</param>
        /// <returns>値に応じた型として返却。</returns>
        private object ConvertValueInvariant(object parameter, string type)
        {
            // Stays null for a type keyword not handled below, so the caller then sets the
            // property to null.
            object convertValue = null;

            // Each branch first stores a default and then attempts the conversion, so when
            // conversion throws, the default is returned.
            try
            {
                if (type.IsKeyword("BOOLEAN"))
                {
                    // BOOLEAN
                    convertValue = false;
                    convertValue = Convert.ToBoolean(parameter, CultureInfo.InvariantCulture);
                }
                else if (type.IsKeyword("INTEGER"))
                {
                    // INT
                    convertValue = Convert.ToInt32(0);
                    // For example "abc" with INTEGER throws a FormatException, which is traced,
                    // and the method returns 0.
                    convertValue = Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
                }
                else if (type.IsKeyword("LONG"))
                {
                    // LINT
                    convertValue = Convert.ToInt64(0);
                    convertValue = Convert.ToInt64(parameter, CultureInfo.InvariantCulture);
                }
                else if (type.IsKeyword("SINGLE"))
                {
                    // REAL
                    convertValue = Convert.ToSingle(0);
                    convertValue = Convert.ToSingle(parameter, CultureInfo.InvariantCulture);
                }
                else if (type.IsKeyword("DOUBLE"))
                {
                    // LREAL
                    convertValue = Convert.ToDouble(0);
                    convertValue = Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
                }
                else if (type.IsKeyword("DATETIME"))
                {
                    // DATETIME
                    convertValue = DateTime.MinValue;
                    convertValue = Convert.ToDateTime(parameter, CultureInfo.InvariantCulture);
                }
                else if (type.IsKeyword("STRING"))
                {
                    // STRING
                    convertValue = string.Empty;
                    // A null parameter makes ToString throw, so the result falls back to the empty
                    // string.
                    convertValue = parameter.ToString();
                }
            }
            catch (Exception exc)
            {
                // Conversion failures are only traced; they never stop the file from being read.
                Trace.Write(exc, true);
            }

            return convertValue;
        }

        #endregion

        #region ConvertValueBehavior

        /// <summary>型情報を取得。</summary>
        /// <param name="result">結果值出力</param>
        /// <param name="subValue">事前条件値</param>
        /// <param name="keyValue">比較値</param>
        /// <param name="defaultValue">結果値</param>
        private void SetSelectValueParameter(ref string result, List<string> subValue, string keyValue, string defaultValue)
        {
            // Each SubValue entry is a "key,result" pair; for entries "0,False" and "1,True" with
            // key "1" the result is "True", and with no match the default is returned.
            result = subValue.Select(v => v.Split(',')).
                FirstOrDefault(x => x.HasKeyword(keyValue, 0)).
                GetOrDefault(x => x[1], defaultValue);
        }

        /// <summary>型情報を取得。</summary>
        /// <param name="value">値</param>
        /// <param name="format">フォーマットエンティティ</param>
        /// <returns>処理結果値</returns>
        private string ConvertStringBehavior(string value, FormatEntity format)
        {
            // Formats without a behavior pass the raw text through unchanged.
            if (!format.IsBehave)
                return value;

            string behavioredValue = value;

            // Only the Select behavior is handled; with any other behavior the original value is
            // returned, and the original value is also the fallback when Select finds no key.
            if (format.Behavior.IsKeyword("Select"))
                this.SetSelectValueParameter(ref behavioredValue, format.SubValue, value, value);

            return behavioredValue;
        }

        #endregion

        #region Common

        /// <summary>テンプレートエンティティを取得。</summary>
        /// <param name="sourceType">出力元TYPE</param>
        private TemplateEntity GetTemplate(string sourceType)
        {
            // Sorts the template's items in place on every fetch, so the shared collection ends up
            // holding the sorted order.
            var template = TemplateCollection.GetTemplate(sourceType);
            template.Items.Sort(); // XMLがソートされていない可能性が高い為
            return template;
        }

        /// <summary>属性名に応じた値を設定のエンティティにセットします。</summary>
        /// <param name="sourceType">出力元TYPE</param>
        /// <param name="setting">セッティンググローバルクラス</param>
        private void SetSettingSingleRowDef(string sourceType, object setting)
        {
            // Every field of every accepted line is written onto the same object, so if several
            // lines match, later lines overwrite earlier values for the same property.
            this.GetDefFileFields(sourceType).
            Iterate(x =>
            {
                var result = this.ConvertStringBehavior(x.Field, x.Format);
                setting.SetPropertyValue(x.Format.Value, this.ConvertValueInvariant(result, x.Format.Type));
            });
        }

        /// <summary>属性名に応じた値を設定のエンティティにセットします。</summary>
        /// <param name="sourceType">出力元TYPE</param>
        /// <param name="keyNo">属性名 既定値：LocalSerialNo</param>
        private void SetSettingMultiRowIndoor(string sourceType, string keyNo = "LocalSerialNo")
        {
            this.GetDefFileFields(sourceType).
                GroupBy(x => x.LineIndex).
                Iterate(g =>
                {
                    // A missing or non-numeric key gives 0, so such lines only apply to an indoor
                    // unit with serial number 0.
                    int.TryParse(g.FirstOrDefault(x => x.IsSameValue(keyNo))?.Field, out int currentNo);
                    // ローカルの室内機から検索
                    this.Settings.GetIndoors().FirstOrDefault(indoor => indoor.LocalSerialNo == currentNo).ExistAction(indoor =>
                    {
                        g.Where(f => !f.IsSameValue(keyNo)).Iterate(f =>
                        {
                            var result = this.ConvertStringBehavior(f.Field, f.Format);
                            indoor.SetPropertyValue(f.Format.Value, this.ConvertValueInvariant(result, f.Format.Type));
                        });
                    });
                });
        }

        /// <summary>属性名に応じた値を設定のエンティティにセットします。</summary>
        /// <param name="sourceType">出力元TYPE</param>
        /// <param name="keyNo">属性名 既定値：LocalSerialNo</param>
        private void SetSettingMultiRowOutdoor(string sourceType, string keyNo = "LocalSerialNo")
        {
            this.GetDefFileFields(sourceType).
                GroupBy(x => x.LineIndex).
                Iterate(g =>
                {
                    int.TryParse(g.FirstOrDefault(x => x.IsSameValue(keyNo))?.Field, out int currentNo);
                    // Lines are applied to the first outdoor setting with the same LocalSerialNo;
                    // no outdoor setting is created.
                    this.Settings.OutdoorSettings.FirstOrDefault(outdoor => outdoor.LocalSerialNo == currentNo).ExistAction(outdoor =>
                    {
                        g.Where(f => !f.IsSameValue(keyNo)).Iterate(f =>
                        {
                            var result = this.ConvertStringBehavior(f.Field, f.Format);
                            var p = (object)outdoor;
                            var n = f.Format.Value;

                            // Properties named with the Peakcut prefix belong to the PeakCutDemand
                            // sub-object; removing the seven characters of Peakcut turns a
                            // PeakcutX column into property X there.
                            if (f.IsStartValue("Peakcut"))
                            {
                                p = outdoor.PeakCutDemand;
                                n = n.Substring(7);
                            }

                            p.SetPropertyValue(n, this.ConvertValueInvariant(result, f.Format.Type));
                        });
                    });
                });
        }

        /// <summary>属性名に応じた値を設定のエンティティにセットします。</summary>
        /// <param name="sourceType">出力元TYPE</param>
        /// <param name="keyNo">属性名 既定値：EquipmentNumber</param>
        private void SetSettingMultiRowDioEquipment(string sourceType, string keyNo = "EquipmentNumber")
        {
            this.GetDefFileFields(sourceType).
                GroupBy(x => x.LineIndex).
                Iterate(g =>
                {
                    int.TryParse(g.FirstOrDefault(x => x.IsSameValue(keyNo))?.Field, out int currentNo);
                    // Rows are matched to existing DIO equipment entries by EquipmentNumber;
                    // unmatched rows are ignored.
                    this.Settings.DigitalIOEquipmentSettings.FirstOrDefault(item => item.EquipmentNumber == currentNo).ExistAction(item =>
                    {
                        g.Where(f => !f.IsSameValue(keyNo)).Iterate(f =>
                        {
                            var result = this.ConvertStringBehavior(f.Field, f.Format);
                            item.SetPropertyValue(f.Format.Value, this.ConvertValueInvariant(result, f.Format.Type));
                        });
                    });
                });
        }

        /// <summary>設定ファイルのヘッダー値を取得。</summary>
        /// <param name="sourceType">出力元TYPE</param>
        /// <returns>設定ファイルのヘッダー区分に該当した文字列リストを含むEnumerable。</returns>
        private IEnumerable<TextFileField> GetDefFileFields(string sourceType)
        {
            var template = this.GetTemplate(sourceType);
            var path = Path.Combine(this.CurrentDirectory, template.FileName);
            // The expected field count per line is the number of separated names in the template's
            // Rows entry.
            var bodyCount = template.GetTemplate(FormatAreas.Rows).Values(template.Separator.ToCharArray()).Length;

            // The query is lazy: the file is opened when the result is enumerated and read again
            // on each new enumeration.
            return
                File.ReadLines(path, template.GetEncoding()).
                    // コメント行を除く
                    Where(l => !l.IsKeyStart(template.LineComment)).
                    // 一行分の項目に分割
                    Select(l => l.Split(template.Separator.ToCharArray())).
                    // 項目数が一致するもの
                    Where(fs => bodyCount == fs.Length).
                    // 必要な形式に整形
                    SelectMany((fs, li) => fs.Select((f, i) => new TextFileField()
                    {
                        LineIndex = li,
                        Field = f,
                        Format = template.Items.GetFormat(FormatAreas.Body, i.ToString())
                    })).
                    // 属性情報のあるアイテムだけにする
                    Where(x => x.HasFormat);
        }

        #endregion

        #endregion
    }
}
