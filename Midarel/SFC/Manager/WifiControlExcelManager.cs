/*
 * Imports a condition-setting workbook into a Settings object, starting from system defaults. It
 * loads the sheet through an IExcelController, checks the sheet and the header, then reads each
 * body row into outdoor and indoor settings. After that it cross-checks group, parent and address
 * rules across all indoor units and numbers the interface addresses. The result is stored in
 * _settings only when every step succeeds. Errors are not rethrown to the caller; they are
 * reported through OnProcessStateChange with the Failed state, and progress advances once per body
 * row.
 */
using VALRIVIA.Framework.Util;
using System;
using System.Collections.Generic;
using System.IO;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Controllers;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// 집합 제어 Excel(조건 설정(.xlsx) 파일)을 조작하는 클래스입니다.
    /// </summary>
    public class WifiControlExcelManager : AbstractExcelManager
    {
        #region Constructor(Destructor, Dispose)
        /// <summary>
        /// 施設制御集合リモコン調査ツールマネージャークラスの新しいインスタンスを初期化します。
        /// </summary>
        public WifiControlExcelManager(VALRIVIA.Framework.UI.Forms.Control.MessageManager messageManager, SystemModelDefault systemDefault, Parameter paramater)
            : base(messageManager, systemDefault, paramater)
        {
            
        }
        #endregion

        #region Abstract functions

        #region ImportTemplate
        /// <summary>
        /// 指定パスから条件設定(.xlsx)ファイルを取り込みます。
        /// </summary>
        /// <param name="openPath">ファイルのパス</param>
        public override void ImportTemplate(string openPath)
        {
            try
            {
                // Starts progress reporting before any defaults are built or the file is read.
                SetProgress(GetMessage(MessageID.M106));

                //設定クラスの既定値を設定
                Settings tmpSettings = SystemDefault.MakeBaseSettings();
                // Works on a local Settings object, so a failed import leaves the previous
                // _settings in place.
                SettingUtility.InitializeSystemSetting(tmpSettings);


                //Excelコントローラの生成
                using (IExcelController excel = ExcelControllerFactory.GetController())
                {
                    //ファイルの読み込み
                    try
                    {
                        // The file is loaded with false as the second argument.
                        excel.Load(openPath, false);
                    }
                    catch (IOException ex)
                    {
                        // Turns IOException into ApplicationException, so the outer handler
                        // reports only its message text instead of the whole exception.
                        throw new ApplicationException(ex.Message);
                    }
                    // Sheet checks run before any header or body cell is read.
                    CheckSheetSetting(excel);

                    SetProgress();

                    //設定クラスの既定値を設定
                    SettingUtility.InitializeServerSetting(tmpSettings, false);
                    // Sets the first TCS net interface to number 1. This needs at least one entry
                    // to exist after InitializeServerSetting.
                    tmpSettings.CompliantSetting.TcsNetInterface[0].InterfaceNo = 1;

                    //テーブルテンプレートを取得
                    TemplateEntity templete = TemplateCollection.GetTemplate(SheetFormatName);

                    //ヘッダー部の取込データチェック
                    GetCheckHeader(excel, tmpSettings, templete);

                    //ボディ部の取込データチェック
                    GetCheckBody(excel, tmpSettings, templete);

                    //連番付与
                    tmpSettings.NumberingInterfaceAddress();
                }

                //取込データを設定に既定値を設定
                _settings = tmpSettings;
                // Reached only after every check has passed and _settings has been replaced.
                OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState.Completed);
            }
            catch (ApplicationException ex)
            {
                // Import and validation errors arrive here as ApplicationException, and only their
                // message is passed on.
                OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState.Failed, ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is passed on whole.
                OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState.Failed, ex);
            }
        }
        #endregion

        #region GetMaxProcess
        /// <summary>
        /// マネージャクラスの処理の進捗の上限です。
        /// </summary>
        public override int GetMaxProcess()
        {
            // Adds one step per body row, which matches the one SetProgress call per row in
            // GetCheckBody.
            return MaxRow + base.GetMaxProcess();
        }
        #endregion

        #endregion

        #region Private Functions

        #region GetCheckBody
        /// <summary>
        /// エクセルファイルよりtemplateに基づきボディ部のデータを取得し、
        /// InterfaceInformationに格納してデータチェックを行います。
        /// </summary>
        /// <param name="excel">Excelの制御を行うクラス</param>
        /// <param name="setting">インターフェース情報設定クラス</param>
        /// <param name="template">テンプレートの物理名と形式のセット</param>
        private void GetCheckBody(IExcelController excel, Settings setting, TemplateEntity template)
        {
            // Row-level ImportExcelException is caught below and rethrown as ApplicationException,
            // so ImportTemplate reports it as a message.
            try
            {
                // In the body format, SubValue[0] holds the first row, SubValue[1] the first
                // column, and Value a comma list with one entry per column. For example, start
                // column 2 with 10 entries reads columns 2 to 11.
                FormatEntity format = template.GetTemplate(FormatAreas.Body);
                int startRow = Convert.ToInt32(format.SubValue[0]);
                int startColumn = Convert.ToInt32(format.SubValue[1]);
                string[] numberColumns = format.Value.SplitComma();
                // Carried across rows by reference through IsEmptyRow.
                int numberLastRowNo = 0;

                //ボディ部のデータを読み込むforループ
                for (int row = startRow; row <= startRow + MaxRow - 1; row++)
                {
                    // Row progress is 1-based, so the first body row reports 1. With startRow 5
                    // and MaxRow 100, rows 5 to 104 are read.
                    SetProgress(GetMessage(MessageID.M108, row - startRow + 1), true);
                    //読み込んで先の行が番号の列以外が空（番号がついていないルーム）でなければ処理を行う
                    if (!IsEmptyRow(excel, row, startColumn, startColumn + numberColumns.Length, ref numberLastRowNo))
                    {
                        //親子設定の処理をまとめる変数
                        OutdoorSetting tmpOutdoor = null;
                        // Both objects are created only by the "no" column, so columns before it
                        // receive null. The check after the column loop also expects them to
                        // exist.
                        IndoorSetting tmpIndoor = null;

                        //指定された範囲の列を取得するforループ
                        for (int j = 0; j <= numberColumns.Length - 1; j++)
                        {
                            //取得する列の番号
                            int col = startColumn + j;

                            //セルの値を取得
                            object cellValue = excel.GetValue(col, row);
                            // Every cell in the range is validated for emptiness, even a cell with
                            // no BodyKey template entry.
                            ValidateInputEmpty(cellValue, col, row);

                            //テーブルテンプレートからセルの値に対する物理名と形式のセットを取得
                            FormatEntity tempKey = template.GetTemplate(FormatAreas.BodyKey, j.ToString());

                            //テーブルテンプレートからセルの値に対する物理名と形式のセットを判別
                            if (tempKey != null)
                            {
                                //テーブルテンプレートに定義された形式，物理名及び値と定義の値を保存
                                string tempKeyPattern = tempKey.Value;
                                string[] tempKeyPatterns = null;
                                // A list is split only when its comma is not at position 0. The
                                // first item picks the handler; the full list goes only to the
                                // unitname handler and stays null otherwise.
                                if (tempKeyPattern.IndexOf(",") > 0)
                                {
                                    tempKeyPatterns = tempKeyPattern.SplitComma();
                                    tempKeyPattern = tempKeyPatterns[0];
                                }

                                //テーブルテンプレートの形式に起因する分岐
                                if (tempKeyPattern.IsKeyword("no"))
                                {
                                    //通し番号
                                    tmpOutdoor = new OutdoorSetting() { InterfaceNo = 1 };
                                    // Each numbered row starts a new outdoor/indoor pair, both on
                                    // interface 1, and the later columns of that row fill them in.
                                    tmpIndoor = new IndoorSetting() { InterfaceNo = 1 };
                                    SetColumnSettingNo(row, col, tmpOutdoor, tmpIndoor, cellValue, setting);
                                }
                                else if (tempKeyPattern.IsKeyword("unitname"))
                                {
                                    //室外機名称
                                    SetColumnOutdoorUnitName(row, col, tmpOutdoor, tmpIndoor, cellValue, tempKey, tempKeyPatterns);
                                }
                                else if (tempKeyPattern.IsKeyword("combinationmodel"))
                                {
                                    //室外機名
                                    SetColumnOutdoorCombinatedModel(row, col, tmpOutdoor, cellValue, true);
                                }
                                else if (tempKeyPattern.IsKeyword("modelname"))
                                {
                                    //室内機名
                                    SetColumnIndoorModelName(row, col, tmpIndoor, tmpOutdoor, cellValue, true);
                                }
                                else if (tempKeyPattern.IsKeyword("lineaddress"))
                                {
                                    //中継器接続先(シリアル番号指定or領域アドレス指定)
                                    SetColumnLineAddress(row, col, ref tmpOutdoor, tmpIndoor, cellValue, setting);
                                }
                                else if (tempKeyPattern.IsKeyword("modelno"))
                                {
                                    //室内機番号
                                    SetColumnIndoorModelNo(row, col, tmpIndoor, cellValue, setting);
                                }
                                else if (tempKeyPattern.IsKeyword(new[] { "floor", "tenant", "area" }))
                                {
                                    //ゾーン名
                                    SetColumnZoneName(row, col, tmpIndoor, cellValue, setting, tempKey, tempKeyPattern);
                                }
                                else if (tempKeyPattern.IsKeyword("parentid"))
                                {
                                    // The parentid column fills the indoor unit's ParentID, which
                                    // CheckImportData later matches against ModelID.
                                    SetColumnParentID(row, col, tmpIndoor, cellValue);
                                }
                                else
                                {
                                    //ほかの文言は共通項目としてInterfaceInformationに格納
                                    SetColumnCommon(row, col, tmpIndoor, cellValue, tempKey, tempKeyPattern);
                                }
                            }
                        }

                        //GCU有りで集計処理の設定が異なる場合エラー
                        if (!tmpIndoor.IsMulti && tmpIndoor.PowerMeterChannel != tmpOutdoor.PowerMeterChannel)
                        {
                            // The sheet row passed here is one above the loop's row value.
                            throw new ImportExcelException((row + 1), GetMessage(MessageID.M1837));
                        }
                    }
                }
                // Written once, after all MaxRow rows have been read.
                SetProgress(GetMessage(MessageID.M109), true);

                //ここで各ボディ部の行のデータ取得が完了

                //取得したデータチェック
                CheckImportData(setting, startRow);

                // Runs only after CheckImportData has passed, so the count is already within
                // FloorMaxNames.
                setting.OptionSetting.LastFloorNameNo = setting.ZoneNameSetting.FloorNames.Count;
            }
            catch (ImportExcelException ex)
            {
                // Builds the user message M1833 from the row-level error text and the target row.
                throw new ApplicationException(GetMessage(MessageID.M1833, new[] { ex.ImportErrotMessage, ex.TargetRow.ToString() }), ex);
            }
        }
        #endregion

        #region CheckImportData
        /// <summary>
        /// 取込データのチェック
        /// </summary>
        /// <param name="setting">インターフェース情報設定</param>
        private void CheckImportData(Settings setting, int startRow)
        {
            // Every indoor unit is compared with every other, so the work grows with the square of
            // the unit count.
            List<IndoorSetting> indoorList = setting.ZoneSetting.GetIndoorList();
            foreach (var indoor in indoorList)
            {
                //①
                int groupCount = 0;
                // A parent counts as having a parent. A non-parent becomes valid only if some
                // other unit's ModelID equals its ParentID.
                bool isParent = indoor.IsParent;
                if (!indoor.IsParent)
                {
                    groupCount = -1; //ChildはParentに含まれない　-1>=0  Childは０の時に弾かれる
                }
                // ParentID must lie from 0 to MaxRow. Reported rows are startRow plus the unit's
                // No.
                if (indoor.ParentID < 0 || indoor.ParentID > MaxRow)
                {
                    throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1805), GetMessage(MessageID.M1824));
                }
                //②一意性チェック
                foreach (var targetIndoor in indoorList)
                {
                    // Skips comparing a unit with itself, by reference.
                    if (indoor != targetIndoor)
                    {
                        //③
                        if (indoor.Server == targetIndoor.Server &&
                                                indoor.InterfaceNo == targetIndoor.InterfaceNo &&
                                                indoor.IsParent && targetIndoor.IsParent &&
                                                indoor.CentralAddress > 0 &&
                                                targetIndoor.CentralAddress > 0 &&
                                                indoor.CentralAddress == targetIndoor.CentralAddress
                                                )
                        {
                            // Two parents on the same server and interface may not share a
                            // positive central address. An address of 0 or less is not checked
                            // here.
                            throw new ImportExcelException(startRow + targetIndoor.No, GetMessage(MessageID.M278));
                        }

                        //④
                        if (indoor.IsParent && indoor.ModelID == targetIndoor.ParentID)
                        {
                            //親がマルチならば
                            if (!indoor.IsMulti)
                            {
                                //No[] エラー
                                throw new ImportExcelException(startRow + targetIndoor.No, GetMessage(MessageID.M1838));
                            }
                            //多分不要だが一応実装
                            else if (!targetIndoor.IsMulti)
                            {
                                // Only reached when the parent is multi, so the child must be
                                // multi too.
                                throw new ImportExcelException(startRow + targetIndoor.No, GetMessage(MessageID.M1839));
                            }

                            //ここで人数数える
                            groupCount++;

                            //⑥
                            if (indoor.CentralAddress != targetIndoor.CentralAddress)
                            {
                                // Each child must have its parent's central address.
                                throw new ImportExcelException(startRow + targetIndoor.No, GetMessage(MessageID.M1825), GetMessage(MessageID.M1830));
                            }


                            //⑦
                            MessageID tmpMessageId = 0;
                            // A value of 0 means no mismatch. Fields are tested in order (floor,
                            // tenant, area, door lock, fire alarm, power meter), and only the
                            // first mismatch is reported.
                            if (indoor.FloorNo != targetIndoor.FloorNo)
                            {
                                tmpMessageId = MessageID.M1815;
                            }
                            else if (indoor.TenantNo != targetIndoor.TenantNo)
                            {
                                tmpMessageId = MessageID.M1816;
                            }
                            else if (indoor.AreaNo != targetIndoor.AreaNo)
                            {
                                tmpMessageId = MessageID.M1817;
                            }
                            else if (indoor.DoorLockChannel != targetIndoor.DoorLockChannel)
                            {
                                tmpMessageId = MessageID.M1818;
                            }
                            else if (indoor.FireAlarmChannel != targetIndoor.FireAlarmChannel)
                            {
                                tmpMessageId = MessageID.M1819;
                            }
                            else if (indoor.PowerMeterChannel != targetIndoor.PowerMeterChannel)
                            {
                                tmpMessageId = MessageID.M1820;
                            }

                            // This works because every mismatch message ID used above is greater
                            // than zero.
                            if (tmpMessageId > 0)
                            {
                                throw new ImportExcelException(startRow + targetIndoor.No, GetMessage(MessageID.M1825), GetMessage(tmpMessageId));
                            }
                        }
                        // A non-parent unit whose ModelID is used as another unit's ParentID is an
                        // error, whatever that other unit is.
                        if (!indoor.IsParent && indoor.ModelID == targetIndoor.ParentID)
                        {
                            //⑤
                            throw new ImportExcelException(startRow + targetIndoor.No, GetMessage(MessageID.M1835));
                        }

                        //⑤　子の親IDが親IDの中にあるかどうか 子エラー
                        if (!indoor.IsParent && indoor.ParentID == targetIndoor.ModelID)
                        {
                            // Only the ID is matched here; whether the matching unit is a parent
                            // is not checked in this test.
                            isParent = true;
                        }
                    }
                }

                //⑤
                if (!isParent)
                {
                    //No[] エラー
                    throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1829, indoor.ParentID));
                }
                //ここで人数数える終わり

                //チェック
                switch ((GroupTypes)indoor.GroupType)
                {
                    // groupCount is 0 only for a parent with no children, so a non-parent
                    // Individual unit (count -1) also fails.
                    case GroupTypes.Individual:
                        if (groupCount != 0)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1826));
                        }
                        break;
                    case GroupTypes.Parent:
                        // For example, a parent with 3 children has groupCount 3 and passes, while
                        // one with 8 fails with M246. At least 1 and at most 7 children are
                        // allowed.
                        if (groupCount < 1)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1826));
                        }
                        if (groupCount > 7)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M246));
                        }
                        break;
                    case GroupTypes.Child:
                        // Children never count up, because counting happens only when the outer
                        // unit is a parent. A child therefore passes only when it is not itself a
                        // parent.
                        if (groupCount > -1)
                        {
                            throw new ImportExcelException(startRow + indoor.No, GetMessage(MessageID.M1826));
                        }
                        break;
                }
            }

            // The floor-name limit is checked only after every per-unit check has passed.
            int maxZoneCount = FloorMaxNames;
            if (setting.ZoneNameSetting.FloorNames.Count > maxZoneCount)
            {
                throw new ApplicationException(GetMessage(MessageID.M1827, GetMessage(MessageID.M1815)));
            }
        }
        #endregion

        #endregion
    }
}
