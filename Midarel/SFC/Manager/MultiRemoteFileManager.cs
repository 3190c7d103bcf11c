/*
 * Writes a panel computer's configuration files into a folder, one file per template, with the
 * writer chosen by the template's file extension. Each writer first calls SetEncoding so that the
 * shared Encoding property matches that template before its StreamWriter opens the file. The
 * network and system files fill one format string from server or system settings. The object list
 * writes one line per outdoor unit, with combined models expanded into separate records, and then
 * one line per indoor unit, all numbered by a single running counter. XML files are copied from a
 * source template under the application path with their placeholders filled, and object IDs are
 * derived from serial numbers offset from a fixed base.
 */
namespace Midarel.SFC.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using VALRIVIA.Framework.Util;
    using Midarel.Entity;
    using Midarel.SFC.Entity;
    using Midarel.SFC.Extensions;
    using Midarel.SFC.Utilities;

    /// <summary>パネルコンピュータ用ファイル管理クラス</summary>
    public class MultiRemoteFileManager : AbstractFileManager
    {
        /// <summary>
        /// Removing this separator from a dotted address leaves an empty string when the address
        /// holds only dots, so such an address counts as unset.
        /// </summary>
        private const char addressSplitChar = '.';

        /// <summary>
        /// Separates the keyword from its value in XML parameter values, so "CONST,abc" splits into
        /// "CONST" and "abc".
        /// </summary>
        private const char templateSplitChar = ',';

        /// <summary>
        /// Base added to 1-based serial numbers to form object IDs: serial 1 gives 0x2000 (8192)
        /// and serial 5 gives 0x2004.
        /// </summary>
        private const int startObjectID = 0x2000;

        /// <summary>
        /// Model defaults loaded once in the constructor; they supply the netmask and gateway when
        /// the server settings leave them blank, and a null value is tolerated at use through ?.
        /// and ??.
        /// </summary>
        private SystemModelDefault _systemDefault;

        /// <summary>MultiRemoteFileManager Constructor</summary>
        /// <param name="settings"></param>
        /// <param name="templateCollection"></param>
        public MultiRemoteFileManager(Settings settings, EquipmentEntity equipmentEntity, TemplateCollection templateCollection)
            : base(settings, equipmentEntity, templateCollection)
        {
            var manager = new SystemModelDefaultManager();
            // Read once here and reused for every network file written by this instance.
            this._systemDefault = manager.GetSystemModelDefault(settings, true);
        }

        /// <summary>ファイル出力</summary>
        /// <remarks>ファイル出力先を指定して設定ファイル群を出力する</remarks>
        /// <param name="folder">ファイル出力先フォルダ</param>
        public override void OutputFiles(string folder)
        {
            foreach (TemplateEntity template in this.TemplateCollection.Items)
            {
                // Comparison is on the upper-invariant extension, so ".network" and ".NETWORK"
                // reach the same writer.
                switch (template.Extension.ToUpperInvariant())
                {
                    case ".NETWORK":
                        this.OutputNetworkFile(folder, template);
                        break;

                    case ".XML":
                        this.OutputXmlFile(folder, template);
                        break;

                    case ".INI":
                        this.OutputConfigFile(folder, template);
                        break;

                    // A template with no extension is written as the system settings file.
                    case "":
                        this.OutputSystemFile(folder, template);
                        break;

                    default:
                        // Any other extension produces no file and raises no error.
                        break;
                }
            }
        }

        /// <summary>初期設定(Network.txt)ファイル出力</summary>
        /// <param name="directory">ファイルの出力ディレクトリ</param>
        /// <param name="template">出力テンプレート</param>
        private void OutputNetworkFile(string directory, TemplateEntity template)
        {
            // Sets the Encoding that the StreamWriter in the writer below will use, so it has to
            // run first.
            this.SetEncoding(template);

            // FileName.network
            this.OutputNetworkSettingFile(Path.Combine(directory, template.FileName), template, 1);
        }

        /// <summary>初期設定(System.ini)ファイル出力</summary>
        /// <param name="directory">ファイルの出力ディレクトリ</param>
        /// <param name="template">出力テンプレート</param>
        private void OutputSystemFile(string directory, TemplateEntity template)
        {
            this.SetEncoding(template);
            this.OutputSystemSettingFile(Path.Combine(directory, template.FileName), template);
        }

        /// <summary>機器構成(ConfigData.ini)ファイル出力</summary>
        /// <param name="directory">ファイルの出力ディレクトリ</param>
        /// <param name="template">ファイルのテンプレート情報</param>
        private void OutputConfigFile(string directory, TemplateEntity template)
        {
            this.SetEncoding(template);
            this.OutputObjectListFile(Path.Combine(directory, template.FileName), template);
        }

        /// <summary>Control設定(xml)ファイル出力</summary>
        /// <param name="directory">Control設定ファイルの出力ディレクトリ</param>
        /// <param name="template">Control設定テンプレートファイル名</param>
        private void OutputXmlFile(string directory, TemplateEntity template)
        {
            this.SetEncoding(template);

            // Only templates whose source type starts with REPLACECOPY produce output; any other
            // XML template writes nothing.
            if (template.SourceType.IsKeyStart("REPLACECOPY"))
            {
                this.OutputXmlReplaceCopyFile(Path.Combine(directory, template.FileName), template);
            }
        }

        /// <summary>初期設定(Network.txt)ファイル出力処理</summary>
        /// <param name="filePath">出力ファイルパス</param>
        /// <param name="template">出力テンプレートオブジェクト</param>
        private void OutputNetworkSettingFile(string filePath, TemplateEntity template, int serverNo)
        {
            // Reads the server entry for serverNo; the only caller passes 1.
            ServerSetting server = this.Settings.ServerSettings[serverNo];

            string ipAddress = server.IPAddress;
            string subnetMask = server.SubnetMask;
            string gateway = server.DefaultGateway;

            // A mask such as "..." is empty once its dots are removed, so the model default
            // replaces it; if no defaults were loaded, or the default is null, the original value
            // is kept.
            if (string.IsNullOrEmpty(subnetMask.Replace(addressSplitChar.ToString(), string.Empty)))
            {
                subnetMask = this._systemDefault?.DefaultNetMask ?? subnetMask;
            }

            // The gateway follows the same rule: a dots-only value takes the model default when
            // there is one.
            if (string.IsNullOrEmpty(gateway.Replace(addressSplitChar.ToString(), string.Empty)))
            {
                gateway = this._systemDefault?.DefaultGateway ?? gateway;
            }

            // All three addresses are normalised the same way before they are formatted.
            ipAddress = StringUtility.FixAddressString(ipAddress);
            subnetMask = StringUtility.FixAddressString(subnetMask);
            gateway = StringUtility.FixAddressString(gateway);
            // The template receives the length computed from the mask rather than the dotted mask
            // itself.
            int subnetSuffix = StringUtility.GetSubnetMaskLength(subnetMask);

            // Placeholder order in the template: {0} is the IP address, {1} the mask length and
            // {2} the gateway.
            object[] args = { ipAddress, subnetSuffix, gateway };

            // The Content template is looked up by the server type's name, so each server type can
            // have its own layout.
            string output
                = string.Format(
                    template.GetTemplate(FormatAreas.Content, this.Settings.ServerType.ToString()).Value,
                    args);

            // Passing false overwrites any existing file instead of appending to it.
            using (var sw = new StreamWriter(filePath, false, this.Encoding))
            {
                sw.Write(output);
            }
        }

        /// <summary>初期設定(System.ini)ファイル出力処理</summary>
        /// <param name="filePath">出力ファイルパス</param>
        /// <param name="template">出力テンプレートオブジェクト</param>
        private void OutputSystemSettingFile(string filePath, TemplateEntity template)
        {
            // Splitting on '{' gives one slot per placeholder: content holding n placeholders
            // yields n+1 pieces. A slot keeps its raw text fragment unless a Parameter entry
            // exists for its index.
            string[] temp = template.GetTemplateValue(FormatAreas.Content).Split('{');

            // 出力値取得
            using (var sw = new StreamWriter(filePath, false, this.Encoding))
            {
                FormatEntity format;
                string output;

                // 動的パラメータ変換
                for (int cnt = 0; cnt <= temp.Length - 1; cnt++)
                {
                    // Parameter entries are keyed by the placeholder index as a string; null means
                    // that slot keeps its fragment.
                    format = template.GetTemplate(FormatAreas.Parameter, cnt.ToString());
                    if (format != null)
                    {
                        string key = format.Value;
                        // The parameter's value names a property of SystemSetting, whose value is
                        // read by reflection and stored as text.
                        temp[cnt] = ReflectionUtils.GetPropertyValue(key, this.Settings.SystemSetting).ToString();
                    }
                }

                // Placeholder {i} in the content takes temp[i], so the parameter indexes must line
                // up with the placeholder numbers.
                output = string.Format(template.GetTemplateValue(FormatAreas.Content), temp);

                // 出力
                sw.Write(output);
            }
        }

        /// <summary>Object List(ConfigData.ini)ファイル出力処理</summary>
        /// <param name="filePath">出力ファイルパス</param>
        /// <param name="template">出力テンプレートオブジェクト</param>
        private void OutputObjectListFile(string filePath, TemplateEntity template)
        {
            using (var sw = new StreamWriter(filePath, false, this.Encoding))
            {
                // The counter carries on from the outdoor loop into the indoor loop, so with three
                // outdoor records the first indoor unit is numbered 3.
                int unitCount = 0;

                // 室外機
                foreach (OutdoorSetting outdoor in this.GetAllOutdoorSettings())
                {
                    string[] temp = GetOutputOutdoorObjects(outdoor, template, unitCount);

                    // The same Content template is formatted once per unit, giving one line per
                    // object.
                    var output = string.Format(template.GetTemplateValue(FormatAreas.Content), temp);
                    sw.WriteLine(output);

                    unitCount++;
                }

                // 室内機
                foreach (IndoorSetting indoor in this.Settings.ZoneSetting.GetIndoorList())
                {
                    string[] temp = GetOutputIndoorObjects(indoor, template, unitCount);

                    var output = string.Format(template.GetTemplateValue(FormatAreas.Content), temp);
                    sw.WriteLine(output);

                    unitCount++;
                }
            }
        }

        /// <summary>XML定型後置換コピーファイル出力</summary>
        /// <param name="filePath">出力ファイルパス</param>
        /// <param name="template">出力テンプレートオブジェクト</param>
        private void OutputXmlReplaceCopyFile(string filePath, TemplateEntity template)
        {
            // The source template path is resolved relative to the application folder.
            string file = Path.Combine(AppUtils.GetAppPath(), template.GetTemplateValue(FormatAreas.Source));

            // If the source is missing, nothing is written and any existing output file is left in
            // place.
            if (!File.Exists(file))
            {
                return;
            }

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            // テンプレート取得
            string bufTemp = string.Empty;
            using (var sr = new StreamReader(file, this.Encoding))
            {
                bufTemp = sr.ReadToEnd();
            }

            // Content holds the highest placeholder index, so "3" gives slots 0 to 3; non-numeric
            // content makes Convert.ToInt32 throw.
            string[] outputValues = new string[Convert.ToInt32(template.GetTemplateValue(FormatAreas.Content)) + 1];

            // 動的パラメータ変換
            for (int cnt = 0; cnt <= outputValues.Length - 1; cnt++)
            {
                // A slot with no parameter stays null, which string.Format renders as an empty
                // string.
                FormatEntity format = template.GetTemplate(FormatAreas.Parameter, cnt.ToString());

                if (format == null)
                {
                    continue;
                }

                string[] subValue = format.Value.Split(templateSplitChar);

                int index = 0;
                // The keyword is checked at position 0, and its value is taken from position 1.
                if (subValue.HasKeyword("CONST", index))
                {
                    outputValues[cnt] = subValue[index + 1];
                }
                else if (subValue.HasKeyword("SYSTEM", index))
                {
                    string key = subValue[index + 1];
                    outputValues[cnt] = ReflectionUtils.GetPropertyValue(key, this.Settings.SystemSetting).ToString();
                }

                // The behaviour step runs after the keyword handling, even when neither keyword
                // matched and the slot is still null.
                if (format.IsBehave)
                {
                    ManufactureParameter(format.Behavior, ref outputValues[cnt], format.SubValue);
                }
            }

            using (var sw = new StreamWriter(filePath, false, this.Encoding))
            {
                // The whole source text acts as the format string, so any literal braces in the
                // XML have to be doubled.
                string data = string.Format(bufTemp, outputValues);

                sw.Write(data);
            }
        }

        /// <summary>分割情報を明示的に出力したOutdoorSettingオブジェクトを取得する</summary>
        /// <remarks>
        ///   <para>Outdoor.Settingオブジェクトは室外機単位の情報であるが</para>
        ///   <para>CombinedModel情報により分割ユニットそれぞれの情報を含んだOutdoor.Settingオブジェクトを用意する</para>
        /// </remarks>
        /// <returns></returns>
        private OutdoorSetting[] GetAllOutdoorSettings()
        {
            var settings = new List<OutdoorSetting>();

            // Each configured outdoor unit yields its own clone first, followed by one record per
            // additional combined model.
            foreach (var oSetting in this.Settings.OutdoorSettings)
            {
                // 主制御盤
                settings.Add(oSetting.Clone());

                var outside = this.EquipmentEntity.GetOutdoorCapacity(oSetting.UnitType, oSetting.CapacityNo);

                // The loop starts at 1 because CombinedModel[0] is the main unit already added;
                // three combined models add two extra records.
                for (int modelNo = 1; modelNo <= outside.CombinedModel.Count - 1; modelNo++)
                {
                    var setting = oSetting.Clone();
                    // Split records are numbered after their parent, so parent No 5 gives 6 and 7.
                    // ParentID links each one back to the parent, and ModelNo is 1-based.
                    setting.No = oSetting.No + modelNo;
                    setting.ParentID = oSetting.No;
                    setting.ModelNo = modelNo + 1;
                    setting.ModelName = outside.CombinedModel[modelNo];
                    setting.ObjectSerialNoList.Clear();
                    // Only the serial at the same index is kept, so ObjectSerialNoList[0] becomes
                    // this split unit's serial; the parent's list needs at least as many entries
                    // as CombinedModel.
                    setting.ObjectSerialNoList.Add(oSetting.ObjectSerialNoList[modelNo]);

                    settings.Add(setting);
                }
            }

            return settings.ToArray();
        }

        /// <summary>
        /// The greedy .* makes the match land on the last run of three digits and capture the third
        /// one, so "X12345" yields 5; a name with no three consecutive digits yields -1.
        /// </summary>
        private int GetOutdoorDevelopmentNo(OutdoorSetting outdoor)
        {
            int no = -1;
            var reg = new Regex(@".*\d{2}(?<NO>\d)", RegexOptions.Compiled | RegexOptions.CultureInvariant);
            var match = reg.Match(outdoor.ModelName);

            if (match.Success)
            {
                no = int.Parse(match.Result("${NO}"), NumberStyles.None, CultureInfo.InvariantCulture);
            }

            return no;
        }

        /// <summary>Object List出力処理(室外機)</summary>
        /// <param name="outdoor">室外機情報</param>
        /// <param name="template">出力テンプレートオブジェクト</param>
        private string[] GetOutputOutdoorObjects(OutdoorSetting outdoor, TemplateEntity template, int unitCount)
        {
            // Slots are prepared the same way as in the system file: one per '{' plus one, each
            // overwritten only when a parameter exists.
            string[] outValues = template.GetTemplateValue(FormatAreas.Content).Split('{');

            for (int index = 0; index <= outValues.Length - 1; index++)
            {
                FormatEntity format = template.GetTemplate(FormatAreas.Parameter, index.ToString());

                if (format != null)
                {
                    string key = format.Value;
                    if (key.IsKeyword("Const"))
                    {
                       outValues[index] = format.SubValue[0];
                    }
                    else if (key.IsKeyword("No"))
                    {
                        // No is the running counter shared across both unit loops, written in
                        // decimal.
                        outValues[index] = unitCount.ToString("D");
                    }
                    else if (key.IsKeyword("ParentID"))
                    {
                        int parentObjID = 0;

                        // 親室外機IDの取得
                        if (!outdoor.IsParent)
                        {
                            // The parent is looked up only among the configured outdoor settings,
                            // not the split clones. A parent unit, or a ParentID with no match,
                            // gets 0.
                            OutdoorSetting parent = this.Settings.OutdoorSettings.Find(x => x.No == outdoor.ParentID);
                            if (parent != null)
                            {
                                // Uses the first serial of the parent, so parent serial 3 gives
                                // 0x2002.
                                parentObjID = startObjectID + parent.ObjectSerialNoList[0] - 1;
                            }
                        }

                        outValues[index] = string.Format(format.SubValue[0], parentObjID);
                    }
                    else if (key.IsKeyword("ObjectID"))
                    {
                        // A split record carries its own serial in slot 0, so each split unit gets
                        // a distinct object ID.
                        outValues[index] = string.Format(format.SubValue[0], startObjectID + outdoor.ObjectSerialNoList[0] - 1);
                    }
                    else if (key.IsKeyword("SelectUnitType"))
                    {
                        outValues[index] = this.GetSelectUnitType(format.SubValue, outdoor);
                    }
                    else
                    {
                        // Any other key names a property of the unit; its value is converted to
                        // int and formatted with SubValue[0].
                        int value = Convert.ToInt32(ReflectionUtils.GetPropertyValue(key, outdoor));

                        outValues[index] = string.Format(format.SubValue[0], value);
                    }
                }
            }

            return outValues;
        }

        /// <summary>Object List出力処理(室内機)</summary>
        /// <param name="indoor">室内機情報</param>
        /// <param name="template">出力テンプレートオブジェクト</param>
        private string[] GetOutputIndoorObjects(IndoorSetting indoor, TemplateEntity template, int unitCount)
        {
            // Object一行分のフォーマットを取得
            string[] outValues = template.GetTemplateValue(FormatAreas.Content).Split('{');

            for (int index = 0; index <= outValues.Length - 1; index++)
            {
                // Object内の項目に対応したフォーマットを取得
                FormatEntity format = template.GetTemplate(FormatAreas.Parameter, index.ToString());

                if (format != null)
                {
                    string key = format.Value;
                    if (key.IsKeyword("Const"))
                    {
                        outValues[index] = format.SubValue[0];
                    }
                    else if (key.IsKeyword("No"))
                    {
                        outValues[index] = unitCount.ToString("D");
                    }
                    else if (key.IsKeyword("ParentID"))
                    {
                        int parentObjID = 0;

                        // 親室内機IDの取得
                        if (!indoor.IsParent)
                        {
                            // The parent is found in the full indoor list by its No; a parent
                            // unit, or a missing parent, gets 0.
                            var parent = this.Settings.ZoneSetting.GetIndoorList().Find(x => x.No == indoor.ParentID);
                            if (parent != null)
                            {
                                parentObjID = startObjectID + parent.ObjectSerialNo - 1;
                            }
                        }

                        outValues[index] = string.Format(format.SubValue[0], parentObjID);
                    }
                    else if (key.IsKeyword("ObjectID"))
                    {
                        outValues[index] = string.Format(format.SubValue[0], startObjectID + indoor.ObjectSerialNo - 1);
                    }
                    else if (key.IsKeyword("SelectUnitType"))
                    {
                        // Passing a null outdoor marks the lookup as indoor ("In").
                        outValues[index] = this.GetSelectUnitType(format.SubValue, null, indoor);
                    }
                    else
                    {
                        int value = Convert.ToInt32(ReflectionUtils.GetPropertyValue(key, indoor));

                        outValues[index] = string.Format(format.SubValue[0], value);
                    }
                }
            }

            return outValues;
        }

        /// <summary>
        /// Builds a three-part key (direction, system, display number) and returns the second field
        /// of the first SubValue line whose key matches, with "*" matching any value in a part. For
        /// example, a Multi outdoor unit with display number 1 matches "Out_Multi_1,X" or
        /// "*_Multi_*,Y".
        /// </summary>
        private string GetSelectUnitType(List<string> subValue, OutdoorSetting outdoor = null, IndoorSetting indoor = null)
        {
            bool isOutdoor = outdoor != null;
            // Empty settings replace the missing side, so IsMulti and IsCustom can be tested on
            // both without null checks.
            outdoor = outdoor ?? new OutdoorSetting();
            indoor = indoor ?? new IndoorSetting();

            string outIn = isOutdoor ? "Out" : "In";
            string system = string.Empty;
            int dispNo = 0;

            // The indoor flag is tested first, so a Multi indoor unit never reaches the outdoor
            // display rule.
            if (indoor.IsMulti)
            {
                system = "Multi";
            }
            else if (outdoor.IsMulti)
            {
                system = "Multi";

                // 室外機表示器
                // 事業場統括(リモコン・スマートマネジャー)がない場合のみ
                // 機種コードが 室外機後続ユニットでない 且つ 機種コードが RAS-4** 以上の場合には、表示器を使用
                if (this.Settings.SystemSetting.TogetherSmartManager == Permissions.NotAllowed &&
                    this.Settings.SystemSetting.TogetherTouchController == Permissions.NotAllowed &&
                    this.GetOutdoorDevelopmentNo(outdoor) >= 4)
                {
                    // Display 1 is set only when both together settings are NotAllowed and the
                    // digit taken from the model name is at least 4; a name that yields -1 leaves
                    // it at 0.
                    dispNo = 1;
                }
            }
            else if (outdoor.IsCustom || indoor.IsCustom)
            {
                // For a custom outdoor unit, the system is decided by its first connected indoor
                // unit; an empty result makes the [0] index fail.
                if (isOutdoor)
                {
                    // 室外機情報から室内機情報の取得
                    indoor = this.Settings.ZoneSetting.GetConnectedIndoorList(outdoor, true)[0];
                }

                // Processing units map to Package, with display 1 for the RDA-MAP prefix, 2 for
                // RDA-BP and 0 otherwise.
                if (indoor.ModelType == ModelTypes.ProcessingUnit)
                {
                    system = "Package";

                    // 機種名からPackageエアコンの種別を取得する(MAP or BP)
                    // Package-1-1 Mixed Air Processor (MAP)
                    // Package-1-2 Bypass Factor (BP)
                    if (indoor.ModelName.IsKeyStart("RDA-MAP"))
                    {
                        dispNo = 1;
                    }
                    else if (indoor.ModelName.IsKeyStart("RDA-BP"))
                    {
                        dispNo = 2;
                    }
                }
                else
                {
                    system = "Custom";
                }
            }
            else
            {
                // Units that are neither Multi nor Custom fall into Other, with display 0.
                system = "Other";
            }

            // Lines are tried in order and the first match wins, so specific keys have to come
            // before wildcard keys.
            foreach (string line in subValue)
            {
                string[] param = line.Split(',');

                // A line without a comma-separated value aborts the whole file with an exception.
                if (param.Length < 2)
                {
                    throw new ArgumentException("テンプレートのSubVale値が不正です。(Parameter)");
                }

                // The key needs at least three '_' parts; any parts after the third are ignored.
                string[] key = param[0].Split('_');

                if (key.Length < 3)
                {
                    throw new ArgumentException("テンプレートのSubVale値が不正です。(Keys)");
                }

                bool anyMatched = key.HasKeyword("*", 0) || key.HasKeyword(outIn, 0);
                bool systemMatched = key.HasKeyword("*", 1) || key.HasKeyword(system, 1);
                bool dispMatched = key.HasKeyword("*", 2) || key.HasKeyword(dispNo.ToString(), 2);

                if (anyMatched && systemMatched && dispMatched)
                {
                    return param[1];
                }
            }

            // "_" is returned when no line matches.
            return "_";
        }
    }
}
