/*
 * Shows the outdoor unit list from the settings as grid rows, lets the user add, copy and edit
 * them, and keeps the number of parent units (ParentID 0) within the system limit. A click on the
 * model cell raises CellClick with that row's unit. The caller then passes the chosen model back
 * through UpdateOutdoorModel, which copies the model fields, recomputes the control mode and
 * redraws the row. Any change that affects how indoor units attach raises
 * ControlIndoorCategoryChanged so listeners can refresh: an interface or line address edit, added
 * or removed rows, or a new model.
 */
using System;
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
    /// 室外機の一覧（設定の OutdoorSettings）を表示・編集するグリッド ビューです。
    /// 型式のセルをクリックすると CellClick で行の室外機を知らせ、選ばれた型式は UpdateOutdoorModel で行に反映します。
    /// </summary>
    public class OutdoorGridView : AbstractUnitGridView
    {
        #region Constants

        /// <summary>
        /// 型式の列のキー（クリックで型式選択を促す）
        /// </summary>
        private const string ModelNameKey = "ModelName";

        /// <summary>
        /// 回路アドレスの列のキー
        /// </summary>
        private const string LineAddressKey = "LineAddress";

        #endregion

        #region Constructor

        /// <summary>
        /// 室外機のグリッド ビューを初期化します。
        /// </summary>
        public OutdoorGridView()
        {
            // Hooked once here; Grid_CellClick drops every click outside the model column.
            this.Grid.CellClick += this.Grid_CellClick;
        }

        #endregion

        #region Events

        /// <summary>
        /// 型式のセルがクリックされたときに、その行の室外機（<see cref="OutdoorSetting"/>）を持って発生します。
        /// </summary>
        public event EventHandler<GridDataEventArgs> CellClick;

        /// <summary>
        /// 室内機の接続先や制御の前提（型式、インターフェース、回路アドレス、室外機の増減）が変わったときに発生します。
        /// </summary>
        public event EventHandler ControlIndoorCategoryChanged;

        #endregion

        #region Properties

        /// <summary>
        /// アクティブな行の室外機と同じインターフェースにある室外機（親機）の台数を取得します。アクティブな行がなければ 0 です。
        /// </summary>
        public int LinkNowConnectsFromActiveRow
        {
            get
            {
                var outdoor = this.ActiveOutdoor;
                // Only parent units are counted, and the active unit itself counts if it is a
                // parent.
                return outdoor == null ? 0 : this.CountOnInterface(outdoor);
            }
        }

        /// <summary>
        /// アクティブな行の室外機と同じインターフェースに、あと何台の室外機（親機）を加えられるかを取得します。
        /// インターフェースごとの上限と、システム全体の上限の小さい方までです。
        /// </summary>
        public int LinkRemainConnectsFromActiveRow
        {
            get
            {
                var outdoor = this.ActiveOutdoor;
                if (outdoor == null)
                {
                    return 0;
                }

                // The interface limit minus the parents already on that interface; for example a
                // limit of 8 with 3 parents gives 5.
                var lineRemain = ConstUtility.GetOutdoorLimitedMaxConnectLine(this.Settings, outdoor.InterfaceNo, false) - this.CountOnInterface(outdoor);
                // The system limit minus all parents; for example a limit of 20 with 18 parents
                // gives 2.
                var totalRemain = ConstUtility.GetOutdoorMaxParentUnit(this.Settings) - this.CountParents();
                // The smaller remainder wins, so the example gives Math.Min(5, 2) = 2; Math.Max
                // returns 0 instead of a negative number when either count already exceeds its
                // limit.
                return Math.Max(0, Math.Min(lineRemain, totalRemain));
            }
        }

        /// <summary>
        /// アクティブな行の室外機を取得します。なければ null です。
        /// </summary>
        private OutdoorSetting ActiveOutdoor
        {
            get
            {
                var index = this.ActiveRowIndex;
                // A negative index (no active row) gives null, and the 'as' cast also gives null
                // rather than throwing if the row holds another type.
                return this.Items != null && index >= 0 ? this.Items[index] as OutdoorSetting : null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 初期化のたびに、回路アドレスの入力の上限を設定に合わせます。
        /// </summary>
        public override void Initialize(MessageManager messageManager, Parameter parameter, Settings settings)
        {
            base.Initialize(messageManager, parameter, settings);
            // Reapplied on every initialization because the maximum line address depends on the
            // settings passed in.
            this.Grid.GetColumn(LineAddressKey).SetMaxValueInt(ConstUtility.GetMaxLineAddress(settings));
        }

        /// <summary>
        /// 設定の室外機を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            // Rows come from the same list that MaxNo, CountParents and CountOnInterface read.
            this.ShowItems(this.Settings.OutdoorSettings);
        }

        /// <summary>
        /// 選ばれた型式（ユニット種別、能力No、LANTALIA-LINK 判定種別）を行の室外機に反映し、型式名を機種情報から設定します。
        /// 接続する室内機の制御モードを型式に合わせて編集し直します。
        /// </summary>
        /// <param name="row">型式を変える行の室外機。</param>
        /// <param name="selected">選ばれた型式を持つ室外機。</param>
        public void UpdateOutdoorModel(OutdoorSetting row, OutdoorSetting selected)
        {
            var equipment = this.Parameter.EquipmentEntity;
            // With no equipment information, capacity is null, so the model name becomes empty and
            // the combination name falls back to that empty name.
            var capacity = equipment?.GetOutdoorCapacity(selected.UnitType, selected.CapacityNo);

            row.UnitType = selected.UnitType;
            row.CapacityNo = selected.CapacityNo;
            row.LantaliaLinkDecisionType = selected.LantaliaLinkDecisionType;
            row.ModelName = capacity?.Name ?? string.Empty;

            // Without a combined model, the unit's own name is the combination name.
            row.CombinatedModel = capacity?.CombinedModel.FirstOrDefault() ?? row.ModelName;

            // Runs after the model fields are copied, so it sees the new unit type and capacity
            // number.
            SettingUtility.ChangeControlMode(this.Settings, row);
            // Demand control data is rebuilt only for the SeemasII system and only with equipment
            // information; otherwise the row keeps its previous value.
            if (this.Settings.IsSeemasII() && equipment != null)
            {
                row.DemandControlOutdoor = SettingUtility.InitializeDemandControlOutdoorEntity(row, equipment);
            }

            // IndexOf gives -1 for a row that is not in the shown list; the redraw is then
            // skipped, but both events still fire.
            var index = this.Items.IndexOf(row);
            if (index >= 0)
            {
                this.RefreshRow(index);
            }

            // Edited fires before ControlIndoorCategoryChanged, so edit listeners see the change
            // first.
            this.OnEdited(EventArgs.Empty);
            this.OnControlIndoorCategoryChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 列を作ります（No、インターフェース、回路アドレス、型式、名称、電力計チャンネル、モジュールアドレス）。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddTextColumn("No", "No", 50, true);
            this.AddInterfaceColumn();
            this.AddTextColumn(LineAddressKey, "回路アドレス", 90);
            this.AddTextColumn(ModelNameKey, "型式", 160, true);
            this.AddTextColumn("UnitName", "名称", 160);
            this.AddChannelColumn("PowerMeterChannel", "電力計チャンネル", IOFunctions.PowerMeter);
            this.AddTextColumn(ModuleAddressKey, "モジュールアドレス", 110);
        }

        /// <summary>
        /// 新しい室外機（新しい室外機No、対象サーバー、最初のインターフェース、親機の ModelNo 1）を作ります。
        /// </summary>
        /// <returns>新しい室外機。</returns>
        protected override object CreateItem()
        {
            // The number comes from IssueNo(MaxNo()); for example, if GetNewUnitNo returns 5, then
            // MaxNo is 4 and IssueNo receives 4.
            var outdoor = new OutdoorSetting
            {
                No = this.IssueNo(this.MaxNo()),
                Server = this.TargetServerNo,
                InterfaceNo = this.DefaultInterfaceNo,
                ModelNo = 1,
            };
            // The module address is set only when the system default allows the newer settings
            // file format; otherwise it keeps its default value.
            if (this.Settings.SystemDefault().AllowNewSettingFileFormat)
            {
                outdoor.SetInitializeModuleAddress();
            }

            return outdoor;
        }

        /// <summary>
        /// 室外機のコピーを作ります。室外機No は新しく割り当て、機器シリアル番号は引き継ぎません。
        /// </summary>
        /// <param name="source">コピー元の室外機。</param>
        /// <returns>コピーの室外機。</returns>
        protected override object CopyItem(object source)
        {
            var outdoor = ((OutdoorSetting)source).Clone();
            // A copy is numbered the same way as a new row, so it never takes the source's number.
            outdoor.No = this.IssueNo(this.MaxNo());
            outdoor.ObjectSerialNoList.Clear();
            return outdoor;
        }

        /// <summary>
        /// 室外機（親機）の台数がシステムの上限を超える場合は加えさせません。
        /// </summary>
        /// <param name="addCount">加える台数。</param>
        /// <exception cref="ApplicationException">上限を超える場合。</exception>
        protected override void ValidateRowCount(int addCount)
        {
            var max = ConstUtility.GetOutdoorMaxParentUnit(this.Settings);
            // Only parents are counted. For example, with a maximum of 20 and 19 parents, adding 2
            // gives 21 and throws, while adding 1 passes.
            if (this.CountParents() + addCount > max)
            {
                throw new ApplicationException(string.Format("室外機は {0} 台まで登録できます。", max));
            }
        }

        /// <summary>
        /// インターフェースか回路アドレスが変わったら、室内機との接続が変わるので ControlIndoorCategoryChanged を発生させます。
        /// </summary>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            // Edits to other columns, such as the name or the channel, raise no indoor-related
            // event.
            if (key == InterfaceNoKey || key == LineAddressKey)
            {
                this.OnControlIndoorCategoryChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 室外機が増減したら ControlIndoorCategoryChanged を発生させます。
        /// </summary>
        protected override void OnRowsChanged()
        {
            // Raised unconditionally whenever the base reports a change in the rows.
            this.OnControlIndoorCategoryChanged(EventArgs.Empty);
        }

        /// <summary>
        /// CellClick イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnCellClick(GridDataEventArgs e)
        {
            // Nothing happens when there are no subscribers.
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
        /// 室外機の最大の室外機No を取得します。
        /// </summary>
        private int MaxNo()
        {
            // Derived from the next free number; for example, if GetNewUnitNo returns 7, this
            // returns 6.
            return this.Settings.OutdoorSettings.GetNewUnitNo() - 1;
        }

        /// <summary>
        /// 室外機（親機）の台数を取得します。
        /// </summary>
        private int CountParents()
        {
            // Child units (ParentID not 0) are left out of every limit count.
            return this.Settings.OutdoorSettings.Count(x => x.ParentID == 0);
        }

        /// <summary>
        /// 指定した室外機と同じインターフェースにある室外機（親機）の台数を取得します。
        /// </summary>
        private int CountOnInterface(OutdoorSetting outdoor)
        {
            // IsSameInterface decides the grouping, and the argument itself is counted when it is
            // a parent.
            return this.Settings.OutdoorSettings.Count(x => x.ParentID == 0 && x.IsSameInterface(outdoor));
        }

        /// <summary>
        /// 型式のセルがクリックされたら CellClick を発生させます。
        /// </summary>
        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks (negative indexes), clicks before any items are set, and every
            // column except the model column.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || this.Items == null || this.Grid.Columns[e.ColumnIndex].Name != ModelNameKey)
            {
                return;
            }

            // e.RowIndex indexes Items directly, so the grid rows and Items must stay in the same
            // order.
            this.OnCellClick(new GridDataEventArgs(this.Items[e.RowIndex]));
        }

        #endregion
    }
}
