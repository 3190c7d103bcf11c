/*
 * Imports a touch-panel configuration workbook into a new Settings object. ImportTemplate builds
 * the base system and server settings, opens the workbook and checks the sheet. It then reads the
 * header and body through the template named by SheetFormatName and numbers the interface
 * addresses. GetCheckBody walks a fixed block of MaxRow rows and hands each cell to a column
 * setter chosen by the keyword of its GridBody template entry. CheckImportData then runs cross-row
 * parent/child and zone-name checks. Every failure is reported through OnProcessStateChange
 * instead of propagating, and _settings is replaced only after a run with no exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using VALRIVIA.Framework.Collections;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// タッチパネルExcel管理クラス
    /// </summary>
    public class TouchScreenExcelManager : AbstractExcelManager
    {
        public TouchScreenExcelManager(MessageManager messageManager,
            SystemModelDefault systemDefault, Parameter paramater)
            : base(messageManager, systemDefault, paramater)
        { }

        /// <summary>
        /// テンプレート読込
        /// </summary>
        /// <param name="openPath"></param>
        public override void ImportTemplate(string openPath)
        {
            try
            {
                SetProgress(GetMessage(MessageID.M106));

                #region 初期化

                // Settings are built in a local and assigned to _settings only after header, body
                // and numbering all succeed, so a failed import never writes a partial result to
                // _settings.
                Settings settings = SystemDefault.MakeBaseSettings();
                SettingUtility.InitializeSystemSetting(settings);

                #endregion

                using (IExcelController excel = ExcelControllerFactory.GetController())
                {
                    try
                    {
                        excel.Load(openPath, false);
                    }
                    catch (System.IO.IOException ex)
                    {
                        // The replacement ApplicationException carries the IOException's message,
                        // and its inner exception is the IOException's inner exception, not the
                        // IOException itself; the outer catch then reports only that message.
                        throw new ApplicationException(ex.Message, ex.InnerException);
                    }
                    // The sheet is checked before server settings are initialized, so a workbook
                    // with the wrong sheet layout fails before any row is read.
                    CheckSheetSetting(excel);
                    SetProgress();

                    SettingUtility.InitializeServerSetting(settings, false);
                    // These resets come after InitializeServerSetting and before the header and
                    // body are read, so the values read from the workbook start from them.
                    if (settings.Is512TouchScreen())
                    {
                        settings.TargetServer().TcsNetCount = 0;
                        settings.TargetServer().TcsNetInterface[0].InterfaceNo = 0;
                    }


                    // The template named by SheetFormatName supplies the cell positions and column
                    // keywords for both the header and the body reads below.
                    TemplateEntity template = TemplateCollection.GetTemplate(SheetFormatName);
                    GetCheckHeader(excel, settings, template);
                    GetCheckBody(excel, settings, template);
                    // Interface addresses are numbered only after every body row has been read, so
                    // the numbering covers all imported units.
                    settings.NumberingInterfaceAddress();
                }

                _settings = settings;
                OnProcessStateChange(ProcessState.Complete);
            }
            catch (ApplicationException ex)
            {
                // ApplicationException covers wrapped row errors from GetCheckBody and the
                // zone-name limit errors, and only its message is shown; any other exception is
                // passed on whole.
                OnProcessStateChange(ProcessState.Error, ex.Message);
            }
            catch (Exception ex)
            {
                OnProcessStateChange(ProcessState.Error, ex);
            }
        }
        public override int GetMaxProcess()
        {
            // The progress maximum is one step per body row plus the base steps, matching the
            // per-row SetProgress calls in GetCheckBody.
            return MaxRow + base.GetMaxProcess();
        }

        #region 上段_共通

        private void GetCheckBody(IExcelController excel, Settings setting,
            TemplateEntity template)
        {
            try
            {
                // The GridAll entry describes the body block: SubValue[0] is the first row,
                // SubValue[1] the first column, and the comma list in Value gives the number of
                // columns.
                FormatEntity format = template.GetTemplate(FormatAreas.GridAll);

                int startRow = Convert.ToInt32(format.SubValue[0]);
                int startCol = Convert.ToInt32(format.SubValue[1]);
                string[] columns = format.Value.SplitComma();
                // Whether the central-address column is used is decided once for the whole block;
                // when false, CentralAddress cells are ignored on every row.
                bool isCentralAddress = CheckCentralAddressColumn(excel, template, startRow,
            MaxRow, startCol, columns.Length);
                // The empty-row counter is passed by ref to IsEmptyRow, so its value carries over
                // from row to row.
                int emptyRow = 0;
                // The loop always visits exactly MaxRow rows; for example, startRow 5 and MaxRow 3
                // give rows 5, 6 and 7 with progress counts 1, 2 and 3.
                for (int row = startRow; row <= startRow + MaxRow - 1; row++)
                {
                    if (startRow + MaxRow <= row)
                    {
                        SetProgress(MaxRow, "");
                        break;
                    }
                    else
                    {
                        SetProgress(GetMessage(MessageID.M108, row - startRow + 1), true);
                    }
                    // Rows that IsEmptyRow reports as empty across the column span create no
                    // indoor or outdoor unit.
                    if (IsEmptyRow(excel, row, startCol, columns.Length + startCol,
                        ref emptyRow))
                    {
                        continue;
                    }

                    // Both units are created only when the No column is reached, so setters for
                    // columns left of No receive null units.
                    OutdoorSetting outdoor = null;
                    IndoorSetting indoor = null;
                    bool isDigitalIO = false;
                    // The input pattern starts at None on each row and is set by the InputPattern
                    // cell; columns are read left to right, so it affects only the columns after
                    // it.
                    ImportInputPattern inputPattern = ImportInputPattern.None;

                    for (int c = 0; c <= columns.Length - 1; c++)
                    {
                        int col = startCol + c;
                        object value = excel.GetValue(col, row);
                        // GridBody entries are keyed by the column offset as a string ("0", "1",
                        // …); an offset with no entry leaves that cell unread.
                        FormatEntity format2 = template.GetTemplate(FormatAreas.GridBody, c.ToString());
                        if (format2 is null) { continue; }

                        string colName = format2.Value;
                        string[] dataAry = null;
                        // A template value such as "UnitName,Outdoor" splits into the keyword and
                        // its qualifiers; for a plain name dataAry stays null, and a comma in
                        // first position is not split.
                        if (colName.IndexOf(",") > 0)
                        {
                            dataAry = colName.SplitComma();
                            colName = dataAry[0];
                        }
                        if (colName.IsKeyword("No"))
                        {
                            outdoor = new OutdoorSetting();
                            indoor = new IndoorSetting();
                            SetColumnSettingNo(row, col, outdoor, indoor, value, setting);
                        }
                        else if (colName.IsKeyword("InputPattern"))
                        {
                            SetInputPattern(row, col, value, ref inputPattern);
                        }
                        else if (colName.IsKeyword("UnitName"))
                        {
                            // For an LC row, a UnitName column qualified with "Outdoor" is
                            // skipped; every other UnitName column goes to the setter.
                            if (!(inputPattern == ImportInputPattern.LC
                                && dataAry.GetIndexItem(1, null).IsKeyword("Outdoor")))
                            {
                                SetColumnOutdoorUnitName(row, col, outdoor, indoor, value, format2, dataAry);
                            }
                        }
                        else if (colName.IsKeyword("CombinationModel"))
                        {
                            // Combination model and model name cells are ignored on VRF and LC
                            // rows.
                            if ((!(inputPattern == ImportInputPattern.VRF
                                || inputPattern == ImportInputPattern.LC)))
                            {
                                SetColumnOutdoorCombinatedModel(row, col, outdoor, value, true);
                            }
                        }
                        else if (colName.IsKeyword("ModelName"))
                        {
                            if ((!(inputPattern == ImportInputPattern.VRF
                               || inputPattern == ImportInputPattern.LC)))
                            {
                                SetColumnIndoorModelName(row, col, indoor, outdoor, value, true);
                            }
                        }
                        else if (colName.IsKeyword("InterfaceNo"))
                        {
                            SetColumnInterfaceNo(row, col, indoor, outdoor, value, setting);
                        }
                        else if (colName.IsKeyword("CentralAddress"))
                        {
                            if (isCentralAddress)
                            {
                                SetColumnCentralAddress(row, col, indoor, outdoor, value, setting);
                            }
                        }
                        else if (colName.IsKeyword("LineAddress"))
                        {
                            // The line address setter may replace the outdoor unit and sets
                            // isDigitalIO, which the DoorLock, FireAlarm and PowerMeter columns
                            // later in the same row receive.
                            SetColumnLineAddress(row, col, ref outdoor, indoor, value, setting, ref isDigitalIO);
                        }
                        else if (colName.IsKeyword("ModelNo"))
                        {
                            SetColumnIndoorModelNo(row, col, indoor, value, setting);
                        }
                        else if (colName.IsKeyword(new string[] { "Floor", "Tenant", "Area" }))
                        {
                            SetColumnZoneName(row, col, indoor, value, setting, format2, colName);
                        }
                        else if (colName.IsKeyword(new string[] { "DoorLock", "FireAlarm", "PowerMeter" }))
                        {
                            SetColumnDigitalIO(row, col, indoor, outdoor, value,
                                        setting, colName, dataAry, isDigitalIO);
                        }
                        else if (colName.IsKeyword("ParentID"))
                        {
                            SetColumnParentID(row, col, indoor, value);
                        }
                        else if (colName.IsKeyword("CapacityRank"))
                        {
                            // The capacity rank setter receives the row's input pattern and the
                            // column qualifiers.
                            SetModelFromCapacityRank(row, col, outdoor, indoor, value, inputPattern, dataAry);
                        }
                        else
                        {
                            // Any keyword not matched above goes to SetColumnCommon together with
                            // its template entry.
                            SetColumnCommon(row, col, indoor, value, format2, colName);
                        }
                    }// for col

                    // After all columns are read, an indoor unit that is not multi must share its
                    // outdoor unit's power meter channel; the error names row + 1.
                    if (!indoor.IsMulti && indoor.PowerMeterChannel != outdoor.PowerMeterChannel)
                    {
                        throw new ImportExcelException(row + 1, GetMessage(MessageID.M1837));
                    }
                }// for row

                SetProgress(GetMessage(MessageID.M109), true);
                // Cross-row checks run once, after all rows are read; their ImportExcelException
                // is wrapped by the catch below, while their ApplicationException for zone-name
                // limits passes through unchanged.
                CheckImportData(setting, startRow);

                // The last-used name numbers are set to the count of floor, tenant and area names
                // collected during the import.
                setting.OptionSetting.LastFloorNameNo = setting.ZoneNameSetting.FloorNames.Count;
                setting.OptionSetting.LastTenantNameNo = setting.ZoneNameSetting.TenantNames.Count;
                setting.OptionSetting.LastAreaNameNo = setting.ZoneNameSetting.AreaNames.Count;

            }
            catch (ImportExcelException ex)
            {
                // The message M1833 is built from the row error text and its target row, and the
                // row exception is kept as the inner exception.
                throw new ApplicationException(GetMessage(MessageID.M1833,
                    ex.ImportErrotMessage, ex.TargetRow), ex);
            }
        }

        /// <summary>
        /// 　インポート後の設定関係チェック
        /// </summary>
        /// <param name="setting"></param>
        private void CheckImportData(Settings setting, int startRow)
        {
            #region 設備情報共通チェック

            // Every indoor unit is compared with every other one, so the work grows with the
            // square of the unit count.
            List<IndoorSetting> indoorList = setting.ZoneSetting.GetIndoorList();

            foreach (IndoorSetting indoor in indoorList)
            {
                // Parents count from 0 and non-parents start at -1; only parents are incremented,
                // so the group-type check can still tell a non-parent by -1.
                int childCount = 0;
                // A parent is accepted as it is; a non-parent must find another unit whose ModelID
                // equals its ParentID.
                bool parentModel = indoor.IsParent;
                if (!indoor.IsParent)
                {
                    childCount = -1;
                }
                // 親機番号範囲
                if (indoor.ParentID < 0 || MaxRow < indoor.ParentID)
                {
                    // ParentID must lie in 0..MaxRow inclusive; errors are reported at startRow
                    // plus the unit's No.
                    throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1805),
                        GetMessage(MessageID.M1824));
                }

                foreach (IndoorSetting indoor2 in indoorList)
                {
                    if (indoor != indoor2)
                    {
                        #region 共通チェック

                        // 親機同士の集中番号
                        if (indoor.IsSameInterface(indoor2) && indoor.IsParent && indoor2.IsParent &&
                            0 < indoor.CentralAddress && 0 < indoor2.CentralAddress &&
                            indoor.CentralAddress == indoor2.CentralAddress)
                        {
                            // Two parents on the same interface may not share a positive central
                            // address; a central address of 0 or below is exempt.
                            throw new ImportExcelException(startRow + indoor2.No, GetMessage(MessageID.M278));
                        }

                        // indoor2 is a child of this parent when its ParentID equals the parent's
                        // ModelID; both parent and child must be multi units.
                        if (indoor.IsParent && indoor.ModelID == indoor2.ParentID)
                        {
                            // 親機には複数室内機が必須
                            if (!indoor.IsMulti)
                            {
                                throw new ImportExcelException(startRow + indoor2.No,
                                    GetMessage(MessageID.M1838));
                            }
                            else if (!indoor2.IsMulti)
                            {
                                throw new ImportExcelException(startRow + indoor2.No,
                                    GetMessage(MessageID.M1839));
                            }

                            // For example, a parent named by three other rows ends with a
                            // childCount of 3.
                            childCount++;
                            // 集中番号
                            if (indoor.CentralAddress != indoor2.CentralAddress)
                            {
                                throw new ImportExcelException(startRow + indoor2.No,
                                    GetMessage(MessageID.M1825), GetMessage(MessageID.M1830));
                            }

                            // Only the first field that differs is reported, checked in the order
                            // floor, tenant, area, door lock, fire alarm, power meter; a later
                            // difference shows up only after the earlier ones match.
                            var anotherColumn = default(MessageID);
                            // フロア
                            if (indoor.FloorNo != indoor2.FloorNo)
                            {
                                anotherColumn = MessageID.M256;
                            }
                            // テナント
                            else if (indoor.TenantNo != indoor2.TenantNo)
                            {
                                anotherColumn = MessageID.M1816;
                            }
                            // エリア
                            else if (indoor.AreaNo != indoor2.AreaNo)
                            {
                                anotherColumn = MessageID.M1817;
                            }
                            // 電気錠
                            else if (indoor.DoorLockChannel != indoor2.DoorLockChannel)
                            {
                                anotherColumn = MessageID.M1818;
                            }
                            // 火災
                            else if (indoor.FireAlarmChannel != indoor2.FireAlarmChannel)
                            {
                                anotherColumn = MessageID.M1819;
                            }
                            // 電力
                            else if (indoor.PowerMeterChannel != indoor2.PowerMeterChannel)
                            {
                                anotherColumn = MessageID.M1820;
                            }
                            else
                            {
                                anotherColumn = default(MessageID);
                            }

                            // The chosen message ID is compared with default(MessageID), and the
                            // error is thrown only when the chosen ID is greater.
                            if (default(MessageID) < anotherColumn)
                            {
                                throw new ImportExcelException(startRow + indoor2.No,
                                    GetMessage(MessageID.M1825), GetMessage(anotherColumn));
                            }
                        }
                        // SC子機番号重複チェック
                        if (!indoor.IsParent && indoor.ModelID == indoor2.ParentID)
                        { throw new ImportExcelException(startRow + indoor2.No, GetMessage(MessageID.M1835)); }

                        // 子機番号重複チェック
                        if (!indoor.IsParent && indoor.ParentID == indoor2.ModelID)
                        {
                            // A non-parent is satisfied by any unit whose ModelID matches its
                            // ParentID.
                            parentModel = true;
                        }

                        #endregion
                    }
                }// foreach 2

                // 親機で指定していないマルチがある
                if (!parentModel)
                {
                    // The error shows the ParentID that matched no unit.
                    throw new ImportExcelException(startRow + indoor.No,
                        GetMessage(MessageID.M1829, indoor.ParentID));
                }

                #region グループ種別チェック

                // An Individual unit must be a parent with no children, a Parent must have at
                // least one child and no more than the family limit, and a Child must not be a
                // parent (childCount -1).
                switch (indoor.GroupType)
                {
                    case (int)GroupTypes.Individual:
                        if (childCount != 0)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1826));
                        }
                        break;
                    case (int)GroupTypes.Parent:
                        if (childCount < 1)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1826));
                        }

                        // The group is the parent row plus every indoor whose ParentID equals its
                        // ModelID. The limit returned by GetMaxFamily depends on whether all
                        // members pass IsStandardLantaliaLink, and it counts the parent, hence the -1.
                        // For example, a limit of 8 allows at most 7 children.
                        var maxFamily = ConstUtility.GetMaxFamily(setting.GetIndoors().Where(x => x.ParentID == indoor.ModelID || x == indoor).All(x => x.IsStandardLantaliaLink(setting)), SystemDefault.SupportT2cLink, Parameter.SecretMode) - 1;
                        if (maxFamily < childCount)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M246, maxFamily));
                        }
                        break;
                    case (int)GroupTypes.Child:
                        // A childCount of 0 or more means the row is a parent, which a Child group
                        // type does not allow.
                        if (-1 < childCount)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1826));
                        }
                        break;
                }
                #endregion
            }

            #endregion

            #region ゾーン名

            // Zone-name limits are checked on the totals, not per row, so these errors carry no
            // row and reach ImportTemplate as plain ApplicationException messages.
            if (setting.ZoneNameSetting.FloorNames.Count > FloorMaxNames)
                { throw new ApplicationException(GetMessage(MessageID.M1827, GetMessage(MessageID.M1815))); }
            if (setting.ZoneNameSetting.TenantNames.Count > TenantMaxNames)
                { throw new ApplicationException(GetMessage(MessageID.M1827, GetMessage(MessageID.M1816))); }
            if (setting.ZoneNameSetting.AreaNames.Count > AreaMaxNames)
                { throw new ApplicationException(GetMessage(MessageID.M1827, GetMessage(MessageID.M1817))); }

            #endregion
        }
        #endregion
    }
}
