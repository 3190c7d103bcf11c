/*
 * Builds one row per non-null Channel and keeps the _places list in the same order as the grid
 * rows, so each row index maps to its ChannelPlace. SetValue rebuilds that list, remembers each
 * channel's function, assigns channel names and binds the rows. SetHiddenRelays,
 * SetEnableBuiltInIO and FindServerChannelRow all rely on that row-to-place mapping by index.
 * Derived classes supply the interfaces, the usable count and the selectable functions, add their
 * own columns, and learn of function changes through OnIOFunctionChanged. Any change that reorders
 * rows apart from _places would break this mapping.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 入出力のチャンネル（Channel）を 1 チャンネル 1 行で表示・編集するグリッド ビューの基底クラスです。
    /// 行はコントローラ内蔵の接点のチャンネルに続けて、インターフェースを設定する対象のサーバー（設定の TargetServer）の
    /// インターフェースのチャンネルを並べます。チャンネル名はインターフェースのアドレスとチャンネルの番号から作ります。
    /// 使用数を超えるインターフェースと使えない内蔵の接点の行は隠し、内蔵の接点は相手側（デジタル入出力とパルス）が
    /// 同じ接点を使っていれば編集できなくします。
    /// </summary>
    public abstract class AbstractChannelGridView : AbstractGridView
    {
        #region Fields

        /// <summary>
        /// 行ごとのチャンネルの位置（行と同じ順）
        /// </summary>
        private readonly List<ChannelPlace> _places = new List<ChannelPlace>();

        /// <summary>
        /// チャンネルごとの最後に知らせた機能（変更前の機能）
        /// </summary>
        private readonly Dictionary<Channel, IOFunctions> _functions = new Dictionary<Channel, IOFunctions>();

        #endregion

        #region Events

        /// <summary>
        /// チャンネルの機能が変わったときに発生します。
        /// </summary>
        public event EventHandler IOFunctionChanged;

        #endregion

        #region Methods

        /// <summary>
        /// 内蔵の接点と対象のサーバーのインターフェースのチャンネルを行にして表示し、使用しない行を隠します。
        /// 内蔵の接点の編集可否は、両側の値がそろってから SetEnableBuiltInIO で決めます。
        /// </summary>
        public override void SetValue()
        {
            // Both caches are cleared first, so a reload keeps no places or functions from earlier
            // settings.
            this._places.Clear();
            this._functions.Clear();
            // Built-in places are added first, so built-in rows always come before server rows;
            // with no target server, only built-in rows exist.
            this.AddPlaces(this.GetBuiltInInterfaces(), true);
            var server = this.Settings.TargetServer();
            if (server != null)
            {
                this.AddPlaces(this.GetServerInterfaces(server), false);
            }

            var channels = this._places.Select(p => p.Channel).ToList();
            // A channel's current function may be missing from the choices built in
            // InitializeColumns, so it is added here; otherwise the combo cell would hold a value
            // that is not in its list.
            var functions = (DataGridViewComboBoxColumn)this.Grid.Columns["IOFunction"];
            foreach (var channel in channels)
            {
                // Records the starting function, so OnCellValueChanged can report the value as it
                // was before the first edit.
                this._functions[channel] = channel.IOFunction;
                if (!functions.Items.Contains(channel.IOFunction))
                {
                    functions.Items.Add(channel.IOFunction);
                }
            }

            // Names are assigned before SetItems, so the bound rows show them immediately.
            this.UpdateNames();
            this.SetItems(channels);
            // Visibility is applied after binding because it works on the grid rows by index.
            this.SetHiddenRelays();
        }

        /// <summary>
        /// 内蔵の接点の行は内蔵IO を使える（コントローラ内蔵IO を許可しているか 128 台タッチパネルの）場合だけ、
        /// サーバーのインターフェースの行は使用数までのインターフェースだけを表示します。
        /// </summary>
        public void SetHiddenRelays()
        {
            if (this.Items == null)
            {
                return;
            }

            // One flag covers all built-in rows: they are shown if built-in IO is allowed or the
            // settings are for a 128 touch screen.
            var builtInUsable = this.Settings.SystemSetting.ControllerBuiltInIO.IsAllow() || this.Settings.Is128TouchScreen();
            var server = this.Settings.TargetServer();
            // Without a target server the count is 0, but in that case _places holds no server
            // rows anyway.
            var count = server == null ? 0 : this.GetServerInterfaceCount(server);
            var grid = (DataGridView)this.Grid;
            for (var i = 0; i < this._places.Count; i++)
            {
                var place = this._places[i];
                // With a usable count of 2, for example, channels of server interfaces 0 and 1 are
                // shown, and those of interface 2 and later are hidden.
                var visible = place.IsBuiltIn ? builtInUsable : place.InterfaceIndex < count;
                var row = grid.Rows[i];
                // Rows already in the wanted state are skipped, so the current cell is only
                // touched for rows that actually change.
                if (row.Visible == visible)
                {
                    continue;
                }

                // DataGridView does not allow hiding the row that holds the current cell, so the
                // current cell is cleared before the row is hidden.
                if (!visible && grid.CurrentCell != null && grid.CurrentCell.RowIndex == i)
                {
                    grid.CurrentCell = null;
                }

                row.Visible = visible;
            }
        }

        /// <summary>
        /// 内蔵の接点の行を、相手側の同じ接点のチャンネルに機能がなければ編集可、あれば編集不可にします。
        /// </summary>
        public void SetEnableBuiltInIO()
        {
            if (this.Items == null)
            {
                return;
            }

            // A null result is treated as an empty pair, which leaves every built-in row editable.
            var pair = this.GetPairBuiltInInterfaces() ?? new RelayInterface[0];
            for (var i = 0; i < this._places.Count; i++)
            {
                var place = this._places[i];
                if (!place.IsBuiltIn)
                {
                    continue;
                }

                // The pair channel is matched by the same interface and channel positions; a
                // missing interface, channel array or channel counts as free. For example, the
                // built-in row at interface 0, channel 3 is disabled only if the pair's interface
                // 0 has a channel at index 3 whose function is not None.
                var channels = place.InterfaceIndex < pair.Length ? pair[place.InterfaceIndex]?.Channels : null;
                var pairChannel = channels != null && place.ChannelIndex < channels.Length ? channels[place.ChannelIndex] : null;
                // Only built-in rows reach this line; server rows keep their current enabled
                // state.
                this.Grid.Rows[i].SetEnabled(pairChannel == null || pairChannel.IOFunction == IOFunctions.None);
            }
        }

        /// <summary>
        /// インターフェースのアドレスからチャンネル名を作り直して表示します（アドレスが変わったときに呼びます）。
        /// </summary>
        public void UpdateChannelName()
        {
            if (this.Items == null)
            {
                return;
            }

            this.UpdateNames();
            // UpdateNames only changes the Channel objects, so every row is refreshed to show the
            // new names.
            for (var i = 0; i < this.Items.Count; i++)
            {
                this.RefreshRow(i);
            }
        }

        /// <summary>
        /// チャンネル名（編集不可）、機能、派生クラスの列、表示名の列を作ります。機能の選択肢は IsSelectableFunction で決めます。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", HeaderText = "チャンネル", Width = 80 });

            var functions = new DataGridViewComboBoxColumn
            {
                Name = "IOFunction",
                DataPropertyName = "IOFunction",
                HeaderText = "機能",
                ValueType = typeof(IOFunctions),
                Width = 160,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            };
            // Choices follow the enum's declaration order; None is always kept, so a channel's
            // function can always be cleared.
            foreach (IOFunctions function in Enum.GetValues(typeof(IOFunctions)))
            {
                if (function == IOFunctions.None || this.IsSelectableFunction(function))
                {
                    functions.Items.Add(function);
                }
            }

            this.Grid.Columns.Add(functions);
            // Derived columns are added at this point, so they sit between the function column and
            // the display-name column.
            this.InitializeChannelColumns();
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "DisplayName", DataPropertyName = "DisplayName", HeaderText = "表示名", Width = 160 });

            // The name cell can be selected but not edited, since UpdateNames sets the name.
            this.Grid.GetColumn("Name").CellActivation = Activation.ActivateOnly;
        }

        /// <summary>
        /// 機能と表示名の間に置く、派生クラスの列を作ります。
        /// </summary>
        protected abstract void InitializeChannelColumns();

        /// <summary>
        /// コントローラ内蔵の接点のインターフェースを取得します。
        /// </summary>
        /// <returns>インターフェースの配列。</returns>
        protected abstract RelayInterface[] GetBuiltInInterfaces();

        /// <summary>
        /// 相手側（同じ内蔵の接点を使うもう一方）のコントローラ内蔵の接点のインターフェースを取得します。
        /// </summary>
        /// <returns>インターフェースの配列。</returns>
        protected abstract RelayInterface[] GetPairBuiltInInterfaces();

        /// <summary>
        /// 対象のサーバーのインターフェースを取得します。
        /// </summary>
        /// <param name="server">対象のサーバー。</param>
        /// <returns>インターフェースの配列。</returns>
        protected abstract RelayInterface[] GetServerInterfaces(ServerSetting server);

        /// <summary>
        /// 対象のサーバーのインターフェースの使用数を取得します。
        /// </summary>
        /// <param name="server">対象のサーバー。</param>
        /// <returns>使用数。</returns>
        protected abstract int GetServerInterfaceCount(ServerSetting server);

        /// <summary>
        /// チャンネルに選べる機能かを判定します（機能なしは常に選べます）。
        /// </summary>
        /// <param name="function">機能。</param>
        /// <returns>選べる場合は true。</returns>
        protected abstract bool IsSelectableFunction(IOFunctions function);

        /// <summary>
        /// チャンネルの機能が変わったときに呼ばれ、IOFunctionChanged イベントを発生させます。
        /// </summary>
        /// <param name="before">変更前の機能。</param>
        /// <param name="after">変更後の機能。</param>
        protected virtual void OnIOFunctionChanged(IOFunctions before, IOFunctions after)
        {
            // before and after are not passed on; listeners only learn that some channel's
            // function changed.
            this.IOFunctionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 機能が変わったら OnIOFunctionChanged を呼びます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表すチャンネル。</param>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            var channel = (Channel)item;
            IOFunctions before;
            // Only the IOFunction column is handled; a channel not recorded by SetValue, or a
            // function equal to the remembered one, is ignored, so setting the same value twice
            // raises only one event.
            if (key != "IOFunction" || !this._functions.TryGetValue(channel, out before) || before == channel.IOFunction)
            {
                return;
            }

            // The remembered value is updated before notifying, so a change triggered by a handler
            // is compared against the new value.
            this._functions[channel] = channel.IOFunction;
            this.OnIOFunctionChanged(before, channel.IOFunction);
        }

        /// <summary>
        /// 行の位置のチャンネルが、サーバーのインターフェースの何番目（0 から）の何番目（0 から）のチャンネルかを探します。
        /// </summary>
        /// <param name="interfaceIndex">インターフェースの位置。</param>
        /// <param name="channelIndex">チャンネルの位置。</param>
        /// <returns>行の位置。ないか、行が隠れていれば -1。</returns>
        protected int FindServerChannelRow(int interfaceIndex, int channelIndex)
        {
            // Built-in rows are excluded, so the indexes refer only to server interfaces; for
            // example, interface 1, channel 0 finds the first channel of the second server
            // interface.
            var index = this._places.FindIndex(p => !p.IsBuiltIn && p.InterfaceIndex == interfaceIndex && p.ChannelIndex == channelIndex);
            // A hidden row is treated as not found, so rows beyond the usable count return -1.
            return index >= 0 && ((DataGridView)this.Grid).Rows[index].Visible ? index : -1;
        }

        /// <summary>
        /// インターフェースのチャンネルを行の位置として加えます。
        /// </summary>
        private void AddPlaces(RelayInterface[] relays, bool isBuiltIn)
        {
            if (relays == null)
            {
                return;
            }

            for (var i = 0; i < relays.Length; i++)
            {
                // A null interface or channel array is skipped, but i still advances, so
                // InterfaceIndex is the interface's position in the array, not a count of listed
                // interfaces.
                var channels = relays[i]?.Channels;
                if (channels == null)
                {
                    continue;
                }

                for (var j = 0; j < channels.Length; j++)
                {
                    // A null channel adds no row, while j keeps the real channel position, so
                    // later channels keep their numbers.
                    if (channels[j] != null)
                    {
                        this._places.Add(new ChannelPlace(relays[i], channels[j], isBuiltIn, i, j));
                    }
                }
            }
        }

        /// <summary>
        /// チャンネル名を「インターフェースのアドレス-チャンネルの番号（1 から）」（内蔵の接点は「内蔵-番号」）にします。
        /// </summary>
        private void UpdateNames()
        {
            foreach (var place in this._places)
            {
                // For example, channel index 2 of an interface whose InterfaceNo is 5 is named
                // "5-3", and the same index on a built-in interface is named "内蔵-3".
                var prefix = place.IsBuiltIn ? "内蔵" : place.Relay.InterfaceNo.ToString(CultureInfo.InvariantCulture);
                place.Channel.Name = prefix + "-" + (place.ChannelIndex + 1).ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Nested types

        /// <summary>
        /// 行のチャンネルがどのインターフェースの何番目にあるかを表します。
        /// </summary>
        private sealed class ChannelPlace
        {
            /// <summary>
            /// 位置を初期化します。
            /// </summary>
            public ChannelPlace(RelayInterface relay, Channel channel, bool isBuiltIn, int interfaceIndex, int channelIndex)
            {
                this.Relay = relay;
                this.Channel = channel;
                this.IsBuiltIn = isBuiltIn;
                this.InterfaceIndex = interfaceIndex;
                this.ChannelIndex = channelIndex;
            }

            /// <summary>チャンネルのあるインターフェース</summary>
            public RelayInterface Relay { get; }

            /// <summary>チャンネル</summary>
            public Channel Channel { get; }

            /// <summary>コントローラ内蔵の接点か</summary>
            public bool IsBuiltIn { get; }

            /// <summary>インターフェースの位置（0 から）</summary>
            public int InterfaceIndex { get; }

            /// <summary>チャンネルの位置（0 から）</summary>
            public int ChannelIndex { get; }
        }

        #endregion
    }
}
