/*
 * Reads a spreadsheet into a new Settings object, checks it, and hands the result to the base
 * class's process-state events. ImportTemplate builds base settings, loads the workbook, checks
 * the sheet, and imports the header. It then calls GetCheckBody, which turns each non-empty body
 * row into an indoor unit and, where needed, a shared outdoor system, zone names and relay I/O
 * channels. Column order comes from the template, and some columns rely on values read earlier in
 * the same row. After all rows are read, cross-row parent/child rules and name-count limits are
 * checked. Any rule breach is raised as an ApplicationException carrying a 1-based sheet row.
 */
using System;
using Midarel.Entity;
using Midarel.SFC.Controllers;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.UI.Forms.Control;
using System.IO;
using System.Collections.Generic;
using Midarel.Common;
using Midarel.SFC.Entity;


namespace Midarel.SFC.Manager {
    /// <summary>
    /// Compliant接続管理表の取込処理を提供するクラスです。
    /// </summary>
    public class CompliantExcelManager : AbstractExcelManager {

        /// <summary>
        /// Compliant接続管理表の行数の最大値を表す定数
        /// </summary>
        private const int MaxRowCm = 128;

        /// <summary>
        /// Compliant接続管理表の室外機ラインアドレスの最大値を表す定数
        /// </summary>
        private const int MaxLineOutdoorCm = 24;

        /// <summary>
        /// Compliant接続管理表の室内機ラインアドレスの最大値を表す定数
        /// </summary>
        private const int MaxLineIndoorCm = 64;

        /// <summary>
        /// Compliant接続管理表のIOユニット入力チャネルの最大値を表す定数
        /// </summary>
        private const int MaxIoInputChannelCm = 8;

        /// <summary>
        /// Compliant接続管理表の名称最大値を表す定数
        /// </summary>
        private const int FloorMaxNamesCm = 32;

        /// <summary>
        /// Compliant接続管理表の名称最大値を表す定数
        /// </summary>
        private const int TenantMaxNamesCm = 32;

        /// <summary>
        /// Compliant接続管理表の名称最大値を表す定数
        /// </summary>
        private const int AreaMaxNamesCm = 64;

        /// <summary>
        /// CompliantExcelManagerクラスのオブジェクトを初期化します。
        /// </summary>
        /// <param name="messageManager">MessageManagerクラスに依存するメソッド</param>
        /// <param name="systemDefault">システム規定クラス</param>
        /// <param name="paramater">パラメータ</param>
        public CompliantExcelManager(
            MessageManager messageManager, SystemModelDefault systemDefault, Parameter paramater)
            : base(messageManager, systemDefault, paramater) {
        }

        /// <summary>
        /// テンプレートファイルを取り込みます。
        /// </summary>
        /// <param name="openPath">Excelテンプレートファイルパス</param>
        public override void ImportTemplate(string openPath) {
            // ApplicationException messages are shown as they are, while any other exception is
            // passed whole to the READ_98 state.
            try {

                SetProgress(GetMessage(MessageID.M106));

                // Settings start from the system model's defaults and are only published to
                // _settings if the whole import succeeds.
                Settings settings = SystemDefault.MakeBaseSettings();
                SettingUtility.InitializeSystemSetting(settings);

                // The controller is disposed when this block ends, so all sheet reads must finish
                // inside it.
                using (IExcelController excel = ExcelControllerFactory.GetController()) {
                    try {
                        // An IOException from loading is re-raised as an ApplicationException, so
                        // its message reaches the READ_98 handler as plain text.
                        excel.Load(openPath, false);
                    } catch (IOException ex) {
                        throw new ApplicationException(ex.Message);
                    }
                    // The sheet layout is checked before any header or body cell is read.
                    CheckSheetSetting(excel);
                    SetProgress();

                    SettingUtility.InitializeServerSetting(settings, false);
                    // The two TCS-net interfaces are numbered 1 and 2. The body's IF-address
                    // column is later range-checked against this array's length.
                    settings.CompliantSetting.TcsNetInterface[0].InterfaceNo = 1;
                    settings.CompliantSetting.TcsNetInterface[1].InterfaceNo = 2;

                    // SheetFormatName selects the template that gives header and body cell
                    // positions and per-column keys.
                    TemplateEntity template = TemplateCollection.GetTemplate(SheetFormatName);

                    // ヘッダーを取り込みます。
                    GetCheckHeader(excel, settings, template);
                    
                    // ボディ部を取り込みます。
                    GetCheckBody(excel, settings, template);

                    // Runs after every row has been added, so it sees the complete indoor and
                    // outdoor lists.
                    settings.NumberingInterfaceAddress();
                }

                // Reached only when no exception was thrown, so a failed import never replaces
                // earlier settings.
                _settings = settings;
                OnProcessStateChange(ProcessState.END);

            } catch (ApplicationException ex) {
                OnProcessStateChange(ProcessState.READ_98, ex.Message);
            } catch (Exception ex) {
                OnProcessStateChange(ProcessState.READ_98, ex);
            }
        }

        /// <summary>
        /// Compliant接続管理表の最大行数を取得します。
        /// </summary>
        /// <returns>Compliant接続管理表の最大行数</returns>
        public override int GetMaxProcess() {
            // Progress counts one step per possible body row on top of the base steps. SetProgress
            // is called once per scanned row in GetCheckBody.
            return MaxRowCm + base.GetMaxProcess();
        }

        /// <summary>
        /// Compliant接続管理表ボディ部を読み込む
        /// </summary>
        /// <param name="excel">ワークシートの操作を提供するクラスのインスタンス</param>
        /// <param name="setting">マスタ設定ファイルクラスのオブジェクト</param>
        /// <param name="template">ひな型定義ファイルクラスのオブジェクト</param>
        private void GetCheckBody(
            IExcelController excel, Settings setting, TemplateEntity template) {

            // SubValue[0] and SubValue[1] give the body's first row and first column. Value holds
            // the comma-separated column keys, and only their count is used here.
            FormatEntity formatEntity = template.GetTemplate(FormatAreas.Body);
            int formatRowIndex = Convert.ToInt32(formatEntity.SubValue[0]);
            int formatColIndex = Convert.ToInt32(formatEntity.SubValue[1]);
            
            // Template message into which most errors format a detail text and the 1-based sheet
            // row.
            string checkMes = GetMessage(MessageID.M1833);
            string[] keys = formatEntity.Value.Split(',');
            // Decided once for the whole sheet. When false, every central-address cell is ignored.
            bool isCentralAddress = CheckCentralAddressColumn(
                excel, template, formatRowIndex, MaxRowCm, formatColIndex, keys.Length);

            // Passed by reference to IsEmptyRow, which keeps it across rows.
            int emptyCnt = 0;
            // Scans exactly MaxRowCm rows. For example, with formatRowIndex 5, rows 5 through 132
            // are visited.
            for (int rowIndex = formatRowIndex; rowIndex <= formatRowIndex + MaxRowCm - 1; rowIndex++) {

                // Shows a 1-based row counter. The first body row is reported as 1 whatever
                // formatRowIndex is.
                SetProgress(GetMessage(MessageID.M108, rowIndex - formatRowIndex + 1), true);
                // Rows judged empty create no settings at all.
                if (IsEmptyRow(excel, rowIndex, formatColIndex, keys.Length + formatColIndex, ref emptyCnt)) {
                    continue;
                }

                // Both objects are created by the "no" column. Every later column writes to them,
                // so the template must place "no" before them.
                OutdoorSetting outdoorSetting = null;
                IndoorSetting indoorSetting = null;
                // Set when this row joins an existing outdoor system. The channel columns use it
                // to tell a shared system from a new one.
                bool findOutdoorSetting = false;

                for (int i = 0; i <= keys.Length - 1; i++) {

                    // Cells are read as column, row. Errors about a missing value report both
                    // indices plus one.
                    object value = excel.GetValue(formatColIndex + i, rowIndex);
                    // Per-column definitions are looked up by the column's index as a string.
                    // Columns with no definition are skipped.
                    FormatEntity columnFormat = template.GetTemplate(FormatAreas.BODY_COLUMN, i.ToString());
                    if (columnFormat == null) {
                        continue;
                    }
                    string key = columnFormat.Value;
                    string[] values = null;
                    // A key such as "unitname,outdoor" is split into its key and a qualifier in
                    // values[1]. A comma at position 0 is not split because IndexOf must be
                    // greater than 0.
                    if (key.IndexOf(",") > 0) {
                        values = key.Split(',');
                        key = values[0];
                    }
                    switch (key.ToLowerInvariant()) {

                        // '室内機号機
                        case "no":
                            // An empty unit-number cell fails with M214, naming the 1-based column
                            // and row. The other columns use the same check.
                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            outdoorSetting = new OutdoorSetting();
                            indoorSetting = new IndoorSetting();

                            // Accepts 1 through MaxRowCm. A number already held by another indoor
                            // unit is rejected, so duplicate unit numbers fail here.
                            int val = Convert.ToInt32(value);
                            if (val < 1 || val > MaxRowCm ||
                                setting.ZoneSetting.GetIndoorSetting(val) != null) {
                                throw new ApplicationException(string.Format(
                                    checkMes,
                                    GetMessage(MessageID.M1805, GetMessage(MessageID.M1806)),
                                    rowIndex + 1));
                            }
                            // ModelNo may later be replaced by the "modelno" column. ModelID keeps
                            // this sheet number and is what ParentID values are matched against.
                            indoorSetting.ModelNo = val;
                            indoorSetting.ModelID = val;
                            indoorSetting.DemandNo = setting.ZoneSetting.DemandNo;
                            indoorSetting.SubTotalZoneLevel = setting.ZoneSetting.SubTotalZoneLevel;
                            indoorSetting.TallyClassification = setting.ZoneSetting.TallyClassification;
                            indoorSetting.Server = 0;
                            outdoorSetting.Server = indoorSetting.Server;

                            // The unit joins the zone at once. Later per-interface counts and
                            // duplicate searches in this row therefore include it, which is why
                            // the "modelno" loop skips itself.
                            setting.ZoneSetting.Add(indoorSetting);
                            setting.SystemSetting.IndoorUnitCount = setting.ZoneSetting.GetIndoorList().Count;
                            break;

                        // 室内機名称
                        // 室外機名称
                        case "unitname":
                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            // Unit names, like most text cells, go through FixWithoutNewLineCode
                            // before use.
                            string unitName = FixWithoutNewLineCode(value);
                            MessageID mid = 0;

                            // The qualifier picks the outdoor or the indoor name. The mid chosen
                            // here names the field in any CheckInputString error.
                            key = values[1].ToLowerInvariant();
                            switch (key) {
                                case "outdoor":
                                    mid = MessageID.M1807;
                                    outdoorSetting.UnitName = unitName;
                                    break;
                                case "indoor":
                                    mid = MessageID.M1814;
                                    indoorSetting.UnitName = unitName;
                                    break;
                            }

                            // CheckInputString returns a positive message id on failure, which is
                            // formatted around the field name.
                            int er = CheckInputString(unitName, columnFormat);
                            if (er > 0) {
                                throw new ApplicationException(string.Format(checkMes,
                                    GetMessage(er, GetMessage(mid)), rowIndex + 1));
                            }
                            break;

                        // 室外機組合せ型式
                        case "combinationmodel":
                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            // SetOutdoorSetting fills the outdoor object from this combination
                            // model. A false result means the model was not accepted.
                            outdoorSetting.CombinatedModel = FixWithoutNewLineCode(value);
                            if (!SetOutdoorSetting(outdoorSetting, true)) {
                                throw new ApplicationException(string.Format(
                                    checkMes,
                                    GetMessage(MessageID.M1808, outdoorSetting.CombinatedModel),
                                    rowIndex + 1));
                            }
                            break;

                        // 室内機型式
                        case "modelname":
                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            // SetIndoorSetting fills type data and returns the capacity number
                            // through capacityNo. The checks below compare these against the
                            // outdoor values set by the combination-model column.
                            indoorSetting.ModelName = FixWithoutNewLineCode(value);
                            int capacityNo = 0;
                            if (!SetIndoorSetting(indoorSetting, ref capacityNo, true, false)) {
                                throw new ApplicationException(string.Format(
                                    checkMes,
                                    GetMessage(MessageID.M1809, indoorSetting.ModelName),
                                    rowIndex + 1));
                            }

                            //「ユニットタイプ」もしくは「型式」が「なし」の場合
                            if (indoorSetting.UnitType == UnitTypes.None || indoorSetting.ModelType == ModelTypes.None) {
                                throw new ApplicationException(string.Format(
                                    checkMes,
                                    GetMessage(MessageID.M1832, indoorSetting.ModelName),
                                    rowIndex + 1));
                            }

                            // A custom indoor unit needs a custom outdoor system with the same
                            // capacity number, and a generic one needs a generic outdoor system.
                            if (indoorSetting.IsCustom) {
                                if (!outdoorSetting.IsCustom || capacityNo != outdoorSetting.CapacityNo) {
                                    throw new ApplicationException(string.Format(
                                        checkMes,
                                        GetMessage(MessageID.M1834, indoorSetting.ModelName),
                                        rowIndex + 1));
                                }
                            } else if (indoorSetting.IsGeneric) {
                                if (!outdoorSetting.IsGeneric || capacityNo != outdoorSetting.CapacityNo) {
                                    throw new ApplicationException(string.Format(
                                        checkMes,
                                        GetMessage(MessageID.M1834, indoorSetting.ModelName),
                                        rowIndex + 1));
                                }
                            } else if (indoorSetting.IsMulti && (Parameter.EquipmentEntity
                                .GetIndoorCapacity(Convert.ToInt32(indoorSetting.ModelType), indoorSetting.CapacityNo)
                                .UnitType & outdoorSetting.UnitType) != outdoorSetting.UnitType) {

                                // Reached when a multi unit's capacity UnitType flags lack one or
                                // more of the outdoor's UnitType bits. For example, outdoor 0b0100
                                // against capacity 0b0110 passes, while against 0b0010 it fails.
                                // The model lookups only make the message readable and fall back
                                // to enum names.
                                IndoorModel indoorModel = Parameter.EquipmentEntity.GetIndoorModel(indoorSetting.ModelType);
                                OutdoorModel outdoorModel = Parameter.EquipmentEntity.GetOutdoorModel(outdoorSetting.UnitType);

                                throw new ApplicationException(string.Format(
                                    checkMes,
                                    GetMessage(MessageID.M1841,
                                        outdoorModel == null ? outdoorSetting.UnitType.ToString() : outdoorModel.Name,
                                        outdoorSetting.ModelName,
                                        indoorModel == null ? indoorSetting.ModelType.ToString() : indoorModel.Name,
                                        indoorSetting.ModelName),
                                    rowIndex + 1));
                            }
                            // Once the checks pass, the indoor unit takes the outdoor system's
                            // unit type.
                            indoorSetting.UnitType = outdoorSetting.UnitType;

                            // Demand-control defaults for the indoor unit are prepared only for
                            // this model family.
                            if (setting.IsSeemasII()) {
                                SettingUtility.InitializeDemandControlIndoorEntity(indoorSetting, Parameter.EquipmentEntity);
                            }
                            break;

                        // IFアドレス
                        case "interfaceno":
                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            int resNo;
                            // A non-numeric cell becomes -1, which then fails the range check
                            // below instead of throwing a parse error.
                            if (int.TryParse(value.ToString(), out resNo)) {
                                indoorSetting.InterfaceNo = resNo;
                            } else {
                                indoorSetting.InterfaceNo = -1;
                            }
                            // The outdoor object shares the indoor unit's interface, so the later
                            // outdoor lookups use the same server/interface pair.
                            outdoorSetting.InterfaceNo = indoorSetting.InterfaceNo;

                            // The valid range is 1 through the number of TCS-net interfaces, which
                            // is 2 after ImportTemplate's setup.
                            if (indoorSetting.InterfaceNo < 1 || indoorSetting.InterfaceNo >
                                setting.CompliantSetting.TcsNetInterface.Length) {
                                throw new ApplicationException(
                                    string.Format(
                                        checkMes,
                                        GetMessage(MessageID.M1805, GetMessage(MessageID.M1810)),
                                        rowIndex + 1));
                            }

                            // Counts the units on this server/interface, including the current
                            // one. The 65th unit on one interface is rejected.
                            if (setting.ZoneSetting.GetindoorListToInterface(
                                indoorSetting.Server, indoorSetting.InterfaceNo).Count > MaxLineIndoorCm) {
                                throw new ApplicationException(string.Format(
                                    checkMes,
                                    GetMessage(
                                    MessageID.M275, GetMessage(MessageID.M272), MaxLineIndoorCm),
                                    rowIndex + 1));
                            }
                            break;

                        // 集中アドレス
                        case "centraladdress":
                            // Continue here moves on to the next column, leaving CentralAddress
                            // untouched when the sheet has no central-address column.
                            if (!isCentralAddress) {
                                continue;
                            }

                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            // A non-numeric cell becomes -1. The accepted range is 0 through
                            // MaxLineIndoorCm, with 0 meaning no central address.
                            if (int.TryParse(value.ToString(), out resNo)) {
                                indoorSetting.CentralAddress = resNo;
                            } else {
                                indoorSetting.CentralAddress = -1;
                            }

                            if (indoorSetting.CentralAddress < 0 || indoorSetting.CentralAddress > MaxLineIndoorCm) {
                                throw new ApplicationException(
                                    string.Format(
                                        checkMes, 
                                        GetMessage(MessageID.M1805, GetMessage(MessageID.M1830)),
                                        rowIndex + 1));
                            }

                            // One positive central address anywhere turns on the central-address
                            // check option for the whole setting.
                            if (indoorSetting.CentralAddress > 0) {
                                setting.OptionSetting.CentralAddresCheck = true;
                            }
                            break;

                        // 制御用ラインアドレス
                        case "lineaddress":
                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            // Non-numeric input becomes -1, which no range below accepts. The
                            // outdoor object takes the same line address because rows are grouped
                            // into outdoor systems by line.
                            if (int.TryParse(value.ToString(), out resNo)) {
                                indoorSetting.LineAddress = resNo;
                            } else {
                                indoorSetting.LineAddress = -1;
                            }
                            outdoorSetting.LineAddress = indoorSetting.LineAddress;

                            // The allowed line range depends on the unit kind: multi 1–28, custom
                            // 1–30, generic exactly 31, otherwise 0–32.
                            var min = 0;
                            var max = 0;
                            if (indoorSetting.IsMulti) {
                                min = 1;
                                max = 28;
                            } else if (indoorSetting.IsCustom) {
                                min = 1;
                                max = 30;
                            } else if (indoorSetting.IsGeneric) {
                                min = 31;
                                max = 31;
                            } else {
                                min = 0;
                                max = 32;
                            }

                            if (indoorSetting.LineAddress < min || indoorSetting.LineAddress > max) {
                                throw new ApplicationException(
                                    string.Format(checkMes, GetMessage(
                                        MessageID.M1805, GetMessage(MessageID.M1811)), 
                                        rowIndex + 1));
                            }

                            // 個別タイプ以外は以降個別処理
                            if (indoorSetting.IsCustom || indoorSetting.IsGeneric) {
                                // Custom and generic units end here. They never join or create an
                                // outdoor entry in OutdoorSettings.
                                break;
                            }

                            // 同一ラインの室外機名称、室外機組合せ型式が同一か
                            foreach (OutdoorSetting oSetting in
                                setting.OutdoorSettings.GetOutdoorListToInterface(
                                outdoorSetting.Server, outdoorSetting.InterfaceNo)) {

                                // Rows on the same server, interface and line describe one outdoor
                                // system, so their outdoor name and combination model must match
                                // exactly.
                                if (oSetting.LineAddress == outdoorSetting.LineAddress) {

                                    if (oSetting.UnitName != outdoorSetting.UnitName) {
                                        throw new ApplicationException(
                                            string.Format(checkMes, GetMessage(
                                            MessageID.M1812, GetMessage(MessageID.M1807)), rowIndex + 1));
                                    }

                                    if (oSetting.CombinatedModel != outdoorSetting.CombinatedModel) {
                                        throw new ApplicationException(string.Format(checkMes, GetMessage(
                                            MessageID.M1812, GetMessage(MessageID.M1813)), rowIndex + 1));
                                    }
                                }
                            }

                            // 室外機系統となるべき行の有無を調べる
                            foreach (OutdoorSetting oSetting in setting.OutdoorSettings) {
                                // Reuses the first outdoor entry with the same server, interface
                                // and line. From here the row's outdoorSetting refers to that
                                // shared object, and the new one built for this row is dropped.
                                if (oSetting.Server == outdoorSetting.Server &&
                                    oSetting.InterfaceNo == outdoorSetting.InterfaceNo &&
                                    oSetting.LineAddress == outdoorSetting.LineAddress) {

                                    outdoorSetting = oSetting;
                                    findOutdoorSetting = true;
                                    break;
                                }
                            }
                            // A row that joined an existing system adds nothing to OutdoorSettings
                            // and skips the count and demand setup below.
                            if (findOutdoorSetting) {
                                break;
                            }

                            // 室外機系統の追加
                            int number = setting.OutdoorSettings.GetNewUnitNo() - 1;
                            // The new number follows the entry at GetNewUnitNo() minus 1, moved on
                            // by the length of that entry's combination-model string. For example,
                            // a return of 5 and an entry 4 whose model string has 3 characters
                            // gives number 7 and No 8.
                            OutdoorSetting outSetting = setting.OutdoorSettings.GetOutdoorSetting(number);
                            if (outSetting != null) {
                                number += outSetting.CombinatedModel.Length;
                            }

                            outdoorSetting.No = number + 1;
                            setting.OutdoorSettings.Add(outdoorSetting);

                            // The outdoor system was added before counting, so the 25th system on
                            // one interface is rejected.
                            if (setting.OutdoorSettings.GetOutdoorListToInterface(
                                outdoorSetting.Server, outdoorSetting.InterfaceNo).Count > MaxLineOutdoorCm) {
                                throw new ApplicationException(string.Format(checkMes,
                                    GetMessage(
                                    MessageID.M274, GetMessage(MessageID.M272), MaxLineOutdoorCm),
                                    rowIndex + 1));
                            }

                            // The demand-control data is built only for newly added systems, never
                            // for reused ones.
                            if (setting.IsSeemasII()) {
                                outdoorSetting.DemandControlOutdoor
                                    = SettingUtility.InitializeDemandControlOutdoorEntity(
                                    outdoorSetting, Parameter.EquipmentEntity);
                            }
                            break;

                        // 室内機号機
                        case "modelno":
                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            // Non-numeric input becomes -1. Only 1 through 64 is accepted.
                            if (int.TryParse(value.ToString(), out resNo)) {
                                indoorSetting.ModelNo = resNo;
                            } else {
                                indoorSetting.ModelNo = -1;
                            }

                            if (indoorSetting.ModelNo < 1 || indoorSetting.ModelNo > 64) {

                                throw new ApplicationException(
                                    string.Format(checkMes,
                                    GetMessage(MessageID.M1805, GetMessage(MessageID.M1831)),
                                    rowIndex + 1));
                            }

                            // Searches the units on the same server/interface. Another unit with
                            // the same line address and unit number is a duplicate. This relies on
                            // the interface and line columns being read before this one.
                            foreach (IndoorSetting iSetting in
                                setting.ZoneSetting.GetindoorListToInterface(
                                indoorSetting.Server, indoorSetting.InterfaceNo)) {

                                // The current unit is already in the zone list, so it must not be
                                // compared with itself.
                                if (iSetting.Equals(indoorSetting)) {
                                    continue;
                                }

                                if (iSetting.LineAddress == indoorSetting.LineAddress &&
                                    iSetting.ModelNo == indoorSetting.ModelNo) {

                                    throw new ApplicationException(string.Format(checkMes,
                                        GetMessage(MessageID.M235), rowIndex + 1));
                                }
                            }
                            break;

                        // 階層
                        // テナント
                        // エリア
                        case "floor":
                        case "tenant":
                        case "area":

                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }

                            // Floor, tenant and area share one path and differ only in the name
                            // list, the message label, and extra tenant handling.
                            string name = FixWithoutNewLineCode(value);
                            ZoneNameCollection names = null;
                            MessageID messageID = MessageID.M001;
                            bool isTenant = false;

                            switch (key.ToLowerInvariant()) {

                                case "floor":
                                    names = setting.ZoneNameSetting.FloorNames;
                                    messageID = MessageID.M1815;
                                    break;
                                case "tenant":
                                    names = setting.ZoneNameSetting.TenantNames;
                                    messageID = MessageID.M1816;
                                    isTenant = true;
                                    break;
                                case "area":
                                    names = setting.ZoneNameSetting.AreaNames;
                                    messageID = MessageID.M1817;
                                    break;
                            }

                            int err = CheckInputString(name, columnFormat);
                            if (err > 0) {
                                // Error 208 from the text check is reported as 213 for these three
                                // fields. Other error ids pass through unchanged.
                                if (err == 208) {
                                    err = 213;
                                }

                                throw new ApplicationException(string.Format(
                                    checkMes,
                                    GetMessage(err,GetMessage(messageID)),rowIndex + 1));
                            }

                            // The target property is the template key as written plus "No". For
                            // example, a key "floor" sets floorNo through SetPropertyValue.
                            string propertyName = string.Format("{0}No", key);
                            bool equals = false;

                            // A name already in the list reuses that entry's number, so rows
                            // naming the same floor share one zone-name entry.
                            foreach (ZoneNameEntity znEntity in names) {
                                if (znEntity.Name == name) {
                                    indoorSetting.SetPropertyValue<IndoorSetting>(propertyName, znEntity.No);
                                    equals = true;
                                    break;
                                }
                            }

                            if (equals) {
                                break;
                            }

                            // New names are numbered Count+1, keeping numbers consecutive from 1.
                            // LastFloorNameNo and the others are later set from these counts.
                            ZoneNameEntity entity = new ZoneNameEntity(names.Count + 1) { Name = name };
                            names.Add(entity);
                            indoorSetting.SetPropertyValue<IndoorSetting>(propertyName, entity.No);

                            if (!isTenant) {
                                break;
                            }

                            // Each new tenant also gets a monthly-report tenant with the same
                            // number and name, and the two are linked through
                            // MonthlyReportTenantNo.
                            ZoneNameEntity report = new ZoneNameEntity(entity.No) { Name = entity.Name };
                            setting.ZoneNameSetting.MonthlyReportTenants.Add(report);
                            entity.MonthlyReportTenantNo = report.No;
                            break;

                        case "doorlock":
                        case "firealarm":
                        case "powermeter":

                            // A key qualified with "outdoor" assigns the channel to the outdoor
                            // system. Any other or absent qualifier targets the indoor unit.
                            var isIndoor = true;
                            if (values != null && values[1].ToLowerInvariant() == "outdoor") {
                                isIndoor = false;
                            }

                            // An empty indoor cell is allowed. An empty outdoor cell is allowed
                            // only while the outdoor system has no power-meter channel. A shared
                            // system that already has one makes the cell required.
                            if (value == null) {
                                // DigitalInput/Outputで、室外機パワーメーターの場合はスルー
                                // その他の場合は入力必須としてエラーにする
                                if (isIndoor || outdoorSetting.PowerMeterChannel == 0) {
                                    break;
                                }
                                throw new ApplicationException(
                                    string.Format(checkMes,
                                    GetMessage(MessageID.M1812, GetMessage(MessageID.M1820)),
                                    rowIndex + 1));
                            }

                            // A row that joined an existing outdoor system may not give an outdoor
                            // channel when that system has none. Channels on a shared system must
                            // match the row that created it.
                            if (!isIndoor & findOutdoorSetting) {
                                if (outdoorSetting.PowerMeterChannel == 0) {
                                    throw new ApplicationException(
                                        string.Format(checkMes,
                                        GetMessage(MessageID.M1812, GetMessage(MessageID.M1820)),
                                        rowIndex + 1));
                                }
                            }

                            string chStr = FixWithoutNewLineCode(value);
                            RelayInterface[] interfaceEntitis = null;
                            MessageID midI = MessageID.M001;
                            IOFunctions ioFunction = IOFunctions.None;
                            IFFunctions ifFunction = IFFunctions.None;

                            switch (key.ToLowerInvariant()) {

                                case "doorlock":
                                    interfaceEntitis = setting.CompliantSetting.DigitalIOInterface;
                                    ioFunction = IOFunctions.DoorLock;
                                    ifFunction = IFFunctions.DigitalIO;
                                    midI = MessageID.M1818;
                                    break;
                                case "firealarm":
                                    interfaceEntitis = setting.CompliantSetting.DigitalIOInterface;
                                    ioFunction = IOFunctions.FireAlarm;
                                    ifFunction = IFFunctions.DigitalIO;
                                    midI = MessageID.M1819;

						            // Enluxでは、Compliant使用しないので以下を実行しない。
                                    if (setting.CountryType == CountryTypes.ENLUX) {
                                        // When CountryType is ENLUX, continue leaves the
                                        // fire-alarm cell unprocessed and moves on to the next
                                        // column, so no channel is claimed.
                                        continue;
                                    }

                                    break;
                                case "powermeter":
                                    interfaceEntitis = setting.CompliantSetting.PulseInterface;
                                    ioFunction = IOFunctions.PowerMeter;
                                    ifFunction = IFFunctions.Pulse;
                                    midI = MessageID.M1820;
                                    break;
                            }

                            // Only strings that pass CheckInterfaceAddress reach the split on '-',
                            // whose two parts are read as the interface number and the channel
                            // number.
                            if (!CheckInterfaceAddress(chStr)) {
                                throw new ApplicationException(
                                    string.Format(checkMes, GetMessage(MessageID.M1828, GetMessage(midI)), rowIndex + 1));
                            }

                            // 入力値があり、空欄以外だった際にはCh情報を取得し設定しチェックを行う
                            string[] info = chStr.Split('-');
                            // For example, "2-5" gives interface number 2 and channel 5.
                            int ch1 = Convert.ToInt32(info[0]);
                            int ch2 = Convert.ToInt32(info[1]);

                            // The interface number must lie between 1 and the length of the chosen
                            // interface array. The channel must lie between 1 and
                            // MaxIoInputChannelCm.
                            if (ch1 < 1 || ch1 > interfaceEntitis.Length) {
                                throw new ApplicationException(
                                    string.Format(checkMes, GetMessage(MessageID.M1821, GetMessage(midI)), rowIndex + 1));
                            }

                            if (ch2 < 1 || ch2 > MaxIoInputChannelCm) {
                                throw new ApplicationException(
                                    string.Format(checkMes, GetMessage(MessageID.M1822, GetMessage(midI)), rowIndex + 1));
                            }

                            RelayInterface entity2 = null;
                            Channel channel = null;
                            int interfaceSortNo = 0;

                            // interfaceSortNo counts 1-based positions until an interface whose
                            // InterfaceNo equals ch1 is found, giving that interface's slot
                            // position.
                            foreach (RelayInterface ifEntity in interfaceEntitis) {
                                interfaceSortNo++;
                                if (ifEntity.InterfaceNo == ch1) {
                                    entity2 = ifEntity;
                                    break;
                                }
                            }

                            // When no slot carries this number yet, the next unused slot is
                            // claimed in order of PulseCount or DigitalIOCount. The count is
                            // bumped and its new value becomes the 1-based slot position.
                            if (entity2 == null) {

                                if (ifFunction == IFFunctions.Pulse) {
                                    // For example, with PulseCount 1, slot index 1 is taken and
                                    // numbered ch1, and PulseCount becomes 2.
                                    entity2 = interfaceEntitis[setting.CompliantSetting.PulseCount];
                                    setting.CompliantSetting.PulseCount++;
                                    interfaceSortNo = setting.CompliantSetting.PulseCount;
                                } else if (ifFunction == IFFunctions.DigitalIO) {
                                    entity2 = interfaceEntitis[setting.CompliantSetting.DigitalIOCount];
                                    setting.CompliantSetting.DigitalIOCount++;
                                    interfaceSortNo = setting.CompliantSetting.DigitalIOCount;
                                }
                                entity2.InterfaceNo = ch1;
                            }

                            // Channels are 1-based on the sheet and 0-based in the array.
                            channel = entity2.Channels[ch2 - 1];

                            // The first use of a channel fixes its function. Later rows may reuse
                            // it for the same function, but any other function on that channel
                            // fails with M1823.
                            if (channel.IOFunction == IOFunctions.None) {
                                channel.IOFunction = ioFunction;
                            } else if (channel.IOFunction != ioFunction) {
                                throw new ApplicationException(
                                    string.Format(checkMes, GetMessage(MessageID.M1823), rowIndex + 1));
                            }

                            // The unique number is built from the Compliant setting's No, the
                            // 0-based slot position, the 0-based channel and the interface kind.
                            int uniqueNo = setting.GetInterfaceUniqueNo(setting.CompliantSetting.No, interfaceSortNo - 1, ch2 - 1, ifFunction);
                            string prop = string.Format("{0}Channel", key);

                            // The property name is the key plus "Channel", so the key must match a
                            // channel property on the target type.
                            if (isIndoor) {
                                indoorSetting.SetPropertyValue<IndoorSetting>(prop, uniqueNo);
                            } else {
                                // An outdoor system keeps the first power-meter channel it is
                                // given. Any later row on that system must name the same channel.
                                if (outdoorSetting.PowerMeterChannel != 0) {
                                    if (outdoorSetting.PowerMeterChannel != uniqueNo) {
                                        throw new ApplicationException(
                                            string.Format(checkMes,
                                            GetMessage(MessageID.M1812, GetMessage(MessageID.M1820)),
                                            rowIndex + 1));
                                    }
                                } else {
                                    outdoorSetting.SetPropertyValue<OutdoorSetting>(prop, uniqueNo);
                                }
                            }
                            break;

                        // 親No
                        case "parentid":
                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }
                            int parentNo;
                            // A non-integer parent number is rejected here. The range and link
                            // checks run after every row is read.
                            if (int.TryParse(value.ToString(), out parentNo)) {
                                indoorSetting.ParentID = parentNo;
                            } else {
                                throw new ApplicationException(string.Format(checkMes,
                                    GetMessage(MessageID.M1805, GetMessage(MessageID.M1824)),
                                    rowIndex + 1));
                            }
                            break;


                        default:

                            if (value == null) {
                                throw new ApplicationException(GetMessage(
                                    MessageID.M214, formatColIndex + i + 1, rowIndex + 1));
                            }
                            // Any other key is taken as a property name on IndoorSetting. The text
                            // is converted with the column's declared Type before it is set.
                            object val2 = ConvertValue(FixWithoutNewLineCode(value), columnFormat.Type);
                            indoorSetting.SetPropertyValue<IndoorSetting>(key, val2);
                            break;
                    }
                }

                // A non-multi unit must carry the same power-meter channel as its outdoor system,
                // so a channel given on only one side of such a row fails.
                if (!indoorSetting.IsMulti && indoorSetting.PowerMeterChannel != outdoorSetting.PowerMeterChannel) {
                    throw new ApplicationException(
                        string.Format(checkMes, GetMessage(MessageID.M1837), rowIndex + 1));
                }
            }

            // ここまでで該当データを取り込みました。
            SetProgress(GetMessage(MessageID.M109), true);

            // Cross-row checks run only after every row is in the zone list, because parents and
            // children may appear in any order.
            List<IndoorSetting> indoorList = setting.ZoneSetting.GetIndoorList();
            foreach (IndoorSetting indoor in indoorList) {

                // Counts children for parent units, starting at 0. Non-parents start at -1 and are
                // never incremented, which the group-type check below relies on.
                var parentCount = 0;
                var hasParent = indoor.IsParent;

                if (!indoor.IsParent) {
                    parentCount = -1;
                }

                // ParentID must lie between 0 and MaxRowCm. The reported row is formatRowIndex
                // plus the unit's No.
                if (indoor.ParentID < 0 || indoor.ParentID > MaxRowCm) {
                    throw new ApplicationException(string.Format(checkMes,
                        GetMessage(MessageID.M1805, GetMessage(MessageID.M1824)),
                        formatRowIndex + indoor.No));
                }

                foreach (IndoorSetting indoor2 in indoorList) {

                    if (ReferenceEquals(indoor, indoor2)) {
                        continue;
                    }

                    // 通信アドレス同一か
                    if (indoor.Server == indoor2.Server && indoor.InterfaceNo == indoor2.InterfaceNo &&
                        indoor.IsParent && indoor2.IsParent && indoor.CentralAddress > 0 &&
                        indoor2.CentralAddress > 0 && indoor.CentralAddress == indoor2.CentralAddress) {

                        // Two parent units on the same server and interface may not share a
                        // positive central address. A zero address is never treated as a clash.
                        throw new ApplicationException(string.Format(checkMes,
                            GetMessage(MessageID.M278), formatRowIndex + indoor2.No));
                    }

                    // indoorがTCから始まるマルチか
                    if (indoor.IsParent && indoor.ModelID == indoor2.ParentID) {
                        // A unit named as a parent by another unit's ParentID must be a multi
                        // unit, and so must that child.
                        if (!indoor.IsMulti) {
                            throw new ApplicationException(string.Format(checkMes,
                                GetMessage(MessageID.M1838), formatRowIndex + indoor2.No));
                        } else if (!indoor2.IsMulti) {
                            throw new ApplicationException(string.Format(checkMes,
                                GetMessage(MessageID.M1839), formatRowIndex + indoor2.No));
                        }

                        // Each such child adds one. A child must match its parent's central
                        // address, floor, tenant, area and all three channels. The first field
                        // that differs names the error.
                        parentCount++;
                        // 集中アドレス同一か
                        if (indoor.CentralAddress != indoor2.CentralAddress) {
                            throw new ApplicationException(string.Format(checkMes,
                                GetMessage(MessageID.M1825, GetMessage(MessageID.M1830)),
                                formatRowIndex + indoor2.No));
                        }

                        // 所属階、テナント、エリア、ドアロックCh、火災報知Ch、パワーメータChは同一か
                        MessageID name = 0;
                        if (indoor.FloorNo != indoor2.FloorNo) {
                            name = MessageID.M1815;
                        } else if (indoor.TenantNo != indoor2.TenantNo) {
                            name = MessageID.M1816;
                        } else if (indoor.AreaNo != indoor2.AreaNo) {
                            name = MessageID.M1817;
                        } else if (indoor.DoorLockChannel != indoor2.DoorLockChannel) {
                            name = MessageID.M1818;
                        } else if (indoor.FireAlarmChannel != indoor2.FireAlarmChannel) {
                            name = MessageID.M1819;
                        } else if (indoor.PowerMeterChannel != indoor2.PowerMeterChannel) {
                            name = MessageID.M1820;
                        } else {
                            name = 0;
                        }

                        // A message id of 0 means every field matched.
                        if ((int)name > 0) {
                            throw new ApplicationException(string.Format(checkMes,
                                GetMessage(MessageID.M1825, GetMessage(name)),
                                formatRowIndex + indoor2.No));
                        }
                    }

                    // indoorの親NoがTCから始まるマルチの室内機Noと一致しているか
                    if (!indoor.IsParent && indoor.ModelID == indoor2.ParentID) {
                        // A non-parent unit may not be named as a parent by another unit.
                        throw new ApplicationException(string.Format(checkMes,
                            GetMessage(MessageID.M1835), formatRowIndex + indoor2.No));
                    }

                    // indoor(子机)の親NoがTCから始まるマルチの室内機Noと一致しているか
                    if (!indoor.IsParent && indoor.ParentID == indoor2.ModelID) {
                        // A non-parent unit counts as linked once some other unit's ModelID equals
                        // its ParentID. Parent units start out linked.
                        hasParent = true;
                    }
                }

                // A non-parent unit whose ParentID matches no other unit's ModelID is rejected
                // with that ParentID in the message.
                if (!hasParent) {
                    throw new ApplicationException(string.Format(checkMes,
                        GetMessage(MessageID.M1829, indoor.ParentID),
                        formatRowIndex + indoor.No));
                }

                // The group type must match the links found. Individual needs parentCount 0,
                // meaning a parent unit with no children. Parent needs 1–7 children, so 8 gives
                // M246. Child needs -1, meaning a non-parent unit.
                switch ((GroupTypes)indoor.GroupType) {
                    case GroupTypes.Individual:
                        if (parentCount != 0) {
                            throw new ApplicationException(string.Format(checkMes,
                                GetMessage(MessageID.M1826), formatRowIndex + indoor.No));
                        }
                        break;
                    case GroupTypes.Parent:
                        if (parentCount < 1) {
                            throw new ApplicationException(string.Format(checkMes,
                                GetMessage(MessageID.M1826), formatRowIndex + indoor.No));
                        } else if (parentCount > 7) {
                            throw new ApplicationException(string.Format(checkMes,
                                GetMessage(MessageID.M246), formatRowIndex + indoor.No));
                        }
                        break;
                    case GroupTypes.Child:
                        if (parentCount > -1) {
                            throw new ApplicationException(string.Format(checkMes,
                                GetMessage(MessageID.M1826), formatRowIndex + indoor.No));
                        }
                        break;
                }
            }

            // Name lists grow across all rows, so their limits can only be checked once every row
            // has been read.
            if (setting.ZoneNameSetting.FloorNames.Count > FloorMaxNamesCm) {
                throw new ApplicationException(
                    GetMessage(MessageID.M1827, GetMessage(MessageID.M1815)));
            }

            if (setting.ZoneNameSetting.TenantNames.Count > TenantMaxNamesCm) {
                throw new ApplicationException(
                    GetMessage(MessageID.M1827, GetMessage(MessageID.M1816)));
            }

            if (setting.ZoneNameSetting.AreaNames.Count > AreaMaxNamesCm) {
                throw new ApplicationException(
                    GetMessage(MessageID.M1827, GetMessage(MessageID.M1817)));
            }

            // Names were numbered 1 to Count, so each count is also the highest name number used.
            setting.OptionSetting.LastFloorNameNo = setting.ZoneNameSetting.FloorNames.Count;
            setting.OptionSetting.LastTenantNameNo = setting.ZoneNameSetting.TenantNames.Count;
            setting.OptionSetting.LastAreaNameNo = setting.ZoneNameSetting.AreaNames.Count;
        }
    }
}
