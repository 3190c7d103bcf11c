/*
 * Edits the indoor units held in Settings.ZoneSetting.Children, with interface, address, model,
 * zone-name and channel columns on the shared unit grid. Clicking the No header flips the display
 * order. _descending switches SetValue to a ReversedList view over the same Children, and
 * CellFormatting computes the No text from the row position, so the stored order never changes.
 * Clicking a model cell raises CellClick with the row's unit, and the chosen model comes back
 * through UpdateIndoorModel, which copies it onto the unit and refreshes the row. Changes that
 * affect control (model, interface, line address, parent, unit count) raise
 * ControlIndoorCategoryChanged.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 室内機の一覧（設定のゾーン構成 ZoneSetting の室内機）を表示・編集するグリッド ビューです。
    /// 型式のセルをクリックすると CellClick で行の室内機を知らせ、選ばれた型式は UpdateIndoorModel で行に反映します。
    /// No の列の見出しをクリックすると、表示を並び順の昇順と降順で切り替えます（並び順そのものは変えません）。
    /// </summary>
    public class IndoorGridView : AbstractUnitGridView
    {
        #region Constants

        /// <summary>
        /// 並び順（1 から数える位置）の列のキー
        /// </summary>
        private const string NoKey = "No";

        /// <summary>
        /// 型式の列のキー（クリックで型式選択を促す）
        /// </summary>
        private const string ModelNameKey = "ModelName";

        /// <summary>
        /// 回路アドレスの列のキー
        /// </summary>
        private const string LineAddressKey = "LineAddress";

        /// <summary>
        /// 集中アドレスの列のキー（集中アドレスを確認するオプションのときだけ表示）
        /// </summary>
        private const string CentralAddressKey = "CentralAddress";

        /// <summary>
        /// 親機の機器No の列のキー（0 は親機）
        /// </summary>
        private const string ParentIDKey = "ParentID";

        #endregion

        #region Fields

        /// <summary>
        /// No の列で降順に表示しているか
        /// </summary>
        private bool _descending;

        #endregion

        #region Constructor

        /// <summary>
        /// 室内機のグリッド ビューを初期化します。
        /// </summary>
        public IndoorGridView()
        {
            this.Grid.CellClick += this.Grid_CellClick;
            this.Grid.CellFormatting += this.Grid_CellFormatting;
            this.Grid.ColumnHeaderMouseClick += this.Grid_ColumnHeaderMouseClick;
        }

        #endregion

        #region Events

        /// <summary>
        /// 型式のセルがクリックされたときに、その行の室内機（<see cref="IndoorSetting"/>）を持って発生します。
        /// </summary>
        public event EventHandler<GridDataEventArgs> CellClick;

        /// <summary>
        /// 制御の前提（型式、インターフェース、回路アドレス、親機、室内機の増減）が変わったときに発生します。
        /// </summary>
        public event EventHandler ControlIndoorCategoryChanged;

        #endregion

        #region Properties

        /// <summary>
        /// No の列で昇順（並び順のまま）に表示しているかを取得します。行の上下の移動は昇順のときだけできます。
        /// </summary>
        public bool IsColumnNoSortAscending
        {
            get { return !this._descending; }
        }

        /// <summary>
        /// アクティブな行の室内機と同じインターフェースにある室内機の台数を取得します。アクティブな行がなければ 0 です。
        /// </summary>
        public int LinkNowConnectsFromActiveRow
        {
            get
            {
                var indoor = this.ActiveIndoor;
                return indoor == null ? 0 : this.CountOnInterface(indoor);
            }
        }

        /// <summary>
        /// アクティブな行の室内機と同じインターフェースに、あと何台の室内機を加えられるかを取得します。
        /// インターフェースごとの上限と、システム全体の上限の小さい方までです。
        /// </summary>
        public int LinkRemainConnectsFromActiveRow
        {
            get
            {
                var indoor = this.ActiveIndoor;
                if (indoor == null)
                {
                    return 0;
                }

                // Example: if the interface allows 64 units and 60 are on it, 4 remain there. If
                // the system allows 128 and 126 exist, 2 remain overall, so 2 is returned. A
                // negative remainder from an already over-full interface is clamped to 0.
                var lineRemain = ConstUtility.GetIndoorLimitedMaxConnectLine(this.Settings, indoor.InterfaceNo, false) - this.CountOnInterface(indoor);
                var totalRemain = ConstUtility.GetMaxIndoor(this.Settings) - this.Settings.GetIndoors().Count;
                return Math.Max(0, Math.Min(lineRemain, totalRemain));
            }
        }

        /// <summary>
        /// アクティブな行の室内機を取得します。なければ null です。
        /// </summary>
        private IndoorSetting ActiveIndoor
        {
            get
            {
                var index = this.ActiveRowIndex;
                // Items can be null before the first SetValue, and the as cast gives null when the
                // active row is not an IndoorSetting.
                return this.Items != null && index >= 0 ? this.Items[index] as IndoorSetting : null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 初期化のたびに、No の列を並べ替えられるようにし、入力の範囲を設定に合わせます。
        /// </summary>
        /// <param name="messageManager">メッセージ管理。</param>
        /// <param name="parameter">共通パラメータ。</param>
        /// <param name="settings">表示・編集する設定。</param>
        public override void Initialize(MessageManager messageManager, Parameter parameter, Settings settings)
        {
            base.Initialize(messageManager, parameter, settings);
            // Programmatic sort mode keeps the grid from reordering rows itself on a header click;
            // the header handler flips _descending instead.
            this.Grid.Columns[NoKey].SortMode = DataGridViewColumnSortMode.Programmatic;
            // _descending keeps its value across re-initialization, so the glyph is restored to
            // match the current display direction.
            this.Grid.Columns[NoKey].HeaderCell.SortGlyphDirection = this._descending ? SortOrder.Descending : SortOrder.Ascending;
            // The limits depend on Settings, so they are reapplied each time Settings is supplied.
            this.UpdateInputRange();
        }

        /// <summary>
        /// 設定の室内機を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            var indoors = this.Settings.ZoneSetting.Children;
            // ReversedList wraps the same Children without copying, so edits, inserts and removals
            // in the descending view still go into the zone's list in stored order.
            this.ShowItems(this._descending ? new ReversedList(indoors) : indoors);
        }

        /// <summary>
        /// 表示を No の列の昇順（並び順のまま）に戻します。
        /// </summary>
        public void SetSortAscendingForNo()
        {
            // Nothing happens when the display is already ascending, which avoids a rebuild.
            if (this._descending)
            {
                this.SetDescending(false);
            }
        }

        /// <summary>
        /// 回路アドレスと集中アドレスの入力の上限を設定に合わせます。
        /// 集中アドレスの上限は、セントラルID がレガシーか、室内機がすべて LANTALIA-LINK 標準でなければレガシーの上限です。
        /// </summary>
        public void UpdateInputRange()
        {
            this.Grid.GetColumn(LineAddressKey).SetMaxValueInt(ConstUtility.GetMaxLineAddress(this.Settings));

            // The non-legacy limit applies only when the central ID is not Legacy and every indoor
            // unit is standard LANTALIA-LINK. An empty unit list counts as all standard, because
            // All returns true on an empty sequence.
            var standard = this.Settings.SystemSetting.CentralID != CentralIDType.Legacy
                && this.Settings.GetIndoors().All(x => x.IsStandardLantaliaLink(this.Settings));
            this.Grid.GetColumn(CentralAddressKey).SetMaxValueInt(ConstUtility.GetIndoorMaxSameAddress(standard, this.Settings, false));
        }

        /// <summary>
        /// 各室内機の室外機No を接続先に合わせて更新します。簡易設定モードは 0、マルチは接続する室外機の No、
        /// カスタム・汎用はカスタム室外機No です。
        /// </summary>
        public void UpdateAllOutdoorUnitNo()
        {
            // When simple mode is off, units matching none of the three cases keep their current
            // OutdoorUnitNo.
            var simple = this.Settings.SystemSetting.SimpleSettingMode.IsAllow();
            foreach (var indoor in this.Settings.GetIndoors())
            {
                if (simple)
                {
                    indoor.OutdoorUnitNo = 0;
                }
                else if (indoor.IsMulti)
                {
                    // A multi unit with no connected outdoor unit gets 0.
                    indoor.OutdoorUnitNo = this.Settings.OutdoorSettings.GetConnectedOutdoorSetting(indoor)?.No ?? 0;
                }
                else if (indoor.IsCustom || indoor.IsGeneric)
                {
                    indoor.OutdoorUnitNo = ConstUtility.GetCustomOutdoorNo(this.Settings, indoor.ModelType);
                }
            }

            // The values were changed directly on the entities, so the rows are refreshed to show
            // them.
            this.RefreshRows();
        }

        /// <summary>
        /// 表示されている行の室内機のシリアルNo を消します（行は残します）。
        /// </summary>
        public void ClearSerialNo()
        {
            if (this.Items == null)
            {
                return;
            }

            // Item i is treated as grid row i. Only visible rows are cleared, so hidden rows keep
            // their serial numbers.
            for (var i = 0; i < this.Items.Count; i++)
            {
                if (((DataGridView)this.Grid).Rows[i].Visible && this.Items[i] is IndoorSetting indoor)
                {
                    indoor.LocalSerialNo = 0;
                    this.RefreshRow(i);
                }
            }
        }

        /// <summary>
        /// 選ばれた型式（ユニット種別、機種、能力No、LANTALIA-LINK 判定種別）を行の室内機に反映し、型式名を機種情報から設定します。
        /// </summary>
        /// <param name="row">型式を変える行の室内機。</param>
        /// <param name="selected">選ばれた型式を持つ室内機。</param>
        /// <param name="initializeControl">型式に合わせて制御モード（空調・空冷ヒートポンプ）と節電ガバナの設定を初期化するなら true。</param>
        public void UpdateIndoorModel(IndoorSetting row, IndoorSetting selected, bool initializeControl)
        {
            var equipment = this.Parameter.EquipmentEntity;
            // Without equipment data, capacity stays null and the model name becomes empty.
            var capacity = equipment?.GetIndoorCapacity(selected.ModelType, selected.CapacityNo);

            row.UnitType = selected.UnitType;
            row.ModelType = selected.ModelType;
            row.CapacityNo = selected.CapacityNo;
            row.LantaliaLinkDecisionType = selected.LantaliaLinkDecisionType;
            row.ModelName = capacity?.Name ?? string.Empty;

            if (initializeControl)
            {
                var system = this.Settings.SystemSetting;
                // Both modes are reset first so that ChangeControlMode then works on the freshly
                // initialized unit.
                row.ControlLink.Mode = SettingUtility.InitializeControlModeEntity(row, system.TemperatureUnit, this.Settings.ServerType);
                row.ControlLink.AtwMode = SettingUtility.InitializeAtwControlModeEntity(row, system.TemperatureUnit, true);
                SettingUtility.ChangeControlMode(this.Settings, row);
                // Demand control defaults for the unit are set only on SeemasII systems, and only
                // when equipment data exists.
                if (this.Settings.IsSeemasII() && equipment != null)
                {
                    SettingUtility.InitializeDemandControlIndoorEntity(row, equipment);
                }
            }

            // The unit may not be in the shown list; in that case the refresh is skipped, but both
            // events are still raised.
            var index = this.Items.IndexOf(row);
            if (index >= 0)
            {
                this.RefreshRow(index);
            }

            this.OnEdited(EventArgs.Empty);
            this.OnControlIndoorCategoryChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 列を作ります（No、機器No、親機No、インターフェース、回路アドレス、集中アドレス、型式、名称、ゾーン名称、室外機No、
        /// シリアルNo、入出力チャンネル、モジュールアドレス）。
        /// </summary>
        protected override void InitializeColumns()
        {
            // The No column has no DataPropertyName, so its text comes only from
            // Grid_CellFormatting. ActivateOnly lets the cell be focused but not edited.
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = NoKey, HeaderText = "No", Width = 50 });
            this.Grid.GetColumn(NoKey).CellActivation = Activation.ActivateOnly;
            this.AddTextColumn("ModelID", "機器No", 60, true);
            this.AddTextColumn(ParentIDKey, "親機No", 60);
            this.AddInterfaceColumn();
            this.AddTextColumn(LineAddressKey, "回路アドレス", 90);
            this.AddTextColumn(CentralAddressKey, "集中アドレス", 90);
            this.AddTextColumn(ModelNameKey, "型式", 160, true);
            this.AddTextColumn("UnitName", "名称", 160);
            this.AddZoneNameColumn("FloorNo", ZoneNameItems.Floor);
            this.AddZoneNameColumn("TenantNo", ZoneNameItems.Tenant);
            this.AddZoneNameColumn("AreaNo", ZoneNameItems.Area);
            this.AddTextColumn("OutdoorUnitNo", "室外機No", 70, true);
            this.AddTextColumn("LocalSerialNo", "シリアルNo", 80);
            this.AddChannelColumn("FireAlarmChannel", "火災信号", IOFunctions.FireAlarm);
            this.AddChannelColumn("DoorLockChannel", "共連れ防止", IOFunctions.DoorLock);
            this.AddChannelColumn("PowerMeterChannel", "消費電力", IOFunctions.PowerMeter);
            this.AddChannelColumn("InputStopChannel", "停止信号入力", IOFunctions.Stoppage);
            this.AddChannelColumn("InputOperationChannel", "運転信号入力", IOFunctions.Operation);
            this.AddChannelColumn("OutputAlarmChannel", "警報信号出力", IOFunctions.UnitAlarmOutput);
            this.AddChannelColumn("OutputOperationChannel", "運転信号出力", IOFunctions.OperationOutput);
            this.AddChannelColumn("OutputRefrigerantLeakChannel", "冷媒漏洩検知信号出力", IOFunctions.RefrigerantLeakageOutput);
            this.AddTextColumn(ModuleAddressKey, "モジュールアドレス", 110);
        }

        /// <summary>
        /// 新しい室内機（新しい機器No、対象サーバー、最初のインターフェース、ゾーン構成の集計設定）を作ります。
        /// </summary>
        /// <returns>新しい室内機。</returns>
        protected override object CreateItem()
        {
            var zone = this.Settings.ZoneSetting;
            // ModelNo is set equal to the new No. The demand number, subtotal level and tally
            // classification come from the zone, so a new unit starts with the zone's aggregation
            // settings.
            var no = this.IssueNo(this.MaxNo());
            var indoor = new IndoorSetting
            {
                No = no,
                ModelNo = no,
                Server = this.TargetServerNo,
                InterfaceNo = this.DefaultInterfaceNo,
                DemandNo = zone.DemandNo,
                SubTotalZoneLevel = zone.SubTotalZoneLevel,
                TallyClassification = zone.TallyClassification,
            };
            // A fresh module address is set only when the system default allows the new settings
            // file format.
            if (this.Settings.SystemDefault().AllowNewSettingFileFormat)
            {
                indoor.SetInitializeModuleAddress();
            }

            return indoor;
        }

        /// <summary>
        /// 室内機のコピーを作ります。機器No は新しく割り当て、機器シリアル番号は引き継ぎません。
        /// </summary>
        /// <param name="source">コピー元の室内機。</param>
        /// <returns>コピーの室内機。</returns>
        protected override object CopyItem(object source)
        {
            // The clone copies everything else. No and ModelNo are renewed together, and
            // ObjectSerialNo is reset to 0 so the copy does not carry the source's serial number.
            var indoor = (IndoorSetting)((ICloneable)source).Clone();
            indoor.No = this.IssueNo(this.MaxNo());
            indoor.ModelNo = indoor.No;
            indoor.ObjectSerialNo = 0;
            return indoor;
        }

        /// <summary>
        /// 室内機の台数がシステムの上限を超える場合は加えさせません。
        /// </summary>
        /// <param name="addCount">加える台数。</param>
        /// <exception cref="ApplicationException">上限を超える場合。</exception>
        protected override void ValidateRowCount(int addCount)
        {
            // Example: with a limit of 128 and 126 units, adding 2 passes and adding 3 throws
            // before any row is added.
            var max = ConstUtility.GetMaxIndoor(this.Settings);
            if (this.Settings.GetIndoors().Count + addCount > max)
            {
                throw new ApplicationException(string.Format("室内機は {0} 台まで登録できます。", max));
            }
        }

        /// <summary>
        /// インターフェース、回路アドレス、親機が変わったら ControlIndoorCategoryChanged を発生させます。
        /// </summary>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            // Other edited cells do not raise the category event; model changes raise it from
            // UpdateIndoorModel instead.
            if (key == InterfaceNoKey || key == LineAddressKey || key == ParentIDKey)
            {
                this.OnControlIndoorCategoryChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 室内機が増減したら、システム設定の室内機の台数を合わせ、ControlIndoorCategoryChanged を発生させます。
        /// </summary>
        protected override void OnRowsChanged()
        {
            // IndoorUnitCount is kept equal to the current unit count after every add or remove.
            // The grid is then invalidated so the computed No texts are redrawn.
            this.Settings.SystemSetting.IndoorUnitCount = this.Settings.GetIndoors().Count;
            this.Grid.Invalidate();
            this.OnControlIndoorCategoryChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 集中アドレスの列は、集中アドレスを確認するオプションのときだけ表示します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected override bool IsHiddenColumn(string key)
        {
            if (key == CentralAddressKey)
            {
                // While Settings is null the column stays visible; any other key is decided by the
                // base class.
                return this.Settings != null && !this.Settings.OptionSetting.CentralAddresCheck;
            }

            return base.IsHiddenColumn(key);
        }

        /// <summary>
        /// 室内機はゾーン名称の番号を持ちます。
        /// </summary>
        protected override bool HasZoneName(object item)
        {
            return item is IndoorSetting;
        }

        /// <summary>
        /// 室内機のゾーン名称の番号を取得します。
        /// </summary>
        protected override int GetZoneNameNo(object item, ZoneNameItems type)
        {
            return ((IndoorSetting)item).GetZoneNameNo(type);
        }

        /// <summary>
        /// 室内機のゾーン名称の番号を設定します。
        /// </summary>
        protected override void SetZoneNameNo(object item, ZoneNameItems type, int no)
        {
            ((IndoorSetting)item).SetZoneNameNo(type, no);
        }

        /// <summary>
        /// CellClick イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnCellClick(GridDataEventArgs e)
        {
            this.CellClick?.Invoke(this, e);
        }

        /// <summary>
        /// ControlIndoorCategoryChanged イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnControlIndoorCategoryChanged(EventArgs e)
        {
            this.ControlIndoorCategoryChanged?.Invoke(this, e);
        }

        /// <summary>
        /// 室内機の最大の機器No を取得します。
        /// </summary>
        private int MaxNo()
        {
            // DefaultIfEmpty(0) gives 0 when there are no units instead of throwing.
            return this.Settings.GetIndoors().Select(x => x.No).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// 指定した室内機と同じインターフェースにある室内機の台数を取得します。
        /// </summary>
        private int CountOnInterface(IndoorSetting indoor)
        {
            // The given unit is in GetIndoors, so it counts itself.
            return this.Settings.GetIndoors().Count(x => x.IsSameInterface(indoor));
        }

        /// <summary>
        /// 表示を降順・昇順に切り替えて表示し直します。アクティブだった室内機は切り替え後もアクティブにします。
        /// </summary>
        private void SetDescending(bool descending)
        {
            // The active unit is captured before SetValue rebuilds the rows, and it is found again
            // by reference afterwards.
            var active = this.ActiveIndoor;
            this._descending = descending;
            this.Grid.Columns[NoKey].HeaderCell.SortGlyphDirection = descending ? SortOrder.Descending : SortOrder.Ascending;
            this.SetValue();

            var index = active == null ? -1 : this.Items.IndexOf(active);
            if (index >= 0)
            {
                // The model name cell becomes active, whichever column was active before.
                this.Grid.ActiveCell = this.Grid.Rows[index].Cells[ModelNameKey];
            }
        }

        /// <summary>
        /// 型式のセルがクリックされたら CellClick を発生させます。
        /// </summary>
        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header (row -1), on the row header (column -1), on other
            // columns or on rows that are not IndoorSetting are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || this.Items == null || this.Grid.Columns[e.ColumnIndex].Name != ModelNameKey
                || !(this.Items[e.RowIndex] is IndoorSetting indoor))
            {
                return;
            }

            this.OnCellClick(new GridDataEventArgs(indoor));
        }

        /// <summary>
        /// No の列に、行の室内機の並び順での位置（1 から）を表示します。
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || this.Items == null || e.RowIndex >= this.Items.Count || this.Grid.Columns[e.ColumnIndex].Name != NoKey)
            {
                return;
            }

            // Example: with 5 units, descending shows 5 on row 0 and 1 on row 4, while ascending
            // shows 1 on row 0. Either way the number is the unit's position in stored order.
            e.Value = (this._descending ? this.Items.Count - e.RowIndex : e.RowIndex + 1).ToString();
            // FormattingApplied tells the grid the value is already formatted.
            e.FormattingApplied = true;
        }

        /// <summary>
        /// No の列の見出しをクリックしたら、昇順と降順を切り替えます。
        /// </summary>
        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The header click is ignored while a cell is being edited or before any items are
            // shown.
            if (e.ColumnIndex >= 0 && this.Grid.Columns[e.ColumnIndex].Name == NoKey && this.Items != null && !this.HasInEditCell)
            {
                this.SetDescending(!this._descending);
            }
        }

        #endregion

        #region ReversedList

        /// <summary>
        /// 一覧を逆の順で見せる一覧です。位置を指定した追加・削除・置き換えは元の一覧の対応する位置に行います。
        /// </summary>
        private sealed class ReversedList : IList
        {
            /// <summary>
            /// 元の一覧
            /// </summary>
            private readonly IList _source;

            /// <summary>
            /// 元の一覧を逆の順で見せる一覧を作ります。
            /// </summary>
            /// <param name="source">元の一覧。</param>
            public ReversedList(IList source)
            {
                // Only the reference is kept, and every member reads the source live, so a change
                // on either side is seen at once.
                this._source = source;
            }

            /// <inheritdoc/>
            public int Count => this._source.Count;

            /// <inheritdoc/>
            public bool IsReadOnly => this._source.IsReadOnly;

            /// <inheritdoc/>
            public bool IsFixedSize => this._source.IsFixedSize;

            /// <inheritdoc/>
            public object SyncRoot => this._source.SyncRoot;

            /// <inheritdoc/>
            public bool IsSynchronized => this._source.IsSynchronized;

            /// <inheritdoc/>
            public object this[int index]
            {
                // Example: with 5 items, shown index 0 reads and writes source index 4.
                get { return this._source[this.ToSource(index)]; }
                set { this._source[this.ToSource(index)] = value; }
            }

            /// <inheritdoc/>
            public int Add(object value)
            {
                // Appending to the view means inserting before the first source item. The new item
                // then sits at the last shown index, which is returned.
                this._source.Insert(0, value);
                return this.Count - 1;
            }

            /// <inheritdoc/>
            public void Insert(int index, object value)
            {
                // Shown before the item now at index, which in the source is the one after it.
                this._source.Insert(this.Count - index, value);
            }

            /// <inheritdoc/>
            public void RemoveAt(int index)
            {
                // The shown index is mapped first, so the item removed is the one displayed at
                // that index.
                this._source.RemoveAt(this.ToSource(index));
            }

            /// <inheritdoc/>
            public void Remove(object value)
            {
                // Removal by value needs no position mapping.
                this._source.Remove(value);
            }

            /// <inheritdoc/>
            public void Clear()
            {
                this._source.Clear();
            }

            /// <inheritdoc/>
            public bool Contains(object value)
            {
                return this._source.Contains(value);
            }

            /// <inheritdoc/>
            public int IndexOf(object value)
            {
                var index = this._source.IndexOf(value);
                // Example: with 5 items, an item at source index 1 is shown at index 3. A missing
                // item still gives -1.
                return index < 0 ? -1 : this.ToSource(index);
            }

            /// <inheritdoc/>
            public void CopyTo(Array array, int index)
            {
                // Items are copied in shown (reversed) order, starting at the given array index.
                foreach (var item in this)
                {
                    array.SetValue(item, index++);
                }
            }

            /// <inheritdoc/>
            public IEnumerator GetEnumerator()
            {
                // Items are yielded in shown order by reading through the indexer.
                for (var i = 0; i < this.Count; i++)
                {
                    yield return this[i];
                }
            }

            /// <summary>
            /// 見せる位置を元の一覧の位置にします（逆の順なので、元の位置から見せる位置への変換も同じ式です）。
            /// </summary>
            private int ToSource(int index)
            {
                // Example: with Count 5, index 0 maps to 4 and index 4 maps to 0, and applying the
                // mapping twice gives back the original index.
                return this.Count - 1 - index;
            }
        }

        #endregion
    }
}
