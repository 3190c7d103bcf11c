using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using VALRIVIA.Framework;
using VALRIVIA.Framework.Attribute;
using VALRIVIA.Framework.UI;
using VALRIVIA.Framework.Util;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    /// <summary>
    /// 取込ファイル作成処理クラスです。
    /// <br />
    /// Input file creation processing class.
    /// </summary>
    public class BACnetFileManager : AbstractFileManager
    {
        //============================================================
        // 定数
        // Constant
        //============================================================

        /// <summary>
        /// アドレス分割文字です。
        /// <br />
        /// address division character
        /// </summary>
        private const char addressSplitChar = '.';

        /// <summary>
        /// テンプレート分割文字です。
        /// <br />
        /// template division character
        /// </summary>
        private const char templateSplitChar = ',';

        /// <summary>
        /// 室内接続ファイル名(マルチ)
        /// <br />
        /// Indoor connection file name (multi type)
        /// </summary>
        private const string FunctionFileMulti = "ic_extable_multi_{0:000}.xml";

        /// <summary>
        /// 室内接続ファイル名(特注)
        /// <br />
        /// Indoor connection file name (custom)
        /// </summary>
        private const string FunctionFileCustom = "ic_extable_custom_{0:000}.xml";

        /// <summary>
        /// 室内接続ファイル名(汎用)
        /// <br />
        /// Indoor connection file name (general)
        /// </summary>
        private const string FunctionFileGeneral = "ic_extable_general_{0:000}.xml";

        /// <summary>
        /// 室内接続ファイル名(熱交)
        /// <br />
        /// Indoor connection file name (heat exchanger)
        /// </summary>
        private const string FunctionFileHeatExchange = "ic_extable_exchanger_{0:000}.xml";

        /// <summary>
        /// 室内接続ファイル名(水エアコン)
        /// <br />
        /// Indoor connection file name (air to water)
        /// </summary>
        private const string FunctionFileAirToWater = "ic_extable_atw_{0:000}.xml";

        /// <summary>
        /// 室内接続ファイル名(家庭用エアコン)
        /// <br />
        /// Indoor connection file name (residential air conditioner)
        /// </summary>
        private const string FunctionFileRac = "ic_extable_rac_{0:000}.xml";

        /// <summary>
        /// 室外接続ファイル名
        /// <br />
        /// Outdoor connection file name
        /// </summary>
        private const string FunctionFileOutdoor = "ic_extable_outdoor.xml";

        /// <summary>
        /// Model Name、Model Object IDに利用する室内機番号の基準値
        /// </summary>
        private const int InstanceNoBaseValue = 130;

        /// <summary>
        /// Model Name、Model Object IDに利用する室内機番号の加算値
        /// </summary>
        private const int InstanceNoSpanValue = 256;

        //============================================================
        // フィールド
        // Field
        //============================================================

        /// <summary>
        /// 室内機の自動設定ファイルです。
        /// <br />
        /// Automatic setting file for indoor unit.
        /// </summary>
        private Dictionary<int, string> _indoorFunctions;

        /// <summary>
        /// システムモデル規定が格納されます。
        /// </summary>
        private SystemModelDefault _systemDefault;

        /// <summary>
        /// オブジェクトのカウントが格納されます。
        /// </summary>
        private int _countObjectID;

        /// <summary>
        /// 室内機の自動設定の可変アクセサです。
        /// <br />
        /// Variable accessor for indoor unit automatic setting file.
        /// </summary>
        /// <value>
        /// 室内機の自動設定の可変アクセサです。
        /// <br />
        /// Variable accessor for indoor unit automatic setting file.
        /// </value>
        private Dictionary<int, string> IndoorFunctions
        {
            get
            {
                // The map is built on the first read and reused for the life of this instance.
                // Which builder runs is decided by the server type at that first read, so later
                // changes to the settings do not rebuild it. GetFunctionFileList,
                // GetFunctionFileName and the FUNCTIONINDOOR writer all read this same map, so the
                // file names written and the names referenced from other XML agree.
                if (this._indoorFunctions == null)
                {
                    // BNIFまたはBACローカルサーバの場合
                    // For BNIF or BAC local server
                    if (Settings.IsBNIF() || Settings.IsBACLocalServer())
                    {
                        // BNIF and BAC local server use the extended grouping. It also puts heat
                        // exchangers, air-to-water units and residential units into their own file
                        // series, and it weighs the DX coil DDC, prohibition and dual set-point
                        // settings when deciding whether two units may share a file.
                        this.MakeFunctionListExtension();
                    }
                    else
                    {
                        // Other server types group units only by multi, custom and generic
                        // category and by control mode.
                        this.MakeFunctionList();
                    }
                }
                return this._indoorFunctions;
            }
        }

        //============================================================
        // コンストラクタ
        // Constructor
        //============================================================

        /// <summary>
        /// コンストラクタです。
        /// <br />
        /// constructor.
        /// </summary>
        /// <param name="settings">制御アプリケーション設定が格納されているオブジェクト情報です。<br />Object information that stores control application settings.</param>
        /// <param name="equipmentEntity">機器情報エンティティが格納されているオブジェクト情報です。<br />Object information that stores the device information entity.</param>
        /// <param name="templateCollection">テンプレート情報エンティティの集合体情報<br />Aggregate information of template information entities</param>
        public BACnetFileManager(
            Settings settings,
            EquipmentEntity equipmentEntity,
            TemplateCollection templateCollection
        )
            : base(settings, equipmentEntity, templateCollection)
        {
            // The system model defaults are read once here. They are used later for the header
            // event values, the default mask and gateway of the interface file, and the first
            // model object ID.
            var defaultManager = new SystemModelDefaultManager();
            this._systemDefault = defaultManager.GetSystemModelDefault(settings, true);
            // The counter starts at BeginObjectID and each MODELOBJECTID item takes one number.
            // IDs therefore continue across every template this instance processes and restart
            // only with a new instance.
            this._countObjectID = this._systemDefault.BeginObjectID;
        }

        //============================================================
        // パブリックメソッド
        // Public method
        //============================================================

        /// <summary>
        /// ファイルを出力します。
        /// <br />
        /// Output table.
        /// </summary>
        /// <param name="folder">出力フォルダです。<br />Output folder.</param>
        public override void OutputFiles(string folder)
        {
            // BNIF takes its own loop, which can leave out SECRETONLY templates; for every other
            // server type, each template in the collection is processed.
            if (this.Settings.IsBNIF())
            {
                this.OutputFilesForBNIF(folder);
                return;
            }

            // Templates are handled in collection order, and that order decides which file
            // receives which model object IDs from the shared counter.
            foreach (var template in TemplateCollection.Items)
            {
                // The extension is upper-cased with the invariant culture, so ".xml" and ".XML"
                // both match. Any extension other than these three produces no file.
                switch (template.Extension.ToUpperInvariant())
                {
                    case ".TXT":
                        // テキストファイルの場合は、ファイルの作成を行う
                        // In the case of a text file, create the file
                        OutputTxtFile(folder, template);
                        break;
                    case ".XML":
                        // xmlファイルの場合は、ファイルの作成を行う
                        // In the case of an xml file, create the file
                        OutputXmlFile(folder, template);
                        break;
                    case ".INTERFACES":
                        // ファイルの場合は、ファイルの作成を行う
                        // In case of file, create file
                        OutputInterfaceFile(folder, template);
                        break;
                }
            }
        }

        private void OutputFilesForBNIF(string folder)
        {
            foreach (var template in TemplateCollection.Items)
            {
                // SourceType is a comma-separated list, so the SECRETONLY marker can appear in any
                // position of it.
                var sourceTypes = template.SourceType.Split(templateSplitChar);
                // A SECRETONLY template is skipped only when the detail setting mode is OldSFC and
                // secret mode is off. In any other mode it is written like every other template.
                if (this.Settings.SystemSetting.DetailSettingMode == SettingModeType.OldSFC &&
                    !this.IsSecretMode &&
                    sourceTypes.HasKeyword("SECRETONLY"))
                    continue;
                
                // From here on the dispatch is the same as in OutputFiles.
                switch (template.Extension.ToUpperInvariant())
                {
                    case ".TXT":
                        // テキストファイルの場合は、ファイルの作成を行う
                        // In the case of a text file, create the file
                        OutputTxtFile(folder, template);
                        break;
                    case ".XML":
                        // xmlファイルの場合は、ファイルの作成を行う
                        // In the case of an xml file, create the file
                        OutputXmlFile(folder, template);
                        break;
                    case ".INTERFACES":
                        // ファイルの場合は、ファイルの作成を行う
                        // In case of file, create file
                        OutputInterfaceFile(folder, template);
                        break;
                }
            }
        }

        //============================================================
        // プライベートメソッド
        // Private method
        //============================================================

        /// <summary>
        /// テキストファイルを出力します。
        /// <br />
        /// Output text file.
        /// </summary>
        /// <param name="directory">出力先のディレクトリです。<br />Destination directory.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        private void OutputTxtFile(string directory, TemplateEntity template)
        {
            // SetEncoding runs before any branch because every reader and writer below uses
            // this.Encoding.
            this.SetEncoding(template);

            // The prefixes are tested in this order and only the first match writes a file, so
            // REPLACECOPY and CHECKCOPY are recognised before the broader copy prefix is tried. A
            // source type that matches none of them writes nothing.
            if (template.SourceType.IsKeyStart("ExchangeTable"))
            {
                // The exchange table is always written for server number 1.
                this.OutputExchangeTableFile(Path.Combine(directory, template.FileName), template, 1);
            }
            else if (template.SourceType.IsKeyStart("TemperatureSetting"))
            {
                this.OutputTemperatureSettingFile(Path.Combine(directory, template.FileName), template);
            }
            else if (template.SourceType.IsKeyStart("REPLACECOPY"))
            {
                // 置き換えのみのリプレイス
                // Replace only replacement
                this.OutputXmlReplaceCopyFile(Path.Combine(directory, template.FileName), template);
            }
            else if (template.SourceType.IsKeyStart("CHECKCOPY"))
            {
                // テンプレートファイルの内容に依存してビルド対象からファイルの複写処理
                // Copy files from build target depending on the contents of the template file
                this.OutputCheckCopyFile(Path.Combine(directory, template.FileName), template);
            }
            else if (template.SourceType.IsKeyStart("copy"))
            {
                // 配置替えも行うリプレイス
                // Replacement that also performs placement change
                this.OutputXmlEditCopyFile(Path.Combine(directory, template.FileName), template);
            }
        }

        /// <summary>
        /// XMLファイルを出力します。
        /// <br />
        /// Output XML file.
        /// </summary>
        /// <param name="directory">出力先のディレクトリです。<br />Destination directory.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        private void OutputXmlFile(string directory, TemplateEntity template)
        {
            this.SetEncoding(template);

            // FUNCTION receives the directory rather than a file path because its output names
            // come from the indoor function map, not from the template's FileName.
            if (template.SourceType.IsKeyStart("REPLACECOPY"))
            {
                // 置き換えのみのリプレイス
                // Replace only replacement
                this.OutputXmlReplaceCopyFile(Path.Combine(directory, template.FileName), template);
            }
            else if (template.SourceType.IsKeyStart("EDITCOPY"))
            {
                // 配置替えも行うリプレイス
                // Replacement that also performs placement change
                this.OutputXmlEditCopyFile(Path.Combine(directory, template.FileName), template);
            }
            else if (template.SourceType.IsKeyStart("FUNCTION"))
            {
                // 機能設定リプレイス
                // Function setting replace
                this.OutputXmlFunctionFile(directory, template);
            }
        }

        /// <summary>
        /// インターフェイスファイルを出力します。
        /// <br />
        /// Output interface file.
        /// </summary>
        /// <param name="directory">出力先のディレクトリです。<br />Destination directory.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        private void OutputInterfaceFile(string directory, TemplateEntity template)
        {
            this.SetEncoding(template);

            // Like the exchange table, the interface file is always built for server number 1.
            this.OutputInterfaceSettingFile(Path.Combine(directory, template.FileName), template, 1);
        }

        /// <summary>
        /// ベアボードの温度設定ファイルを出力します。
        /// <br />
        /// Outputs the bare board temperature setting file.
        /// </summary>
        /// <param name="filePath">出力先のファイルのパスです。<br />Output file path.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        private void OutputTemperatureSettingFile(string filePath, TemplateEntity template)
        {
            // The header is written verbatim; only the body goes through string.Format.
            using (var writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(template.GetTemplateValue(FormatAreas.Header));

                // Splitting the body on '{' only limits how many item indexes are tried. A body
                // with n placeholders gives n+1 pieces, so "A{0}B{1}" yields 3 pieces and items
                // "0", "1" and "2" are looked up.
                var bodyValue = template.GetTemplateValue(FormatAreas.Body).Split('{');
                var editList = new List<object>();
                for (int format = 0; format <= bodyValue.Length - 1; format++)
                {
                    // Items are keyed by their index as a string. An index with no item is skipped
                    // and adds nothing to the list.
                    var formatItem = template.GetTemplate(FormatAreas.Item, format.ToString());
                    if (formatItem != null)
                    {
                        var typeValue = formatItem.Value.Split(templateSplitChar);

                        int typeNo = 0;
                        // Only CONST, which takes the literal second field, and SYSTEMSETTING,
                        // which reads the SystemSetting property named by the second field, add a
                        // value here.
                        if (typeValue.HasKeyStart("CONST", typeNo))
                        {
                            typeNo = 1;
                            editList.Add(typeValue[typeNo]);
                        }
                        else if (typeValue.HasKeyStart("SYSTEMSETTING", typeNo))
                        {
                            typeNo = 1;
                            editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], this.Settings.SystemSetting));
                        }

                        // パラメータ操作
                        // Parameter operation
                        if (formatItem.IsBehave)
                        {
                            // The behaviour transform rewrites the value at this item's index. It
                            // runs in the forward direction and takes the item's sub-values as its
                            // parameters.
                            editList[format] = ManufactureParameter(formatItem.Behavior, editList[format], formatItem.SubValue, false);
                        }
                    }
                }
                string value = template.GetTemplateValue(FormatAreas.Body);
                // No format provider is passed, so numbers are formatted with the current culture,
                // unlike GetTableBody, which uses the invariant culture.
                writer.Write(string.Format(value, editList.ToArray()));
            }
        }

        /// <summary>
        /// 交換テーブルファイルを出力します。
        /// <br />
        /// Output exchange table file.
        /// </summary>
        /// <param name="filePath">出力先のファイルのパスです。<br />Output file path.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <param name="serverNo">サーバ番号です。<br />server number.</param>
        private void OutputExchangeTableFile(string filePath, TemplateEntity template, int serverNo)
        {
            ServerSetting serverSetting = this.Settings.ServerSettings[serverNo];

            // Passing false truncates any existing file. The table is the header, then one body
            // block per indoor unit assigned to the server, then the footer.
            using (var writer = new StreamWriter(filePath, false, this.Encoding))
            {
                // ヘッダ部分
                // Header part
                writer.Write(this.GetTableHeader(template, serverNo));

                // ボディ部分
                // body part
                foreach (var indoor in this.Settings.ZoneSetting.GetIndoorListToServer(serverNo))
                {
                    // GetTableBody formats the Body template once per indoor unit, so the file
                    // gets one record per unit in the order the zone setting returns them.
                    writer.Write(this.GetTableBody(template, indoor));
                }

                // フッタ部分
                // footer part
                writer.Write(this.GetTableFooter(template));
            }
        }

        /// <summary>
        /// XML置換えファイルを出力します。
        /// <br />
        /// Outputs the XML replacement file.
        /// </summary>
        /// <param name="filePath">出力先のファイルのパスです。<br />Output file path.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        private void OutputXmlEditCopyFile(string filePath, TemplateEntity template)
        {
            // The source path is relative to the application folder and is named by the template's
            // FileName area entry.
            var sourcePath = Path.Combine(AppUtils.GetAppPath(), template.GetTemplateValue(FormatAreas.FileName));
            // This check comes before the delete below, so a missing source leaves any earlier
            // output file in place.
            if (!File.Exists(sourcePath))
            {
                // テンプレートが無ければ、スルー
                // If there is no template, go through
                return;
            }

            // 出力先ファイルを削除する
            // Delete the output destination file
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var bodyValue = string.Empty;
            using (var reader = new StreamReader(sourcePath, this.Encoding))
            {
                // The whole source text is used as a composite format string. Literal braces in
                // the template file must therefore be doubled, or string.Format throws
                // FormatException.
                bodyValue = reader.ReadToEnd();
            }

            // Column entries are taken in template item order, and the i-th one becomes
            // placeholder {i} in the source text.
            var formatList = this.GetTemplateSameType(template, FormatAreas.Column);
            var editData = new List<string>();
            foreach (var format in formatList)
            {
                // No target item is passed, so selectors that depend on a target receive null.
                editData.Add(this.GetXmlEditData(template, format.Column, format.Value));
            }

            using (var writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(string.Format(bodyValue, editData.ToArray()));
            }
        }

        /// <summary>
        /// XML機能設定ファイルを出力します。
        /// <br />
        /// Output XML function setting file.
        /// </summary>
        /// <param name="directory">出力先のファイルのパスです。<br />Output file path.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        private void OutputXmlFunctionFile(string directory, TemplateEntity template)
        {
            var sourcePath = Path.Combine(AppUtils.GetAppPath(), template.GetTemplateValue(FormatAreas.FileName));
            if (!File.Exists(sourcePath))
            {
                // テンプレートが無ければ、スルー
                // If there is no template, go through
                return;
            }

            var bodyValue = string.Empty;
            using (var reader = new StreamReader(sourcePath, this.Encoding))
            {
                bodyValue = reader.ReadToEnd();
            }

            // FUNCTIONINDOOR writes one file per matching indoor unit, and FUNCTIONOUTDOOR writes
            // a single file under the fixed outdoor name. Any other FUNCTION keyword writes
            // nothing.
            if (template.SourceType.IsKeyStart("FUNCTIONINDOOR"))
            {
                // 室内機のみ出力をする
                // Output only indoor units
                foreach (int num in this.GetFunctionFileList(template.FileName))
                {
                    // GetFunctionFileList returns the ModelIDs whose mapped name contains the
                    // template file name without its extension. A template named
                    // ic_extable_multi.xml matches units mapped to ic_extable_multi_001.xml and
                    // ic_extable_multi_002.xml, but not units mapped to
                    // ic_extable_general_001.xml.
                    IndoorSetting indoor = this.Settings.ZoneSetting.GetIndoorSetting(num);
                    // Child units carry their parent's file name and are skipped here. Parents
                    // that share a file name each write it in turn, and the last write stays.
                    if (!indoor.IsChild())
                    {
                        // The indoor unit is passed as the target, so TARGET, CONTROLMODE,
                        // ProhibitRequest and ChildItemElement entries resolve against this unit.
                        var formatList = this.GetTemplateSameType(template, FormatAreas.Column);
                        var editData = new List<string>();
                        foreach (var format in formatList)
                        {
                            editData.Add(this.GetXmlEditData(template, format.Column, format.Value, format.SubValue, indoor));
                        }

                        // The output name comes from the cached map, keyed by the same ModelID
                        // that GetFunctionFileList returned.
                        var filePath = Path.Combine(directory, this.IndoorFunctions[num]);
                        // 出力先ファイルを削除する
                        // Delete the output destination file
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }

                        using (var writer = new StreamWriter(filePath, false, this.Encoding))
                        {
                            writer.Write(string.Format(bodyValue, editData.ToArray()));
                        }
                    }
                }
            }
            else if (template.SourceType.IsKeyStart("FUNCTIONOUTDOOR"))
            {
                // 室外機のみ出力する
                // Output only outdoor unit
                var formatList = this.GetTemplateSameType(template, FormatAreas.Column);
                // The outdoor file has no target item, so only selectors that do not need a target
                // give it data.
                var editData = new List<string>();
                foreach (var format in formatList)
                {
                    editData.Add(this.GetXmlEditData(template, format.Column, format.Value));
                }

                // The name is the fixed outdoor file name, the same one that OUTDOOR,FUNCTIONFILE
                // placeholders insert.
                var filePath = Path.Combine(directory, FunctionFileOutdoor);
                // 出力先ファイルを削除する
                // Delete the output destination file
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                using (var writer = new StreamWriter(filePath, false, this.Encoding))
                {
                    writer.Write(string.Format(bodyValue, editData.ToArray()));
                }
            }
        }

        /// <summary>
        /// 置き換わりのみのXMLファイルを出力します。
        /// <br />
        /// Outputs an XML-only file that has been replaced.
        /// </summary>
        /// <param name="filePath">出力先のファイルのパスです。<br />Output file path.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        private void OutputXmlReplaceCopyFile(string filePath, TemplateEntity template)
        {
            // Without settings nothing can be resolved, so no file is written and any existing
            // output stays.
            if (this.Settings == null)
            {
                return;
            }

            var sourcePath = Path.Combine(AppUtils.GetAppPath(), template.GetTemplateValue(FormatAreas.FileName));
            if (!File.Exists(sourcePath))
            {
                // テンプレートが無ければ、スルー
                // If there is no template, go through
                return;
            }

            // 出力先ファイルを削除する
            // Delete the output destination file
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            var bodyValue = string.Empty;
            using (var reader = new StreamReader(sourcePath, this.Encoding))
            {
                bodyValue = reader.ReadToEnd();
            }

            // Here the Body area holds an item count rather than a format: "3" makes items "0",
            // "1" and "2" be read. A non-numeric value makes Convert.ToInt32 throw
            // FormatException.
            var bodyCount = Convert.ToInt32(template.GetTemplateValue(FormatAreas.Body));
            var editList = new List<object>();
            for (int body = 0; body <= bodyCount - 1; body++)
            {
                var templateBody = template.GetTemplate(FormatAreas.Item, body.ToString());
                // Missing item indexes are skipped.
                if (templateBody != null)
                {
                    // The first field chooses the source and is matched case-insensitively; the
                    // later fields name the property or option.
                    var typeValue = templateBody.Value.Split(templateSplitChar);
                    int typeNo = 0;

                    // 型の確認
                    // type check
                    if (typeValue[typeNo].Equals("CONST", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // 直接入力
                        // Direct input
                        typeNo = 1;
                        editList.Add(typeValue[typeNo]);
                    }
                    else if (typeValue[typeNo].Equals("SYSTEM", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // システム設定
                        // system settings
                        editList.Add(this.GetEditDataSystemSetting(typeValue, typeNo, templateBody.SubValue));
                    }
                    else if (typeValue[typeNo].Equals("SERVER", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // サーバ設定
                        // server configuration
                        typeNo = 1;
                        // BROADCAST is calculated from the BACnet server address and mask. Any
                        // other name is read as a property of the BACnet server setting.
                        if (typeValue[typeNo].Equals("BROADCAST", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // ブロードキャスト取得
                                // Broadcast acquisition
                                var ipAddress = Settings.BACnetServerSetting.IPAddress.FixAddressString();
                                var subnetMask = Settings.BACnetServerSetting.SubnetMask.FixAddressString();
                                string network = string.Empty;
                                string broadcast = string.Empty;
                                // SetNetAddress fills both the network and the broadcast strings,
                                // but only the broadcast string is used here.
                                this.SetNetAddress(ipAddress, subnetMask, ref network, ref broadcast);
                                editList.Add(broadcast);
                            }
                            else
                            {
                                // その他
                                // others
                                editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], this.Settings.BACnetServerSetting));
                            }
                    }
                    else if (typeValue[typeNo].Equals("BACNET", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // BACnet設定
                        // BACnet configuration
                        typeNo = 1;
                        // A router stored as dots only counts as unset and yields an empty string
                        // instead of the raw dotted value.
                        if (typeValue[typeNo].Equals("DEFAULTROUTER", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // デフォルトルーター
                            // default router
                            if (string.IsNullOrEmpty(
                                this.Settings.BACnetSetting.DefaultRouter.Replace('.'.ToString(), string.Empty)
                            ))
                            {
                                editList.Add(string.Empty);
                            }
                            else
                            {
                                editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], this.Settings.BACnetSetting));
                            }
                        }
                        else if (typeValue[typeNo].IsKeyword("ComModuleParameters"))
                        {
                            // The third field is converted to an integer and used as the index
                            // into ComModuleParameters; a non-numeric field throws
                            // FormatException.
                            editList.Add(this.Settings.BACnetSetting.ComModuleParameters[Convert.ToInt32(typeValue[2])]);
                        }
                        else
                        {
                            // その他
                            // others
                            editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], this.Settings.BACnetSetting));
                        }
                    }
                    else if (typeValue[typeNo].Equals("PARTNER", StringComparison.InvariantCultureIgnoreCase))
                    {
                        typeNo = 1;
                        if (typeValue[typeNo].Equals("CONTROL", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // CONTROL yields true when at least one partner is configured.
                            editList.Add(this.Settings.ControlCommunicationSetting.Partners.Any());
                        }
                        else if (typeValue[typeNo].Equals("ADDRESS", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string partner = string.Empty;
                            foreach (var item in this.Settings.ControlCommunicationSetting.Partners)
                            {
                                // Each address is appended after a space, which leaves a leading
                                // space that Trim removes. With no partners the value is an empty
                                // string.
                                partner = string.Format("{0} {1}", partner, item.IPAddress.FixAddressString());
                            }
                            editList.Add(partner.Trim());
                        }
                    }
                    else if (typeValue[typeNo].Equals("DIOUSE", StringComparison.InvariantCultureIgnoreCase))
                    {
                        typeNo = 1;
                        bool flag = false;
                        // DIOUSE yields true when one of the first gateway server's digital IO
                        // interfaces, up to DigitalIOCount, has the interface number given in the
                        // second field.
                        int io = Convert.ToInt32(typeValue[typeNo]);
                        for (int interFace = 0; interFace <= this.Settings.GatawayServerSettings[0].DigitalIOCount - 1; interFace++)
                        {
                            if (this.Settings.GatawayServerSettings[0].DigitalIOInterface[interFace].InterfaceNo == io)
                            {
                                flag = true;
                                break;
                            }
                        }
                        editList.Add(flag);
                    }
                    else if (typeValue[typeNo].Equals("PRIORITY", StringComparison.InvariantCultureIgnoreCase))
                    {
                        editList.Add(this.GetEditDataPrioritySetting(typeValue, typeNo));
                    }
                    else if (typeValue[typeNo].Equals("FOREIGNDEVICE", StringComparison.InvariantCultureIgnoreCase))
                    {
                        editList.Add(this.GetEditDataForeignDeviceSetting(typeValue, typeNo, templateBody.SubValue));
                    }
                    else if (typeValue[typeNo].Equals("POLLINGSYSTEM", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // POLLINGSYSTEM yields 1 when any sub-value names a SystemSetting property
                        // equal to Permissions.Allowed, and 0 otherwise. The value is unboxed
                        // directly to Permissions, so a property of another type throws
                        // InvalidCastException.
                        int number = 0;
                        // ポーリング対象の集計
                        // Polling tally
                        foreach (var item in templateBody.SubValue)
                        {
                            if ((Permissions)ReflectionUtils.GetPropertyValue(item, this.Settings.SystemSetting) == Permissions.Allowed)
                            {
                                number = 1;
                                break;
                            }
                        }

                        editList.Add(number);
                    }
                    else if (typeValue[typeNo].IsKeyword("Switch"))
                    {
                        // Switch inserts the SW1, SW2 or SW3 value chosen by SetSwitchSettings, or
                        // 0 when no case applies.
                        editList.Add(SetSwitchSettings(typeValue));
                    }

                    // パラメータ操作
                    // Parameter operation
                    if (templateBody.IsBehave)
                    {
                        // The transform replaces the value at this item's index in the list.
                        editList[body] = ManufactureParameter(templateBody.Behavior, editList[body], templateBody.SubValue, false);
                    }
                }
            }

            using (var writer = new StreamWriter(filePath, false, this.Encoding))
            {
                // Values fill the source placeholders by position, formatted with the current
                // culture.
                writer.Write(string.Format(bodyValue, editList.ToArray()));
            }
        }

        /// <summary>
        /// 依存する置き換わりのみのXMLファイルを出力します
        /// <br />
        /// Outputs XML files that depend on replacement only.
        /// </summary>
        /// <param name="filePath">出力先のファイルのパスです。<br />Output file path.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        private void OutputCheckCopyFile(string filePath, TemplateEntity template)
        {
            if (this.Settings == null)
            {
                return;
            }

            var sourcePath = Path.Combine(AppUtils.GetAppPath(), template.GetTemplateValue(FormatAreas.FileName));
            if (!File.Exists(sourcePath))
            {
                // テンプレートが無ければ、スルー
                // If there is no template, go through
                return;
            }

            // 出力先ファイルを削除する
            // Delete the output destination file
            if (File.Exists(filePath))
            {
                // The output is deleted before the copy decision, so when the check ends false the
                // old output is gone and nothing replaces it.
                File.Delete(filePath);
            }

            // The Body entry holds the condition: either CONST followed by a boolean, or SYSTEM
            // followed by a property name, with sub-values of the form value,flag.
            var bodyFormat = template.GetTemplate(FormatAreas.Body);

            var typeValue = bodyFormat.Value.Split(templateSplitChar);
            var isCopy = false;

            // CONST parses the second field with Convert.ToBoolean, which accepts "true" or
            // "false" in any letter case and throws FormatException on anything else.
            if (typeValue.HasKeyword("CONST", 0))
            {
                // 直接入力
                // Direct input
                isCopy = Convert.ToBoolean(typeValue[1]);
            }
            else if (typeValue.HasKeyword("SYSTEM", 0))
            {
                // システム設定
                // system settings
                var systemData = this.GetEditDataSystemSetting(typeValue, 1, bodyFormat.SubValue);
                // For SYSTEM, the resolved setting is compared as text with the first part of each
                // sub-value, and the first match supplies the flag. If the setting resolves to
                // Standard and a sub-value reads Standard,true, the file is copied; with no match,
                // isCopy stays false.
                foreach (var sub in bodyFormat.SubValue)
                {
                    var subValue = sub.Split(templateSplitChar);
                    if (subValue.HasKeyword(systemData.ToString(), 0))
                    {
                        isCopy = Convert.ToBoolean(subValue[1]);
                        break;
                    }
                }
            }

            if (isCopy)
            {
                // File.Copy with overwrite set to true copies the template unchanged, and no
                // placeholder in it is replaced.
                File.Copy(sourcePath, filePath, true);
            }
        }

        /// <summary>
        /// 「取り込みファイル作成用」のヘッダーを取得します。
        /// <br />
        /// Gets the header for "Create Import File".
        /// </summary>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <param name="serverNo">サーバ番号です。<br />server number.</param>
        /// <returns>
        /// 「取り込みファイル作成用」のヘッダーです。
        /// <br />
        /// This is the header for "Create Import File".
        /// </returns>
        private string GetTableHeader(TemplateEntity template, int serverNo)
        {
            // Each named token in the header is replaced with text; a token that is not in the
            // header is ignored, and an unknown token stays as written. CovUnicast joins DNET and
            // address with a dot, values passed through Convert.ToInt32 are written as integers,
            // and a literal backslash-t sequence becomes a tab.
            return template.GetTemplateValue(FormatAreas.Header)
                .Replace("{Address}", this.Settings.ServerSettings[serverNo].IPAddress.FixAddressString())
                .Replace("{AssemblyProduct}", this.GetAssemblyProduct())
                .Replace("{AssemblyVersion}", this.GetAssemblyVersion())
                .Replace("{TemperatureUnit}", this.Settings.SystemSetting.TemperatureUnit.ToString())
                .Replace("{TemperatureInterval}", this.Settings.SystemSetting.TemperatureInterval.ToString())
                .Replace("{CovAddress}", Convert.ToInt32(this.Settings.BACnetSetting.CovAddress).ToString())
                .Replace("{CovUnicast}", string.Format("{0}.{1}", this.Settings.BACnetSetting.CovUnicastDNET, this.Settings.BACnetSetting.CovUnicastAddress))
                .Replace("{CovTrans}", Convert.ToInt32(this.Settings.BACnetSetting.CovTransmissionMethod).ToString())
                .Replace("{CovConfirmed}", Convert.ToInt32(this.Settings.BACnetSetting.ConfirmedCovNotification).ToString())
                .Replace("{CovProcessID}", this.Settings.BACnetSetting.SubscriberProcessID.ToString())
                .Replace("{EventAddress}", this._systemDefault.EventAddress.ToString())
                .Replace("{EventTrans}", this._systemDefault.EventTrans.ToString())
                .Replace("{ReceiveUdpPort}", this.Settings.BACnetSetting.ListeningPort.ToString())
                .Replace("{TransmitUdpPort}", this.Settings.BACnetSetting.BroadcastPort.ToString())
                .Replace("\\t", "\t");
        }

        /// <summary>
        /// 「取り込みファイル作成用」のボディ部分を取得します。
        /// <br />
        /// 「Create Import File」Get the body part of.
        /// </summary>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <param name="indoor">室内機設定です。<br />Indoor unit settings.</param>
        /// <returns>
        /// 「取り込みファイル作成用」のボディ部分です。
        /// <br />
        /// This is the body part of Create Import File.
        /// </returns>
        private string GetTableBody(TemplateEntity template, IndoorSetting indoor)
        {
            //======================================================
            // 項目と項目の間に bodyValue が挿入される
            // bodyValue is inserted between items
            //======================================================
            var bodyFormat = template.GetTemplateValue(FormatAreas.Body).Split('{');
            // Splitting the body on '{' only counts items: n placeholders give n+1 lookups, as in
            // OutputTemperatureSettingFile.
            var editList = new List<object>();
            for (int format = 0; format <= bodyFormat.Length - 1; format++)
            {
                var formatItem = template.GetTemplate(FormatAreas.Item, format.ToString());
                if (formatItem != null)
                {
                    var typeValue = formatItem.Value.Split(templateSplitChar);

                    int typeNo = 0;
                    // Type words here are matched with StartsWith and case-insensitively, so any
                    // first field beginning with CONST, OUTDOOR, ADDRESS or HORSEPOWER takes that
                    // branch.
                    if (typeValue[typeNo].StartsWith("CONST", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // 直接入力
                        // Direct input
                        typeNo = 1;
                        editList.Add(typeValue[typeNo]);
                    }
                    else if (typeValue[typeNo].StartsWith("OUTDOOR", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // 室外機設定
                        // Outdoor unit settings
                        typeNo = 1;
                        // A multi unit uses the outdoor setting it is connected to. Any other unit
                        // gets a temporary OutdoorSetting built from the equipment capacity tables
                        // and the unit's own outdoor fields, which serves only this one property
                        // read.
                        OutdoorSetting outdoor = null;
                        // マルチまたは特注の場合、取得先が異なる
                        // If it is a multi or custom-made product, the acquisition destination is different
                        if (indoor.IsMulti)
                        {
                            outdoor = this.Settings.OutdoorSettings.GetConnectedOutdoorSetting(indoor);
                        }
                        else
                        {
                            var indoorCapacity = this.EquipmentEntity.GetIndoorCapacity(indoor.ModelType, indoor.CapacityNo);
                            var outdoorCapacity = this.EquipmentEntity.GetOutdoorCapacity(indoor.UnitType, indoorCapacity.OutdoorNo);

                            outdoor = new OutdoorSetting(
                                indoor, indoorCapacity, outdoorCapacity)
                            {
                                No = indoor.OutdoorUnitNo,
                                LocalSerialNo = indoor.OutdoorLocalSerialNo,
                                IndoorSerialNo = indoor.ModelID,
                                ModelName = outdoorCapacity.Name,
                            };
                        }
                        // The second field names the property read from that outdoor setting.
                        editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], outdoor));
                    }
                    else if (typeValue[typeNo].StartsWith("ADDRESS", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // アドレス
                        // address
                        typeNo = 1;
                        editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], indoor));
                    }
                    else if (typeValue[typeNo].StartsWith("HORSEPOWER", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // 馬力
                        // horsepower
                        var capacity = this.EquipmentEntity.GetIndoorCapacity(indoor.ModelType, indoor.CapacityNo);
                        // When the equipment table has a capacity entry for the unit, its
                        // HorsePower is used. Otherwise the property named by the first field
                        // itself is read from the unit.
                        if (capacity != null)
                        {
                            editList.Add(capacity.HorsePower);
                        }
                        else
                        {
                            editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], indoor));
                        }
                    }
                    else
                    {
                        // その他
                        // others
                        if (typeValue[typeNo].StartsWith("INDOOR", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "INDOOR"で始まっていたら、次の要素を
                            // "If it starts with "INDOOR", click the next element
                            typeNo = 1;
                        }
                        // A first field starting with INDOOR reads the property named by the
                        // second field. Any other first field is itself taken as the property name
                        // on the indoor unit.
                        editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], indoor));
                    }

                    // パラメータ操作
                    // Parameter operation
                    if (formatItem.IsBehave)
                    {
                        // The behaviour transform replaces the value at this item's index.
                        editList[format] = ManufactureParameter(formatItem.Behavior, editList[format], formatItem.SubValue, false);
                    }
                }
            }
            var value = template.GetTemplateValue(FormatAreas.Body).Replace("\\t","\t");
            // Tabs are expanded, and the invariant culture is used so that decimal values such as
            // horsepower always use a dot.
            return string.Format(CultureInfo.InvariantCulture, value, editList.ToArray());
        }

        /// <summary>
        /// 「取り込みファイル作成用」のフッタ部分を取得します。
        /// <br />
        /// Gets the footer for "Create Import File".
        /// </summary>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <returns>
        /// 「取り込みファイル作成用」のフッタ部分です。
        /// <br />
        /// This is the footer part for "For create import file".
        /// </returns>
        private string GetTableFooter(TemplateEntity template)
        {
            // Besides the tab conversion, every '*' character in the footer is removed.
            var value = template.GetTemplateValue(FormatAreas.Footer);

            // フッタのタブ文字列変換のみ"*"付きがある
            // Only some footer tab character strings are converted to "*"
            return value.Replace("\\t", "\t").Replace("*", string.Empty);
        }

        /// <summary>
        /// XMLファイル編集用データを取得します。
        /// <br />
        /// Get XML file editing data.
        /// </summary>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <param name="columnString">列文字列です。<br />Column string.</param>
        /// <param name="typeValue">編集データの型を示した情報です。<br />Information indicating the type of editing data.</param>
        /// <returns>
        /// XMLファイル編集用データです。
        /// <br />
        /// XML file editing data.
        /// </returns>
        private string GetXmlEditData(
            TemplateEntity template,
            string columnString,
            string typeValue
        )
        {
            // The short overload passes no sub-values and a null target. TARGET then repeats once
            // over a null item, and CONTROLMODE would throw NullReferenceException on the null
            // unit.
            return this.GetXmlEditData(
                template, columnString, typeValue,
                Enumerable.Empty<string>(), null);
        }

        /// <summary>
        /// XMLファイル編集用データを取得します。
        /// <br />
        /// Get XML file editing data.
        /// </summary>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <param name="columnString">列文字列です。<br />Column string.</param>
        /// <param name="typeValue">編集データの型を示した情報です。<br />Information indicating the type of editing data.</param>
        /// <param name="typeSubValues">編集データの型を示した補足情報一覧です。<br />List of supplementary information indicating the type of editing data.</param>
        /// <param name="targetItem">比較先オブジェクトです。<br />Comparison destination object.</param>
        /// <returns>
        /// XMLファイル編集用データです。
        /// <br />
        /// XML file editing data.
        /// </returns>
        private string GetXmlEditData(
            TemplateEntity template,
            string columnString,
            string typeValueText,
            IEnumerable<string> typeSubValues,
            object targetItem
        )
        {
            // editData collects one formatted copy of the column body for each entry in data.
            var editData = string.Empty;
            var data = new List<object>();

            // 項目と項目の間に繰り返される
            // Repeated between items
            var typeValues = typeValueText.Split(templateSplitChar);

            // The first field is a selector that fills data, and the column body is then repeated
            // once per entry. An empty list returns an empty string, which is how optional XML
            // sections are left out. COMMON, or a CHECK that passes, adds one placeholder object
            // so the section appears exactly once.
            if (typeValues[0].Equals("INDOOR", StringComparison.InvariantCultureIgnoreCase))
            {
                // "INDOOR"

                // 室内機のみ取得
                // Get indoor unit only
                var parentOnly = false;
                // PARENTONLY in the second field limits the list to parent units.
                if (typeValues.Length > 1)
                {
                    parentOnly = typeValues[1].Equals("PARENTONLY", StringComparison.InvariantCultureIgnoreCase);
                }
                foreach (var item in this.Settings.ZoneSetting.GetIndoorList())
                {
                    if (parentOnly && !item.IsParent)
                    {
                        continue;
                    }
                    data.Add(item);
                }
            }
            else if (typeValues[0].Equals("OUTDOOR", StringComparison.InvariantCultureIgnoreCase))
            {
                // "OUTDOOR"

                // 室外機取得
                // Get outdoor unit
                data.AddRange(this.Settings.OutdoorSettings.ToArray());
            }
            else if (typeValues[0].Equals("TARGET", StringComparison.InvariantCultureIgnoreCase))
            {
                // "TARGET"

                // 比較先オブジェクトを追加
                // Add the comparison target object
                data.Add(targetItem);
            }
            else if (typeValues[0].Equals("COMMON", StringComparison.InvariantCultureIgnoreCase))
            {
                // "COMMON":
                data.Add(new object());
            }
            else if (typeValues[0].Equals("CHECK", StringComparison.InvariantCultureIgnoreCase))
            {
                // 入出力機能をチェックすることにより、特定条件時のみの出力

                bool flag = false;
                // CHECK converts the second field to an IOFunctions value and emits the section
                // once when the test named by the third field passes. An unknown test word leaves
                // flag false.
                var functionState = typeValues[1].GetEnum<IOFunctions>(true);

                if (typeValues[2].Equals("USECONTROL", StringComparison.InvariantCultureIgnoreCase))
                {
                    // 使用可能な場合
                    // if possible
                    flag = this.CheckUseFunctionControl(functionState);
                }
                else if (typeValues[2].Equals("USEDIO", StringComparison.InvariantCultureIgnoreCase))
                {
                    // 使用可能な場合
                    // if possible
                    flag = this.CheckUseFunctionDIO(functionState);
                }

                if (flag)
                {
                    data.Add(new object());
                }
            }
            else if (typeValues[0].Equals("CONTROLMODE", StringComparison.InvariantCultureIgnoreCase))
            {
                // CONTROLMODE needs the target to be an indoor unit. The section is emitted for
                // that unit when the Mode property named by the second field is true.
                var checkIndoor = (IndoorSetting)targetItem;

                // 室内機の機能を確認(リモコン線、個別制御、グループ化など)
                // Check the functions of the indoor unit (remote control wires, individual control, grouping, etc.)
                if (Convert.ToBoolean(ReflectionUtils.GetPropertyValue(typeValues[1], checkIndoor.ControlLink.Mode)))
                {
                    // When *CheckProhibitRequest appears anywhere in the fields, the
                    // acceptance-prohibition rule can also suppress the section.
                    if (typeValues.HasKeyword("*CheckProhibitRequest"))
                    {
                        // 受付禁止を設定している場合は、設定値により出力を行わない
                        // If prohibition of acceptance is set, output will not be performed depending on the set value
                        if (this.ValidateOutputProhibitRequest(targetItem, typeValues, typeSubValues))
                        {
                            data.Add(targetItem);
                        }
                    }
                    else
                    {
                        data.Add(targetItem);
                    }
                }
            }
            else if (typeValues[0].IsKeyword("AtwControlMode"))
            {
                var checkIndoor = (IndoorSetting)targetItem;

                // 室内機の機能を確認(リモコン線、個別制御、グループ化など)
                // Check the functions of the indoor unit (remote control wires, individual control, grouping, etc.)
                if (typeValues[1].IsKeyword("*OrBoolean"))
                {
                    // With *OrBoolean, every field from the third onward names an AtwMode flag,
                    // and one true flag is enough. Otherwise the single flag named by the second
                    // field decides.
                    if (typeValues.Skip(2).Any(x => Convert.ToBoolean(ReflectionUtils.GetPropertyValue(x, checkIndoor.ControlLink.AtwMode))))
                    {
                        data.Add(targetItem);
                    }
                }
                else if (Convert.ToBoolean(ReflectionUtils.GetPropertyValue(typeValues[1], checkIndoor.ControlLink.AtwMode)))
                {
                    data.Add(targetItem);
                }
            }
            else if (typeValues[0].Equals("CONTROLLINK", StringComparison.InvariantCultureIgnoreCase))
            {
                // "LINK"
                var checkIO = typeValues[1].GetEnum<IOFunctions>(true);

                // SERVER keeps the first link of each server number that has the given IO
                // function, so each server appears once. SIGNAL keeps every such link whose server
                // number equals the fourth field.
                if (typeValues[2].Equals("SERVER", StringComparison.InvariantCultureIgnoreCase))
                {
                    // サーバ
                    // Server
                    var serverNoList = new List<int>();
                    foreach (var item in this.Settings.ControlCommunicationSetting.Links)
                    {
                        // サーバ単位
                        // Server unit
                        if (!serverNoList.Contains(item.ServerNo) && item.IOFunction == checkIO)
                        {
                            data.Add(item);
                            serverNoList.Add(item.ServerNo);
                        }
                    }
                }
                else if (typeValues[2].Equals("SIGNAL", StringComparison.InvariantCultureIgnoreCase))
                {
                    // 信号
                    // Signal
                    int serverNo = Convert.ToInt32(typeValues[3]);
                    foreach (var item in this.Settings.ControlCommunicationSetting.Links)
                    {
                        if ((item.ServerNo == serverNo) && (item.IOFunction == checkIO))
                        {
                            data.Add(item);
                        }
                    }
                }
                // List.Sort uses the default comparer, so the links must be mutually comparable or
                // Sort throws InvalidOperationException.
                data.Sort();
            }
            else if (typeValues[0].Equals("CONTROLINDOOR", StringComparison.InvariantCultureIgnoreCase))
            {
                // "CONTROLINDOOR"
                if (typeValues[2].Equals("INTERLOCK", StringComparison.InvariantCultureIgnoreCase))
                {
                    // インターロック
                    data.AddRange(this.GetInterlockTargetList(typeValues[1]).ToArray());
                }
                else if (typeValues[2].Equals("OBJECT", StringComparison.InvariantCultureIgnoreCase))
                {
                    // オブジェクト
                    data.AddRange(this.GetSameInputIndoorList(typeValues[1], (ControlInputEntity)targetItem).ToArray());
                }
            }
            else if (typeValues[0].Equals("INTERFACE", StringComparison.InvariantCultureIgnoreCase))
            {
                // "INTERFACE"
                var checkIO = typeValues[1].GetEnum<IOFunctions>(true);

                // INTERFACE adds every digital IO interface of the first gateway server that has
                // at least one channel assigned the given IO function.
                for (int active = 0; active <= this.Settings.GatawayServerSettings[0].DigitalIOCount - 1; active++)
                {
                    Midarel.Entity.RelayInterface dio = this.Settings.GatawayServerSettings[0].DigitalIOInterface[active];
                    if (dio.GetChannelList(checkIO).Length != 0)
                    {
                        data.Add(dio);
                    }
                }
            }
            else if (typeValues[0].Equals("BACNETSETTING", StringComparison.InvariantCultureIgnoreCase))
            {
                // "BACNETSETTING"
                if (Convert.ToBoolean(ReflectionUtils.GetPropertyValue(typeValues[1], this.Settings.BACnetSetting)))
                {
                    // 使用している場合
                    // when using
                    data.Add(new object());
                }
            }
            else if (typeValues[0].IsKeyword("ProhibitRequest"))
            {
                // ProhibitRequest emits the target only when ValidateOutputProhibitRequest allows
                // it.
                if (this.ValidateOutputProhibitRequest(targetItem, typeValues, typeSubValues))
                {
                    // "InhibitionAcceptance" (受付禁止)
                    data.Add(targetItem);
                }
            }
            else if (typeValues[0].IsKeyword("HasNewBoradStandardLink"))
            {
                // The section is emitted only when the system default allows the new board and at
                // least one indoor unit passes the standard link check.
                if (this.Settings.SystemDefault().AllowNewBoradBNIF &&
                    this.Settings.GetIndoors().Any(x => x.IsStandardLantaliaLink(this.Settings)))
                {
                    // 新ボードかつ標準(LANTALIA-LINK/LANTALIA-LINK専用)の場合に、接続を行う
                    data.Add(targetItem);
                }
            }
            else if (typeValues[0].IsKeyword("DualSetpoint"))
            {
                // DualSetpoint emits the target indoor unit only when the dual set-point setting
                // is allowed and the unit is neither a common multi hot water module nor a DX coil
                // DDC.
                if (this.Settings.SystemSetting.AllowedDualSetPointSetting.IsAllow())
                {
                    var indoor = (IndoorSetting)targetItem;
                    // 温水ユニット、DXコイルDDC以外のみ出力する
                    if (!indoor.IsCommonMultiHotWaterModule() && !indoor.IsDxCoilDdc())
                    {
                        data.Add(targetItem);
                    }
                }
            }
            //==================================================
            // 一つ一つ繰り返しを行う
            // Repeat one by one
            //==================================================
            var formats = template.GetTemplateValue(FormatAreas.Body, columnString).Split('{');

            // 項目と項目の間に繰り返される
            // Repeated between items
            foreach (var item in data)
            {
                // editList is rebuilt for each data item, so the placeholders refer only to that
                // item's values.
                var editList = new List<object>();
                // The '{' split of the column body sets how many item indexes are looked up, as in
                // the other writers.
                for (int format = 0; format <= formats.Length - 1; format++)
                {
                    // Item keys combine the column and the index: column C2 and index 3 give C2,3.
                    // Child selectors pass this key on as their column, so their items are keyed
                    // C2,3,0, C2,3,1 and so on.
                    var columnValue = string.Format("{0}{1}{2}", columnString, templateSplitChar, format.ToString());

                    var formatItem = template.GetTemplate(FormatAreas.Item, columnValue);
                    if (formatItem != null)
                    {
                        var typeValue = formatItem.Value.Split(templateSplitChar);

                        // CHILDELEMENT recurses with the first sub-value as selector and no
                        // target. ChildItemElement recurses with the current item as target and
                        // the remaining sub-values as its sub-values. Either result is inserted as
                        // one string.
                        int typeNo = 0;

                        // 型の確認
                        // type check
                        if (typeValue[typeNo].IsKeyword("CONST"))
                        {
                            // "CONST"

                            // 直接入力
                            // Direct input
                            typeNo = 1;
                            // CONST inserts the second field as literal text.
                            editList.Add(typeValue[typeNo]);
                        }
                        else if (typeValue[typeNo].Equals("CHILDELEMENT", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "CHILDELEMENT"
                            editList.Add(this.GetXmlEditData(template, columnValue, formatItem.SubValue[0]));
                        }
                        else if (typeValue[typeNo].IsKeyword("ChildItemElement"))
                        {
                            // "CHILDITEMELEMENT"
                            editList.Add(this.GetXmlEditData(
                                template, columnValue, formatItem.SubValue[0],
                                formatItem.SubValue.Skip(1).ToArray(), item));
                        }
                        else if (typeValue[typeNo].Equals("BASESETTING", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "BASESETTING"

                            // 編集データを取得
                            // Get edit data
                            // ベース設定
                            // base setting
                            editList.Add(this.GetEditDataBaseSetting(typeValue, typeNo));
                        }
                        else if (typeValue[typeNo].Equals("BACNETSETTING", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "BACnet SETTING"

                            // 編集データを取得
                            // Get edit data
                            // BACnet設定
                            // BACnet configuration
                            editList.Add(this.GetEditDataBACnetSetting(typeValue, typeNo));
                        }
                        else if (typeValue[typeNo].Equals("SYSTEM", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "SYSTEM"

                            // 編集データを取得
                            // Get edit data
                            // システム設定
                            // system settings
                            editList.Add(this.GetEditDataSystemSetting(typeValue, typeNo, formatItem.SubValue));
                        }
                        else if (typeValue[typeNo].Equals("PRIORITY", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // PRIORITY inserts the priority stored for the object type named by
                            // the second field.
                            editList.Add(this.GetEditDataPrioritySetting(typeValue, typeNo));
                        }
                        else if (typeValue[typeNo].Equals("INDOOR", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "INDOOR"
                            typeNo = 1;
                            // INDOOR entries expect the item to be an indoor unit. The second
                            // field picks either one of the special values below or a plain
                            // property of the unit.
                            if (typeValue[typeNo].Equals("FUNCTIONFILE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // 既設機能ファイル名
                                // Existing function file name
                                editList.Add(this.GetFunctionFileName(item));
                            }
                            else if (typeValue[typeNo].Equals("HORSEPOWER", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // グループインデックスの場合
                                // For group indexes
                                var indoor = (IndoorSetting)item;
                                // For a multi unit the horsepower of the whole group is summed;
                                // any other unit uses only its own capacity.
                                if (indoor.IsMulti)
                                {
                                    // Group membership among multi units: the unit itself; for a
                                    // child, units with the same ParentID and the unit whose
                                    // ModelID is that ParentID; for a parent, units whose ParentID
                                    // is its ModelID. For parent 5 with children 7 and 8, starting
                                    // from any of the three gives the set 5, 7 and 8.
                                    var indoors = new List<IndoorSetting>();
                                    foreach (var innerIndoor in this.Settings.ZoneSetting.GetIndoorList())
                                    {
                                        if (innerIndoor.IsMulti)
                                        {
                                            if (indoor == innerIndoor)
                                            {
                                                indoors.Add(innerIndoor);
                                            }
                                            else if (!indoor.IsParent && indoor.ParentID == innerIndoor.ParentID)
                                            {
                                                indoors.Add(innerIndoor);
                                            }
                                            else if (!indoor.IsParent && indoor.ParentID == innerIndoor.ModelID)
                                            {
                                                indoors.Add(innerIndoor);
                                            }
                                            else if (indoor.IsParent && indoor.ModelID == innerIndoor.ParentID)
                                            {
                                                indoors.Add(innerIndoor);
                                            }
                                        }
                                    }
                                    decimal horse = 0;
                                    foreach (var indoorWork in indoors)
                                    {
                                        var cap = this.EquipmentEntity.GetIndoorCapacity(indoorWork.ModelType, indoorWork.CapacityNo);
                                        // Capacities are added as decimals, so 2.5 and 1.5 make
                                        // 4.0. A unit with no capacity entry leaves cap null, and
                                        // reading HorsePower from it throws.
                                        horse = horse + Convert.ToDecimal(cap.HorsePower);
                                    }
                                    editList.Add(horse);
                                }
                                else
                                {
                                    var cap = this.EquipmentEntity.GetIndoorCapacity(indoor.ModelType, indoor.CapacityNo);
                                    editList.Add(cap.HorsePower);
                                }
                            }
                            else if (typeValue[typeNo].Equals("CONTROLLINK", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // CONTROLLINK reads the ControlInputCollection named by the third
                                // field from the unit's ControlLink, finds the entry matching the
                                // target input, and returns that entry's property named by the
                                // fourth field. The target must be a ControlInputEntity.
                                var indoor = (IndoorSetting)item;
                                typeNo = 2;
                                var collection = (ControlInputCollection)ReflectionUtils.GetPropertyValue(
                                    typeValue[typeNo], indoor.ControlLink);

                                typeNo = 3;
                                editList.Add(ReflectionUtils.GetPropertyValue(
                                    typeValue[typeNo], collection.GetEntity((ControlInputEntity)targetItem)));
                            }
                            else if (typeValue[typeNo].Equals("INSTANCENUMBER", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Instance番号(室内機のみ出力)
                                // Instance number (only indoor unit output)
                                var indoor = (IndoorSetting)item;
                                // The instance number is 130 plus 256 per local serial number:
                                // LocalSerialNo 2 gives 130 + 512 = 642.
                                editList.Add(InstanceNoBaseValue + (indoor.LocalSerialNo * InstanceNoSpanValue));
                            }
                            else if (typeValue[typeNo].Equals("CUSTOMUNITTYPE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // システム設定
                                // system settings
                                var indoor = (IndoorSetting)item;
                                // The value is chosen from the sub-values according to the unit by
                                // GetSelectValueFromIndoor.
                                editList.Add(this.GetSelectValueFromIndoor(indoor, formatItem.SubValue));
                            }
                            else if (typeValue[typeNo].IsKeyword("OldCommunication"))
                            {
                                // システム設定
                                // system settings
                                var indoor = (IndoorSetting)item;
                                // OldCommunication is true when the central ID type is Together or
                                // when the unit passes the legacy link check.
                                editList.Add(
                                    Settings.SystemSetting.CentralID == CentralIDType.Together ||
                                    indoor.IsLegacyLantaliaLink(Settings));
                            }
                            else if (typeValue[typeNo].IsKeyword("HotWaterTemperature"))
                            {
                                var indoor = (IndoorSetting)item;
                                // The temperature unit is written as its integer value. For high
                                // multi hot water modules it gets an h prefix, so a unit value of
                                // 1 becomes "h1" for those modules and "1" otherwise.
                                string value = Convert.ToInt32(this.Settings.SystemSetting.TemperatureUnit).ToString();
                                if (indoor.IsHighMultiHotWaterModule())
                                {
                                    value = "h" + value;
                                }
                                editList.Add(value);
                            }
                            else
                            {
                                // その他
                                // others
                                editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], item));
                            }
                        }
                        else if (typeValue[typeNo].Equals("OUTDOOR", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "OUTDOOR"
                            typeNo = 1;
                            // The outdoor function file name is always the fixed outdoor name,
                            // which matches the file that FUNCTIONOUTDOOR writes.
                            if (typeValue[typeNo].Equals("FUNCTIONFILE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // 既設機能ファイル名
                                // Existing function file name
                                editList.Add(FunctionFileOutdoor);
                            }
                            else
                            {
                                // その他
                                // others
                                editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], item));
                            }
                        }
                        else if (typeValue[typeNo].Equals("MODELOBJECTID", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // 室内機が受け持つModel Object IDを連番算出
                            editList.Add(this._countObjectID);
                            // The counter advances after every use, across all items, columns and
                            // templates handled by this instance. IDs are therefore unique within
                            // one run, but they depend on processing order.
                            this._countObjectID++;
                        }
                        else if (typeValue[typeNo].IsKeyword("ModelObjectID_v2"))
                        {
                            int modelNumber = 0;
                            if (item is IndoorSetting indoor)
                            {
                                // This ID comes from the unit's position rather than from the
                                // counter: ModelNo minus 1, plus (LineAddress minus 1) times 128.
                                // ModelNo 3 on LineAddress 2 gives 2 + 128 = 130.
                                modelNumber = indoor.ModelNo - 1 + ((indoor.LineAddress - 1) << 7);
                            }
                            else
                            {
                                // Only indoor units are accepted; any other item throws
                                // ArgumentException and stops the output.
                                throw new ArgumentException("対象は室内機設定のみ/Only Indoor Setting");
                            }
                            
                            // The first sub-value is an offset added to that number. When it is
                            // not an integer, TryParse leaves formatNumber at 0.
                            int.TryParse(formatItem.SubValue.GetIndexItem(0, null), out var formatNumber);
                            

                            // With an offset of 1000, the unit in the example above gets 1130.
                            editList.Add(formatNumber + modelNumber);
                        }
                        else if (typeValue[typeNo].Equals("OBJECT", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "OBJECT"
                            typeNo = 1;
                            // OBJECT scans the configured control objects and adds a value for
                            // each one whose object kind, as text, equals the second field. With
                            // no match, nothing is added.
                            foreach (var controlItem in this.Settings.ControlCommunicationSetting.Objects)
                            {
                                if (typeValue[typeNo].Equals(controlItem.Objects.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                {
                                    typeNo = 2;
                                    // 編集データを取得
                                    // Get edit data
                                    if (typeValue[typeNo].Equals("EVENTS", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // 通信状態以外は、ビット和を求める
                                        // For items other than communication status, find the bit sum
                                        int value = 0;
                                        foreach (ControlObjectEventTypes eventType
                                            in Enum.GetValues(typeof(ControlObjectEventTypes)))
                                        {
                                            // EVENTS adds the Value attribute of each event type
                                            // whose same-named flag on Events is true, so flags
                                            // worth 1 and 4 both set give 5.
                                            if (Convert.ToBoolean(ReflectionUtils.GetPropertyValue(eventType.ToString(), controlItem.Events)))
                                            {
                                                value += Convert.ToInt32(ValueAttribute.GetValueAttribute(eventType));
                                            }
                                        }
                                        editList.Add(value);
                                    }
                                    else if (typeValue[typeNo].Equals("EVENTSTATE", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // 通信状態以外は、ビット和を求める
                                        // For items other than communication status, find the bit sum
                                        int value = 0;
                                        foreach (ControlObjectEventTypes eventType
                                            in Enum.GetValues(typeof(ControlObjectEventTypes)))
                                        {
                                            // EVENTSTATE builds its sum the same way, over
                                            // EventState.
                                            if (Convert.ToBoolean(ReflectionUtils.GetPropertyValue(eventType.ToString(), controlItem.EventState)))
                                            {
                                                value += Convert.ToInt32(ValueAttribute.GetValueAttribute(eventType));
                                            }
                                        }
                                        editList.Add(value);
                                    }
                                    else if (typeValue[typeNo].Equals("STATUSFLAGS", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        typeNo = 3;
                                        // STATUSFLAGS reads the StatusFlags property named by the
                                        // fourth field and converts it to an integer.
                                        editList.Add(Convert.ToInt32(ReflectionUtils.GetPropertyValue(typeValue[typeNo], controlItem.StatusFlags)));
                                    }
                                    else if (typeValue[typeNo].Equals("LIMITENABLE", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // 定格値が設定されいいる場合、ビット和を求める
                                        // If the rated value is set, find the bit sum

                                        int value = 0;
                                        foreach (ControlObjectLimitTypes limitType
                                            in Enum.GetValues(typeof(ControlObjectLimitTypes)))
                                        {
                                            // Limit types without a Value attribute are skipped,
                                            // so they never count toward the sum.
                                            if (ValueAttribute.GetValueAttribute(limitType) is null) continue;
                                            if (Convert.ToBoolean(ReflectionUtils.GetPropertyValue(limitType.ToString(), controlItem.LimitEnable)))
                                            {
                                                value += Convert.ToInt32(ValueAttribute.GetValueAttribute(limitType));
                                            }
                                        }
                                        editList.Add(value);
                                    }
                                    else
                                    {
                                        // Any other property is read from the object and then
                                        // passed through ConvertValue with the item's declared
                                        // type.
                                        editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], controlItem));
                                        // 分かれている情報を１つに結合する場合
                                        // If you want to combine the separate information into one
                                        editList[format] = this.ConvertValue(editList[format], formatItem.Type);
                                    }
                                }
                            }
                        }
                        else if (typeValue[typeNo].IsKeyword("ControlLink"))
                        {
                            // ControlLink entries cast the item to an indoor unit and read from
                            // its Mode or AtwMode settings.
                            typeNo = 1;
                            var indoor = (IndoorSetting)item;
                            if (typeValue[typeNo].IsKeyword("Mode"))
                            {
                                typeNo = 2;
                                if (typeValue[typeNo].IsKeyword("Mode"))
                                {
                                    // 個別・リモコン線・グループ
                                    // Individual / remote control wire / group
                                    editList.Add(0);
                                    // Mode,Mode starts at 0 and takes the second part of the first
                                    // sub-value whose named Mode flag is true. With sub-values A,1
                                    // and B,2, A false and B true give "2".
                                    foreach (var sub in formatItem.SubValue)
                                    {
                                        var subValue = sub.Split(templateSplitChar);
                                        if (Equals(ReflectionUtils.GetPropertyValue(subValue[0], indoor.ControlLink.Mode), true))
                                        {
                                            editList[format] = subValue[1];
                                            break;
                                        }
                                    }
                                }
                                else if (typeValue[typeNo].IsKeyword("Configurable"))
                                {
                                    // 選択可能
                                    // selectable
                                    var collection = new List<string>();
                                    // Configurable collects the second part of every sub-value
                                    // whose flag is true and joins them with commas. A and B both
                                    // true give "1,2"; none true gives an empty string.
                                    foreach (var sub in formatItem.SubValue)
                                    {
                                        var subValue = sub.Split(templateSplitChar);
                                        if (Equals(ReflectionUtils.GetPropertyValue(subValue[0], indoor.ControlLink.Mode), true))
                                        {
                                            collection.Add(subValue[1]);
                                        }
                                    }
                                    editList.Add(string.Join(",", collection.ToArray()));
                                }
                                else if (typeValue[typeNo].IsKeyword("HasAnyVentilation"))
                                {
                                    // The first sub-value is used when any of the three
                                    // ventilation flags is set, and the second otherwise.
                                    var flag = indoor.ControlLink.Mode.VentilationStatus
                                        || indoor.ControlLink.Mode.HasVentilationCapacity
                                        || indoor.ControlLink.Mode.HasVentilationMode;

                                    editList.Add(flag 
                                        ? formatItem.SubValue.GetIndexItem(0)
                                        : formatItem.SubValue.GetIndexItem(1));
                                }
                                else if (typeValue[typeNo].IsKeyword("TemperatureAvarage"))
                                {
                                    // 平均温度
                                    // Average temperature
                                    editList.Add(indoor.ControlLink.Mode.CalculateTemperatureAverage());
                                }
                                else
                                {
                                    // その他
                                    // others
                                    editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], indoor.ControlLink.Mode));
                                }
                            }
                            else if (typeValue[typeNo].IsKeyword("AtwMode"))
                            {
                                // AtwMode mirrors the Mode branch, but it reads the air-to-water
                                // mode settings and splits sub-values with SplitComma.
                                typeNo = 2;
                                if (typeValue[typeNo].IsKeyword("Mode"))
                                {
                                    // 個別・リモコン線・グループ
                                    // Individual / remote control wire / group
                                    editList.Add(0);
                                    foreach (var sub in formatItem.SubValue)
                                    {
                                        var subValue = sub.SplitComma();
                                        if (Equals(ReflectionUtils.GetPropertyValue(subValue[0], indoor.ControlLink.AtwMode), true))
                                        {
                                            editList[format] = subValue[1];
                                            break;
                                        }
                                    }
                                }
                                else if (typeValue[typeNo].IsKeyword("Configurable"))
                                {
                                    // 選択可能
                                    // selectable
                                    var collection = new List<string>();
                                    foreach (var sub in formatItem.SubValue)
                                    {
                                        var subValue = sub.SplitComma();
                                        if (Equals(ReflectionUtils.GetPropertyValue(subValue[0], indoor.ControlLink.AtwMode), true))
                                        {
                                            collection.Add(subValue[1]);
                                        }
                                    }
                                    editList.Add(string.Join(",", collection.ToArray()));
                                }
                                else if (typeValue[typeNo].IsKeyword("TemperatureMode"))
                                {
                                    // 温度制御モードが変化する場合
                                    // When the temperature control mode changes
                                    var checkValue = formatItem.SubValue
                                        .Select(x =>
                                        {
                                            // Each sub-value pairs a side with a property name,
                                            // and the entry whose Cool marker equals the unit's
                                            // ModeCool flag is chosen. With Cool,X and Heat,Y, a
                                            // unit in cooling mode reads property X. If no entry
                                            // matches, FirstOrDefault returns null and the
                                            // property read throws NullReferenceException.
                                            var subValue = x.SplitComma();
                                            return new
                                            {
                                                HasCooling = subValue[0].IsKeyword("Cool"),
                                                Value = subValue[1],
                                            };
                                        })
                                        .FirstOrDefault(x => x.HasCooling == indoor.ControlLink.AtwMode.ModeCool);

                                    editList.Add(ReflectionUtils.GetPropertyValue(checkValue.Value, indoor.ControlLink.AtwMode));
                                }
                                else if (typeValue[typeNo].IsKeyword("DefaultTemperature"))
                                {
                                    // モード制御温度初期値が変化する場合
                                    // When the mode control temperature initial value changes
                                    var defaultAtw = SettingUtility.InitializeAtwControlModeEntity(
                                        indoor, this.Settings.SystemSetting.TemperatureUnit,
                                        indoor.ControlLink.AtwMode.ModeWaterTemp
                                    );

                                    // DefaultTemperature makes the same selection, but it reads
                                    // from a freshly initialised default entity for this unit,
                                    // temperature unit and water-temperature mode, not from the
                                    // values stored on the unit.
                                    var checkValue = formatItem.SubValue
                                        .Select(x =>
                                        {
                                            var subValue = x.SplitComma();
                                            return new
                                            {
                                                HasCooling = subValue[0].IsKeyword("Cool"),
                                                Value = subValue[1],
                                            };
                                        })
                                        .FirstOrDefault(x => x.HasCooling == indoor.ControlLink.AtwMode.ModeCool);

                                    editList.Add(ReflectionUtils.GetPropertyValue(checkValue.Value, defaultAtw));
                                }
                                else
                                {
                                    // その他
                                    // others
                                    editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], indoor.ControlLink.AtwMode));
                                }
                            }
                        }
                        else if (typeValue[typeNo].Equals("FUNCTION", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "FUNCTION"

                            // 入出力設定の場合、特別処理をする
                            // In the case of input / output settings, perform special processing
                            editList.Add(this.GetEditDataIoFunction(typeValue, typeNo, item, template, columnValue, formatItem));
                        }
                        else if (typeValue[typeNo].Equals("TARGETITEM", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // "TARGETITEM"
                            typeNo = 1;
                            // GENERALSIGNAL reads the target input's general signal from the
                            // digital IO channel or from the control link, depending on the input
                            // type, and then converts it with ConvertValue.
                            if (typeValue[typeNo].Equals("GENERALSIGNAL", StringComparison.InvariantCultureIgnoreCase))
                            {
                                var checkInput = (ControlInputEntity)targetItem;
                                switch (checkInput.InputType)
                                {
                                    case ControlInputTypes.Interface:
                                        var dio = this.Settings.GatawayServerSettings[0].DigitalIOInterface[checkInput.InterfaceIndexNo];
                                        // ChannelNo is 1-based: channel 1 reads Channels[0].
                                        editList.Add(dio.Channels[checkInput.ChannelNo - 1].GeneralSignal);
                                        break;
                                    case ControlInputTypes.ControlLink:
                                        // The link is found by its number through GetEntity.
                                        var link = this.Settings.ControlCommunicationSetting.Links.GetEntity(new ControlLinkEntity() { No = checkInput.LinkNo });
                                        editList.Add(link.GeneralSignal);
                                        break;
                                }
                                // ConvertValue applies the item's declared type to the signal just
                                // added.
                                editList[format] = this.ConvertValue(editList[format], formatItem.Type);
                            }
                            else
                            {
                                // その他
                                // others
                                editList.Add(ReflectionUtils.GetPropertyValue(typeValue[typeNo], targetItem));
                            }
                        }

                        // パラメータ操作
                        // Parameter operation
                        if (formatItem.IsBehave)
                        {
                            // The behaviour transform runs last, after any conversion above.
                            editList[format] = ManufactureParameter(formatItem.Behavior, editList[format], formatItem.SubValue, false);
                        }
                    }
                }
                // Each item's formatted body is appended using the invariant culture, so three
                // items produce three consecutive copies of the column.
                editData = string.Format("{0}{1}", editData, string.Format(CultureInfo.InvariantCulture, template.GetTemplateValue(
                    FormatAreas.Body, columnString), editList.ToArray()));
            }
            // The result is an empty string when the selector produced no items.
            return editData;
        }

        /// <summary>
        /// 受付禁止の出力可否を検証します。
        /// <br />
        /// Verify the output permission / denial of acceptance prohibition.
        /// </summary>
        /// <param name="targetItem">対象情報です。<br />Target information.</param>
        /// <param name="values">条件値です。<br />Condition value.</param>
        /// <param name="subValues">条件値(補助)です。<br />Condition value (auxiliary).</param>
        /// <returns>
        /// 出力する場合は、True。
        /// <br />
        /// True if output.
        /// </returns>
        private bool ValidateOutputProhibitRequest(object targetItem, string[] values, IEnumerable<string> subValues)
        {
            // null means the result is still undecided, which lets an indoor-specific rule settle
            // it before the general rule applies.
            bool? nullableOutput = null;

            // For an indoor unit, *OnlyStandardDxCoilDDC limits the prohibition rule to standard
            // DX coil DDC units. Any other unit gets true at once and is always output.
            if (targetItem is IndoorSetting targetIndoor)
            {
                // 室内機の場合
                // for indoor units
                if (!values.HasKeyword("*OnlyStandardDxCoilDDC") ||
                    targetIndoor.IsStandardDxCoilDdc(this.Settings))
                {
                    nullableOutput = null;
                }
                else
                {
                    nullableOutput = true;
                }
            }

            // Non-indoor targets, units without the marker, and standard DDC units are decided by
            // the sub-values. Each sub-value is parsed as a ProhibitRequestTypes name, and output
            // is allowed when one equals the current system setting. With no sub-values the result
            // is false.
            if (!nullableOutput.HasValue)
            {
                // 受付禁止の条件判定
                // Judgment of acceptance prohibition

                var values2 = subValues.Select(x => x.GetEnum<ProhibitRequestTypes>(true));
                nullableOutput = values2.Any(x => x == this.Settings.SystemSetting.ProhibitRequest);
            }
            return nullableOutput.GetValueOrDefault();
        }

        /// <summary>
        /// 対象の型一覧を取得します。
        /// <br />
        /// Retrieves the list of target types.
        /// </summary>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <param name="type">取得したい型情報です。<br />Type information you want to acquire.</param>
        /// <returns>
        /// 対象の型一覧です。
        /// <br />
        /// Target type list.
        /// </returns>
        private List<FormatEntity> GetTemplateSameType(TemplateEntity template, FormatAreas type)
        {
            // Items of the requested area are returned in template order, which is the order in
            // which placeholders get filled.
            List<FormatEntity> templateItem = new List<FormatEntity>();
            foreach (FormatEntity item in template.Items)
            {
                if (item.Area == type)
                {
                    templateItem.Add(item);
                }
            }
            return templateItem;
        }

        /// <summary>
        /// 自動設定ファイル名を取得します。
        /// <br />
        /// Get the automatic setting file name.
        /// </summary>
        /// <param name="item">取得したい型情報です。<br />Type information you want to acquire.</param>
        /// <returns>
        /// 自動設定ファイル名です。
        /// <br />
        /// automatic setting file name.
        /// </returns>
        private string GetFunctionFileName(object item)
        {
            // A non-indoor item becomes null through the as cast and yields an empty name.
            return this.GetFunctionFileName(item as IndoorSetting);
        }

        /// <summary>
        /// 自動設定ファイル名を取得します。
        /// <br />
        /// Get the automatic setting file name.
        /// </summary>
        /// <param name="indoor">室内機情報です。<br />Type information you want to acquire.</param>
        /// <returns>
        /// 自動設定ファイル名です。
        /// <br />
        /// automatic setting file name.
        /// </returns>
        private string GetFunctionFileName(IndoorSetting indoor)
        {
            if (indoor == null)
            {
                return string.Empty;
            }
            // A ModelID that is missing from the map throws KeyNotFoundException.
            return this.IndoorFunctions[indoor.ModelID];
        }

        /// <summary>
        /// 自動設定ファイルの対象リストを取得します。
        /// <br />
        /// Get the target list of the automatic setting file.
        /// </summary>
        /// <param name="templateFileName">検索対象のファイル名です。<br />File name to be searched.</param>
        /// <returns>
        /// 自動設定ファイルの対象リストです。
        /// <br />
        /// The target list of automatic setting files.
        /// </returns>
        private List<int> GetFunctionFileList(string templateFileName)
        {
            // Only the file name stem is matched, as a substring of each mapped name. Units whose
            // mapped name is empty never match a non-empty stem.
            string templateFile = Path.GetFileNameWithoutExtension(templateFileName);
            var retList = new List<int>();
            foreach (var key in this.IndoorFunctions.Keys)
            {
                if (this.IndoorFunctions[key].Contains(templateFile))
                {
                    retList.Add(key);
                }
            }
            return retList;
        }

        /// <summary>
        /// 自動設定ファイルを作成します。
        /// <br />
        /// Create an automatic configuration file.
        /// </summary>
        private void MakeFunctionList()
        {
            // Every unit's ModelID gets an entry. Parents get a name by matching or by numbering,
            // and children are filled from their parents in a second pass.
            this._indoorFunctions = new Dictionary<int, string>();

            var indoors = this.Settings.ZoneSetting.GetIndoorList();
            var indoorChildren = new List<IndoorSetting>(); // 子室内機
            // Each category has its own counter, so names are numbered per series: the first new
            // multi file is ic_extable_multi_001.xml and the next is ic_extable_multi_002.xml.
            int multiNo = 0;
            int customNo = 0;
            int generalNo = 0;
            foreach (var indoor in indoors)
            {
                string function = string.Empty;
                if (indoor.IsParent)
                {
                    foreach (var innerIndoor in indoors)
                    {
                        // Only units with a smaller ModelID are compared, and their names are read
                        // from the map. This relies on the list giving lower ModelIDs first;
                        // otherwise the lookup throws KeyNotFoundException.
                        if (indoor.ModelID <= innerIndoor.ModelID)
                        {
                            continue;
                        }
                        else if (indoor.IsMulti != innerIndoor.IsMulti)
                        {
                            continue;
                        }
                        else if (indoor.IsCustom != innerIndoor.IsCustom)
                        {
                            continue;
                        }
                        else if (indoor.IsGeneric != innerIndoor.IsGeneric)
                        {
                            continue;
                        }
                        else if (!indoor.ControlLink.Mode.Equals(innerIndoor.ControlLink.Mode))
                        {
                            continue;
                        }
                        else
                        {
                            // A candidate with the same category flags and an equal control mode
                            // passes on its file name, so units with identical settings share one
                            // function file.
                            function = this._indoorFunctions[innerIndoor.ModelID];
                            break;
                        }
                    }
                    // With no match, a new number is taken in the unit's series. A parent that is
                    // neither multi, custom nor generic keeps an empty name.
                    if (string.IsNullOrEmpty(function))
                    {
                        if (indoor.IsMulti)
                        {
                            // マルチ系情報を初期化
                            // Initialize multi-system information
                            multiNo++;
                            function = string.Format(FunctionFileMulti, multiNo);
                        }
                        else if (indoor.IsCustom)
                        {
                            // 特注情報を初期化
                            // Initialize custom order information
                            customNo++;
                            function = string.Format(FunctionFileCustom, customNo);
                        }
                        else if (indoor.IsGeneric)
                        {
                            // 汎用情報を初期化
                            // Initialize general information
                            generalNo++;
                            function = string.Format(FunctionFileGeneral, generalNo);
                        }
                    }
                }
                else
                {
                    // Children are collected and resolved only after every parent has a name.
                    indoorChildren.Add(indoor);
                }
                // Dictionary.Add throws ArgumentException if two units share a ModelID.
                this._indoorFunctions.Add(indoor.ModelID, function);
            }

            foreach (var childIndoor in indoorChildren)
            {
                foreach (var indoor in indoors)
                {
                    if (childIndoor.ParentID == indoor.ModelID)
                    {
                        // A child takes its parent's name. A child whose ParentID matches no unit
                        // keeps the empty string.
                        this._indoorFunctions[childIndoor.ModelID] = this._indoorFunctions[indoor.ModelID];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 自動設定ファイルを作成します。
        /// <br />
        /// Create an automatic configuration file.
        /// </summary>
        private void MakeFunctionListExtension()
        {
            // Uses the same two-pass scheme as MakeFunctionList, with more file series and more
            // rules deciding whether a parent may reuse an earlier unit's file.
            this._indoorFunctions = new Dictionary<int, string>();

            var indoors = this.Settings.ZoneSetting.GetIndoorList();
            var indoorChildren = new List<IndoorSetting>(); // 子室内機
            int multiNo = 0;
            int customNo = 0;
            int generalNo = 0;
            int generalHeatNo = 0;
            int atwNo = 0;
            int racNo = 0;
            // This local helper lets the DDC check be written once against the current settings.
            bool IsStandardDxCoilDdc(IndoorSetting indoor) => indoor.IsStandardDxCoilDdc(this.Settings);

            // 受付禁止が一時停止以外の場合
            // When acceptance prohibition is other than temporary suspension
            bool isNotProhibitRequest = this.Settings.SystemSetting.ProhibitRequest != ProhibitRequestTypes.TemporaryShutdown;

            // The prohibition and dual set-point settings are read once and apply to every
            // comparison below.
            var allowedDual = this.Settings.SystemSetting.AllowedDualSetPointSetting.IsAllow();
            // Two units match here only if both are high multi hot water modules with equal
            // control modes.
            bool IsSameHighMultiHotWaterModule(IndoorSetting indoor, IndoorSetting target)
            {
                return indoor.IsHighMultiHotWaterModule() && target.IsHighMultiHotWaterModule()
                    && indoor.ControlLink.Mode.Equals(target.ControlLink.Mode);
            }

            foreach (var indoor in indoors)
            {
                string function = string.Empty;
                if (indoor.IsParent)
                {
                    foreach (var innerIndoor in indoors)
                    {
                        // The first checks mirror MakeFunctionList: only units with a lower
                        // ModelID in the same multi, custom and generic category are candidates.
                        // Generic heat exchangers and generic air-to-water units are compared only
                        // with units of their own kind.
                        if (indoor.ModelID <= innerIndoor.ModelID)
                        {
                            continue;
                        }
                        else if (indoor.IsMulti != innerIndoor.IsMulti)
                        {
                            continue;
                        }
                        else if (indoor.IsCustom != innerIndoor.IsCustom)
                        {
                            continue;
                        }
                        else if (indoor.IsGeneric != innerIndoor.IsGeneric)
                        {
                            continue;
                        }
                        else if (indoor.IsGeneric && innerIndoor.IsGeneric &&
                            (indoor.ModelType == ModelTypes.HeatExchange) != (innerIndoor.ModelType == ModelTypes.HeatExchange))
                        {
                            // 汎用の熱交換器は、別ファイルにする
                            // The general-purpose heat exchanger should be a separate file
                            continue;
                        }
                        else if (indoor.IsGeneric && innerIndoor.IsGeneric &&
                            (indoor.ModelType == ModelTypes.AirToWaterHeatPump) != (innerIndoor.ModelType == ModelTypes.AirToWaterHeatPump))
                        {
                            // 汎用の水エアコンは、別ファイルにする
                            // The general-purpose air-to-water unit should be a separate file
                            continue;
                        }
                        else if (indoor.IsAirToWaterHeatPump())
                        {
                            // 水エアコンの場合
                            if (!indoor.ControlLink.AtwMode.Equals(innerIndoor.ControlLink.AtwMode))
                            {
                                // Air-to-water units are decided here by their AtwMode alone:
                                // equal modes share a file, and otherwise the next candidate is
                                // tried. No later rule applies to them.
                                continue;
                            }
                            else
                            {
                                function = this._indoorFunctions[innerIndoor.ModelID];
                                break;
                            }
                        }
                        else if (indoor.IsResidentialRAC())
                        {
                            // 家庭用エアコンの場合
                            if (!innerIndoor.IsResidentialRAC() ||
                                !indoor.ControlLink.Mode.Equals(innerIndoor.ControlLink.Mode))
                            {
                                // A residential unit shares a file only with another residential
                                // unit that has an equal control mode.
                                continue;
                            }
                            else
                            {
                                function = this._indoorFunctions[innerIndoor.ModelID];
                                break;
                            }
                        }

                        // When prohibition is not set to temporary shutdown: if neither unit is a
                        // standard DX coil DDC, the later rules decide. If only one is, or both
                        // are but with different modes, the candidate is rejected. If both are,
                        // with equal modes, they share a file at once.
                        if (isNotProhibitRequest)
                        {
                            if (!(IsStandardDxCoilDdc(indoor) || IsStandardDxCoilDdc(innerIndoor)))
                            {
                                // どちらにもDXコイルDDCが無効であれば、同一扱いにする
                                // If DX coil DDC is disabled for both, treat them as the same
                            }
                            else if (
                                !IsStandardDxCoilDdc(indoor) || 
                                !IsStandardDxCoilDdc(innerIndoor) || 
                                !indoor.ControlLink.Mode.Equals(innerIndoor.ControlLink.Mode)
                            )
                            {
                                // 機能設定が異なる場合は、既設ファイルを変更する
                                // If the function settings are different, change the existing file
                                continue;
                            }
                            else
                            {
                                function = this._indoorFunctions[innerIndoor.ModelID];
                                break;
                            }
                        }

                        // When dual set point is allowed: if neither unit lacks dual set-point
                        // support, the later rules decide. Otherwise the pair shares a file only
                        // when both are high multi, both are middle multi hot water modules, or
                        // both are DX coil DDC, in each case with equal control modes.
                        if (allowedDual)
                        {
                            if (!(indoor.IsUnSupportDualSetpoint() || innerIndoor.IsUnSupportDualSetpoint()))
                            {
                                // どちらにもデュアルセットポイント非対応がない場合、同一扱いにする
                                // If neither is compatible with dual setpoint, treat them as the same
                            }
                            else
                            {
                                bool flag = false;
                                if (IsSameHighMultiHotWaterModule(indoor, innerIndoor))
                                {
                                    // 高効率の場合は、共通化を行わない
                                    // In the case of high efficiency, commonization is not performed
                                    flag = true;
                                }
                                else if (indoor.IsMiddleMultiHotWaterModule() && innerIndoor.IsMiddleMultiHotWaterModule() &&
                                    indoor.ControlLink.Mode.Equals(innerIndoor.ControlLink.Mode))
                                {
                                    flag = true;
                                }
                                else if (indoor.IsDxCoilDdc() && innerIndoor.IsDxCoilDdc() &&
                                    indoor.ControlLink.Mode.Equals(innerIndoor.ControlLink.Mode))
                                {
                                    flag = true;
                                }

                                if (!flag)
                                {
                                    // 機能設定が異なる場合は、既設ファイルを変更する
                                    // If the function settings are different, change the existing file
                                    continue;
                                }
                                else
                                {
                                    function = this._indoorFunctions[innerIndoor.ModelID];
                                    break;
                                }
                            }
                        }

                        // Finally, a high multi hot water module shares only with another one of
                        // equal mode, and any other unit shares whenever the control modes are
                        // equal.
                        if (indoor.IsHighMultiHotWaterModule())
                        {
                            if (!IsSameHighMultiHotWaterModule(indoor, innerIndoor))
                            {
                                continue;
                            }
                            else
                            {
                                function = this._indoorFunctions[innerIndoor.ModelID];
                                break;
                            }
                        }
                        else if (indoor.ControlLink.Mode.Equals(innerIndoor.ControlLink.Mode))
                        {
                            function = this._indoorFunctions[innerIndoor.ModelID];
                            break;
                        }
                    }
                    // New names: multi and custom work as before, and generic units split into
                    // heat exchanger, air-to-water, residential and plain general series, each
                    // numbered from 001.
                    if (string.IsNullOrEmpty(function))
                    {
                        if (indoor.IsMulti)
                        {
                            // マルチ系情報を初期化
                            // Initialize multi-system information
                            multiNo++;
                            function = string.Format(FunctionFileMulti, multiNo);
                        }
                        else if (indoor.IsCustom)
                        {
                            // 特注情報を初期化
                            // Initialize custom order information
                            customNo++;
                            function = string.Format(FunctionFileCustom, customNo);
                        }
                        else if (indoor.IsGeneric)
                        {
                            if (indoor.IsHeatExchanger())
                            {
                                generalHeatNo++;
                                function = string.Format(FunctionFileHeatExchange, generalHeatNo);
                            }
                            else if (indoor.IsAirToWaterHeatPump())
                            {
                                atwNo++;
                                function = string.Format(FunctionFileAirToWater, atwNo);
                            }
                            else if (indoor.IsResidentialRAC())
                            {
                                racNo++;
                                function = string.Format(FunctionFileRac, racNo);
                            }
                            else
                            {
                                // 汎用情報を初期化
                                // Initialize general information
                                generalNo++;
                                function = string.Format(FunctionFileGeneral, generalNo);
                            }
                        }
                    }
                }
                else
                {
                    indoorChildren.Add(indoor);
                }
                // Every unit gets an entry here. It is empty for parents outside all series, and
                // for children until the pass below.
                this._indoorFunctions.Add(indoor.ModelID, function);
            }

            foreach (var childIndoor in indoorChildren)
            {
                foreach (var indoor in indoors)
                {
                    if (childIndoor.ParentID == indoor.ModelID)
                    {
                        // Children copy their parent's name; a child with no matching parent keeps
                        // the empty string.
                        this._indoorFunctions[childIndoor.ModelID] = this._indoorFunctions[indoor.ModelID];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 編集データ情報 - ベース設定を取得します。
        /// <br />
        /// Get the edit data information-Base setting.
        /// </summary>
        /// <param name="name">型情報が格納されている配列です。<br />An array that stores type information.</param>
        /// <param name="no">配列番号です。<br />Array number.</param>
        /// <returns>
        /// ベース設定の編集データです。
        /// <br />
        /// Editing data for base settings.
        /// </returns>
        private object GetEditDataBaseSetting(string[] name, int no)
        {
            object retData = new object();

            // 型名の取得
            // Get type name
            no = 1;
            // The property named by the second field is read directly from the root settings; the
            // no argument is overwritten and has no effect.
            retData = ReflectionUtils.GetPropertyValue(name[no], this.Settings);

            return retData;
        }

        /// <summary>
        /// 編集データ情報 - システム設定を取得します。
        /// <br />
        /// Get edit data information-system settings.
        /// </summary>
        /// <param name="name">型情報が格納されている配列です。<br />An array that stores type information.</param>
        /// <param name="no">配列番号です。<br />Array number.</param>
        /// <param name="subValue">型の補足情報です。<br />Supplementary information of the type.</param>
        /// <returns>
        /// システム設定の編集データです。
        /// <br />
        /// Edit data of system settings.
        /// </returns>
        private object GetEditDataSystemSetting(string[] name, int no, IList<string> subValue)
        {
            object retData = new object();

            // 型名の取得
            // Get type name
            no = 1;
            // ReturnMethod values are read as booleans and negated, so a stored false is output as
            // true.
            if (name[no].IsKeyStart("ReturnMethod"))
            {
                // 返信方法は0(被変化要求)が返信ありであり、BACnet上では反転して返信する
                // 返信有り = 1、返信なし = 0
                // 0 (requested for change) is returned as a return method, and is returned in reverse on BACnet.
                // With reply = 1, without reply = 0
                retData = !(Convert.ToBoolean(ReflectionUtils.GetPropertyValue(name[no], this.Settings.SystemSetting)));
            }
            else if (name[no].IsKeyStart("ProtocolSupportedBit"))
            {
                // 表示するものを取得する
                // Get what to display
                var supportedBit = string.Empty;

                // tinyint表示のため、intに変換しないと表示がマイナスになるため変換
                // Since it is displayed as tinyint, the display will be negative unless it is converted to int, so it is converted.
                foreach (var sub in subValue)
                {
                    var subArray = sub.Split(templateSplitChar);
                    // Each sub-value has a label and a source. An integer literal is used as it
                    // is, BINARY_VALUE is computed below, and anything else names a SystemSetting
                    // property.
                    if (!int.TryParse(subArray[1], out var number))
                    {
                        if (subArray[1].IsKeyStart("BINARY_VALUE"))
                        {
                            number = 0;
                            // BINARY_VALUE is 1 when recovery is the return method for fire alarm
                            // or power outage and at least one indoor unit has an input of that
                            // kind with a level above 0. The breaks only leave the inner loops,
                            // but once set, the value stays 1.
                            bool isFireAlarmBV = this.Settings.SystemSetting.ReturnMethodFireAlarm == ReturnMethod.Recover;
                            bool isPowerOutageBV = this.Settings.SystemSetting.ReturnMethodPowerOutage == ReturnMethod.Recover;
                        
                            if (isFireAlarmBV || isPowerOutageBV)
                            {
                                foreach (var indoor in this.Settings.ZoneSetting.GetIndoorList())
                                {
                                    if (isFireAlarmBV)
                                    {
                                        foreach (var control in indoor.ControlLink.FireAlarm)
                                        {
                                            if (control.Level > 0)
                                            {
                                                number = 1;
                                                break;
                                            }
                                        }
                                    }
                                    if (isPowerOutageBV)
                                    {
                                        foreach (var control in indoor.ControlLink.PowerOutage)
                                        {
                                            if (control.Level > 0)
                                            {
                                                number = 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            number = Convert.ToInt32(ReflectionUtils.GetPropertyValue(subArray[1], this.Settings.SystemSetting));
                        }
                    }
                    // Each digit is placed in front of the earlier ones, so the first sub-value
                    // becomes the lowest bit. Digits 1, 0, 1 in that order give "101", and 1, 1, 0
                    // give "011".
                    supportedBit = string.Format("{0}{1}", number, supportedBit);
                }

                // The string is parsed in base 2, so "101" becomes 5 and "011" becomes 3. A digit
                // other than 0 or 1, such as a property value of 2, makes Convert.ToInt64 throw
                // FormatException.
                retData = Convert.ToInt64(supportedBit, 2);
            }
            else if (name[no].IsKeyStart("TogetherAndCenterID"))
            {
                // For the Together central ID, the result becomes the name of the first allowed
                // Together flag, in the order tested, or "None". Other central IDs return the enum
                // value itself.
                retData = Settings.SystemSetting.CentralID;
                // 一体型の場合は、ツールの値に置き換えを行う
                // In the case of an integrated type, replace it with the value of the tool
                if (Settings.SystemSetting.CentralID == CentralIDType.Together)
                {
                    // SmartManager が有効な場合はこちらが優先
                    // SmartManager takes precedence if it is enabled
                    Object value = Settings.SystemSetting.TogetherSmartManager.IsAllow()
                        ? "TogetherSmartManager"
                        : Settings.SystemSetting.TogetherTouchController.IsAllow()
                            ? "TogetherTouchController"
                            : "None";
                    retData = value;
                }
            }
            else
            {
                // Any other name is read directly as a SystemSetting property.
                retData = ReflectionUtils.GetPropertyValue(name[no], this.Settings.SystemSetting);
            }

            return retData;
        }

        /// <summary>
        /// 編集データ情報 - 優先設定を取得します。
        /// <br />
        /// Get the edit data information-Priority setting.
        /// </summary>
        /// <param name="name">型情報が格納されている配列です。<br />An array that stores type information.</param>
        /// <param name="no">配列番号です。<br />Array number.</param>
        /// <returns>
        /// システム設定の編集データです。
        /// <br />
        /// Edit data of system settings.
        /// </returns>
        private object GetEditDataPrioritySetting(string[] name, int no)
        {
            object retData = new object();

            // 型名の取得
            // Get type name
            no = 1;
            ControlPriorityObjects priorityObject = name[no].GetEnum<ControlPriorityObjects>(true);
            var priority = new ControlPriorityEntity() { Objects = priorityObject };

            // The priority is looked up by object type through GetEntity, using a probe entity
            // that carries only Objects.
            return this.Settings.ControlCommunicationSetting.Priorites.GetEntity(priority).Priority;
        }

        /// <summary>
        /// 編集データ情報 - 他のネットワークを取得します。
        /// <br />
        /// get edit data information-other network.
        /// </summary>
        /// <param name="name">型情報が格納されている配列です。<br />An array that stores type information.</param>
        /// <param name="no">配列番号です。<br />Array number.</param>
        /// <param name="subValue">型の補足情報です。<br />Supplementary information of the type.</param>
        /// <returns>
        /// システム設定の編集データです。
        /// <br />
        /// Edit data of system settings.
        /// </returns>
        private object GetEditDataForeignDeviceSetting(string[] name, int no, IList<string> subValue)
        {
            object retData = new object();

            // 型名の取得
            // Get type name
            no = 1;
            // BBMDADDRESS formats each foreign device with the first sub-value as its pattern,
            // where {0} is the address, {1} the mask prefix length and {2} the port. The results
            // are joined with spaces, and no devices give an empty string.
            if (name[no].Equals("BBMDADDRESS", StringComparison.InvariantCultureIgnoreCase))
            {
                string chooseData = string.Empty;
                foreach (var item in (List<ControlForeignDeviceEntity>)this.Settings.ControlCommunicationSetting.ForeignDevices)
                {
                    // 取得するデータは２つ
                    // There are two data to be acquired
                    var editData = string.Format(
                        subValue[0], item.IPAddress, item.SubnetMask.GetSubnetMaskLength(), item.PortNo);
                    chooseData = string.Format("{0} {1}", chooseData, editData);
                }
                retData = chooseData.Trim();
            }
            else if (name[no].Equals("TIMETOLIVE", StringComparison.InvariantCultureIgnoreCase))
            {
                // ２つの値を保持している
                // Holds two values
                if (this.Settings.ControlCommunicationSetting.ForeignDevices.Any())
                {
                    // TIMETOLIVE takes the transmission interval of the first device only, or 0
                    // when there are no devices.
                    retData = ((List<ControlForeignDeviceEntity>)this.Settings.ControlCommunicationSetting.ForeignDevices)[0].TransmissionInterval;
                }
                else
                {
                    retData = 0;
                }
            }
            else
            {
                // Any other name is read from SystemSetting.
                retData = ReflectionUtils.GetPropertyValue(name[no], this.Settings.SystemSetting);
            }

            return retData;
        }

        /// <summary>
        /// 編集データ情報 - 入出力設定を取得します。
        /// <br />
        /// Get edit data information-Get I / O settings.
        /// </summary>
        /// <param name="name">型情報が格納されている配列です。<br />An array that stores type information.</param>
        /// <param name="no">配列番号です。<br />Array number.</param>
        /// <param name="item">選択インデックスです。<br />Selective index.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <param name="targetColumn">指定列です。<br />Specified column.</param>
        /// <param name="format">形式情報です。<br />Format information.</param>
        /// <returns>
        /// 入出力設定の編集データです。
        /// <br />
        /// Edit data of input / output settings.
        /// </returns>
        private object GetEditDataIoFunction(string[] name, int no, object item, TemplateEntity template, string targetColumn, FormatEntity format)
        {
            object retData = new object();

            // 型名の取得
            // Get type name
            no = 1;

            // The second field is the IO function and the third the operation; the later fields
            // depend on the operation.
            IOFunctions state = name[no].GetEnum<IOFunctions>(true);

            no = 2;
            // USE is true when the function is assigned to a digital IO channel or to a control
            // link. USECONTROL and USEDIO each test only one of these sources.
            if (name[no].Equals("USE", StringComparison.InvariantCultureIgnoreCase))
            {
                // 使用可能な場合
                // if possible
                retData = this.CheckUseFunction(state);
            }
            else if (name[no].Equals("USECONTROL", StringComparison.InvariantCultureIgnoreCase))
            {
                // 使用可能な場合
                // if possible
                retData = this.CheckUseFunctionControl(state);
            }
            else if (name[no].Equals("USEDIO", StringComparison.InvariantCultureIgnoreCase))
            {
                // 使用可能な場合
                // if possible
                retData = this.CheckUseFunctionDIO(state);
            }
            else if (name[no].Equals("LINK", StringComparison.InvariantCultureIgnoreCase))
            {
                // リンク情報を取得
                // Get link information
                no = 3;
                // LINK reads the property named by the fourth field from the current item.
                retData = ReflectionUtils.GetPropertyValue(name[no], item);
            }
            else if (name[no].Equals("INPUT", StringComparison.InvariantCultureIgnoreCase))
            {
                // "INPUT":
                no = 3;
                ControlInputEntity controlInput = (ControlInputEntity)item;
                if (name[no].Equals("DEVICE", StringComparison.InvariantCultureIgnoreCase))
                {
                    // DEVICE gives the interface number for an IO input, or the server number of
                    // its control link. OBJECT below gives the channel number or the link's signal
                    // number.
                    switch (controlInput.InputType)
                    {
                        case ControlInputTypes.Interface:
                            retData = this.Settings.GatawayServerSettings[0].DigitalIOInterface[controlInput.InterfaceIndexNo].InterfaceNo;
                            break;
                        case ControlInputTypes.ControlLink:
                            retData = this.Settings.ControlCommunicationSetting.Links.GetEntity(
                                new ControlLinkEntity() { No = controlInput.LinkNo }
                                ).ServerNo;
                            break;
                    }
                }
                else if (name[no].Equals("OBJECT", StringComparison.InvariantCultureIgnoreCase))
                {
                    switch (controlInput.InputType)
                    {
                        case ControlInputTypes.Interface:
                            retData = controlInput.ChannelNo;
                            break;
                        case ControlInputTypes.ControlLink:
                            retData = this.Settings.ControlCommunicationSetting.Links.GetEntity(
                                new ControlLinkEntity() { No = controlInput.LinkNo }
                                ).SignalNo;
                            break;
                    }
                }
            }
            else if (name[no].Equals("DIO", StringComparison.InvariantCultureIgnoreCase))
            {
                // "DIO":
                no = 3;
                if (name[no].Equals("CHANNEL", StringComparison.InvariantCultureIgnoreCase))
                {
                    // CHANNEL builds one fragment per channel assigned the IO function. The first
                    // sub-value is the pattern, with {0} the 1-based channel number and {1} the
                    // logic token.
                    RelayInterface dio = (RelayInterface)item;
                    string chData = string.Empty;

                    for (int channelNo = 0; channelNo <= dio.Channels.Length - 1; channelNo++)
                    {
                        var channel = dio.Channels[channelNo];
                        if (channel.IOFunction != state)
                        {
                            continue;
                        }

                        // スイッチの接続可否を判定
                        // Determine whether the switch can be connected

                        var inverse = string.Empty;
                        foreach (var sub in format.SubValue)
                        {
                            var subValue = sub.Split(templateSplitChar);
                            // Sub-values without a comma are skipped, which also skips the pattern
                            // itself when it has none. A channel whose logic value has no entry
                            // gets an empty token.
                            if (subValue.Length <= 1) continue;
                            if (subValue[0].Equals(Convert.ToInt32(channel.SignalLogic).ToString(), StringComparison.Ordinal))
                            {
                                inverse = subValue[1];
                                break;
                            }
                        }

                        // デバイス名,チャンネル,リバース
                        // Device name, channel, reverse
                        chData += string.Format(format.SubValue[0], channelNo + 1, inverse);
                    }
                    // Suppose the channels at index 0 and 2 match, the pattern is "{0}{1};", and
                    // only the second channel's logic has the token X. The result is then "1;3X;".
                    retData = chData;
                }
                else
                {
                    retData = ReflectionUtils.GetPropertyValue(name[no], item);
                }
            }
            else if (name[no].Equals("SIGNALNO", StringComparison.InvariantCultureIgnoreCase))
            {
                // 本機器の信号番号情報
                // Signal number information of this device
                var serverNo = ((ControlLinkEntity)item).ServerNo;
                // SIGNALNO builds a selector from the first sub-value and the link's server
                // number. A pattern ending in SIGNAL,{0} with server 2 ends in SIGNAL,2, and
                // GetXmlEditData reads that number as its fourth field.
                retData = this.GetXmlEditData(
                    template, targetColumn, string.Format(format.SubValue[0], serverNo));
            }
            else if (name[no].Equals("OBJECT", StringComparison.InvariantCultureIgnoreCase))
            {
                // この改訂では、内部設定位置がよく変わるので、そのままでは使用できい
                // In this revision, the internal setting position changes often, so you can not use it as it is.
                retData = this.GetXmlEditData(
                    template, targetColumn, format.SubValue[0],
                    format.SubValue.Skip(1).ToArray(), item);
            }

            // An operation word not handled above returns the bare object created at the start.
            return retData;
        }

        /// <summary>
        /// 編集データ情報 - BACnet設定を取得します。
        /// <br />
        /// Get edit data information-BACnet settings.
        /// </summary>
        /// <param name="name">型情報が格納されている配列です。<br />An array that stores type information.</param>
        /// <param name="no">配列番号です。<br />Array number.</param>
        /// <returns>
        /// BACnet設定の編集データです。
        /// <br />
        /// Editing data for BACnet settings.
        /// </returns>
        private object GetEditDataBACnetSetting(string[] name, int no)
        {
            object retData = new object();

            // 型名の取得
            // Get type name
            no = 1;
            // The BACnet setting property named by the second field is read; the no argument is
            // overwritten.
            retData = ReflectionUtils.GetPropertyValue(name[no], this.Settings.BACnetSetting);

            return retData;
        }

        /// <summary>
        /// 機能の確認をします。
        /// <br />
        /// Check the functions.
        /// </summary>
        /// <param name="targetIO">チェックしたい機能情報です。<br />Feature information you want to check.</param>
        /// <returns>
        /// 使用される場合は、True。
        /// <br />
        /// True if used.
        /// </returns>
        private bool CheckUseFunction(IOFunctions targetIO)
        {
            // The digital IO check runs first; if it is true, the link check is skipped.
            return this.CheckUseFunctionDIO(targetIO) || this.CheckUseFunctionControl(targetIO);
        }

        /// <summary>
        /// デジタルIOの機能を確認します(設定値の確認)。
        /// <br />
        /// Check the function of digital IO (confirmation of setting value).
        /// </summary>
        /// <param name="targetIO">チェックしたい機能情報です。<br />Feature information you want to check.</param>
        /// <returns>
        /// 使用される場合は、True。
        /// <br />
        /// True if used.
        /// </returns>
        private bool CheckUseFunctionDIO(IOFunctions targetIO)
        {
            return this.Settings.TargetInterfaces(targetIO, false).Any();
        }

        /// <summary>
        /// 制御機能を確認します。
        /// <br />
        /// Check the control function.
        /// </summary>
        /// <param name="targetIO">チェックしたい機能情報です。<br />Feature information you want to check.</param>
        /// <returns>
        /// 設定されている場合は、True。
        /// <br />
        /// True if set.
        /// </returns>
        private bool CheckUseFunctionControl(IOFunctions targetIO)
        {
            // True when any control link is assigned the given IO function.
            return this.Settings.ControlCommunicationSetting.Links.Any(x => x.IOFunction == targetIO);
        }

        /// <summary>
        /// インターロック対象リストを取得します。
        /// <br />
        /// Get the interlock target list.
        /// </summary>
        /// <param name="targetName">制御設定の取得先情報です。<br />Control setting acquisition destination information.</param>
        /// <returns>
        /// インターロック対象リストです。
        /// <br />
        /// Interlock target list.
        /// </returns>
        private List<ControlInputEntity> GetInterlockTargetList(string targetName)
        {
            var results = new List<ControlInputEntity>();

            // 条件は、コレクションをコンバート
            // Convert the collection for the condition
            var indoors = this.Settings.ZoneSetting.GetIndoorList();
            foreach (var indoor in indoors)
            {
                // The name gives a ControlInputCollection property on each unit's ControlLink.
                var inputs = (ControlInputCollection)ReflectionUtils.GetPropertyValue(
                    targetName, indoor.ControlLink);
                foreach (ControlInputEntity input in inputs)
                {
                    // Inputs with level 0 are ignored. BinarySearch keeps out entries the comparer
                    // treats as equal, and it needs a sorted list, which is why the list is sorted
                    // after each add.
                    if ((input.Level != 0) && (results.BinarySearch(input) < 0))
                    {
                        results.Add(input);
                        // BinarySearch実行時にListが整列前提のため、リスト追加毎に再整列させる
                        results.Sort();
                    }
                }
            }
            results.Sort();
            return results;
        }

        /// <summary>
        /// 同一入力リストを取得します。
        /// <br />
        /// Get the same input list.
        /// </summary>
        /// <param name="targetName">制御設定の取得先情報です。<br />Control setting acquisition destination information.</param>
        /// <param name="targetInput">対象入力情報です。<br />Target input information.</param>
        /// <returns>
        /// 同一入力リストです。
        /// <br />
        /// Same input list.
        /// </returns>
        private List<IndoorSetting> GetSameInputIndoorList(string targetName, ControlInputEntity targetInput)
        {
            var results = new List<IndoorSetting>();

            // 条件は、コレクションをコンバート
            // Convert the collection for the condition
            var indoors = this.Settings.ZoneSetting.GetIndoorList();
            foreach (var indoor in indoors)
            {
                var inputs = (ControlInputCollection)ReflectionUtils.GetPropertyValue(
                    targetName, indoor.ControlLink);
                foreach (var input in inputs)
                {
                    // An indoor unit is added once when any active input matches the target on
                    // type, server, interface index, channel and link number.
                    if ((input.Level != 0) &&
                        (input.InputType == targetInput.InputType) &&
                        (input.ServerNo == targetInput.ServerNo) &&
                        (input.InterfaceIndexNo == targetInput.InterfaceIndexNo) &&
                        (input.ChannelNo == targetInput.ChannelNo) &&
                        (input.LinkNo == targetInput.LinkNo))
                    {
                        results.Add(indoor);
                        break;
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// インターフェイスファイルを出力します。
        /// <br />
        /// Output the interface file.
        /// </summary>
        /// <param name="filePath">出力先のファイルのパスです。<br />Output file path.</param>
        /// <param name="template">テンプレートエンティティです。<br />Template entity.</param>
        /// <param name="serverNo">サーバ番号です。<br />server number.</param>
        private void OutputInterfaceSettingFile(string filePath, TemplateEntity template, int serverNo)
        {
            ServerSetting serverSetting = this.Settings.ServerSettings[serverNo];
            var server = this.Settings.ServerSettings[serverNo].IPAddress;
            var mask = this.Settings.ServerSettings[serverNo].SubnetMask;
            var gateway = this.Settings.ServerSettings[serverNo].DefaultGateway;

            // A mask or gateway made only of dots counts as unset and is replaced by the system
            // default when one exists.
            if (string.IsNullOrEmpty(mask.Replace('.'.ToString(), string.Empty)))
            {
                mask = this._systemDefault?.DefaultNetMask ?? mask;
            }
            if (string.IsNullOrEmpty(gateway.Replace('.'.ToString(), string.Empty)))
            {
                gateway = this._systemDefault?.DefaultGateway ?? gateway;
            }

            // 文字列整理
            // String organization
            server = server.FixAddressString();
            mask = mask.FixAddressString();
            gateway = gateway.FixAddressString();

            // デフォルトゲートウェイ "*"で補完処理
            // Default gateway "Complementary processing with"
            var gatewayBuffer = gateway.Split(addressSplitChar);
            var serverBuffer = server.Split(addressSplitChar);
            // A '*' octet in the gateway takes the server's octet at the same position. A gateway
            // written as three stars and a final 1 becomes the server's first three octets
            // followed by 1.
            for (int active = 0; active <= gatewayBuffer.Length - 1; active++)
            {
                if (string.Equals(gatewayBuffer[active], "*"))
                {
                    gatewayBuffer[active] = serverBuffer[active];
                }
            }

            // 配列へ戻す
            // Return to array
            gateway = string.Join(addressSplitChar.ToString(), gatewayBuffer);

            // 内部クラス領域
            // Inner class area
            var formatList = template.GetTemplate(FormatAreas.Body, this.Settings.ServerType.ToString());

            // The Body entry is chosen by the server type name. When the server is neither BNIF
            // nor BAC local server, editArray stays empty, and any placeholder in that body makes
            // string.Format throw FormatException.
            var editArray = new string[0];
            if (this.Settings.IsBNIF())
            {
                // ネットワークチェック
                // network check
                string subnetMask = mask;
                // When *maskLength is among the sub-values, BNIF writes the prefix length instead
                // of the dotted mask, so a mask with 24 leading one bits is written as 24.
                if (formatList.SubValue.ToArray().HasKeyword("*maskLength"))
                {
                    var subnetMaskLength = mask.GetSubnetMaskLength();
                    subnetMask = subnetMaskLength.ToString();
                }
                editArray = new string[] { server, subnetMask, gateway };
            }
            else if (this.Settings.IsBACLocalServer())
            {
                // The BAC local server always writes the prefix length.
                var subnetMaskLength = mask.GetSubnetMaskLength();
                editArray = new string[] { server, subnetMaskLength.ToString(), gateway };
            }
            var bodyValue = formatList.Value;
            var bodyEdited = string.Format(bodyValue, editArray);

            // ※"*"設定時は Default Gatewayの行を出力しない
            // * When "*" is set, the line of Default Gateway is not output.
            if (string.IsNullOrEmpty(serverSetting.DefaultGateway.Replace('.'.ToString(), string.Empty)))
            {
                // When the configured gateway is unset (checked on the raw setting, before any
                // default is applied), the line holding the marker from the first sub-value is
                // removed. The text is cut from the character before the marker up to the next
                // newline. The marker must be present and not at the very start, or Substring
                // throws.
                int index1 = bodyEdited.IndexOf(formatList.SubValue[0]);
                int index2 = bodyEdited.Substring(index1).IndexOf("\n");

                bodyEdited = string.Format(
                    "{0}{1}", bodyEdited.Substring(0, index1 - 1), bodyEdited.Substring(index1 + index2));
            }

            using (var writer = new StreamWriter(filePath, false, this.Encoding))
            {
                writer.Write(bodyEdited);
            }
        }

        /// <summary>
        /// ネットワークアドレスとブロードキャストを取得します。
        /// <br />
        /// Get the network address and broadcast.
        /// </summary>
        /// <param name="ipAddress">IPアドレスです。<br />IP address.</param>
        /// <param name="subnetMask">サブネットマスクです。<br />Subnet mask.</param>
        /// <param name="network">ネットワークアドレスです。<br />Network address.</param>
        /// <param name="broadcast">ブロードキャストです。<br />Broadcasting.</param>
        private void SetNetAddress(string ipAddress, string subnetMask, ref string network, ref string broadcast)
        {
            // Each octet is handled on its own: the network is the address AND the mask, and the
            // broadcast is the network OR the inverted mask, kept to 8 bits by the byte cast. An
            // octet of 10 with mask octet 240 gives network 0 and broadcast 15. An octet above 255
            // makes Convert.ToByte throw OverflowException.
            var ipAddressData = ipAddress.Split(addressSplitChar);
            var subnetMastData = subnetMask.Split(addressSplitChar);

            // Both outputs start as four-slot templates, and their {n} slots are filled with
            // string Replace rather than string.Format.
            network = "{0}.{1}.{2}.{3}";
            broadcast = "{0}.{1}.{2}.{3}";

            // The loop follows the address's octet count, so a mask with fewer parts throws
            // IndexOutOfRangeException.
            for (int data = 0; data <= ipAddressData.Length - 1; data++)
            {
                var networkData = (byte)(Convert.ToByte(ipAddressData[data]) & Convert.ToByte(subnetMastData[data]));
                var broadcastData = (byte)(networkData | ~Convert.ToByte(subnetMastData[data]));

                network = network.Replace("{" + data + "}", networkData.ToString());
                broadcast = broadcast.Replace("{" + data + "}", broadcastData.ToString());
            }
        }

        /// <summary>
        /// パラメータを操作します。
        /// <br />
        /// Manipulate parameters.
        /// </summary>
        /// <param name="key">パラメータキーです。<br />Parameter key.</param>
        /// <param name="source">変更を加えるソースです。<br />Source to change.</param>
        /// <param name="subValue">変更に使用するためのパラメータ配列です。<br />Parameter array to be used for modification.</param>
        /// <param name="reverse">リバース操作するかのフラグです。リバースの場合はTrue。<br />Flag for whether to reverse operation. True for reverse.</param>
        private object ManufactureParameter(string key, object source, IList<string> subValue, bool reverse)
        {
            // key selects the operation and subValue[0] is its main parameter; reverse undoes the
            // operation where one exists. Every caller in this class passes reverse as false.
            object retObject = source;

            switch (key.ToUpperInvariant())
            {
                // Arithmetic converts both sides to double: ADD with 2.5 turns 20 into 22.5, and
                // MUL with 0.5 turns 3 into 1.5. The reverse direction swaps addition with
                // subtraction and multiplication with division.
                case "ADD":
                    // 資料へ足し算処理(逆転の場合は引き算)
                    // Addition to the material (subtraction in the case of reversal)
                    if (reverse)
                    {
                        retObject = Convert.ToDouble(retObject) - Convert.ToDouble(subValue[0]);
                    }
                    else
                    {
                        retObject = Convert.ToDouble(retObject) + Convert.ToDouble(subValue[0]);
                    }
                    break;
                case "SUB":
                    // 資料へ引き算処理(逆転の場合は足し算)
                    // Subtraction to the material (addition in the case of reversal)
                    if (reverse)
                    {
                        retObject = Convert.ToDouble(retObject) + Convert.ToDouble(subValue[0]);
                    }
                    else
                    {
                        retObject = Convert.ToDouble(retObject) - Convert.ToDouble(subValue[0]);
                    }
                    break;
                case "MUL":
                    // 資料へ掛け算処理(逆転の場合は割り算)
                    // Multiply the material (divide if reversed)
                    if (reverse)
                    {
                        retObject = Convert.ToDouble(retObject) / Convert.ToDouble(subValue[0]);
                    }
                    else
                    {
                        retObject = Convert.ToDouble(retObject) * Convert.ToDouble(subValue[0]);
                    }
                    break;
                case "DIV":
                    // 資料へ割り算処理(逆転の場合は掛け算)
                    // Division to materials (multiply if reversed)
                    if (reverse)
                    {
                        retObject = Convert.ToDouble(retObject) * Convert.ToDouble(subValue[0]);
                    }
                    else
                    {
                        // DIV by 0 follows double arithmetic and yields infinity or NaN instead of
                        // throwing.
                        retObject = Convert.ToDouble(retObject) / Convert.ToDouble(subValue[0]);
                    }
                    break;
                case "FORMAT":
                    // 資料へ指定形式変換処理
                    // Specified format conversion processing to materials
                    if (!reverse)
                    {
                        // Dates use the parameter as a DateTime format string. Any other value
                        // goes to string.Format with the parameter as composite format, so {0:000}
                        // turns 7 into 007.
                        if (retObject is DateTime)
                        {
                            var dateTime = Convert.ToDateTime(retObject);
                            retObject = dateTime.ToString(subValue[0]);
                        }
                        else
                        {
                            retObject = string.Format(subValue[0], retObject);
                        }
                    }
                    break;
                case "SELECT":
                    // 選択型オブジェクトに対し選択処理
                    // Selection processing for selection type objects
                    if (!reverse && retObject != null)
                    {
                        // SELECT replaces the value with the second part of the first key,value
                        // entry whose key matches the value's text. With 1,On and 0,Off, a value
                        // of 1 becomes On; with no match the value is left unchanged.
                        foreach (var sub in subValue)
                        {
                            var subArray = sub.Split(templateSplitChar);
                            if (subArray.HasKeyword(retObject.ToString(), 0))
                            {
                                retObject = subArray[1];
                                break;
                            }
                        }
                    }
                    break;
                case "SELECTELSE":
                    // 選択型に無い場合は、対象値を返却する
                    // If it is not found in the selection type, the target value is returned.
                    string elseParam = string.Empty;
                    bool flagSelectElse = false;
                    // 照合時は文字列で行うが
                    // 内部のデータが文字列ではない場合があるので事前にコンバートする
                    // When collating, the string is used, but the internal data may not be a string, so convert it in advance.
                    var elseSelectObject = Convert.ToString(retObject);
                    foreach (var sub in subValue)
                    {
                        var subArray = sub.Split(templateSplitChar);
                        // The first else,value entry is remembered during the scan, and the loop
                        // still stops at an exact match.
                        if (string.IsNullOrEmpty(elseParam) && subArray.HasKeyword("else", 0))
                        {
                            // "else"の場合
                            // in case of "else"
                            elseParam = subArray[1];
                        }

                        if (subArray.HasKeyword(elseSelectObject, 0))
                        {
                            retObject = subArray[1];
                            flagSelectElse = true;
                            break;
                        }
                    }
                    if(flagSelectElse) break;
                    // With no match the else value is returned, so 1,On and else,Off turn 7 into
                    // Off. With no else entry, the result is an empty string.
                    retObject = elseParam;
                    break;
                case "LENGTH":
                    // 文字列長を一定値とする
                    // Make the string length a constant value
                    // 不一致が発生している場合は、切り取る
                    // If there is a discrepancy, cut it off
                    if(reverse || retObject.ToString().Length <= int.Parse(subValue[0])) break;
                    // LENGTH cuts longer text to the given length, so 4 turns ABCDEF into ABCD;
                    // shorter text is left as it is.
                    retObject = retObject.ToString().Substring(0, int.Parse(subValue[0]));
                    break;
                case "NULLABLE":
                    // 文字列一致場合は、指定の値へ変更
                    // If the strings match, change to the specified value
                    if(reverse || !string.Equals(retObject.ToString(), subValue[0], StringComparison.Ordinal)) break;
                    // NULLABLE replaces a value whose text equals the first parameter exactly, so
                    // 0 with parameters 0 and - becomes -.
                    retObject = subValue[1];
                    break;
                // IPADDRESS passes the text through FixAddressString, the same helper applied to
                // configured addresses elsewhere in this class.
                case "IPADDRESS":
                    // IPアドレス表記に変換
                    // Convert to IP address format
                    retObject = retObject.ToString().FixAddressString();
                    break;
                // Unknown keys leave the value unchanged, but the rounding step below still checks
                // the key.
                default:
                    // 保管情報がないため、特に処理しない
                    // There is no storage information, so no special processing is performed.
                    break;
            }

            // 条件付きで、丸め処理を行う
            // Rounding is performed with a condition
            switch (key.ToUpperInvariant())
            {
                // For these keys, a second parameter gives the digit count for RoundJis. The value
                // is converted to double even when the first step left it unchanged. With a single
                // parameter, no rounding happens.
                case "ADD":
                case "DEF":
                case "MUL":
                case "DIV":
                    if (subValue.Count > 1)
                    {
                        retObject = Convert.ToDouble(retObject).RoundJis(int.Parse(subValue[1]));
                    }
                    break;
            }
            return retObject;
        }

        /// <summary>
        /// The second field picks SW1, SW2 or SW3, and the value is then chosen by central ID type.
        /// Standard and Other each have their own setting, and Together is split by its two option
        /// flags, with the touch-controller flag tested before the other one when both are allowed.
        /// Any unmatched case returns 0.
        /// </summary>
        private int SetSwitchSettings(string[] name)
        {
            int valueSwitch = 1;
            int retData = 0;
            if (name[valueSwitch].IsKeyword("SW1"))
            {
                if (this.Settings.SystemSetting.CentralID == CentralIDType.Standard)
                {
                    retData = Settings.BACnetSetting.StandardSingleControlerSettingSW1;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Other)
                {
                    retData = Settings.BACnetSetting.StandardOtherControlerSettingSW1;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherTouchController.IsNotAllow() && this.Settings.SystemSetting.TogetherSmartManager.IsNotAllow())
                {
                    retData = Settings.BACnetSetting.LegacySingleControlerSettingSW1;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherTouchController.IsAllow())
                {
                    retData = Settings.BACnetSetting.LegacyOtherTouchScreenSettingSW1;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherSmartManager.IsAllow())
                {
                    retData = Settings.BACnetSetting.LegacyOtherBMSControlerSettingSW1;
                }
            }
            else if (name[valueSwitch].IsKeyword("SW2"))
            {
                if (this.Settings.SystemSetting.CentralID == CentralIDType.Standard)
                {
                    retData = Settings.BACnetSetting.StandardSingleControlerSettingSW2;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Other)
                {
                    retData = Settings.BACnetSetting.StandardOtherControlerSettingSW2;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherTouchController.IsNotAllow() && this.Settings.SystemSetting.TogetherSmartManager.IsNotAllow())
                {
                    retData = Settings.BACnetSetting.LegacySingleControlerSettingSW2;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherTouchController.IsAllow())
                {
                    retData = Settings.BACnetSetting.LegacyOtherTouchScreenSettingSW2;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherSmartManager.IsAllow())
                {
                    retData = Settings.BACnetSetting.LegacyOtherBMSControlerSettingSW2;
                }
            }
            else if (name[valueSwitch].IsKeyword("SW3"))
            {
                if (this.Settings.SystemSetting.CentralID == CentralIDType.Standard)
                {
                    retData = Settings.BACnetSetting.StandardSingleControlerSettingSW3;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Other)
                {
                    retData = Settings.BACnetSetting.StandardOtherControlerSettingSW3;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherTouchController.IsNotAllow() && this.Settings.SystemSetting.TogetherSmartManager.IsNotAllow())
                {
                    retData = Settings.BACnetSetting.LegacySingleControlerSettingSW3;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherTouchController.IsAllow())
                {
                    retData = Settings.BACnetSetting.LegacyOtherTouchScreenSettingSW3;
                }
                else if (this.Settings.SystemSetting.CentralID == CentralIDType.Together && Settings.SystemSetting.TogetherSmartManager.IsAllow())
                {
                    retData = Settings.BACnetSetting.LegacyOtherBMSControlerSettingSW3;
                }
            }
            return retData;
        }

        /// <summary>
        /// アセンブリ製品を取得します。
        /// <br />
        /// Get the assembly product.
        /// </summary>
        /// <returns>
        /// アセンブリ製品です。
        /// <br />
        /// Assembly product.
        /// </returns>
        private string GetAssemblyProduct()
        {
            // Falls back to the executing assembly when no entry assembly is available.
            var assembly = AppUtils.GetEntryAssembly();
            if (assembly == null)
            {
                assembly = AppUtils.GetExecutingAssembly();
            }
            // If the assembly has no AssemblyProductAttribute, GetCustomAttribute returns null, so
            // reading Product throws NullReferenceException.
            var attribute = System.Attribute.GetCustomAttribute(assembly, typeof(System.Reflection.AssemblyProductAttribute));

            return ((System.Reflection.AssemblyProductAttribute)attribute).Product;
        }

        /// <summary>
        /// アセンブリバージョンを取得します。
        /// <br />
        /// Get the assembly version.
        /// </summary>
        /// <returns>
        /// アセンブリバージョンです。
        /// <br />
        /// Assembly version.
        /// </returns>
        private string GetAssemblyVersion()
        {
            var assembly = AppUtils.GetEntryAssembly();
            if (assembly == null)
            {
                assembly = AppUtils.GetExecutingAssembly();
            }
            // Version.ToString writes every defined part, in major.minor.build.revision order, so
            // the header shows the full assembly version.
            return assembly.GetName().Version.ToString();
        }
    }
}
