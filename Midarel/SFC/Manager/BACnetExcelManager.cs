/*
 * Imports an Excel sheet into a new settings object for BACnet systems. ImportTemplate builds
 * default settings, opens the workbook, checks the sheet, adjusts the server settings for the
 * server type, and reads the header and then the rows through the sheet template. Each row is
 * dispatched cell by cell to column setters by the template's column name, and CheckImportData
 * then validates the group structure of the units. Errors become ApplicationExceptions carrying a
 * message and the sheet row, and the result is reported through OnProcessStateChange instead of
 * being thrown.
 */
using VALRIVIA.Framework.UI.Forms.Control;
using VALRIVIA.Framework.Util;
using System;
using System.Linq;
using Midarel.Entity;
using Midarel.Manager;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// BACnetファイル形式でExcelファイルの操作を行います。
    /// </summary>
    public class BACnetExcelManager : AbstractExcelManager
    {
        #region 初期化

        public BACnetExcelManager(MessageManager messageManager, SystemModelDefault systemDefault, Parameter paramater)
            : base(messageManager, systemDefault, paramater)
        {
        }
        #endregion

        #region 入出力

        /// <summary>
        /// Success sets _settings and raises Finished; any failure raises Exception and leaves
        /// _settings unchanged.
        /// </summary>
        public override void ImportTemplate(string openPath)
        {
            try
            {
                SetProgress(GetMessage(MessageID.M106));
                var settings = SystemDefault.MakeBaseSettings();

                //機器情報を初期化
                SettingUtility.InitializeSystemSetting(settings);

                using (var excel = ExcelControllerFactory.GetController())
                {
                    try
                    {
                        excel.Load(openPath, false);
                    }
                    catch (System.IO.IOException e)
                    {
                        // Wrapping the I/O error lets the ApplicationException handler below
                        // report its message text alone.
                        throw new System.ApplicationException(e.Message);
                    }

                    // The sheet layout is checked before any server settings are changed or cells
                    // are read.
                    CheckSheetSetting(excel);
                    SetProgress();

                    //機器情報を更新
                    SettingUtility.InitializeServerSetting(settings, false);
                    // A local BACnet server gets no TCS-Net interfaces and interface number 0 on
                    // its first interface; a BNIF server is switched to per-model detail settings.
                    if (settings.IsBACLocalServer())
                    {
                        settings.TargetServer().TcsNetCount = 0;
                        settings.TargetServer().TcsNetInterface[0].InterfaceNo = 0;
                    }
                    else if (settings.IsBNIF())
                    {
                        settings.SystemSetting.DetailSettingMode = SettingModeType.EachModel;
                    }

                    //テンプレートを取得
                    var template = TemplateCollection.GetTemplate(SheetFormatName);

                    //入力ファイルからシステムを読込
                    GetCheckHeader(excel, settings, template);

                    //入力ファイルから屋外機情報を読込
                    GetCheckBody(excel, settings, template);

                    // Interface addresses are numbered only after every row has been read.
                    settings.NumberingInterfaceAddress();
                }

                // The settings are published only after the whole import, including validation,
                // has succeeded.
                _settings = settings;

                OnProcessStateChange(ProcessState.Finished);
            }
            catch (System.ApplicationException e)
            {
                // ApplicationException carries a message meant for display and passes only the
                // text; other exceptions pass the exception object.
                OnProcessStateChange(ProcessState.Exception, e.Message);
            }
            catch (System.Exception e)
            {
                OnProcessStateChange(ProcessState.Exception, e);
            }
        }

        #endregion

        #region 設定情報値取得

        public override int GetMaxProcess()
        {
            // Adds one progress step for each sheet row that GetCheckBody reads.
            return MaxRow + base.GetMaxProcess();
        }

        #region 読込

        /// <summary>
        /// 設定情報値を取得します。
        /// </summary>
        private void GetCheckBody(Controllers.IExcelController excel, Settings setting, TemplateEntity template)
        {
            try
            {
                //テンプレートから行・列の初期値を取得
                FormatEntity areaInformation = template.GetTemplate(FormatAreas.HEADER_2);
                // The HEADER_2 template gives the first data row in SubValue[0] and the first
                // column in SubValue[1], and its comma-separated Value gives the column count.
                int initRow = Convert.ToInt32(areaInformation.SubValue[0]);
                int initColumn = Convert.ToInt32(areaInformation.SubValue[1]);
                GetMessage(MessageID.M1833);

                //テンプレートからコントロール要素名の配列取得
                string[] header = areaInformation.Value.Split(',');

                #region 中央集中管理コントロール要素チェック

                //Excel上に中央アドレスが有るか判定
                bool isExistsCentralAddress = CheckCentralAddressColumn(excel, template, initRow, MaxRow, initColumn, header.Length);

                #endregion

                int count = 0;
                // Reads exactly MaxRow rows starting at initRow; for example, initRow 5 and MaxRow
                // 100 cover rows 5 to 104. The progress message shows the 1-based position within
                // that range.
                for (int rowNumber = initRow; rowNumber <= initRow + MaxRow - 1; rowNumber++)
                {
                    SetProgress(GetMessage(MessageID.M108, new object[] { rowNumber - initRow + 1 }), true);

                    //空行の場合は読み飛ばす
                    if (IsEmptyRow(excel, rowNumber, initColumn, header.Length + initColumn, ref count)) { continue; }

                    OutdoorSetting outdoorEntity = null;
                    IndoorSetting indoorEntity = null;

                    bool lineAddressChanged = false;

                    // Columns are read in template order; BODY_2 entry n describes the cell at
                    // initColumn plus n.
                    for (int colNumber = 0; colNumber <= header.Length - 1; colNumber++)
                    {
                        //セル番地の取得
                        int column = initColumn + colNumber;

                        //値を取得
                        var value = excel.GetValue(column, rowNumber);
                        // A column without a BODY_2 template is skipped.
                        var t = template.GetTemplate(FormatAreas.BODY_2, (colNumber).ToString());

                        if (t != null)
                        {
                            string subject = t.Value;
                            string[] values = null;

                            if (subject.IndexOf(",") > 0)
                            {
                                // A column definition such as "UnitName,select" keeps the column
                                // name in subject and passes the remaining parts to setters that
                                // use them.
                                values = subject.SplitComma();
                                subject = values[0];
                            }

                            if (subject.IsKeyword("No"))
                            {
                                // The "No" column creates the entities for the row; later columns
                                // write into them, so the template must place it before them.
                                outdoorEntity = new OutdoorSetting();
                                indoorEntity = new IndoorSetting();
                                SetColumnSettingNo(rowNumber, column, outdoorEntity, indoorEntity
                                                , value, setting);
                            }
                            else if (subject.IsKeyword("UnitName"))
                            {
                                SetColumnOutdoorUnitName(rowNumber, column, outdoorEntity, indoorEntity
                                                , value, t, values);
                            }
                            else if (subject.IsKeyword("CombinationModel"))
                            {
                                SetColumnOutdoorCombinatedModel(rowNumber, column, outdoorEntity
                                                    , value, true);
                            }
                            else if (subject.IsKeyword("ModelName"))
                            {
                                SetColumnIndoorModelName(rowNumber, column, indoorEntity, outdoorEntity
                                    , value, true);

                                // Control modes depend on the model that was just set, and on the
                                // temperature unit and server type, so they are rebuilt whenever
                                // the model name is read.
                                indoorEntity.ControlLink.Mode =
                                    SettingUtility.InitializeControlModeEntity(indoorEntity
                                    , setting.SystemSetting.TemperatureUnit, setting.ServerType);
                                indoorEntity.ControlLink.AtwMode =
                                    SettingUtility.InitializeAtwControlModeEntity(indoorEntity
                                    , setting.SystemSetting.TemperatureUnit, true);

                                //冷房専用モデルの場合に、コントロールモード制限のセットアップを行う
                                SettingUtility.ChangeControlMode(indoorEntity, outdoorEntity, setting.ServerType);
                            }
                            else if (subject.IsKeyword("InterfaceNo"))
                            {
                                SetColumnInterfaceNo(rowNumber, column, indoorEntity, outdoorEntity
                                    , value, setting);
                            }
                            else if (subject.IsKeyword("CentralAddress"))
                            {
                                //ECMS-X-Linkの場合 中央集中管理の処理無し
                                if (isExistsCentralAddress)
                                {
                                    SetColumnCentralAddress(rowNumber, column, indoorEntity, outdoorEntity
                                        , value, setting);
                                }
                            }
                            else if (subject.IsKeyword("LineAddress"))
                            {
                                // outdoorEntity is passed by ref because the setter may replace
                                // it, and lineAddressChanged records that for the rest of the row.
                                SetColumnLineAddress(rowNumber, column, ref outdoorEntity, indoorEntity
                                                , value, setting, ref lineAddressChanged);
                            }
                            else if (subject.IsKeyword("ModelNo"))
                            {
                                SetColumnIndoorModelNo(rowNumber, column, indoorEntity, value, setting);
                            }
                            else if (subject.IsKeyword("ParentID"))
                            {
                                SetColumnParentID(rowNumber, column, indoorEntity, value);
                            }
                            else
                            {
                                SetColumnCommon(rowNumber, column, indoorEntity, value
                                                , t, subject);
                            }
                        }
                    }
                }

                SetProgress(GetMessage(MessageID.M109), true);

                //入力されたデータに誤りが無いか確認
                CheckImportData(setting, initRow);
            }
            catch (ImportExcelException ie)
            {
                // Row-level import errors become one ApplicationException whose message contains
                // the error text and the sheet row, so ImportTemplate reports it as a message.
                throw new System.ApplicationException(GetMessage(MessageID.M1833, ie.ImportErrotMessage, ie.TargetRow), ie);
            }
        }

        /// <summary>
        /// 入力されたデータに誤りが無いか確認
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="startRow"></param>
        private void CheckImportData(Settings setting, int startRow)
        {
            // Validates parent and child links between all imported indoor units and throws
            // ImportExcelException at the sheet row startRow plus the unit's No. For each unit,
            // count becomes the number of its children if it is a parent and stays -1 otherwise,
            // while flag records whether a child found its parent.
            var indoorList = setting.ZoneSetting.GetIndoorList();

            foreach (var item in indoorList)
            {
                int count = 0;
                bool flag = item.IsParent;
                if (!item.IsParent) { count = -1; }

                // ParentID must lie between 0 and MaxRow inclusive.
                if (item.ParentID < 0 || item.ParentID > MaxRow)
                {
                    throw new ImportExcelException(startRow + item.No, GetMessage(MessageID.M1805), GetMessage(MessageID.M1824));
                }

                foreach (var indoor in indoorList)
                {
                    if (item != indoor)
                    {
                        // Two parents on the same server and interface cannot share a central
                        // address greater than zero; an address of zero is never checked here.
                        if (item.Server == indoor.Server && item.InterfaceNo == indoor.InterfaceNo
                            && item.IsParent && indoor.IsParent && item.CentralAddress > 0 && indoor.CentralAddress > 0
                            && item.CentralAddress == indoor.CentralAddress)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M278));
                        }

                        // A parent and each of its children must all be multi units and share the
                        // parent's central address; each such child adds one to count.
                        if (item.IsParent && item.ModelID == indoor.ParentID)
                        {
                            if (!item.IsMulti)
                            {
                                throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1838));
                            }
                            if (!indoor.IsMulti)
                            {
                                throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1839));
                            }

                            count++;

                            //マルチ系において、親の中央集中管理アドレスがゼロ
                            if (item.CentralAddress != indoor.CentralAddress)
                            {
                                throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1825), GetMessage(MessageID.M1830));
                            }
                        }

                        // A unit that is not a parent cannot itself be named as another unit's
                        // parent.
                        if (!item.IsParent && item.ModelID == indoor.ParentID)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1835));
                        }

                        // A child is accepted once any other unit's ModelID equals its ParentID;
                        // for example, a child with ParentID 1 is accepted when some unit has
                        // ModelID 1.
                        if (!item.IsParent && item.ParentID == indoor.ModelID)
                        {
                            flag = true;
                        }
                    }
                }

                // A child whose ParentID matches no unit is rejected.
                if (!flag)
                {
                    throw new ImportExcelException(startRow + item.No, GetMessage(MessageID.M1829, item.ParentID));
                }

                //グループ化データのチェック
                switch ((GroupTypes)item.GroupType)
                {
                    // An Individual unit must be a parent with no children; a non-parent has count
                    // -1 and fails here.
                    case GroupTypes.Individual:
                        if (count != 0)
                        {
                            throw new ImportExcelException(startRow + item.No, GetMessage(MessageID.M1826));
                        }
                        break;

                    case GroupTypes.Parent:
                        if (count < 1)
                        {
                            throw new ImportExcelException(startRow + item.No, GetMessage(MessageID.M1826));
                        }
                        else
                        {
                            // Group size limit minus one for the parent itself; the limit depends
                            // on whether the parent and all its children use standard LANTALIA-Link.
                            // For example a limit of 8 allows up to 7 children.
                            var fam = Utilities.ConstUtility.GetMaxFamily(setting.GetIndoors().Where(x => x.ParentID == item.ModelID || x == item).All(x => x.IsStandardLantaliaLink(setting)), SystemDefault.SupportT2cLink, Parameter.SecretMode) - 1;
                            // Parent units must have between one child and the family limit; a
                            // non-parent has count -1 and fails the lower bound.
                            if (count > fam)
                            {
                                throw new ImportExcelException(startRow + item.No, GetMessage(MessageID.M246, fam));
                            }
                        }
                        break;

                    case GroupTypes.Child:
                        // A Child unit must not be a parent, which is the only way count stays at
                        // -1.
                        if (count > -1)
                        {
                            throw new ImportExcelException(startRow + item.No, GetMessage(MessageID.M1826));
                        }
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion
        #endregion
    }
}
