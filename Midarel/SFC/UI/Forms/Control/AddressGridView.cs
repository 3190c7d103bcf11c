/*
 * Shows every interface of the target server as one row, one array after another for the TcsNet,
 * DigitalIO and pulse kinds, and writes edited addresses straight into the underlying
 * RelayInterface objects through the private RelayRow wrapper. SetValue builds the rows and bounds
 * the address column, then SetHiddenRelays hides rows beyond each kind's in-use count; it is
 * public so it can run again when those counts change. OnCellValueChanged compares each row's
 * remembered address with its new one and raises the event for that kind, passing the before and
 * after values only for TcsNet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// インターフェースを設定する対象のサーバー（設定の TargetServer）の、TCS-NET・デジタルI/O・パルスの
    /// インターフェースのアドレス（RelayInterface.InterfaceNo）を 1 インターフェース 1 行で表示・編集するグリッド ビューです。
    /// 使用数を超えるインターフェースの行は隠し、アドレスが変わるとその種類のイベントでウィンドウに知らせます。
    /// </summary>
    public class AddressGridView : AbstractGridView
    {
        #region Events

        /// <summary>
        /// TCS-NET インターフェースのアドレスが変わったときに、変更前と変更後のアドレスで発生します。
        /// </summary>
        public event EventHandler<GridValueChangedEventArgs<int>> TcsNetAddressChanged;

        /// <summary>
        /// デジタルI/O インターフェースのアドレスが変わったときに発生します。
        /// </summary>
        public event EventHandler DigitalIOAddressChanged;

        /// <summary>
        /// パルス インターフェースのアドレスが変わったときに発生します。
        /// </summary>
        public event EventHandler PulseAddressChanged;

        #endregion

        #region Enums

        /// <summary>
        /// インターフェースの種類
        /// </summary>
        private enum RelayKinds
        {
            /// <summary>TCS-NET</summary>
            TcsNet,

            /// <summary>デジタルI/O</summary>
            DigitalIO,

            /// <summary>パルス</summary>
            Pulse,
        }

        #endregion

        #region Methods

        /// <summary>
        /// 対象のサーバーのインターフェースを種類ごとに行にして表示し、使用数を超える行を隠します。
        /// 日本のタッチパネル系のパルスはコントローラ内蔵設定の固定のインターフェースなので、アドレスを編集できません。
        /// </summary>
        public override void SetValue()
        {
            var rows = new List<RelayRow>();
            var server = this.Settings.TargetServer();
            if (server != null)
            {
                // Pulse rows are locked only for the touch-screen series with a Japan country
                // type; all other rows stay editable.
                var fixedPulse = this.Settings.IsTouchScreenSeries() && this.Settings.CountryType.IsJapan();
                AddRows(rows, RelayKinds.TcsNet, "TCS-NET", server.TcsNetInterface, false);
                AddRows(rows, RelayKinds.DigitalIO, "デジタルI/O", server.DigitalIOInterface, false);
                // Pulse interfaces come from ServerPulseInterface on the settings rather than from
                // the server object.
                AddRows(rows, RelayKinds.Pulse, "パルス", this.Settings.ServerPulseInterface(), fixedPulse);
            }

            var address = this.Grid.GetColumn("Address");
            address.MinValue = 1;
            // The upper bound is the largest number of rows of any one kind, and at least 1.
            // Example: 4 TcsNet, 2 DigitalIO and 1 pulse rows give 4; with no rows, DefaultIfEmpty
            // gives 0, which is raised to 1.
            address.SetMaxValueInt(Math.Max(1, rows.GroupBy(r => r.KindType).Select(g => g.Count()).DefaultIfEmpty(0).Max()));

            this.SetItems(rows);
            // Runs after SetItems, because it reads Items and the grid rows by the same index.
            this.SetHiddenRelays();
        }

        /// <summary>
        /// 対象のサーバーの種類ごとの使用数（TcsNetCount、DigitalIOCount、PulseCount）を超えるインターフェースの行を隠し、
        /// 使用数までの行を表示します。
        /// </summary>
        public void SetHiddenRelays()
        {
            if (this.Items == null)
            {
                return;
            }

            var server = this.Settings.TargetServer();
            var grid = (DataGridView)this.Grid;
            for (var i = 0; i < this.Items.Count; i++)
            {
                var relay = (RelayRow)this.Items[i];
                // A missing server gives a count of 0 and hides every row. Pulse is the
                // fall-through for any kind that is neither TcsNet nor DigitalIO.
                var count = server == null ? 0
                    : relay.KindType == RelayKinds.TcsNet ? server.TcsNetCount
                    : relay.KindType == RelayKinds.DigitalIO ? server.DigitalIOCount
                    : server.PulseCount;
                // Index is 0-based: with a count of 2, slots 0 and 1 show and slot 2 hides.
                var visible = relay.Index < count;
                var row = grid.Rows[i];
                // Rows already in the wanted state are left alone.
                if (row.Visible == visible)
                {
                    continue;
                }

                // The current cell is cleared first so that the row holding it can be hidden.
                if (!visible && grid.CurrentCell != null && grid.CurrentCell.RowIndex == i)
                {
                    grid.CurrentCell = null;
                }

                row.Visible = visible;
            }
        }

        /// <summary>
        /// 種類、番号（編集不可）とアドレスの列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Kind", DataPropertyName = "Kind", HeaderText = "種類", Width = 100 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "No", DataPropertyName = "No", HeaderText = "No.", Width = 40 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Address", DataPropertyName = "Address", HeaderText = "アドレス", Width = 80 });

            // Kind and No are display-only; only Address is editable.
            this.Grid.GetColumn("Kind").CellActivation = Activation.ActivateOnly;
            this.Grid.GetColumn("No").CellActivation = Activation.ActivateOnly;
        }

        /// <summary>
        /// 固定のインターフェースのアドレスを編集できなくします。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="item">行が表すインターフェース。</param>
        protected override void InitializeRow(UltraGridRow row, object item)
        {
            // Only fixed rows, which SetValue makes only for pulse, lock their address cell.
            if (((RelayRow)item).IsFixed)
            {
                row.Cells["Address"].Activation = Activation.ActivateOnly;
            }
        }

        /// <summary>
        /// アドレスが変わったら、そのインターフェースの種類のイベントを発生させます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表すインターフェース。</param>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            var relay = (RelayRow)item;
            var before = relay.LastAddress;
            var after = relay.Address;
            // LastAddress is updated on every change, even for other columns, so the next
            // comparison starts from the address now stored in the interface.
            relay.LastAddress = after;
            // No event is raised unless the address column changed to a different value.
            if (key != "Address" || before == after)
            {
                return;
            }

            switch (relay.KindType)
            {
                case RelayKinds.TcsNet:
                    // Only TcsNet carries the old and new addresses; the other kinds raise a plain
                    // notification.
                    this.TcsNetAddressChanged?.Invoke(this, new GridValueChangedEventArgs<int>(before, after));
                    break;
                case RelayKinds.DigitalIO:
                    this.DigitalIOAddressChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case RelayKinds.Pulse:
                    this.PulseAddressChanged?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// インターフェースの配列の各要素を行として加えます。
        /// </summary>
        private static void AddRows(List<RelayRow> rows, RelayKinds kind, string kindName, RelayInterface[] relays, bool isFixed)
        {
            // A null array adds no rows.
            if (relays == null)
            {
                return;
            }

            for (var i = 0; i < relays.Length; i++)
            {
                // Null entries are skipped, but the loop index is kept, so Index and No reflect
                // the slot position and not the row count. Example: [a, null, c] gives rows
                // numbered 1 and 3, and PulseCount-style limits apply to slots.
                if (relays[i] != null)
                {
                    rows.Add(new RelayRow(kind, kindName, i, relays[i], isFixed));
                }
            }
        }

        #endregion

        #region Nested types

        /// <summary>
        /// グリッドの 1 行が表す、インターフェースとその種類、位置です。アドレスの編集はインターフェースへ書き込みます。
        /// </summary>
        private sealed class RelayRow
        {
            /// <summary>
            /// 行が表すインターフェース
            /// </summary>
            private readonly RelayInterface _relay;

            /// <summary>
            /// 行を初期化します。
            /// </summary>
            public RelayRow(RelayKinds kind, string kindName, int index, RelayInterface relay, bool isFixed)
            {
                this.KindType = kind;
                this.Kind = kindName;
                this.Index = index;
                this._relay = relay;
                this.IsFixed = isFixed;
                // LastAddress starts as the current address, so the first edit reports a real
                // before value.
                this.LastAddress = relay.InterfaceNo;
            }

            /// <summary>
            /// 種類の名称を取得します。
            /// </summary>
            public string Kind { get; }

            /// <summary>
            /// 種類の中の番号（1 から）を取得します。
            /// </summary>
            public int No
            {
                // Shown numbering starts at 1, while Index stays 0-based for the comparison with
                // the in-use counts.
                get { return this.Index + 1; }
            }

            /// <summary>
            /// インターフェースのアドレスを取得または設定します。
            /// </summary>
            public int Address
            {
                // Reads and writes go straight to the shared RelayInterface, so an edit changes
                // the settings immediately.
                get { return this._relay.InterfaceNo; }
                set { this._relay.InterfaceNo = value; }
            }

            /// <summary>
            /// 種類を取得します。
            /// </summary>
            internal RelayKinds KindType { get; }

            /// <summary>
            /// 種類の中の位置（0 から）を取得します。
            /// </summary>
            internal int Index { get; }

            /// <summary>
            /// アドレスが固定か（編集できないか）を取得します。
            /// </summary>
            internal bool IsFixed { get; }

            /// <summary>
            /// 最後に知らせたアドレス（変更前のアドレス）を取得または設定します。
            /// </summary>
            internal int LastAddress { get; set; }
        }

        #endregion
    }
}
