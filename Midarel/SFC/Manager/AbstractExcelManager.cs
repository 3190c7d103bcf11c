namespace Midarel.SFC.Manager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using Midarel.Entity;
    using Midarel.SFC.Controllers;
    using Midarel.SFC.Entity;
    using Midarel.SFC.Extensions;
    using Midarel.SFC.Utilities;

    /// <summary>
    /// Excel ファイルの抽象基底処理を提供します。
    /// </summary>
    public abstract class
        AbstractExcelManager
    {
        #region Constents

        // 設定用シート名
        private const String SettingSheet = "Setting";

        /// <summary>
        /// Excel Book のシートフォーマット名
        /// </summary>
        protected const String SheetFormatName = "ImportExcel";

        /// <summary>
        /// システム種別情報を格納する列
        /// </summary>
        private const int SystemTypeRow = 0;

        /// <summary>
        /// システム種別情報を格納する行
        /// </summary>
        private const int SystemTypeColumn = 0;


        /// <summary>
        /// Excel ファイルインポート時の併歩数
        /// </summary>
        private const int CommonProcessCount = 3;

        /// <summary>
        /// システム機器のライン最小アドレス
        /// </summary>
        protected const int LineAddressMinimum = 0;
        /// <summary>
        /// システム機器のライン最大アドレス
        /// </summary>
        protected const int LineAddressMaximum = 32;

        /// <summary>
        /// トーすタルシステムの1インターフェース内 最小アドレス
        /// </summary>
        protected const int MultiLineAddressMinimum = 1;
        /// <summary>
        /// トーすタルシステムの1インターフェース内 最大アドレス
        /// </summary>
        protected const int MultiLineAddressMaximum = 28;

        /// <summary>
        /// カスタムマルチの1インターフェース内 最小アドレス
        /// </summary>
        protected const int CustomLineAddressMinimum = 1;
        /// <summary>
        /// カスタムマルチの1インターフェース内 最大アドレス
        /// </summary>
        protected const int CustomLineAddressMaximum = 30;

        /// <summary>
        /// カスタムマルチの1インターフェース内 その他機器 最小アドレス
        /// </summary>
        protected const int OtherLineAddressMinimum = 31;
        /// <summary>
        /// カスタムマルチの1インターフェース内 その他機器 最大アドレス
        /// </summary>
        protected const int OtherLineAddressMaximum = 31;

        #endregion

        #region Fields

        /// <summary>
        /// 実行メッセージ管理情報を格納
        /// </summary>
        private VALRIVIA.Framework.UI.Forms.Control.MessageManager _messageManager = null;

        /// <summary>
        /// 現在 ファイルへインポートアクション中の設定を格納
        /// </summary>
        protected Settings _settings = null;

        #endregion

        #region Interface CallBacks

        /// <summary>
        /// Excel インポート処理の状態変更通知イベントハンドラ。
        /// </summary>
        private VALRIVIA.Framework.UI.Forms.Control.ProcessStateChangedEventHandler _processStateChanged = null;

        /// <summary>
        /// Excel インポート処理の進捗状況変更通知イベントハンドラ。
        /// </summary>
        private VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventHandler _progressChanged = null;

        #endregion

        /// <summary>
        /// Excel インポート処理の通過ステップ数
        /// </summary>
        private Int32 _passProcess = 0;

        #region Property

        /// <summary>
        /// システム定義情報
        /// </summary>
        protected SystemModelDefault SystemDefault
        {
            // Assigned once in the constructor; the null initializer only applies until then.
            // MaxRow, MaxLineIndoor, MaxLineOutdoor and the zone-name limits are all computed from
            // this value through ConstUtility on each read.
            get;
        } = null;

        /// <summary>
        /// テンプレート定義情報
        /// </summary>
        protected TemplateCollection TemplateCollection
        {
            // Loaded in the constructor from the template path the system definition gives, and
            // not reloaded afterwards.
            get;
        } = null;

        /// <summary>
        /// 連動定義情報
        /// </summary>
        protected Parameter Parameter
        {
            // This object is shared with the caller. SetColumnOutdoorCombinatedModel and
            // SetColumnIndoorModelName switch its UseCapacityEquipments flag off during a legacy
            // retry and set it back to true in a finally block.
            get;
        } = null;

        /// <summary>
        /// 選択中のJCM機器情報一式
        /// </summary>
        protected EquipmentSeriesTerritory EquipmentSeries
        {
            // May be null. SetOutdoorSetting and SetIndoorSetting skip the series lookup when it
            // is, and go straight to scanning Parameter.EquipmentEntity by name.
            get;
        } = null;

        /// <summary>
        /// 最大室内機器接続台数
        /// </summary>
        protected Int32 MaxRow => ConstUtility.GetMaxIndoor(this.SystemDefault);

        /// <summary>
        /// 同一ラインアドレスの最大室内機台数
        /// </summary>
        protected Int32 MaxLineIndoor => ConstUtility.GetIndoorMaxSameLine(this.SystemDefault);
        /// <summary>
        /// 同一ラインアドレスの最大室外機台数
        /// </summary>
        protected Int32 MaxLineOutdoor => ConstUtility.GetOutdoorMaxSameLine(this.SystemDefault);

        /// <summary>
        /// ON/OFF制御向けのDIO入力最大数
        /// </summary>
        protected Int32 MaxDioChannelInput => ConstUtility.GetMaxDioChannelInput();

        /// <summary>
        /// フロア名称最大数
        /// </summary>
        protected Int32 FloorMaxNames => ConstUtility.GetMaxZoneName(this.SystemDefault, ZoneNameItems.Floor);

        /// <summary>
        /// 管轄区分名称最大数
        /// </summary>
        protected Int32 TenantMaxNames => ConstUtility.GetMaxZoneName(this.SystemDefault, ZoneNameItems.Tenant);

        /// <summary>
        /// エリア名称最大数
        /// </summary>
        protected Int32 AreaMaxNames => ConstUtility.GetMaxZoneName(this.SystemDefault, ZoneNameItems.Area);

        #endregion

        #region IControllStateChanger properties

        /// <summary>
        /// Excelマネージャが保持する設定情報を取得します。
        /// </summary>
        public Settings GetSettings => _settings;

        /// <summary>
        /// Invokeに使用するインターフェイスを取得または設定します。
        /// </summary>
        public ISynchronizeInvoke SynchronizingObject
        {
            // When set, both events are posted with BeginInvoke to this object's thread and the
            // raising code does not wait. When null, handlers run on the raising thread, which is
            // a thread-pool thread for BeginExportTemplate.
            get;
            set;
        }

        /// <summary>
        /// 最後に発生した例外を取得します。
        /// </summary>
        public Exception InnerException
        {
            // Overwritten on every state notification. The message-only overloads store a new
            // Exception wrapping the message, so after a Completed notification this holds a
            // non-null exception with an empty message.
            get;
            private set;
        }
        #endregion
        #region IControllStateChanger events

        /// <summary>
        /// Excel インポート処理の状態が変更された時に発生します。
        /// </summary>
        public event VALRIVIA.Framework.UI.Forms.Control.ProcessStateChangedEventHandler ProcessStateChanged
        {
            // Handlers are combined into the private delegate field;
            // OnProcessStateChange(ProcessStateChangedEventArgs) is the single place that raises
            // them.
            add { this._processStateChanged += value; }
            remove { this._processStateChanged -= value; }
        }

        /// <summary>
        /// Excel インポート処理の進捗状況が変更された時に発生します。
        /// </summary>
        public event VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventHandler ProgressChanged
        {
            // Raised only from OnProgressChange(ProgressChangedEventArgs), which SetProgress
            // reaches with the current step counter.
            add { this._progressChanged += value; }
            remove { this._progressChanged -= value; }
        }
        #endregion

        /// <summary>
        /// Outdoor lookups cached by CombinatedModel text for the life of this instance, so a model
        /// seen on one row, or in an earlier import through the same instance, is not searched
        /// again. Entries are the search objects built in SetOutdoorSetting, not the caller's
        /// OutdoorSetting, and only lookups made with canAddCache true are stored.
        /// </summary>
        private Dictionary<String, OutdoorSetting> _outdoorHistroy = new Dictionary<String, OutdoorSetting>();
        /// <summary>
        /// Indoor lookups cached by the model name as typed in the cell. The stored entry carries
        /// the catalogue name and the outdoor unit number, and a cache hit copies both back to the
        /// caller.
        /// </summary>
        private Dictionary<String, IndoorSetting> _indoorHistroy = new Dictionary<String, IndoorSetting>();

        #region Constructor

        /// <summary>
        /// デフォルト化されていないExcelマネージャを初期化します。
        /// </summary>
        /// <param name="messageManager">メッセージマネージャとなるオブジェクト</param>
        /// <param name="systemDefault">利用するシステム情報となるオブジェクト</param>
        /// <param name="parameter">利用する識別子情報となるオブジェクト</param>
        public
            AbstractExcelManager(VALRIVIA.Framework.UI.Forms.Control.MessageManager messageManager,
                SystemModelDefault systemDefault, Parameter parameter)
        {
            // systemDefault and parameter are dereferenced here, so neither may be null. The
            // template collection and the equipment series territory are loaded once, in this
            // order, and kept for the instance.
            this._messageManager = messageManager;
            this.SystemDefault = systemDefault;
            this.TemplateCollection = new Midarel.Manager.TemplateManager().Load(systemDefault.GetTemplateFullPath());
            this.Parameter = parameter;
            // Reads the full series list and keeps only the territory for
            // parameter.EquipmentEntity; EquipmentSeries is whatever GetTerritory returns.
            var models = new EquipmentSeriesManager().Read();
            this.EquipmentSeries = models.GetTerritory(parameter.EquipmentEntity);
        }

        #endregion

        #region Import Properties

        /// <summary>
        /// Excel ファイルにエクスポートを開始します。
        /// </summary>
        /// <param name="savePath">保存先のブック名</param>
        public void BeginExportTemplate(String savePath)
        {
            // 非同期呼び出しでExcelファイルにエクスポート処理を行い、終了と失敗を処理状態で通知する。
            Task.Run(() =>
            {
                // Runs on a thread-pool thread and the task is not returned, so the caller learns
                // the outcome only through ProcessStateChanged. It gets Completed after a
                // successful save, or Error with the exception otherwise, which also lands in
                // InnerException.
                try
                {
                    this.ExportTemplate(savePath);
                    this.OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState.Completed);
                }
                catch (Exception ex)
                {
                    this.OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState.Error, ex);
                }
            });
        }

        /// <summary>
        /// Excel ファイルを非同期でインポートを開始します。
        /// </summary>
        /// <param name="openPath">インポートファイルのブック名</param>
        public void BeginImportTemplate(String openPath)
        {
            // 非同期呼び出しでExcelファイルにインポート処理を行う。
            Task.Run(() =>
            {
                // No try/catch here. Reporting completion or failure is left to the ImportTemplate
                // override, and an exception that escapes it stays in the discarded task.
                this.ImportTemplate(openPath);
            });
        }

        /// <summary>
        /// Excel ファイルを同期的にインポートを開始します。
        /// </summary>
        /// <param name="openPath">インポートファイルのブック名</param>
        public abstract void ImportTemplate(String openPath);

        /// <summary>
        /// Excel ファイルを同期的にエクスポートを開始します。
        /// </summary>
        /// <param name="savePath">保存先のブック名</param>
        public void ExportTemplate(String savePath)
        {
            // The using block disposes the controller even when loading, deleting or saving
            // throws; the exception then reaches BeginExportTemplate's catch.
            using (IExcelController excel = ExcelControllerFactory.GetController())
            {
                excel.Load(this.SystemDefault.GetAddressFullPath(), false);

                // Sheet names are collected first and deleted after the loop, because deleting
                // inside the index loop would shift the remaining indexes and skip sheets.
                var deleteSheets = new List<String>();
                for (Int32 i = 0; i <= excel.MaxSheets - 1; i++)
                {
                    excel.Sheet = i;

                    // Every sheet whose name differs from AddressSheetName is removed, so the
                    // saved workbook holds the address sheet plus the Setting sheet added below.
                    if (excel.Sheet.ToString() != this.SystemDefault.AddressSheetName)
                    {
                        deleteSheets.Add(excel.Sheet.ToString());
                    }
                }

                foreach (string deleteSheet in deleteSheets)
                {
                    excel.DeleteSheet(deleteSheet);
                }

                // 設定シートの追加
                excel.AddSheet(SettingSheet, true);
                // Writes SystemType.ToString() into the first cell of the new Setting sheet;
                // SystemTypeRow and SystemTypeColumn are both 0.
                excel.SetValue(SystemTypeRow, SystemTypeColumn, this.SystemDefault.SystemType.ToString());

                // Saves to savePath, not to the path loaded from GetAddressFullPath.
                excel.Save(savePath);
            }
        }

        /// <summary>
        /// Returns three, the number of common steps. Overrides can return a larger total that
        /// includes their own steps.
        /// </summary>
        public virtual Int32 GetMaxProcess()
        {
            return CommonProcessCount;
        }

        /// <summary>
        /// 引数で指定されたメッセージ番号で定義されているメッセージを取得します。
        /// </summary>
        /// <param name="no">メッセージ番号</param>
        /// <returns>メッセージ番号に該当する文字列(今のところメッセージフォーマットの文字列以外は無し)</returns>
        protected String GetMessage(Int32 no)
        {
            // Looks the number up in the message manager given to the constructor. The MessageID
            // overloads convert the enum to its numeric value and end here, so MessageID members
            // and the plain numbers returned by CheckInputString share one table.
            return this._messageManager.GetMessage(no);
        }

        protected String GetMessage(Int32 no, params Object[] array)
        {
            return this._messageManager.GetMessage(no, array);
        }

        protected String GetMessage(MessageID messageId)
        {
            return GetMessage(Convert.ToInt32(messageId));
        }

        protected String GetMessage(MessageID messageId, params Object[] array)
        {
            return GetMessage(Convert.ToInt32(messageId), array);
        }

        protected void CheckSheetSetting(IExcelController excel)
        {
            // Fails with M1801 in three cases: the address sheet is missing, its first cell is
            // empty, or that cell names neither accepted system code.
            if (!excel.ExistsSheet(this.SystemDefault.AddressSheetName))
            {
                throw new ApplicationException(GetMessage(MessageID.M1801));
            }

            // Leaves the address sheet selected, so reads after this call go to that sheet.
            excel.Sheet = this.SystemDefault.AddressSheetName;

            var sheetSystem = excel.GetValue(SystemTypeRow, SystemTypeColumn);

            // システム情報が書かれていなかったらエラー！
            if (sheetSystem == null)
            {
                throw new ApplicationException(GetMessage(MessageID.M1801));
            }

            //機種のインポートで封殺していたが、今回からフィルターに引っかかったら落とすことにした。

            var checkTokens = sheetSystem.ToString().Split(',');
            //無指定で許された機器の場合、どちらの場合も見つからなかったらエラー
            if (!checkTokens.HasKeyword($"{Convert.ToInt32(this.SystemDefault.SystemType)}")
                && !checkTokens.HasKeyword($"{SettingUtility.GetSystemServerType(this.SystemDefault.SystemType, this.SystemDefault.ServerType)}"))
            {
                // Reached when no comma-separated token of the cell matches the numeric SystemType
                // or the code from GetSystemServerType. Example: a cell reading 5,17 is accepted
                // when SystemType converts to 5 or the server-type code is 17.
                throw new ApplicationException(GetMessage(MessageID.M1801));
            }
        }

        protected void GetCheckHeader(IExcelController excel, Settings setting, TemplateEntity template)
        {
            // Reports the header message without advancing the step counter. The SetProgress()
            // call at the end advances it by one, so the whole header check counts as a single
            // step.
            SetProgress(GetMessage(MessageID.M107));
            //ヘッダーの行数は可変。ひどい。
            var headerRow = Convert.ToInt32(template.GetTemplateValue(FormatAreas.Header, "-1"));

            // The header row number comes from the template's Header value, defaulting to -1;
            // Convert.ToInt32 throws FormatException if that value is not numeric. Only Header
            // items with a Column are read, each from that column on the header row.
            foreach (var format in template.Items.Where(e => e.Area == FormatAreas.Header && e.Column.IsNotEmpty()))
            {
                var column = Convert.ToInt32(format.Column);

                //ヘッダーハンドラ
                var value = this.FixWithoutNewLineCode(excel.GetValue(column, headerRow));
                var key = format.Value;
                var subTokens = (String[])null;
                // Keys are a single word or word,qualifier, e.g. system,buildingname, and
                // subTokens stays null for single-word keys. Using > 0 means a comma in the first
                // position does not split the key.
                if (key.IndexOf(",") > 0)
                {
                    //Systemに第２引数
                    subTokens = key.Split(',');
                    key = subTokens[0];
                }

                if (key.IsKeyword("system"))
                {
                    // システム名
                    if (subTokens.HasKeyword("buildingname", 1))
                    {
                        var checkValue = value;
                        // CheckInputString returns 0 or a message number. A non-zero result
                        // becomes the exception text, with the building-name label M1803 as its
                        // argument.
                        var chechRet = this.CheckInputString(checkValue, format);
                        if (chechRet > 0)
                        {
                            throw new ApplicationException(GetMessage(chechRet, GetMessage(MessageID.M1803)));
                        }

                        // The same validated text becomes both the building name and the root zone
                        // name.
                        setting.SystemSetting.BuildingName = checkValue;
                        setting.ZoneSetting.Name = checkValue;
                    }
                    else if (subTokens.HasKeyword("controllerno", 1))
                    {
                        if (!int.TryParse(value, out var intNo))
                        {
                            throw new ApplicationException(GetMessage(MessageID.M1805, GetMessage(MessageID.M1836)));
                        }

                        // Casting an int to an enum never fails, so the range check below is what
                        // rejects a number outside No1..No5.
                        var noValue = (ControllerNoTypes)intNo;
                        if (noValue < ControllerNoTypes.No1 || noValue > ControllerNoTypes.No5)
                        {
                            throw new ApplicationException(GetMessage(MessageID.M1805, GetMessage(MessageID.M1836)));
                        }

                        setting.SystemSetting.ControllerNo = noValue;
                    }
                }
                else if (key.IsKeyword("ipaddress"))
                {
                    // IPアドレス
                    var checkValue = value;
                    // The pattern is not anchored and only requires a dotted quad somewhere, while
                    // IPAddress.TryParse must accept the whole text. Both are needed because
                    // TryParse alone accepts a bare 10 as an address, which the pattern rejects.
                    var regex = new Regex(@"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");
                    if (!regex.IsMatch(checkValue) || !IPAddress.TryParse(checkValue, out var _))
                    {
                        throw new ApplicationException(GetMessage(MessageID.M1804));
                    }

                    // A valid address whose qualifier is neither compliant nor bacnet is checked
                    // but stored nowhere.
                    if (subTokens.HasKeyword("compliant", 1))
                    {
                        setting.CompliantSetting.IPAddress = checkValue;
                    }
                    else if (subTokens.HasKeyword("bacnet", 1))
                    {
                        setting.BACnetServerSetting.IPAddress = checkValue;
                    }
                }

            }
            SetProgress();
        }

        protected Boolean CheckCentralAddressColumn(IExcelController excel, TemplateEntity template,
            Int32 startRow, Int32 maxRow, Int32 startColumn, Int32 maxColumn)
        {
            //センアド有無のチェック
            var centralAddressColumnNo = -1;
            // Searches the Indoor template items for the one whose value is centraladdress, trying
            // column keys 0 to maxColumn-1. Its Column text gives the offset from startColumn.
            for (Int32 columnNo = 0; columnNo <= maxColumn - 1; columnNo++)
            {
                //テンプレート側にセンアドの項目があったら
                var templater = template.GetTemplate(FormatAreas.Indoor, columnNo.ToString());
                if (templater != null && templater.Value.IsKeyword("centraladdress"))
                {
                    Int32.TryParse(templater.Column, out centralAddressColumnNo);
                    break;
                }
            }

            if (centralAddressColumnNo < 0)
            {
                //定義がないのは対応しない！
                return false;
            }

            // Scans rows startRow to startRow + maxRow - 1; e.g. startRow 5 and maxRow 3 read rows
            // 5, 6 and 7. The first cell that still has text after control characters are stripped
            // returns true.
            for (Int32 rowNo = startRow; rowNo <= startRow + maxRow - 1; rowNo++)
            {
                var cellValue = excel.GetValue(startColumn + centralAddressColumnNo, rowNo);
                if (cellValue != null && this.FixWithoutNewLineCode(cellValue).IsNotEmpty())
                {
                    return true;
                }
            }

            // Returns false when every scanned cell is blank, as it does above when the template
            // has no centraladdress item.
            return false;
        }

        protected Boolean CheckInterfaceAddress(String address)
        {
            // Anchored, so the whole value must be digits, a hyphen and digits. 3-2 matches, while
            // 3-, -2, 3-2-1 or a value with spaces do not. SetColumnDigitalIO relies on this
            // before splitting on the hyphen.
            var regex = new Regex(@"^(\d+)-(\d+)$");
            return regex.Match(address).Success;
        }

        /// <summary>
        /// 入力文字列のフォーマット（※indexが0が長さ 1が文字種問わず）をチェックします
        /// </summary>
        /// <param name="checkName"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        protected Int32 CheckInputString(String checkName, FormatEntity format)
        {
            // The limit in SubValue[0] counts UTF-8 bytes, not characters: a limit of 20 rejects
            // ten characters of three bytes each (30 bytes) with 1802. With no SubValue there is
            // no length check. Checks run in order (length, excluded characters, blank), and the
            // first failure's number is returned; 0 means the text passed. Callers pass the output
            // of FixWithoutNewLineCode.
            var outputLength = System.Text.Encoding.UTF8.GetByteCount(checkName);
            if (format.SubValue.Any() && outputLength > Convert.ToInt32(format.SubValue[0]))
            {
                return 1802;
            }

            if (StringUtility.HasExclusionCharacter(this.SystemDefault.ExclusionString, checkName, this.SystemDefault.SystemType))
            {
                return 208;
            }

            // Blank text is tested last, so a whitespace-only value longer than the limit reports
            // 1802 rather than 238.
            if (String.IsNullOrWhiteSpace(checkName))
            {
                return 238;
            }
            return 0;
        }

        /// <summary>
        /// 改行コードを取り除いた文字列を取得します。
        /// </summary>
        /// <param name="cellValue">改行コードを除去する文字列</param>
        /// <returns>除去後の文字列</returns>
        protected String FixWithoutNewLineCode(Object cellValue)
        {
            // A null cell becomes an empty string, so the string overload always receives a value.
            return this.FixWithoutNewLineCode(Convert.ToString(cellValue) ?? String.Empty);
        }

        /// <summary>
        /// 改行コードを取り除いた文字列を取得します。
        /// </summary>
        /// <param name="checkValue">改行コードを除去する文字列</param>
        /// <returns>除去後の文字列</returns>
        protected String FixWithoutNewLineCode(String checkValue)
        {
            // Removes every character from U+0000 to U+001F, which covers line feed, carriage
            // return and tab. For example, Floor\r\n1 becomes Floor1 and A\tB becomes AB.
            checkValue = checkValue.Replace("\n", "");
            for (var i = 0x0000; i <= 0x001F; i++)
            {
                var nonChar = char.ConvertFromUtf32(i);
                if (checkValue.Contains(nonChar))
                {
                    checkValue = checkValue.Replace(nonChar, "");
                }
            }
            return checkValue;
        }

        /// <summary>
        /// 入力値を元に設定値にセットします
        /// </summary>
        /// <param name="outdoor">室外機設定</param>
        /// <param name="canAddCache">処理ヒットのを格納できる場合はtrue、そうでない場合はfalse</param>
        /// <returns></returns>
        protected Boolean SetOutdoorSetting(OutdoorSetting outdoor, Boolean canAddCache = true)
        {
            // Every import passes its outdoor unit through here. Like one made in the editor's
            // grid, it is a base unit (ModelNo 1), which the parent-only outputs take.
            outdoor.ModelNo = 1;
            // Lookups work on this separate object holding only CombinatedModel. The object placed
            // in the cache is therefore not the caller's outdoor, and later edits to outdoor do
            // not change cached entries.
            var searchOutdoor = new OutdoorSetting()
            {
                CombinatedModel = outdoor.CombinatedModel
            };

            var dirty = false;
            if (this._outdoorHistroy.ContainsKey(searchOutdoor.CombinatedModel))
            {
                // A cache hit copies the four resolved fields and reports success without
                // consulting the catalogue or the current UseCapacityEquipments value.
                var hitOutdoor = this._outdoorHistroy[searchOutdoor.CombinatedModel];

                outdoor.ModelName = hitOutdoor.ModelName;
                outdoor.CapacityNo = hitOutdoor.CapacityNo;
                outdoor.UnitType = hitOutdoor.UnitType;
                outdoor.LantaliaLinkDecisionType = hitOutdoor.LantaliaLinkDecisionType;
                dirty = true;
            }
            else
            {
                if (this.EquipmentSeries != null)
                {
                    // Takes the first outdoor series that meets two conditions: its type is
                    // Outdoor, Either or listed in ConnectableOutdoorUnit, and its SeriesList has
                    // an item listing this model. That item's SeriesName is then looked up as a
                    // capacity name under the catalogue model whose No equals the series type.
                    var match = this.EquipmentSeries.Outdoors
                        .Where(series => series.Type == UnitTypes.Outdoor || series.Type == UnitTypes.Either || this.SystemDefault.ConnectableOutdoorUnit.Contains(series.Type))
                        .Select(series =>
                        {
                            var item = series.SeriesList.FirstOrDefault(x => x.Models.Any(m => m.IsKeyword(searchOutdoor.CombinatedModel)));
                            return new { series, item };
                        })
                        .Where(x => x.item != null)
                        .FirstOrDefault();

                    // With no series match, match is null and No compared with a null Int32? is
                    // false for every model. Capacity then ends up null, so control falls through
                    // to the name scan below.
                    var hitOutdoorModel = Parameter.EquipmentEntity.Outdoor.FirstOrDefault(x => x.No == (Int32?)match?.series.Type);
                    var capacity = hitOutdoorModel?.Capacity.FirstOrDefault(x => x.Name.IsKeyword(match?.item.SeriesName));
                    if (capacity != null)
                    {
                        searchOutdoor.CapacityNo = capacity.No;
                        searchOutdoor.UnitType = capacity.UnitType;
                        searchOutdoor.ModelName = capacity.Name;
                        searchOutdoor.LantaliaLinkDecisionType = capacity.LantaliaLinkDecisionType;

                        if (canAddCache)
                        {
                            // Keyed by outdoor.CombinatedModel, the same text as searchOutdoor's,
                            // which ContainsKey rejected above, so Add does not meet a duplicate
                            // key.
                            this._outdoorHistroy.Add(outdoor.CombinatedModel, searchOutdoor);
                        }
                        outdoor.ModelName = searchOutdoor.ModelName;
                        outdoor.CapacityNo = searchOutdoor.CapacityNo;
                        outdoor.UnitType = searchOutdoor.UnitType;
                        outdoor.LantaliaLinkDecisionType = searchOutdoor.LantaliaLinkDecisionType;
                        dirty = true;
                    }
                }
                // A series match ends the method here with true; the catalogue scan below runs
                // only when it found nothing.
                if (dirty)
                {
                    return dirty;
                }

                //fallBack Path
                foreach (OutdoorModel model in Parameter.EquipmentEntity.Outdoor)
                {
                    foreach (OutdoorCapacity capacity in model.Capacity)
                    {
                        if (capacity.Name.Equals(searchOutdoor.CombinatedModel, StringComparison.Ordinal))
                        {
                            searchOutdoor.CapacityNo = capacity.No;
                            searchOutdoor.UnitType = capacity.UnitType;

                            // The display name is the first CombinedModel entry when it exists and
                            // is not blank, otherwise the capacity name; e.g. a capacity named A
                            // with CombinedModel [A+B] yields A+B.
                            searchOutdoor.ModelName = //TotalSystemに接続可能==Multi接続可能
                                capacity.CombinedModel.Any() && !String.IsNullOrWhiteSpace(capacity.CombinedModel[0])
                                    ? capacity.CombinedModel[0]
                                    : capacity.Name;
                            searchOutdoor.LantaliaLinkDecisionType = capacity.LantaliaLinkDecisionType;

                            // そもそも全熱交換器（特に10馬力以上）は繋げられないので対応しない
                            if (!this.Parameter.UseCapacityEquipments &&
                                searchOutdoor.IsMulti && !this.SystemDefault.ConnectableOutdoorUnit.Contains(capacity.UnitType)
                            )
                            {
                                return false;
                            }


                            if (canAddCache)
                            {
                                this._outdoorHistroy.Add(searchOutdoor.CombinatedModel, searchOutdoor);
                            }
                            outdoor.ModelName = searchOutdoor.ModelName;
                            outdoor.CapacityNo = searchOutdoor.CapacityNo;
                            outdoor.UnitType = searchOutdoor.UnitType;
                            outdoor.LantaliaLinkDecisionType = searchOutdoor.LantaliaLinkDecisionType;
                            dirty = true;
                            break;
                        }
                    }

                    if (dirty)
                    {
                        break;
                    }
                }
            }
            // False when neither the cache, the series lookup nor the name scan found the model;
            // in that case only ModelNo has been changed on outdoor.
            return dirty;
        }

        /// <summary>
        /// 入力値を元に設定値にセットします
        /// </summary>
        /// <param name="indoor">室内機設定</param>
        /// <param name="outdoorUnitNo">室外機番号</param>
        /// <param name="canAddCache">処理ヒットのを格納できる場合はtrue、そうでない場合はfalse</param>
        /// <param name="isExtendSearch">接続対象機種も加味した拡張検索をする場合はtrue、そうでない場合はfalse</param>
        /// <returns></returns>
        protected Boolean SetIndoorSetting(IndoorSetting indoor, ref Int32 outdoorUnitNo, Boolean canAddCache = true, Boolean isExtendSearch = false)
        {
            // As with outdoor units, the search object keeps results apart from the caller's
            // indoor until they are copied.
            var searchIndoor = new IndoorSetting()
            {
                ModelName = indoor.ModelName
            };

            var dirty = false;
            // A cache hit also returns the outdoor unit number stored with the entry, and replaces
            // the typed ModelName with the catalogue name.
            if (this._indoorHistroy.ContainsKey(searchIndoor.ModelName))
            {
                var hitModel = this._indoorHistroy[searchIndoor.ModelName];

                indoor.ModelType = hitModel.ModelType;
                indoor.CapacityNo = hitModel.CapacityNo;
                indoor.UnitType = hitModel.UnitType;
                indoor.LantaliaLinkDecisionType = hitModel.LantaliaLinkDecisionType;
                indoor.ModelName = hitModel.ModelName;
                outdoorUnitNo = hitModel.OutdoorUnitNo;
                dirty = true;
            }
            else
            {
                if (this.EquipmentSeries != null)
                {
                    // Only indoor series whose number AllowConnectIndoorType accepts are searched.
                    // The first series with an item listing the typed name wins, and its
                    // SeriesName picks the capacity under the catalogue model with the same No.
                    var match = this.EquipmentSeries.Indoors
                        .Where(series => this.SystemDefault.AllowConnectIndoorType(series.No))
                        .Select(series =>
                        {
                            var item = series.SeriesList.FirstOrDefault(x => x.Models.Any(m => m.IsKeyword(searchIndoor.ModelName)));
                            return new { series, item };
                        })
                        .Where(x => x.item != null)
                        .FirstOrDefault();

                    var hitIndoorModel = Parameter.EquipmentEntity.Indoor.FirstOrDefault(x => x.No == match?.series.No);
                    var capacity = hitIndoorModel?.Capacity.FirstOrDefault(x => x.Name.IsKeyword(match?.item.SeriesName));
                    if (capacity != null)
                    {
                        searchIndoor.ModelType = (ModelTypes)match.series.No;
                        searchIndoor.CapacityNo = capacity.No;
                        searchIndoor.OutdoorUnitNo = capacity.OutdoorNo;
                        // Picks the first non-zero UnitTypes value, in the ascending order
                        // Enum.GetValues returns, all of whose bits are set in capacity.UnitType.
                        // Example: if the flags with values 2 and 8 are set, 2 is chosen. If none
                        // is set, the default 0 is used.
                        searchIndoor.UnitType = System.Enum.GetValues(typeof(UnitTypes)).OfType<UnitTypes>().Where(x => x != 0).FirstOrDefault(x => capacity.UnitType.HasFlag(x));
                        searchIndoor.LantaliaLinkDecisionType = capacity.LantaliaLinkDecisionType;
                        searchIndoor.ModelName = capacity.Name;

                        if (canAddCache)
                        {
                            // Cached under indoor.ModelName before the next line overwrites it
                            // with the catalogue name, so later rows typing the same text hit the
                            // cache.
                            this._indoorHistroy.Add(indoor.ModelName, searchIndoor);
                        }
                        indoor.ModelName = capacity.Name;
                        indoor.ModelType = searchIndoor.ModelType;
                        indoor.CapacityNo = searchIndoor.CapacityNo;
                        indoor.UnitType = searchIndoor.UnitType;
                        indoor.LantaliaLinkDecisionType = searchIndoor.LantaliaLinkDecisionType;
                        outdoorUnitNo = searchIndoor.OutdoorUnitNo;
                        dirty = true;
                    }
                }

                if (dirty)
                {
                    return dirty;
                }

                //旧接続仕様-----
                foreach (IndoorModel model in Parameter.EquipmentEntity.Indoor)
                {
                    foreach (IndoorCapacity capacity in model.Capacity)
                    {
                        if (capacity.Name.Equals(searchIndoor.ModelName, StringComparison.Ordinal))
                        {
                            // The unit type is the first enum value other than Indoor whose flag
                            // capacity.UnitType has; its fields are copied and the loop stops
                            // there.
                            foreach (UnitTypes named in Enum.GetValues(typeof(UnitTypes)))
                            {
                                // 室内機で外機型番が有効なら
                                if (named != UnitTypes.Indoor && capacity.UnitType.HasFlag(named))
                                {
                                    // 空調機器を従えられる機種しか対応しない（寒い地方の地域性・のこだわり）
                                    if (!this.Parameter.UseCapacityEquipments || capacity.UnitType.HasFlag(UnitTypes.General))
                                    {
                                        if (!isExtendSearch && !this.SystemDefault.AllowConnectIndoorType(model.No))
                                        {
                                            break;//接続はできるよっていう室内機種類じゃない時は諦める（他の室外機もあたってくるんで）
                                        }
                                    }

                                    searchIndoor.ModelType = (ModelTypes)model.No;
                                    searchIndoor.CapacityNo = capacity.No;
                                    searchIndoor.UnitType = named;
                                    searchIndoor.OutdoorUnitNo = capacity.OutdoorNo;
                                    searchIndoor.LantaliaLinkDecisionType = capacity.LantaliaLinkDecisionType;

                                    if (canAddCache)
                                    {
                                        // The key equals the typed name here, since the catalogue
                                        // name matched it exactly.
                                        this._indoorHistroy.Add(searchIndoor.ModelName, searchIndoor);
                                    }
                                    indoor.ModelType = searchIndoor.ModelType;
                                    indoor.CapacityNo = searchIndoor.CapacityNo;
                                    indoor.UnitType = searchIndoor.UnitType;
                                    indoor.LantaliaLinkDecisionType = searchIndoor.LantaliaLinkDecisionType;
                                    outdoorUnitNo = searchIndoor.OutdoorUnitNo;
                                    break;
                                }
                            }

                            dirty = true;
                            break;
                        }
                    }

                    if (dirty)
                    {
                        break;
                    }
                }
                //旧接続仕様-----
            }

            return dirty;
        }

        /// <summary>
        /// 指定値を指定タイプに変換します。
        /// </summary>
        /// <param name="parameter">変換する値</param>
        /// <param name="type">変換するタイプを示す文字列(integer,double,datetime,string)</param>
        /// <returns>指定文字列をtype引数で示すタイプに変換した値</returns>
        protected Object ConvertValue(String parameter, String type)
        {
            String condition = String.Empty;
            // Splits a type spec such as integer,hex into type integer and condition hex; without
            // a comma the condition is empty. Parts after the second are ignored.
            if (type.IndexOf(',') >= 0)
            {
                var strs = type.Split(',');
                type = strs[0];
                condition = strs[1];
            }
            return this.ConvertValue(parameter, type, condition);
        }

        /// <summary>
        /// 同一の進捗状況通知ステップ
        /// </summary>
        protected void SetProgress()
        {
            // Advances the step counter by one and reports it with an empty message.
            this.SetProgress(String.Empty, true);
        }

        /// <summary>
        /// 進捗状況通知ステップ、メッセージセットのみ
        /// </summary>
        /// <param name="message"></param>
        protected void SetProgress(String message)
        {
            // Reports the current step again with a new message, without advancing. Example: at
            // step 2, SetProgress(msg) reports 2 with msg, and a following SetProgress() reports
            // 3.
            this.SetProgress(message, false);
        }

        /// <summary>
        /// 進捗状況通知ステップ
        /// </summary>
        /// <param name="message">進捗状況メッセージ</param>
        /// <param name="countUp">通知ステップアップ＝true</param>
        protected void SetProgress(String message, Boolean countUp)
        {
            if (countUp)
            {
                this._passProcess++;
            }

            // The value handed on as the progress percentage is the raw step counter, not a
            // computed percentage.
            this.OnProgressChange(this._passProcess, message);
        }

        /// <summary>
        /// 進捗調整
        /// </summary>
        /// <param name="setCount"></param>
        /// <param name="message"></param>
        protected void SetProgress(Int32 setCount, String message = "")
        {
            // Sets the counter to an absolute step, which may move it backwards, and reports it.
            this._passProcess = setCount;
            this.OnProgressChange(this._passProcess, message);
        }

        /// <summary>
        /// 空行チェック
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="row"></param>
        /// <param name="startColumn"></param>
        /// <param name="maxColumn"></param>
        /// <returns></returns>
        protected Boolean IsEmptyRow(IExcelController excel, Int32 row, Int32 startColumn, Int32 maxColumn, ref Int32 lastDataRow)
        {
            // Checks columns startColumn + 1 through maxColumn; e.g. startColumn 1 and maxColumn
            // 10 check columns 2 to 10. Only string cells count as input. If maxColumn is below
            // startColumn, Enumerable.Range throws ArgumentOutOfRangeException. If they are equal,
            // no column is checked and the row is empty.
            if (Enumerable.Range(startColumn + 1, maxColumn - startColumn)
                .Any(c => excel.GetValue(c, row) is String val && this.FixWithoutNewLineCode(val).IsNotEmpty(true)))
            {
                // 入力値が存在した
                if (lastDataRow > 0)
                {
                    // 空行が途中に入っている
                    throw new ApplicationException(GetMessage(MessageID.M1842, lastDataRow + 1));
                }

                // 最後のデータ行ではない
                return false;
            }

            // lastDataRow uses 0 for no empty row seen yet. The first empty row is recorded, and
            // any later row with data then throws M1842 naming that row 1-based. Example: with row
            // index 12 empty and row 13 filled, the message gives 13.
            if (lastDataRow == 0)
            {
                lastDataRow = row;
            }
            // すべて空行だった
            return true;
        }

        /// <summary>
        /// Only null counts as missing; an empty or blank string passes here. Column and row are
        /// reported 1-based.
        /// </summary>
        protected void ValidateInputEmpty(Object cellValue, Int32 column, Int32 row)
        {
            // 未入力の場合は処理を中断
            if (cellValue == null)
            {
                throw new ApplicationException(GetMessage(MessageID.M214, column + 1, row + 1));
            }
        }

        /// <summary>
        /// 室内機の設定Noをセット
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="outdoor"></param>
        /// <param name="indoor"></param>
        /// <param name="cellValue"></param>
        /// <param name="setting"></param>
        protected void SetColumnSettingNo(Int32 row, Int32 column, OutdoorSetting outdoor, IndoorSetting indoor,
            Object cellValue, Settings setting)
        {
            ValidateInputEmpty(cellValue, column, row);

            // Convert.ToInt32 throws FormatException for non-numeric text instead of an
            // ImportExcelException, and rounds a double cell to even (2.5 gives 2). The number
            // must lie in 1..MaxRow and must not belong to an indoor unit already in the zone.
            Int32 no = Convert.ToInt32(cellValue);
            if (no < 1 || no > this.MaxRow
                       || setting.ZoneSetting.GetIndoorSetting(no) != null)
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1805), GetMessage(MessageID.M1806));
            }

            indoor.ModelNo = no;
            // ModelNo and ModelID both take the setting number; SetColumnIndoorModelNo may later
            // replace ModelNo with the per-line number.
            indoor.ModelID = no;

            indoor.DemandNo = setting.ZoneSetting.DemandNo;
            indoor.SubTotalZoneLevel = setting.ZoneSetting.SubTotalZoneLevel;
            indoor.TallyClassification = setting.ZoneSetting.TallyClassification;

            // Server is 1 for a BACnet setting and 0 otherwise. It is copied to the outdoor along
            // with the module address, so both sides are filed under the same server by the
            // interface and line checks that follow.
            indoor.Server = setting.IsBACnet() ? 1 : 0;
            if (this.SystemDefault.AllowNewSettingFileFormat)
            {
                // The module address is initialised only when AllowNewSettingFileFormat is on;
                // otherwise the outdoor receives whatever the indoor already holds.
                indoor.SetInitializeModuleAddress();
            }

            outdoor.Server = indoor.Server;
            outdoor.ModuleAddress = indoor.ModuleAddress;

            // The indoor joins the zone here, so per-interface counts taken later include it, and
            // IndoorUnitCount is recomputed from the whole list.
            setting.ZoneSetting.Add(indoor);
            setting.SystemSetting.IndoorUnitCount = setting.ZoneSetting.GetIndoorList().Count;
        }

        /// <summary>
        /// 入力形式のセット
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="cellValue"></param>
        /// <param name="inputPattern"></param>
        protected void SetInputPattern(Int32 row, Int32 column, Object cellValue,
            ref ImportInputPattern inputPattern)
        {
            ValidateInputEmpty(cellValue, column, row);

            String value = this.FixWithoutNewLineCode(cellValue);
            // Keywords are matched with IsKeyword, and any other text selects None instead of
            // failing.
            if (value.IsKeyword("VRF"))
            {
                inputPattern = ImportInputPattern.VRF;
            }
            else if (value.IsKeyword("LC"))
            {
                inputPattern = ImportInputPattern.LC;
            }
            else if (value.IsKeyword("OLD"))
            {
                inputPattern = ImportInputPattern.OLD;
            }
            else
            {
                inputPattern = ImportInputPattern.None;
            }
        }

        protected void SetModelFromCapacityRank(Int32 row, Int32 column, OutdoorSetting outdoor,
            IndoorSetting indoor, Object cellValue, ImportInputPattern inputPattern, String[] value)
        {
            // OLD input skips model resolution entirely, and LC skips only the outdoor model. Both
            // lookups here pass false, so no legacy retry with UseCapacityEquipments switched off
            // is attempted.
            if (inputPattern == ImportInputPattern.OLD)
            {
                return;
            }

            switch (value.GetIndexItem(1, (String)null).ToLowerInvariant())
            {
                case "outdoor":
                    if (inputPattern == ImportInputPattern.LC)
                    {
                        return;
                    }

                    this.SetColumnOutdoorCombinatedModel(row, column, outdoor, cellValue, false);
                    break;
                case "indoor":
                    this.SetColumnIndoorModelName(row, column, indoor, outdoor, cellValue, false);
                    break;
            }
        }

        protected void SetColumnOutdoorUnitName(Int32 row, Int32 column, OutdoorSetting outdoor, IndoorSetting indoor,
            Object cellValue, FormatEntity format, String[] value)
        {
            ValidateInputEmpty(cellValue, column, row);

            String checkValue = this.FixWithoutNewLineCode(cellValue);
            MessageID messageId = 0;
            // value[1] says which unit the name belongs to; for any other word nothing is stored
            // and messageId stays 0.
            switch (value[1].ToLowerInvariant())
            {
                case "outdoor":
                    messageId = MessageID.M1807;
                    outdoor.UnitName = checkValue;
                    break;
                case "indoor":
                    messageId = MessageID.M1814;
                    indoor.UnitName = checkValue;
                    break;
            }

            // The name is assigned before this check, so a rejected name is already on the object
            // when the exception leaves.
            Int32 chechRet = this.CheckInputString(checkValue, format);
            if (chechRet > 0)
            {
                throw new ImportExcelException(row + 1, GetMessage(chechRet), GetMessage(messageId));
            }
        }

        protected void SetColumnOutdoorCombinatedModel(Int32 row, Int32 column, OutdoorSetting outdoor,
            Object cellValue, Boolean canLegacySearch = true)
        {
            ValidateInputEmpty(cellValue, column, row);

            outdoor.CombinatedModel = this.FixWithoutNewLineCode(cellValue);


            // The first attempt uses the cache and the current flag, and success ends the method.
            if (this.SetOutdoorSetting(outdoor))
            {
                return;
            }

            if (canLegacySearch)
            {
                // Legacy retry: UseCapacityEquipments is switched off on the shared Parameter, the
                // lookup runs without caching, and a hit is converted by UpgradeOutdoorModel. The
                // finally block sets the flag back to true whether the retry succeeds, fails or
                // throws. Any exception inside is swallowed, and the method then ends with M1808.
                if (this.Parameter.UseCapacityEquipments)
                {
                    try
                    {
                        this.Parameter.UseCapacityEquipments = false;
                        if (this.SetOutdoorSetting(outdoor, false))
                        {
                            SettingUtility.UpgradeOutdoorModel(this.Parameter, outdoor);
                            return;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        this.Parameter.UseCapacityEquipments = true;
                    }
                }
            }

            throw new ImportExcelException(row + 1, GetMessage(MessageID.M1808), outdoor.CombinatedModel);
        }

        protected void SetColumnIndoorModelName(Int32 row, Int32 column, IndoorSetting indoor,
            OutdoorSetting outdoor, Object cellValue, Boolean canLegacySearch = true)
        {
            ValidateInputEmpty(cellValue, column, row);

            indoor.ModelName = this.FixWithoutNewLineCode(cellValue);

            var outdoorUnitNo = 0;
            // The first lookup may cache its result. The outdoor unit number it returns is used by
            // the custom and generic checks below.
            var isSuccess = this.SetIndoorSetting(indoor, ref outdoorUnitNo);
            if (!isSuccess && canLegacySearch)
            {
                if (this.Parameter.UseCapacityEquipments)
                {
                    try
                    {
                        this.Parameter.UseCapacityEquipments = false;
                        var dummyOutdoorUnitNo = 0;

                        // The retry uses isExtendSearch so that indoor types
                        // AllowConnectIndoorType refuses are still found, and it discards its own
                        // outdoor number; outdoorUnitNo comes from UpgradeIndoorModel instead. An
                        // exception sets isSuccess false, and the finally block restores the flag.
                        isSuccess = this.SetIndoorSetting(indoor, ref dummyOutdoorUnitNo, false, true);
                        if (isSuccess)
                        {
                            SettingUtility.UpgradeIndoorModel(this.Parameter, indoor, false, out outdoorUnitNo);
                        }
                    }
                    catch (Exception)
                    {
                        isSuccess = false;
                    }
                    finally
                    {
                        this.Parameter.UseCapacityEquipments = true;
                    }
                }
            }

            if (!isSuccess)
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1809, indoor.ModelName));
            }

            // A resolved unit that is itself an indoor-only type is rejected with M1832.
            if (indoor.UnitType == UnitTypes.Indoor || indoor.ModelType == ModelTypes.Indoor)
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1832, indoor.ModelName));
            }

            if (indoor.IsCustom)
            {
                // For custom units with capacity equipment on, the outdoor's capacity fields are
                // replaced with the catalogue entry for this indoor's unit type and outdoor
                // number, when one exists.
                if (Parameter.UseCapacityEquipments)
                {
                    var capaEntity = Parameter.EquipmentEntity.GetOutdoorCapacity(indoor.UnitType, outdoorUnitNo);
                    if (capaEntity != null)
                    {
                        outdoor.CapacityNo = capaEntity.No;
                        outdoor.UnitType = capaEntity.UnitType;
                        outdoor.ModelName = capaEntity.Name;
                        outdoor.LantaliaLinkDecisionType = capaEntity.LantaliaLinkDecisionType;
                    }
                }
                // Custom indoors need a custom outdoor whose CapacityNo equals the outdoor number
                // the indoor resolved to. For example, an indoor giving 4 against an outdoor with
                // CapacityNo 3 throws M1834.
                if (!outdoor.IsCustom || outdoorUnitNo != outdoor.CapacityNo)
                {
                    throw new ImportExcelException(row + 1, GetMessage(MessageID.M1834, indoor.ModelName));
                }
            }
            else if (indoor.IsGeneric)
            {
                // Generic units follow the same rule, with IsGeneric in place of IsCustom.
                if (Parameter.UseCapacityEquipments)
                {
                    var capaEntity = Parameter.EquipmentEntity.GetOutdoorCapacity(indoor.UnitType, outdoorUnitNo);
                    if (capaEntity != null)
                    {
                        outdoor.CapacityNo = capaEntity.No;
                        outdoor.UnitType = capaEntity.UnitType;
                        outdoor.ModelName = capaEntity.Name;
                        outdoor.LantaliaLinkDecisionType = capaEntity.LantaliaLinkDecisionType;
                    }
                }
                if (!outdoor.IsGeneric || outdoorUnitNo != outdoor.CapacityNo)
                {
                    throw new ImportExcelException(row + 1, GetMessage(MessageID.M1834, indoor.ModelName));
                }
            }
            else if (indoor.IsMulti)
            {
                var indoorCapa = Parameter.EquipmentEntity.GetIndoorCapacity(Convert.ToInt32(indoor.ModelType), indoor.CapacityNo);
                // Multi indoors must list the outdoor's unit type among their flags unless the
                // outdoor type is Prohibit. Otherwise M241 names both units, using the catalogue
                // display names when found and the enum names when not.
                if (outdoor.UnitType != UnitTypes.Prohibit
                    && indoorCapa.UnitType.HasNotFlag(outdoor.UnitType)
                 )
                {
                    //対応機種型格納した変数の用途（別名のある機種やこだわる機種が残念なので(´・ω・｀)
                    var indoorInfoTmp = Parameter.EquipmentEntity.GetIndoorModel(indoor.ModelType);
                    var outdoorInfoTmp = Parameter.EquipmentEntity.GetOutdoorModel(outdoor.UnitType);
                    throw new ImportExcelException(row + 1, GetMessage(MessageID.M241),
                        outdoorInfoTmp?.Name ?? outdoor.UnitType.ToString(),
                        outdoor.ModelName,
                        indoorInfoTmp?.Name ?? indoor.ModelType.ToString(),
                        indoor.ModelName);
                }
            }
            // After the checks the indoor takes the outdoor's unit type, so the value here is
            // whatever the outdoor holds at this point in the row.
            indoor.UnitType = outdoor.UnitType;

            if (this.SystemDefault.SupportT2cLink)
            {
                // StandardLink is set for every unit when SupportT2cLink is on; without it
                // ConnectRemoteControl is not touched here.
                indoor.ConnectRemoteControl = RemoteControlType.StandardLink;

                // Legacy LANTALIA-Link remote control is chosen only when the capacity equipment set is
                // off.
                if (!this.Parameter.UseCapacityEquipments && indoor.IsLegacyLantaliaLink(this.SystemDefault.CountryType))
                {
                    indoor.ConnectRemoteControl = RemoteControlType.LegacyLink;
                }
            }
        }

        protected void SetColumnInterfaceNo(Int32 row, Int32 column, IndoorSetting indoor, OutdoorSetting outdoor,
            Object cellValue, Settings setting)
        {
            ValidateInputEmpty(cellValue, column, row);

            Int32 no;
            // Non-numeric text becomes -1, which fails the range check; valid numbers run from 1
            // to the number of TcsNetInterface slots on the target server. The outdoor takes the
            // same number before the check.
            indoor.InterfaceNo = Int32.TryParse(cellValue.ToString(), out no) ? no : -1;
            outdoor.InterfaceNo = indoor.InterfaceNo;
            if (indoor.InterfaceNo < 1 || indoor.InterfaceNo > setting.TargetServer().TcsNetInterface.Length)
            {
                // 入力された値が正しくない場合は中断する。
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1805, GetMessage(MessageID.M273)));
            }

            // Registers the number in the server's slot list. The loop stops at the slot already
            // holding it, or claims the first empty slot (InterfaceNo 0) and raises TcsNetCount.
            // Example: with slots [2, 0, 0], input 5 gives [2, 5, 0] and the count up by one,
            // while input 2 changes nothing.
            foreach (RelayInterface If in setting.TargetServer().TcsNetInterface)
            {
                if (If.InterfaceNo == indoor.InterfaceNo)
                {
                    break;
                }

                if (If.InterfaceNo == 0)
                {
                    If.InterfaceNo = indoor.InterfaceNo;
                    ++setting.TargetServer().TcsNetCount;
                    break;
                }
            }

            // The limit counts indoors already filed in the zone under this server and interface;
            // more than MaxLineIndoor throws M275.
            if (setting.ZoneSetting.GetindoorListToInterface(indoor.Server, indoor.InterfaceNo).Count > this.MaxLineIndoor)
            {
                throw new ImportExcelException(row + 1,
                    GetMessage(MessageID.M275, GetMessage(MessageID.M273), MaxLineIndoor));
            }
        }

        protected void SetColumnCentralAddress(Int32 row, Int32 column, IndoorSetting indoor, OutdoorSetting outdoor,
            Object cellValue, Settings setting)
        {
            ValidateInputEmpty(cellValue, column, row);

            Int32 no;
            // Accepted range is 0..MaxLineIndoor; non-numeric text becomes -1 and is rejected.
            indoor.CentralAddress = Int32.TryParse(cellValue.ToString(), out no) ? no : -1;

            if (indoor.CentralAddress < 0 || indoor.CentralAddress > this.MaxLineIndoor)
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1805, GetMessage(MessageID.M1830)));
            }

            // Any non-zero central address turns the option on for the whole setting; nothing here
            // turns it back off.
            if (indoor.CentralAddress > 0)
            {
                setting.OptionSetting.CentralAddresCheck = true;
            }
        }

        protected void SetColumnLineAddress(Int32 row, Int32 column, ref OutdoorSetting outdoor, IndoorSetting indoor,
            Object cellValue, Settings setting)
        {
            var isDummy = false;
            // Overload for callers that do not need to know whether an existing outdoor unit was
            // reused.
            this.SetColumnLineAddress(row, column, ref outdoor, indoor, cellValue, setting, ref isDummy);
        }

        protected void SetColumnLineAddress(Int32 row, Int32 column, ref OutdoorSetting outdoor, IndoorSetting indoor,
            Object cellValue, Settings setting, ref Boolean isAliveOutdoor)
        {
            ValidateInputEmpty(cellValue, column, row);

            Int32 no;
            // The outdoor gets the same line address, which is used below to find a unit already
            // registered on this line.
            indoor.LineAddress = Int32.TryParse(cellValue.ToString(), out no) ? no : -1;
            outdoor.LineAddress = indoor.LineAddress;

            // The LANTALIA link type is read before the line address is range checked, and each unit
            // kind has its own valid range. If the parsed value comes back changed, it was out of
            // range, and the row is rejected. A non-numeric cell becomes -1 and fails here as
            // well.
            LantaliaLinkType preLantaliaLinkType = indoor.GetLantaliaLinkType(setting);
            // Branch order matters: an air-to-water heat pump is tested first and uses the custom
            // range, then RAC, custom and generic, with the multi range as the default. The RAC
            // helper takes no arguments, so its result alone decides the one line address accepted
            // for RAC units.
            indoor.LineAddress = indoor.IsAirToWaterHeatPump() ? ConstUtility.WithInLineAddressCustom(preLantaliaLinkType, no)
                : indoor.IsCommonRAC() ? ConstUtility.WithInLineAddressRAC()
                : indoor.IsCustom ? ConstUtility.WithInLineAddressCustom(preLantaliaLinkType, no)
                : indoor.IsGeneric ? ConstUtility.WithInLineAddressGeneric(preLantaliaLinkType, no)
                : ConstUtility.WithInLineAddressMulti(preLantaliaLinkType, no);
            if (indoor.LineAddress != no)
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1805), GetMessage(MessageID.M1811));
            }

            // Custom and generic units are neither checked for line conflicts nor added to
            // OutdoorSettings by this method.
            if (indoor.IsCustom || indoor.IsGeneric)
            {
                return;
            }

            foreach (OutdoorSetting alive in setting.OutdoorSettings.GetOutdoorListToInterface(outdoor.Server, outdoor.InterfaceNo))
            {
                if (alive.LineAddress == outdoor.LineAddress)
                {
                    if (alive.UnitName != outdoor.UnitName)
                    {
                        throw new ImportExcelException(row + 1, GetMessage(MessageID.M1812), GetMessage(MessageID.M1807));
                    }

                    if (alive.CombinatedModel != outdoor.CombinatedModel)
                    {
                        throw new ImportExcelException(row + 1, GetMessage(MessageID.M1812), GetMessage(MessageID.M1813));
                    }
                }
            }

            // A ref parameter cannot be captured in a lambda, hence the local copy. A match
            // replaces the caller's outdoor with the registered instance, so the rest of the row
            // writes into the shared unit, and isAliveOutdoor tells the caller the unit was
            // reused.
            OutdoorSetting checker = outdoor;
            OutdoorSetting tmpResult = setting.OutdoorSettings.FirstOrDefault(x => x.IsSameLine(checker));
            if (tmpResult != null)
            {
                outdoor = tmpResult;
                isAliveOutdoor = true;
            }


            // 今ループしている室外機の接続がヒットした時は、室外機を登録しない（重複するため）
            if (isAliveOutdoor)
            {
                return;
            }

            // Example: when GetNewUnitNo() returns 5 the base is 4. If unit 4 exists and its
            // CombinatedModel text is 3 characters long, the new unit is numbered 4 + 3 + 1 = 8;
            // with no unit 4 it is 5.
            Int32 newUnitNo = setting.OutdoorSettings.GetNewUnitNo()-1;
            OutdoorSetting lastOutdoorSetting = setting.OutdoorSettings.GetOutdoorSetting(newUnitNo);
            if (lastOutdoorSetting != null)
            {
                newUnitNo += lastOutdoorSetting.CombinatedModel.Length;    
            }
            
            outdoor.No = newUnitNo + 1;

            // The unit is added before the count check, so exceeding MaxLineOutdoor throws after
            // it is already in OutdoorSettings.
            setting.OutdoorSettings.Add(outdoor);
            if (setting.OutdoorSettings.GetOutdoorListToInterface(outdoor.Server, outdoor.InterfaceNo)
                .Count > this.MaxLineOutdoor)
            {
                throw new ImportExcelException(row + 1,
                    GetMessage(MessageID.M274), GetMessage(setting.InterfaceNoMessageID()), this.MaxLineOutdoor);
            }
        }

        protected void SetColumnIndoorModelNo(Int32 row, Int32 column, IndoorSetting indoor, Object cellValue, Settings setting)
        {
            ValidateInputEmpty(cellValue, column, row);

            Int32 no;
            // Range is 1..MaxLineIndoor; non-numeric text becomes -1 and fails.
            indoor.ModelNo = Int32.TryParse(cellValue.ToString(), out no) ? no : -1;

            if (indoor.ModelNo < 1 || indoor.ModelNo > this.MaxLineIndoor)
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1805), GetMessage(MessageID.M1831));
            }

            // 既に登録のなされたラインアドレスは登録しない。
            foreach (IndoorSetting target in setting.ZoneSetting
                .GetindoorListToInterface(indoor.Server, indoor.InterfaceNo))
            {
                // The duplicate check needs LineAddress, InterfaceNo and Server set earlier in the
                // row. The unit itself is skipped through Equals, and another unit with the same
                // line address and model number throws M235.
                if (!target.Equals(indoor) && target.LineAddress == indoor.LineAddress &&
                    target.ModelNo == indoor.ModelNo)
                {
                    throw new ImportExcelException(row + 1, GetMessage(MessageID.M235));
                }
            }
        }

        protected void SetColumnZoneName(Int32 row, Int32 column, IndoorSetting indoor,
            Object cellValue, Settings setting, FormatEntity format, String name)
        {
            ValidateInputEmpty(cellValue, column, row);

            var zoneName = this.FixWithoutNewLineCode(cellValue);

            // Only Floor, Tenant and Area are accepted; any other name throws ArgumentException
            // rather than ImportExcelException.
            var zoneNameItem = name.IsKeyword("Floor")
                ? ZoneNameItems.Floor
                : name.IsKeyword("Tenant")
                    ? ZoneNameItems.Tenant
                    : name.IsKeyword("Area")
                        ? ZoneNameItems.Area
                        : throw new ArgumentException("対応していない階層キーです。[" + name + "]");

            var zoneNameList = setting.GetZoneNames(zoneNameItem);
            // The label's message number follows the zone level.
            var messageId = (MessageID)(zoneNameItem.IsFloor() ? 1815 : zoneNameItem.IsTenant() ? 1816 : zoneNameItem.IsArea() ? 1817 : 1);

            var chechRet = this.CheckInputString(zoneName, format);
            if (chechRet > 0)
            {
                // For zone names, the excluded-character result is reported with message 213
                // instead of 208.
                if (chechRet == 208)
                {
                    chechRet = 213;
                }
                throw new ImportExcelException(row + 1, GetMessage(chechRet), GetMessage(messageId));
            }

            var keyName = name + "No";

            // Names are matched exactly and case-sensitively; a known name reuses its number.
            var hitZontName = zoneNameList.FirstOrDefault(x => x.Name == zoneName);
            if (hitZontName != null)
            {
                indoor.SetPropertyValue(keyName, hitZontName.No);
            }
            else
            {
                // New names are numbered Count + 1 and appended; with three floor names, for
                // example, a new one becomes 4. The property written is name + No, e.g. FloorNo.
                var addZone = new ZoneNameEntity(zoneNameList.Count + 1) { Name = zoneName };
                zoneNameList.Add(addZone);
                indoor.SetPropertyValue(keyName, addZone.No);


                //管轄区分の場合はこっち
                if (zoneNameItem.IsTenant())
                {
                    // A new tenant name is also copied, with the same number, into the
                    // monthly-report tenant list and linked back through MonthlyReportTenantNo.
                    var addZone2 = new ZoneNameEntity(addZone.No) { Name = addZone.Name };
                    //空白管轄区分
                    setting.ZoneNameSetting.MonthlyReportTenants.Add(addZone2);
                    addZone.MonthlyReportTenantNo = addZone2.No;
                }
            }
        }

        protected void SetColumnDigitalIO(Int32 row, Int32 column, IndoorSetting indoor, OutdoorSetting outdoor,
            Object cellValue, Settings setting, String name, String[] values, Boolean isAliveOutdoor)
        {
            // The page counts as an indoor page unless values contains Outdoor. On an outdoor page
            // the value is stored on the outdoor unit, which holds only one.
            var targetIndoor = !values.HasKeyword("Outdoor");     //入力ページが室内機かどうか（室外機はデータは一つしか持てない）

            if (cellValue == null)
            {
                // A blank cell is accepted, except on an outdoor page whose unit already has a
                // power meter channel from an earlier row; the rows then disagree, and M1812 is
                // thrown.
                if (!targetIndoor && outdoor.PowerMeterChannel != 0)
                {
                    throw new ImportExcelException(row + 1, GetMessage(MessageID.M1812), GetMessage(MessageID.M1820));
                }
                return;
            }

            // The reverse conflict: the outdoor was reused from an earlier row that left the
            // channel blank, and this row supplies one.
            if (!targetIndoor && isAliveOutdoor && outdoor.PowerMeterChannel == 0)
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1812), GetMessage(MessageID.M1820));
            }

            String value = this.FixWithoutNewLineCode(cellValue);

            var ioFunction = name.IsKeyword("DoorLock") ? IOFunctions.DoorLock
                : name.IsKeyword("FireAlarm") ? IOFunctions.FireAlarm
                : name.IsKeyword("PowerMeter") ? IOFunctions.PowerMeter
                : throw new ArgumentException("対応していないIO機能キーです。[" + name + "]");

            // Pulse functions draw on the server's pulse interfaces and the others on the target
            // server's digital I/O interfaces; ioMaxCount is the size of the chosen list.
            var ifFunction = ioFunction.IsPulseFunction() ? IFFunctions.Pulse : IFFunctions.DigitalIO;
            var relayCollection = ioFunction.IsPulseFunction() ? setting.ServerPulseInterface() : setting.TargetServer().DigitalIOInterface;

            var registerMessageID = ioFunction == IOFunctions.DoorLock ? MessageID.M1818
                : ioFunction == IOFunctions.FireAlarm ? MessageID.M1819
                : ioFunction == IOFunctions.PowerMeter ? MessageID.M1820
                : 0;
            var ioMaxCount = relayCollection.Length;

            // Each indoor may hold one door-lock and one fire-alarm channel. For North American
            // settings a fire-alarm cell is ignored entirely, before any format check.
            if (ioFunction == IOFunctions.DoorLock && indoor.DoorLockChannel != 0)
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1841), GetMessage(registerMessageID));
            }
            else if (ioFunction == IOFunctions.FireAlarm)
            {
                if (setting.CountryType.IsNorthAmerica())
                {
                    return;
                }

                if (indoor.FireAlarmChannel != 0)
                {
                    throw new ImportExcelException(row + 1, GetMessage(MessageID.M1841), GetMessage(registerMessageID));
                }
            }


            if (!this.CheckInterfaceAddress(value))
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1828), GetMessage(registerMessageID));
            }

            // An address such as 3-2 splits into interface address 3 and channel 2. Address 0 is
            // allowed only for the 128 touch screen, addresses stop at ioMaxCount, and channels
            // stop at MaxDioChannelInput.
            var ifAddress = value.Split('-');
            var addressNo = Convert.ToInt32(ifAddress[0]);
            var channelNo = Convert.ToInt32(ifAddress[1]);
            var minAddressNo = this.SystemDefault.Is128TouchScreen ? 0 : 1;
            if (addressNo < minAddressNo || addressNo > ioMaxCount)
            {
                //存在しえないアドレス
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1821), GetMessage(registerMessageID));
            }

            if (channelNo < 1 || channelNo > this.MaxDioChannelInput)
            {
                //存在しえないチャンネル
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1822), GetMessage(registerMessageID));
            }

            Channel channel = null;
            RelayInterface relay = null;
            Int32 relayNo = 0;
            // Address 0 means the controller's built-in I/O, where the pulse and digital I/O
            // tables share channel numbers. A channel is claimed only when it is free in both
            // tables; otherwise the selected side must already carry the same function. Example:
            // with digital channel 2 holding DoorLock, a pulse request on channel 2 finds the
            // pulse side None and throws M1840. The unique number is then built as ControllerIO
            // with relay 1.
            if (addressNo == 0)    //IO基盤内蔵の連動盤であった場合
            {
                RelayInterface backSideRelay = null;
                Channel backChannel = null;
                relayNo = 1;//0は無し扱いです
                if (ifFunction == IFFunctions.Pulse)
                {
                    relay = setting.ControllerBuildInSetting.IOInterfacePulse[0];                   // Pulse制御の場合は親機ライン内蔵部はIO接点にセットする
                    backSideRelay = setting.ControllerBuildInSetting.IOInterface[0];
                }
                else if (ifFunction == IFFunctions.DigitalIO)
                {
                    relay = setting.ControllerBuildInSetting.IOInterface[0];
                    backSideRelay = setting.ControllerBuildInSetting.IOInterfacePulse[0];
                }
                channel = relay.Channels[channelNo - 1];                        //    配列ずらしていることに十分に注意
                backChannel = backSideRelay.Channels[channelNo - 1];                //    配列ずらしていることに十分に注意
                if (channel.IOFunction == IOFunctions.None && backChannel.IOFunction == IOFunctions.None)
                {
                    channel.IOFunction = ioFunction;
                }
                else if (channel.IOFunction != ioFunction)
                {
                    throw new ImportExcelException(row + 1, GetMessage(MessageID.M1840));
                }
                ifFunction = IFFunctions.ControllerIO;
            }
            else
            {
                // An existing relay with this address is reused, and relayNo is its 1-based
                // position in the list. Otherwise the next unused slot, at index PulseCount or
                // DigitalIOCount, is claimed, the count raised and the address written. For
                // example, DigitalIOCount 2 claims slot 2 and gives relayNo 3.
                ObjectExtensions.ExistAction(relayCollection.Select((x, i) => new { IF = x, No = i + 1 }).FirstOrDefault(x => x.IF.InterfaceNo == addressNo), x =>
                {
                    relay = x.IF;
                    relayNo = x.No;
                });
                if (relay == null)
                {
                    if (ifFunction == IFFunctions.Pulse)
                    {
                        relay = relayCollection[setting.TargetServer().PulseCount];
                        setting.TargetServer().PulseCount++;
                        relayNo = setting.TargetServer().PulseCount;
                    }
                    else if (ifFunction == IFFunctions.DigitalIO)
                    {
                        relay = relayCollection[setting.TargetServer().DigitalIOCount];
                        setting.TargetServer().DigitalIOCount++;
                        relayNo = setting.TargetServer().DigitalIOCount;
                    }
                    relay.InterfaceNo = addressNo;

                }

                channel = relay.Channels[channelNo - 1];    //    配列ずらしていることに十分に注意
                // A free channel takes the function. Several rows may share a channel with the
                // same function; a different function throws M1823.
                if (channel.IOFunction == IOFunctions.None)
                {
                    channel.IOFunction = ioFunction;
                }
                else if (channel.IOFunction != ioFunction)
                {
                    throw new ImportExcelException(row + 1, GetMessage(MessageID.M1823));
                }
            }

            // Relay and channel are passed 0-based; the server number and the interface kind
            // complete the key.
            var uniqueNumber = setting.GetInterfaceUniqueNo(setting.TargetServer().No, relayNo - 1, channelNo - 1, ifFunction);
            // The property written is name + Channel, e.g. DoorLockChannel.
            var propName = name + "Channel";
            if (targetIndoor)
            {
                indoor.SetPropertyValue(propName, uniqueNumber);
            }
            else
            {
                //室外機に電力量設定しているページだった場合今記録している値をセットする
                if (outdoor.PowerMeterChannel != 0)
                {
                    // On an outdoor page the first row to give a value sets it, and later rows for
                    // the same unit must repeat it exactly or throw M1812.
                    if (outdoor.PowerMeterChannel != uniqueNumber)
                    {
                        throw new ImportExcelException(row + 1, GetMessage(MessageID.M1812, GetMessage(MessageID.M1820)));
                    }
                }
                else
                {
                    outdoor.SetPropertyValue(propName, uniqueNumber);
                }
            }
        }

        protected void SetColumnParentID(Int32 row, Int32 column, IndoorSetting indoor, Object cellValue)
        {
            ValidateInputEmpty(cellValue, column, row);

            // Any integer is accepted; non-numeric text throws M1805 with label M1824.
            if (!Int32.TryParse(cellValue.ToString(), out var parentID))
            {
                throw new ImportExcelException(row + 1, GetMessage(MessageID.M1805), GetMessage(MessageID.M1824));
            }
            indoor.ParentID = parentID;
        }

        protected void SetColumnCommon(Int32 row, Int32 column, IndoorSetting indoor, Object cellValue,
            FormatEntity format, String name)
        {
            ValidateInputEmpty(cellValue, column, row);

            // Conversion follows format.Type through ConvertValue. A failed parse gives the type's
            // default and an unknown type gives null, and that value is then written to the
            // property called name.
            Object value = this.ConvertValue(this.FixWithoutNewLineCode(cellValue), format.Type);
            indoor.SetPropertyValue(name, value);
        }

        /// <summary>
        /// 処理状態の変更を通知します。
        /// </summary>
        /// <param name="state">処理状態</param>
        protected virtual void OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState state)
        {
            this.OnProcessStateChange(state, String.Empty);
        }

        /// <summary>
        /// 処理状態の変更を通知します。
        /// </summary>
        /// <param name="state">処理状態</param>
        /// <param name="message">メッセージ</param>
        protected virtual void OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState state, String message)
        {
            this.InnerException = new Exception(message);
            this.OnProcessStateChange(new VALRIVIA.Framework.UI.Forms.Control.ProcessStateChangedEventArgs(state, message));
        }

        /// <summary>
        /// 処理状態の変更を通知します。
        /// </summary>
        /// <param name="state">処理状態</param>
        /// <param name="ex">発生した例外</param>
        protected virtual void OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState state, Exception ex)
        {
            // Keeps the exception itself, so after an Error notification InnerException holds the
            // original exception.
            this.InnerException = ex;
            this.OnProcessStateChange(new VALRIVIA.Framework.UI.Forms.Control.ProcessStateChangedEventArgs(state, ex));
        }

        /// <summary>
        /// 処理状態の変更を通知します。
        /// </summary>
        /// <param name="state">処理状態</param>
        /// <param name="message">メッセージ</param>
        /// <param name="ex">発生した例外</param>
        protected virtual void OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessState state, String message, Exception ex)
        {
            this.InnerException = ex;
            this.OnProcessStateChange(new VALRIVIA.Framework.UI.Forms.Control.ProcessStateChangedEventArgs(state, message, ex));
        }

        /// <summary>
        /// 処理状態の変更を通知します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected virtual void OnProcessStateChange(VALRIVIA.Framework.UI.Forms.Control.ProcessStateChangedEventArgs e)
        {
            // InnerException has already been set by the overloads before this point, even when
            // nobody is subscribed.
            if (this._processStateChanged == null)
            {
                return;
            }

            if (this.SynchronizingObject != null)
            {
                // BeginInvoke posts the whole multicast delegate and returns at once.
                this.SynchronizingObject.BeginInvoke(this._processStateChanged, new Object[] { this, e });
                return;
            }

            // Without a synchronizing object, handlers run on the current thread and their
            // exceptions reach the caller. From BeginExportTemplate, a handler throwing on
            // Completed is caught there and reported again as Error.
            this._processStateChanged.Invoke(this, e);
        }

        /// <summary>
        /// 進捗状況の変更を通知します。
        /// </summary>
        /// <param name="percentage">進捗</param>
        protected virtual void OnProgressChange(Int32 percentage)
        {
            this.OnProgressChange(percentage, String.Empty);
        }

        /// <summary>
        /// 進捗状況の変更を通知します。
        /// </summary>
        /// <param name="percentage">進捗</param>
        /// <param name="message">進捗状況メッセージ</param>
        protected virtual void OnProgressChange(Int32 percentage, String message)
        {
            this.OnProgressChange(new VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventArgs(percentage, message));
        }

        /// <summary>
        /// 進捗状況の変更を通知します。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected virtual void OnProgressChange(VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventArgs e)
        {
            // Same dispatch as for state changes: nothing happens without subscribers, and the
            // synchronizing object is used when present.
            if (this._progressChanged == null)
            {
                return;
            }

            if (this.SynchronizingObject != null)
            {
                this.SynchronizingObject.BeginInvoke(this._progressChanged, new Object[] { this, e });
                return;
            }

            this._progressChanged.Invoke(this, e);
        }

        /// <summary>
        /// インポート結果の設定を指定パスの横に書き出します。
        /// </summary>
        /// <param name="path">基準となるファイルパス</param>
        public void ResultWriteSetting(String path)
        {
            // Example: dir/plant.xlsx with FileExtension cfg writes dir/plant_Dev.cfg. _settings
            // is set by the subclass, and this method writes whatever it holds.
            var writePath = Path.Combine(Path.GetDirectoryName(path),
                Path.GetFileNameWithoutExtension(path) + "_Dev." + this.SystemDefault.FileExtension);
            new SettingManager().Write(writePath, this._settings);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// 入力された文字列を指定タイプに変換します。
        /// </summary>
        /// <param name="parameter">変換する文字列</param>
        /// <param name="type">変換するタイプを示す文字列(integer,double,datetime,string)</param>
        /// <returns>指定文字列をtype引数で示すタイプに変換した値</returns>
        private Object ConvertValue(String parameter, String type, String condition)
        {
            Object convertValue = null;

            // Each branch uses TryParse and ignores its result, so unparsable text yields the
            // type's default: false, 0, 0.0 or DateTime.MinValue. An unlisted type leaves null.
            if (type.IsKeyword("boolean"))
            {
                Boolean.TryParse(parameter, out var value);
                convertValue = value;
            }
            else if (type.IsKeyword("integer"))
            {
                if (condition.IsKeyword("hex"))
                {
                    // The hex condition applies only to the integer type and hands the text to the
                    // framework's hex parser.
                    convertValue = VALRIVIA.Framework.Util.NumberUtils.HexStringToInteger(parameter);
                }
                else
                {
                    Int32.TryParse(parameter, out var value);
                    convertValue = value;
                }
            }
            else if (type.IsKeyword("long"))
            {
                Int64.TryParse(parameter, out var value);
                convertValue = value;
            }
            else if (type.IsKeyword("double"))
            {
                Double.TryParse(parameter, out var value);
                convertValue = value;
            }
            else if (type.IsKeyword("datetime"))
            {
                DateTime value = DateTime.MinValue;
                // DateTime.TryParse reads the text using the current culture's date formats.
                DateTime.TryParse(parameter, out value);
                convertValue = value;
            }
            else if (type.IsKeyword("string"))
            {
                convertValue = parameter;
            }

            return convertValue;
        }
        #endregion
    }
}
