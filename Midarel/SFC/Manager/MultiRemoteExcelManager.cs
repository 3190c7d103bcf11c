/*
 * Reads the multi-remote controller sheet of a workbook into a fresh Settings object, checks it,
 * and keeps it only if every check passes. ImportTemplate builds base settings and opens the
 * workbook through a disposable controller. It then checks the sheet format, reads the header
 * through GetCheckHeader, parses the body rows with GetCheckBody, and numbers the interface
 * addresses. GetCheckBody builds one indoor and one outdoor entity per row, checks each column as
 * it is read, then checks parent and child links across all indoor units. Any failed check throws
 * an ApplicationException carrying a user message, which ImportTemplate turns into an Error state.
 */
using VALRIVIA.Framework.UI.Forms.Control;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Midarel.Extensions;
using Midarel.Entity;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Collections;
using Midarel.SFC.Manager;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// 高機能集中リモコン用 テンプレート管理マネージャを表します。
    /// </summary>
    public class MultiRemoteExcelManager : AbstractExcelManager
    {

        /// <summary>
        /// 1IFあたりの上限台数（Outdoor）を取得します。
        /// </summary>
        private const int MaxLineOutdoorMultiRemote = 24;

        /// <summary>
        /// 1IFあたりの上限台数（Indoor）を取得します。
        /// </summary>
        private const int MaxLineIndoorMultiRemote = 64;

        /// <summary>
        /// 最大匹数を取得します。
        /// </summary>
        private const int MaxOutdoorUnits = 60;

        #region "コンストラクタ"

        /// <summary>
        /// High Performance Remote Controllerオブジェクトの初期化に使用するメッセージ管理コントロールを指定して、クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="messageManager">メッセージ管理コントロール。</param>
        /// <param name="systemDefault">外部ファイルからロードした設定。</param>
        /// <param name="paramater">設定ダイアログの設定内容。</param>
        public MultiRemoteExcelManager(MessageManager messageManager, SystemModelDefault systemDefault, Midarel.SFC.Entity.Parameter paramater)
            : base(messageManager, systemDefault, paramater)
        {
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// テンプレートをロードします。
        /// </summary>
        public override void ImportTemplate(string openPath)
        {
            // ApplicationException messages (validation failures and the rewrapped IOException)
            // are reported as plain text, while any other exception is passed whole. _settings is
            // assigned only after every step succeeds, so a failed import leaves its previous
            // value untouched.
            try
            {
                // コンポーネント初期化
                SetProgress(GetMessage(MessageID.M106));
                // The settings are built and filled as a local object, so a half-parsed result
                // never reaches _settings.
                Settings settings = SystemDefault.MakeBaseSettings();
                SettingUtility.InitializeSystemSetting(settings);

                // The using block disposes the controller even when a validation step throws
                // partway through the body.
                using (IExcelController excel = ExcelControllerFactory.GetController())
                {
                    try
                    {
                        // An IOException from loading is rewrapped as an ApplicationException, so
                        // the outer handler reports only its message instead of the full
                        // exception.
                        excel.Load(openPath, false);
                    }
                    catch (IOException e)
                    {
                        // 「既に開かれています。」というメッセージを表示する
                        throw new ApplicationException(e.Message);
                    }

                    // 外部ファイルのフォーマットチェック
                    CheckSheetSetting(excel);
                    SetProgress();

                    SettingUtility.InitializeServerSetting(settings, false);

                    // シートフォーマット取得
                    TemplateEntity sheetTemplate = TemplateCollection.GetTemplate(SheetFormatName);

                    // The header goes first because the body reads settings values such as
                    // ZoneSetting.DemandNo, TemperatureUnit, ServerType and
                    // BACnetServerSetting.TcsNetInterface, which must already be set by
                    // initialization and the header.
                    GetCheckHeader(excel, settings, sheetTemplate);
                    GetCheckBody(excel, settings, sheetTemplate);
                    // Interface addresses are numbered only after every body row has been added,
                    // so the numbering sees the complete unit lists.
                    settings.NumberingInterfaceAddress();
                }

                // The parsed settings are published only at this point, just before the Finished
                // state is raised.
                _settings = settings;
                OnProcessStateChange(ProcessState.Finished);
            }
            catch (ApplicationException e)
            {
                OnProcessStateChange(ProcessState.Error, e.Message);
            }
            catch (Exception e)
            {
                OnProcessStateChange(ProcessState.Error, e);
            }
        }

        /// <summary>
        /// 最大進行度を取得済みのExcelシートの内容より取得します。
        /// </summary>
        /// <returns></returns> 
        public override int GetMaxProcess()
        {
            // GetCheckBody reports progress once for each of the MaxRow body rows, so those rows
            // are added on top of the steps counted by the base class.
            return MaxRow + base.GetMaxProcess();
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// シートボディの解析を行います。
        /// </summary>
        /// <param name="excel">Excelコントローラ。</param>
        /// <param name="setting">設定リスト。</param>
        /// <param name="template">Excel設定。</param>
        private void GetCheckBody(IExcelController excel, Settings setting, TemplateEntity template)
        {
            // index is reused as scratch storage for parsed integers and for message IDs returned
            // by CheckInputString.
            int index;

            // The body area's SubValue holds the first row and first column, and its Value is a
            // comma list with one entry per column. For example "a,b,c" gives columns.Length 3.
            FormatEntity area = template.GetTemplate(FormatAreas.Body);

            int rowStart = Convert.ToInt32(area.SubValue[0]);
            int colStart = Convert.ToInt32(area.SubValue[1]);
            string mes = GetMessage(MessageID.M1833);
            string[] columns = area.Value.Split(',');

            // isAddress decides whether the centraladdress column is read at all. When it is
            // false, that column is skipped for every row.
            bool isAddress = CheckCentralAddressColumn(excel, template, rowStart, MaxRow, colStart, columns.Length);

            // endCount is passed by reference to IsEmptyRow, so it carries across rows while empty
            // rows are skipped.
            int endCount = 0; // 読込データなしの行のカウント用関数
            // Exactly MaxRow rows are scanned starting at rowStart. For example, rowStart 5 and
            // MaxRow 100 scan rows 5 through 104, and the progress text shows 1 through 100.
            for (int i = rowStart; i <= rowStart + MaxRow - 1; i++)
            {
                SetProgress(GetMessage(MessageID.M108, (i - rowStart + 1)), true);
                // The check spans from colStart up to colStart plus the column count, matching the
                // columns read below.
                if (IsEmptyRow(excel, i, colStart, columns.Length + colStart, ref endCount))
                {
                    continue;
                }

                // Both entities are created only by the "no" column, and every other case
                // dereferences them. The "no" column must therefore come first in the format, or a
                // NullReferenceException ends the import as a general error.
                OutdoorSetting outdoor = null;
                IndoorSetting indoor = null;
                // isNew becomes true only when the row's outdoor unit matches one already
                // registered on the same server, interface and line address. In that case the
                // existing outdoor object replaces the new one.
                bool isNew = false;

                for (int j = 0; j <= columns.Length - 1; j++)
                {
                    // GetValue takes the column first and the row second.
                    object value = excel.GetValue(colStart + j, i);

                    // Column formats are looked up by the zero-based column index as a string.
                    // Columns without a format are ignored.
                    FormatEntity format = template.GetTemplate(FormatAreas.Column, j.ToString());
                    if (format == null)
                    {
                        continue;
                    }

                    string name = format.Value;
                    string[] subVal = null;
                    // Names with a qualifier, such as a name followed by a comma and "outdoor",
                    // are split so that subVal[1] carries the qualifier. A name that begins with a
                    // comma is not split, because IndexOf returns 0.
                    if (name.IndexOf(",") > 0)
                    {
                        subVal = name.Split(',');
                        name = subVal[0];
                    }

                    switch (name.ToLowerInvariant())
                    {
                        // The row number must be between 1 and MaxRow and not already used in the
                        // zone. It becomes both ModelNo, which a later modelno column may
                        // overwrite, and ModelID, which stays fixed and is what ParentID values
                        // refer to.
                        case "no":
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }

                            outdoor = new OutdoorSetting();
                            indoor = new IndoorSetting();

                            index = Convert.ToInt32(value);
                            if (index < 1 || index > MaxRow || setting.ZoneSetting.GetIndoorSetting(index) != null)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1805, GetMessage(MessageID.M1806)), (i + 1)));
                            }

                            indoor.ModelNo = index;
                            indoor.ModelID = index;
                            indoor.DemandNo = setting.ZoneSetting.DemandNo;
                            indoor.SubTotalZoneLevel = setting.ZoneSetting.SubTotalZoneLevel;
                            indoor.TallyClassification = setting.ZoneSetting.TallyClassification;
                            // Every unit read here is placed on server 1, and the outdoor copies
                            // it, so all interface and duplicate lookups below use server 1.
                            indoor.Server = 1;

                            outdoor.Server = indoor.Server;

                            setting.ZoneSetting.Add(indoor);
                            // The indoor is added to the zone before its other columns are read.
                            // Later per-interface counts and duplicate scans therefore already
                            // include this row, which is why they skip it by Equals.
                            setting.SystemSetting.IndoorUnitCount = setting.ZoneSetting.GetIndoorList().Count;

                            // Inside the switch, continue moves on to the next column, which has
                            // the same effect as the break used by the last two cases.
                            continue;
                        case "unitname":
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }

                            string str = FixWithoutNewLineCode(value);
                            // unitMes stays 0 when the qualifier is neither outdoor nor indoor. In
                            // that case no name is stored, but the string is still checked.
                            MessageID unitMes = 0;
                            switch (subVal[1].ToLowerInvariant())
                            {
                                case "outdoor":
                                    unitMes = MessageID.M1807;
                                    outdoor.UnitName = str;
                                    break;
                                case "indoor":
                                    unitMes = MessageID.M1814;
                                    indoor.UnitName = str;
                                    break;
                            }
                            // CheckInputString returns a message ID greater than zero when the
                            // text breaks the format's rules, and that ID is used directly to
                            // build the error.
                            index = CheckInputString(str, format);
                            if (index > 0)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(index, GetMessage(unitMes)), (i + 1)));
                            }

                            continue;
                        case "combinationmodel":
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }

                            outdoor.CombinatedModel = FixWithoutNewLineCode(value);
                            // SetOutdoorSetting fills the outdoor from its combination model name.
                            // A false result means the model is unknown and the row is rejected.
                            if (!SetOutdoorSetting(outdoor, true))
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1808, outdoor.CombinatedModel), (i + 1)));
                            }

                            continue;
                        case "modelname":
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }

                            indoor.ModelName = FixWithoutNewLineCode(value);

                            int capacityNo = 0;
                            // SetIndoorSetting fills the indoor from its model name and returns
                            // the model's capacity number through capacityNo. This number is used
                            // below to match custom and generic units to their outdoor.
                            if (!SetIndoorSetting(indoor, ref capacityNo, true, false))
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1809, indoor.ModelName), (i + 1)));
                            }

                            // いずれの形名属性でもない場合
                            if (indoor.UnitType == UnitTypes.None || indoor.ModelType == ModelTypes.None)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1832, indoor.ModelName), (i + 1)));
                            }

                            // カスタム形名かつ、室内機の能力がBOMマスタに登録されている能力番号の最大値ではない場合
                            if (indoor.IsCustom)
                            {
                                if (!outdoor.IsCustom || capacityNo != outdoor.CapacityNo)
                                {
                                    throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1834, indoor.ModelName), (i + 1)));
                                }
                            }
                            else if (indoor.IsGeneric)
                            {
                                if (!outdoor.IsGeneric || capacityNo != outdoor.CapacityNo)
                                {
                                    throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1834, indoor.ModelName), (i + 1)));
                                }
                            }
                            else if (indoor.IsMulti && (Parameter.EquipmentEntity.GetIndoorCapacity(Convert.ToInt32(indoor.ModelType), indoor.CapacityNo).UnitType & outdoor.UnitType) != outdoor.UnitType)
                            {
                                IndoorModel im = Parameter.EquipmentEntity.GetIndoorModel(indoor.ModelType);
                                OutdoorModel om = Parameter.EquipmentEntity.GetOutdoorModel(outdoor.UnitType);

                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M241, (om != null ? om.Name : outdoor.UnitType.ToString()), outdoor.ModelName, (im != null ? im.Name : indoor.ModelType.ToString()), indoor.ModelName), (i + 1)));
                            }

                            // After the checks, the indoor takes the outdoor's UnitType, and its
                            // control modes are initialized from that unit, the temperature unit
                            // and the server type.
                            indoor.UnitType = outdoor.UnitType;
                            indoor.ControlLink.Mode = SettingUtility.InitializeControlModeEntity(indoor, setting.SystemSetting.TemperatureUnit, setting.ServerType);

                            continue;
                        case "interfaceno":
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }
                            // Text that is not a number becomes -1, so the range check below
                            // rejects it the same way as an out-of-range number.
                            if (int.TryParse(value.ToString(), out index))
                            {
                                indoor.InterfaceNo = index;
                            }
                            else
                            {
                                indoor.InterfaceNo = -1;
                            }

                            outdoor.InterfaceNo = indoor.InterfaceNo;

                            // The interface number must be between 1 and the number of TCS-Net
                            // interface slots. The outdoor has already copied the value, so both
                            // entities always agree.
                            if (indoor.InterfaceNo < 1 || indoor.InterfaceNo > setting.BACnetServerSetting.TcsNetInterface.Length)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1805, GetMessage(MessageID.M273)), (i + 1)));
                            }

                            // The interface is registered in the first free slot (InterfaceNo 0)
                            // unless a slot already holds it. For example, slots [1,0,0] and
                            // interface 3 give [1,3,0], and TcsNetCount rises by one only for that
                            // new registration.
                            RelayInterface[] tcsnet = setting.BACnetServerSetting.TcsNetInterface;
                            for (int k = 0; k < tcsnet.Length; k++)
                            {
                                RelayInterface entity = tcsnet[k];
                                if (entity.InterfaceNo == indoor.InterfaceNo)
                                {
                                    break;
                                }
                                else if (entity.InterfaceNo == 0)
                                {
                                    entity.InterfaceNo = indoor.InterfaceNo;
                                    setting.BACnetServerSetting.TcsNetCount += 1;
                                    break;
                                }
                            }

                            // 内部IF上限
                            if (setting.ZoneSetting.GetindoorListToInterface(indoor.Server, indoor.InterfaceNo).Count > MaxLineIndoorMultiRemote)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M275, GetMessage(MessageID.M273), MaxLineIndoorMultiRemote), (i + 1)));
                            }

                            continue;
                        case "centraladdress":

                            // When the sheet has no central address data, the column is skipped
                            // and CentralAddress keeps whatever value the entity starts with.
                            if (!isAddress)
                            {
                                continue;
                            }

                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }
                            if (int.TryParse(value.ToString(), out index))
                            {
                                indoor.CentralAddress = index;
                            }
                            else
                            {
                                indoor.CentralAddress = -1;
                            }

                            // Central addresses from 0 to 64 are accepted. Any positive value
                            // switches on the option-wide CentralAddresCheck flag.
                            if (indoor.CentralAddress < 0 || indoor.CentralAddress > MaxLineIndoorMultiRemote)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1805, GetMessage(MessageID.M1830)), (i + 1)));
                            }

                            if (indoor.CentralAddress > 0)
                            {
                                setting.OptionSetting.CentralAddresCheck = true;
                            }

                            continue;
                        case "lineaddress":
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }
                            if (int.TryParse(value.ToString(), out index))
                            {
                                indoor.LineAddress = index;
                            }
                            else
                            {
                                indoor.LineAddress = -1;
                            }

                            outdoor.LineAddress = indoor.LineAddress;

                            // The allowed line address range depends on the indoor kind decided by
                            // the modelname column: multi 1 to 28, custom 1 to 30, generic only
                            // 31, and any other kind 0 to 32.
                            int min = 0;
                            int max = 0;
                            if (indoor.IsMulti)
                            {
                                min = 1;
                                max = 28;
                            }
                            else if (indoor.IsCustom)
                            {
                                min = 1;
                                max = 30;
                            }
                            else if (indoor.IsGeneric)
                            {
                                min = 31;
                                max = 31;
                            }
                            else
                            {
                                min = 0;
                                max = 32;
                            }
                            if (indoor.LineAddress < min || indoor.LineAddress > max)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1805, GetMessage(MessageID.M1811)), (i + 1)));
                            }

                            // Custom and generic units skip the outdoor sharing logic, so their
                            // outdoor objects are never added to OutdoorSettings here.
                            if (indoor.IsCustom || indoor.IsGeneric)
                            {
                                continue;
                            }

                            // Rows sharing a line address on one interface describe the same
                            // outdoor unit, so their outdoor name and combination model must match
                            // earlier rows exactly.
                            foreach (OutdoorSetting od in setting.OutdoorSettings.GetOutdoorListToInterface(outdoor.Server, outdoor.InterfaceNo))
                            {
                                if (od.LineAddress == outdoor.LineAddress)
                                {
                                    if (od.UnitName != outdoor.UnitName)
                                    {
                                        throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1812, GetMessage(MessageID.M1807)), (i + 1)));
                                    }
                                    else if (od.CombinatedModel != outdoor.CombinatedModel)
                                    {
                                        throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1812, GetMessage(MessageID.M1813)), (i + 1)));
                                    }
                                }
                            }

                            // 存在確認
                            foreach (OutdoorSetting od in setting.OutdoorSettings)
                            {
                                if (od.Server == outdoor.Server && od.InterfaceNo == outdoor.InterfaceNo && od.LineAddress == outdoor.LineAddress)
                                {
                                    outdoor = od;
                                    isNew = true;
                                    break;
                                }
                            }
                            if (isNew)
                            {
                                continue;
                            }
                            else
                            {
                                // The new number follows the last one in use. If the outdoor
                                // holding that number exists, its combination model length is
                                // added. For example, GetNewUnitNo returning 4 with outdoor 3
                                // having a CombinatedModel length of 2 gives unitNo 5, so No
                                // becomes 6.
                                int unitNo = setting.OutdoorSettings.GetNewUnitNo() - 1;

                                {
                                    OutdoorSetting os = setting.OutdoorSettings.GetOutdoorSetting(unitNo);
                                    if (os != null)
                                    {
                                        unitNo += os.CombinatedModel.Length;
                                    }
                                }
                                outdoor.No = unitNo + 1;
                                setting.OutdoorSettings.Add(outdoor);
                                // The limit is checked after adding, so the 25th outdoor on one
                                // interface is the first to fail.
                                if (setting.OutdoorSettings.GetOutdoorListToInterface(outdoor.Server, outdoor.InterfaceNo).Count > MaxLineOutdoorMultiRemote)
                                {
                                    throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M274, GetMessage(MessageID.M272), MaxLineOutdoorMultiRemote), (i + 1)));
                                }
                            }

                            continue;
                        case "modelno":
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }
                            if (int.TryParse(value.ToString(), out index))
                            {
                                indoor.ModelNo = index;
                            }
                            else
                            {
                                indoor.ModelNo = -1;
                            }

                            // The explicit model number must be between 1 and 64, and it replaces
                            // the row number that the "no" column stored.
                            if (indoor.ModelNo < 1 || indoor.ModelNo > MaxLineIndoorMultiRemote)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1805, GetMessage(MessageID.M1831)), (i + 1)));
                            }

                            // ラインアドレス、形名番号重複チェック
                            foreach (IndoorSetting id in setting.ZoneSetting.GetindoorListToInterface(indoor.Server, indoor.InterfaceNo))
                            {
                                if (id.Equals(indoor))
                                {
                                    continue;
                                }
                                if (id.LineAddress == indoor.LineAddress && id.ModelNo == indoor.ModelNo)
                                {
                                    throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M235), (i + 1)));
                                }
                            }

                            continue;
                        case "parentid":
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, colStart + j + 1, i + 1));
                            }
                            // Unlike the other numeric columns, a ParentID that is not a number is
                            // rejected here rather than mapped to -1. Its range is checked in the
                            // second pass.
                            if (int.TryParse(value.ToString(), out index))
                            {
                                indoor.ParentID = index;
                            }
                            else
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1805, GetMessage(MessageID.M1824)), (i + 1)));
                            }
                            break;
                        default:
                            if (value == null)
                            {
                                throw new ApplicationException(GetMessage(MessageID.M214, (colStart + j + 1), (i + 1)));
                            }

                            // Any other column is converted to the type named by its format and
                            // stored on the indoor property with the same name. An empty cell is
                            // rejected.
                            object val = ConvertValue(FixWithoutNewLineCode(value), format.Type);
                            indoor.SetPropertyValue(name, val);
                            break;
                    }
                }

                // A non-multi indoor must share its power meter channel with its outdoor. For a
                // reused outdoor, that is the channel of the first row that registered it.
                if (!indoor.IsMulti && indoor.PowerMeterChannel != outdoor.PowerMeterChannel)
                {
                    throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1837), (i + 1)));
                }
            }

            SetProgress(GetMessage(MessageID.M109), true);
            // Parent and child checks need every unit loaded, because a child's parent row may
            // appear later in the sheet.
            List<IndoorSetting> list = setting.ZoneSetting.GetIndoorList();
            foreach (IndoorSetting indoor in list)
            {
                // 親同数のカウント
                int parentNum = 0;

                // 親mode判定
                bool isParent = indoor.IsParent;

                if (!indoor.IsParent)
                {
                    // 子形名の時
                    parentNum = -1;
                }

                // ParentID must be between 0 and MaxRow. Errors in this pass report the row as
                // rowStart plus the unit's No.
                if (indoor.ParentID < 0 || indoor.ParentID > MaxRow)
                {
                    throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1805, GetMessage(MessageID.M1824)), (rowStart + indoor.No)));
                }

                // 「親形名IDの同じ形名」または「親としての同じ形名」への処理
                foreach (IndoorSetting indoor2 in list)
                {
                    if(indoor != indoor2)
                    {
                        // Two parents on the same server and interface cannot share the same
                        // positive central address. A central address of 0 is exempt from this
                        // check.
                        if (indoor.Server == indoor2.Server && indoor.InterfaceNo == indoor2.InterfaceNo && 
                            indoor.IsParent && indoor2.IsParent&& 
                            indoor.CentralAddress > 0 && indoor2.CentralAddress > 0 &&
                            indoor.CentralAddress == indoor2.CentralAddress)
                        {
                            throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M278), (rowStart + indoor2.No)));
                        }
                        // A parent and each unit pointing to it must both be multi units and must
                        // match on central address, floor, tenant, area, door lock, fire alarm and
                        // power meter channel. The first field that differs picks the message.
                        if (indoor.IsParent && indoor.ModelID == indoor2.ParentID)
                        {
                            if (!(indoor.IsMulti))
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1838), (rowStart + indoor2.No)));
                            }

                            if (!(indoor2.IsMulti))
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1839), (rowStart + indoor2.No)));
                            }

                            parentNum ++;

                            if (indoor.CentralAddress != indoor2.CentralAddress)
                            {
                                throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1825,GetMessage(MessageID.M1830)), (rowStart + indoor2.No)));
                            }

                            MessageID errMes=0;
                            if (indoor.FloorNo != indoor2.FloorNo)
                            {
                                errMes = MessageID.M1815;
                            }
                            else if (indoor.TenantNo != indoor2.TenantNo)
                            {
                                errMes = MessageID.M1816;
                            }
                            else if (indoor.AreaNo != indoor2.AreaNo)
                            {
                                errMes = MessageID.M1817;
                            }
                            else if (indoor.DoorLockChannel != indoor2.DoorLockChannel)
                            {
                                errMes = MessageID.M1818;
                            }
                            else if (indoor.FireAlarmChannel != indoor2.FireAlarmChannel)
                            {
                                errMes = MessageID.M1819;
                            }
                            else if (indoor.PowerMeterChannel != indoor2.PowerMeterChannel)
                            {
                                errMes = MessageID.M1820;
                            }
                            else
                            {
                                errMes = 0;
                            }

                            if (errMes > 0)
                            {
                                throw new ApplicationException(string.Format(mes,GetMessage(MessageID.M1825,GetMessage(errMes)) , (rowStart + indoor2.No)));
                            }

                        }

                        // A non-parent whose ModelID is named as someone's ParentID is rejected.
                        // Otherwise, a non-parent is marked as linked once its ParentID matches
                        // any other unit's ModelID.
                        if (!(indoor.IsParent) && indoor.ModelID == indoor2.ParentID )
                        {
                            throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1835), (rowStart + indoor2.No)));
                        }
                        else if(!(indoor.IsParent) && indoor.ParentID == indoor2.ModelID)
                        {
                            isParent = true;   
                        }

                    }
                }

                // Parents pass here because isParent starts true for them. A non-parent fails when
                // no other unit has a ModelID equal to its ParentID.
                if (!(isParent))
                {
                    throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1829,indoor.ParentID), (rowStart + indoor.No)));
                }

                // 親子完備チェック
                switch ((GroupTypes)indoor.GroupType)
                {
                    case GroupTypes.Individual: // 3:子なし(個別)室内機
                        if ( parentNum != 0)
                        {
                            throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1826), (rowStart + indoor.No)));
                        }
                        break;
                    case GroupTypes.Parent: // 1:親室内機
                        if ( parentNum < 1)
                        {
                            throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1826), (rowStart + indoor.No)));
                        }
                        // 親形名自身をカウントに加えるを判定し、親IDに一致するモデルの和が上限以上の場合はこの形名は高機能とみなしてエラーとする。
                        if (parentNum + 1 > ConstUtility.GetMaxFamily(false,false,false))
                        {
                            throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M246), (rowStart + indoor.No)));
                        }
                        break;
                    case GroupTypes.Child:  // 2:子室内機
                        if ( parentNum > -1)
                        {
                            throw new ApplicationException(string.Format(mes, GetMessage(MessageID.M1826), (rowStart + indoor.No)));
                        }
                        break;
                }
            }

            // 室外機上限
            if (setting.OutdoorSettings.Count > MaxOutdoorUnits)
            {
                throw new ApplicationException(GetMessage(MessageID.M248, MaxOutdoorUnits));
            }
        }

        #endregion
    }
}
