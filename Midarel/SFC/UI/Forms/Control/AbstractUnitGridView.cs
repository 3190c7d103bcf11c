/*
 * Builds grid views whose rows carry numeric choices (an interface address, I/O channels and zone
 * names) and shows them as combo-box columns whose candidates come from the settings. Subclasses
 * add columns through AddInterfaceColumn, AddChannelColumn and AddZoneNameColumn, and the last two
 * record each column key with its I/O function or zone-name type in two dictionaries. ShowItems
 * and the Update* methods later walk those dictionaries to rebuild each column's candidates, and
 * IsHiddenColumn uses them to hide columns that have nothing to choose. SetComboItems keeps any
 * row value missing from the candidates as a bare number, so a row never loses its value. When
 * interface addresses or zone-name numbering change, the Update*Value methods rewrite the row
 * objects first, then rebuild the candidates and refresh the rows, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 室外機・室内機・デジタルIO機器のように、伝送インターフェース、入出力チャンネル、ゾーン名称を選ぶ列を持つグリッド ビューの基底クラスです。
    /// </summary>
    /// <remarks>
    /// 選ぶ列はコンボ ボックスで、候補は設定（対象サーバーの TCS-NET インターフェース、入出力機能ごとのチャンネル、ゾーン名称）から作ります。
    /// 行の値が候補にない場合（機能を外したチャンネルなど）も、その値を番号のまま候補に残して表示します。
    /// </remarks>
    public abstract class AbstractUnitGridView : AbstractGridView
    {
        #region Constants

        /// <summary>
        /// 伝送インターフェースの列のキー（要素の InterfaceNo）
        /// </summary>
        protected const string InterfaceNoKey = "InterfaceNo";

        /// <summary>
        /// モジュールアドレスの列のキー（要素の ModuleAddress、機密モードだけで表示）
        /// </summary>
        protected const string ModuleAddressKey = "ModuleAddress";

        #endregion

        #region Fields

        /// <summary>
        /// チャンネルの列のキーと、その列が選ぶチャンネルの入出力機能
        /// </summary>
        private readonly Dictionary<string, IOFunctions> _channelColumns = new Dictionary<string, IOFunctions>();

        /// <summary>
        /// ゾーン名称の列のキーと、その列が選ぶゾーン名称の種類
        /// </summary>
        private readonly Dictionary<string, ZoneNameItems> _zoneNameColumns = new Dictionary<string, ZoneNameItems>();

        /// <summary>
        /// このビューで最後に割り当てた番号（まとめてコピーする要素が同じ番号にならないように覚えておく）
        /// </summary>
        private int _lastIssuedNo;

        #endregion

        #region Constructor

        /// <summary>
        /// グリッド ビューを初期化します。
        /// </summary>
        protected AbstractUnitGridView()
        {
            // The handler is hooked once per instance, so every combo cell shows the candidate's
            // text instead of the raw integer, whichever column a subclass adds.
            this.Grid.CellFormatting += (_, e) => FormatComboCell(this.Grid, e);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 新しい要素を接続するサーバーNoを取得します（BACnet はゲートウェイ配下の 1、それ以外は 0）。
        /// </summary>
        protected int TargetServerNo
        {
            get { return this.Settings.IsBACnet() ? 1 : 0; }
        }

        /// <summary>
        /// 新しい要素の伝送インターフェース（対象サーバーで使用中の最初のインターフェース、なければ 0）を取得します。
        /// </summary>
        protected int DefaultInterfaceNo
        {
            // FirstOrDefault on an empty sequence of ints yields 0, which is how the case with no
            // interface in use becomes interface 0.
            get { return this.GetInterfaceNos().FirstOrDefault(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 伝送インターフェースの列の候補を、対象サーバーで使用中の TCS-NET インターフェースで作り直します。
        /// </summary>
        public void UpdateInterfaceList()
        {
            // The interface column is optional, and SetComboItems looks the column up by key, so
            // subclasses that never called AddInterfaceColumn skip this step.
            if (this.Grid.Columns.Contains(InterfaceNoKey))
            {
                // Each candidate uses the address as both value and text. Passing the current rows
                // keeps any address that is no longer in use as an extra numeric entry.
                this.SetComboItems(InterfaceNoKey, this.GetInterfaceNos().Select(no => Item(no, no.ToString())), this.Items);
            }
        }

        /// <summary>
        /// 伝送インターフェースのアドレスが変わったとき、変更前のアドレスの行を変更後のアドレスにします。
        /// </summary>
        /// <param name="before">変更前のインターフェースのアドレス。</param>
        /// <param name="after">変更後のインターフェースのアドレス。</param>
        public void UpdateInterfaceValue(int before, int after)
        {
            // Nothing needs rewriting when no list is shown or the address is unchanged.
            if (this.Items == null || before == after)
            {
                return;
            }

            foreach (var item in this.Items)
            {
                // The property is found by name through TypeDescriptor, so any row type exposing
                // InterfaceNo works and rows without it are skipped. The value is unboxed as an
                // int.
                var property = TypeDescriptor.GetProperties(item)[InterfaceNoKey];
                if (property != null && (int)property.GetValue(item) == before)
                {
                    property.SetValue(item, after);
                }
            }

            // Rows are rewritten before the candidates are rebuilt, so the old address no longer
            // appears in any row and is not kept as a leftover numeric candidate. Example: rows on
            // 3 and interface 3 changed to 5 give rows on 5, and the list holds only the addresses
            // from the settings. RefreshRows then redraws the cells.
            this.UpdateInterfaceList();
            this.RefreshRows();
        }

        /// <summary>
        /// チャンネルの列の候補を、入出力機能ごとのチャンネルで作り直し、チャンネルのない機能の列を隠します。
        /// </summary>
        public void UpdateChannelList()
        {
            // Each channel column is rebuilt from its recorded I/O function, and current row
            // values that are no longer candidates are kept as numbers.
            foreach (var pair in this._channelColumns)
            {
                this.SetComboItems(pair.Key, this.GetChannelItems(pair.Value), this.Items);
            }

            // Visibility is evaluated again because a function may have gained or lost all its
            // channels; IsHiddenColumn decides for each column.
            this.SetHiddenColumns();
        }

        /// <summary>
        /// ゾーン名称の列の候補を、設定のゾーン名称（フロア、テナント、エリア）で作り直します。
        /// </summary>
        public void UpdateZoneNameList()
        {
            // Unlike UpdateChannelList, this does not evaluate column visibility again;
            // UpdateZoneNameColumnHeaders does that for zone-name columns.
            foreach (var pair in this._zoneNameColumns)
            {
                this.SetComboItems(pair.Key, this.GetZoneNameItems(pair.Value), this.Items);
            }
        }

        /// <summary>
        /// ゾーン名称の採番が変わったとき、行のゾーン名称の番号を新しい番号に付け替えます（消えた名称は 0 に対応付けます）。
        /// </summary>
        /// <param name="type">採番が変わったゾーン名称の種類。</param>
        /// <param name="changeNos">変更前の番号と変更後の番号の対応。</param>
        public void UpdateZoneNameValue(ZoneNameItems type, Dictionary<int, int> changeNos)
        {
            // Finds the column key recorded for this type. If no column was added for it, key
            // stays null and nothing is changed.
            var key = this._zoneNameColumns.Where(p => p.Value == type).Select(p => p.Key).FirstOrDefault();
            if (key == null || this.Items == null || changeNos == null)
            {
                return;
            }

            foreach (var item in this.Items)
            {
                // Only numbers present in changeNos are remapped, and the others keep their value.
                // HasZoneName guards the virtual getter, whose base version throws. Example: with
                // changeNos {2→1, 3→0}, a row on 3 becomes 0 (unselected) and a row on 4 is left
                // as it is.
                if (this.HasZoneName(item) && changeNos.TryGetValue(this.GetZoneNameNo(item, type), out var no))
                {
                    this.SetZoneNameNo(item, type, no);
                }
            }

            // Candidates are rebuilt only after renumbering, so old numbers are not retained as
            // numeric leftovers.
            this.SetComboItems(key, this.GetZoneNameItems(type), this.Items);
            this.RefreshRows();
        }

        /// <summary>
        /// ゾーン名称の列の見出しを、レベル設定の名称（フロア、テナント、エリアの各レベルの名称）にします。
        /// </summary>
        public void UpdateZoneNameColumnHeaders()
        {
            foreach (var pair in this._zoneNameColumns)
            {
                // Captions come from the current settings and replace the default names set when
                // the columns were added with null settings.
                this.Grid.GetColumn(pair.Key).Header.Caption = GetZoneNameCaption(this.Settings, pair.Value);
            }

            // Hidden state is computed again too, since a zone-name type whose maximum count is 0
            // hides its column.
            this.SetHiddenColumns();
        }

        /// <summary>
        /// ゾーン名称の種類の表示名を取得します。フロア、テナント、エリアはレベル設定の 1～3 番目の名称、未設定なら既定の名称です。
        /// </summary>
        /// <param name="settings">設定。null なら既定の名称です。</param>
        /// <param name="type">ゾーン名称の種類。</param>
        /// <returns>表示名。</returns>
        internal static string GetZoneNameCaption(Settings settings, ZoneNameItems type)
        {
            // Floor, Tenant and Area map to level indexes 0, 1 and 2. Any other type gets -1 and
            // always falls through to the default name.
            var level = type.IsFloor() ? 0 : type.IsTenant() ? 1 : type.IsArea() ? 2 : -1;
            var levels = settings?.LevelSetting?.Levels;
            // Each step is checked, so null settings, a short Levels array, a null level or an
            // empty name all fall back. Example: Tenant with a Levels array of length 1 gives
            // level 1, which fails level < Length, so the default tenant name is returned.
            if (level >= 0 && levels != null && level < levels.Length && levels[level] != null && !string.IsNullOrEmpty(levels[level].Name))
            {
                return levels[level].Name;
            }

            // Fallback names for the three level types; every other type shares the last one.
            switch (type)
            {
                case ZoneNameItems.Floor:
                    return "フロア";
                case ZoneNameItems.Tenant:
                    return "テナント";
                case ZoneNameItems.Area:
                    return "エリア";
                default:
                    return "月報テナント";
            }
        }

        /// <summary>
        /// 番号を選ぶコンボ ボックスのセルに、番号の代わりに候補の表示名を表示します
        /// （候補の ValueMember・DisplayMember で表示名にしない実行環境のため）。
        /// </summary>
        /// <param name="grid">グリッド。</param>
        /// <param name="e">セルの書式設定のイベントデータ。</param>
        internal static void FormatComboCell(DataGridView grid, DataGridViewCellFormattingEventArgs e)
        {
            // Only data cells whose value is an int and whose combo column is bound to the
            // List<KeyValuePair<int, string>> assigned by SetComboItems are handled; anything else
            // keeps the default formatting.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(e.Value is int value)
                || !(grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn column)
                || !(column.DataSource is List<KeyValuePair<int, string>> items))
            {
                return;
            }

            // Linear search for the candidate whose Key equals the cell value. Setting
            // FormattingApplied makes the grid show that text as it is, and if nothing matches,
            // the number is displayed unchanged.
            foreach (var item in items)
            {
                if (item.Key == value)
                {
                    e.Value = item.Value;
                    e.FormattingApplied = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 選ぶ列の候補を一覧の値から作り直してから、一覧を行にして表示します。
        /// </summary>
        /// <param name="items">行が表す一覧。</param>
        protected void ShowItems(IList items)
        {
            // Resetting the counter makes numbering after a new list start again from that list's
            // own maximum.
            this._lastIssuedNo = 0;
            // Candidates are built from the incoming list, not from the current Items, before
            // SetItems binds it, so each row's value already has an entry when the cells are first
            // drawn.
            if (this.Grid.Columns.Contains(InterfaceNoKey))
            {
                this.SetComboItems(InterfaceNoKey, this.GetInterfaceNos().Select(no => Item(no, no.ToString())), items);
            }

            foreach (var pair in this._channelColumns)
            {
                this.SetComboItems(pair.Key, this.GetChannelItems(pair.Value), items);
            }

            foreach (var pair in this._zoneNameColumns)
            {
                this.SetComboItems(pair.Key, this.GetZoneNameItems(pair.Value), items);
            }

            this.SetItems(items);
        }

        /// <summary>
        /// 新しい要素の番号を割り当てます。今ある最大の番号と、このビューで最後に割り当てた番号の大きい方の次です。
        /// </summary>
        /// <param name="currentMax">一覧にある最大の番号。</param>
        /// <returns>割り当てた番号。</returns>
        protected int IssueNo(int currentMax)
        {
            // Taking the larger of the list maximum and the last issued number keeps numbers
            // unique across several additions made before the list maximum catches up. Example:
            // currentMax 4 and last 0 give 5; a second call with currentMax still 4 gives max(4,
            // 5) + 1 = 6.
            this._lastIssuedNo = Math.Max(currentMax, this._lastIssuedNo) + 1;
            return this._lastIssuedNo;
        }

        /// <summary>
        /// 入力欄の列を加えます。
        /// </summary>
        /// <param name="key">列のキー（要素のプロパティ名）。</param>
        /// <param name="header">見出し。</param>
        /// <param name="width">幅。</param>
        /// <param name="readOnly">編集させない（表示だけの）列なら true。</param>
        /// <returns>加えた列。</returns>
        protected UltraGridColumn AddTextColumn(string key, string header, int width, bool readOnly = false)
        {
            // Name and DataPropertyName both use key, so the column binds to the row property of
            // that name and GetColumn can find it by the same key.
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = key, DataPropertyName = key, HeaderText = header, Width = width });
            var column = this.Grid.GetColumn(key);
            if (readOnly)
            {
                // ActivateOnly lets the cell be selected but not edited.
                column.CellActivation = Activation.ActivateOnly;
            }

            return column;
        }

        /// <summary>
        /// 伝送インターフェースを選ぶ列（キー InterfaceNo）を加えます。
        /// </summary>
        protected void AddInterfaceColumn()
        {
            // The fixed key InterfaceNoKey is how UpdateInterfaceList, ShowItems and
            // UpdateInterfaceValue find this column and the matching row property.
            this.AddComboColumn(InterfaceNoKey, "インターフェース", 90);
        }

        /// <summary>
        /// 指定した入出力機能のチャンネルを選ぶ列を加えます。その機能のチャンネルがなければ列を隠します。
        /// </summary>
        /// <param name="key">列のキー（要素のチャンネルのプロパティ名）。</param>
        /// <param name="header">見出し。</param>
        /// <param name="function">選ぶチャンネルの入出力機能。</param>
        protected void AddChannelColumn(string key, string header, IOFunctions function)
        {
            // The column is added first and the key is then recorded; Dictionary.Add throws on a
            // duplicate key, so each channel key may be added only once. The recorded function
            // drives both the candidates and the hiding.
            this.AddComboColumn(key, header, 110);
            this._channelColumns.Add(key, function);
        }

        /// <summary>
        /// ゾーン名称を選ぶ列を加えます。見出しはレベル設定の名称です。
        /// </summary>
        /// <param name="key">列のキー（要素の FloorNo、TenantNo、AreaNo）。</param>
        /// <param name="type">選ぶゾーン名称の種類。</param>
        protected void AddZoneNameColumn(string key, ZoneNameItems type)
        {
            // The caption starts as the default name because the settings are passed as null;
            // UpdateZoneNameColumnHeaders later applies the level names.
            this.AddComboColumn(key, GetZoneNameCaption(null, type), 100);
            this._zoneNameColumns.Add(key, type);
        }

        /// <summary>
        /// 要素がゾーン名称の番号を持つかを判定します。既定では持ちません。
        /// </summary>
        /// <param name="item">行が表す要素。</param>
        /// <returns>持つなら true。</returns>
        protected virtual bool HasZoneName(object item)
        {
            // Returning false keeps UpdateZoneNameValue from calling the base GetZoneNameNo, which
            // throws.
            return false;
        }

        /// <summary>
        /// 要素のゾーン名称の番号を取得します（ゾーン名称の列を持つビューが上書きします）。
        /// </summary>
        /// <param name="item">行が表す要素。</param>
        /// <param name="type">ゾーン名称の種類。</param>
        /// <returns>番号。</returns>
        /// <exception cref="NotSupportedException">このビューの要素がゾーン名称を持たない場合。</exception>
        protected virtual int GetZoneNameNo(object item, ZoneNameItems type)
        {
            // A subclass whose HasZoneName returns true must override this, or UpdateZoneNameValue
            // throws here.
            throw new NotSupportedException(this.GetType().Name + " has no zone names.");
        }

        /// <summary>
        /// 要素のゾーン名称の番号を設定します（ゾーン名称の列を持つビューが上書きします）。
        /// </summary>
        /// <param name="item">行が表す要素。</param>
        /// <param name="type">ゾーン名称の種類。</param>
        /// <param name="no">番号。</param>
        /// <exception cref="NotSupportedException">このビューの要素がゾーン名称を持たない場合。</exception>
        protected virtual void SetZoneNameNo(object item, ZoneNameItems type, int no)
        {
            // Same rule as GetZoneNameNo: UpdateZoneNameValue writes through this for every
            // remapped row.
            throw new NotSupportedException(this.GetType().Name + " has no zone names.");
        }

        /// <summary>
        /// すべての行のセルに要素の値を入れ直します。
        /// </summary>
        protected void RefreshRows()
        {
            // Nothing to redraw before any list has been set.
            if (this.Items == null)
            {
                return;
            }

            for (var i = 0; i < this.Items.Count; i++)
            {
                this.RefreshRow(i);
            }
        }

        /// <summary>
        /// チャンネルのない入出力機能の列、使えないゾーン名称の列、モジュールアドレスの列を隠します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected override bool IsHiddenColumn(string key)
        {
            // Without settings nothing can be judged, so every column stays visible.
            if (this.Settings == null)
            {
                return false;
            }

            if (this._channelColumns.TryGetValue(key, out var function))
            {
                // A channel column hides when the settings list no interface for its function.
                return !this.Settings.TargetInterfaces(function).Any();
            }

            if (this._zoneNameColumns.TryGetValue(key, out var type))
            {
                // A zone-name column hides when the maximum number of names for its type is 0.
                return ConstUtility.GetMaxZoneName(this.Settings, type) == 0;
            }

            // Every other column stays visible, except the module address column, which this rule
            // always hides.
            return key == ModuleAddressKey;
        }

        /// <summary>
        /// コンボ ボックスの候補を作ります。
        /// </summary>
        private static KeyValuePair<int, string> Item(int value, string text)
        {
            return new KeyValuePair<int, string>(value, text);
        }

        /// <summary>
        /// 番号（Key）を選び名称（Value）を表示するコンボ ボックスの列を加えます。
        /// </summary>
        private void AddComboColumn(string key, string header, int width)
        {
            // ValueType int with ValueMember Key and DisplayMember Value matches the KeyValuePair
            // lists that SetComboItems assigns as DataSource.
            this.Grid.Columns.Add(new DataGridViewComboBoxColumn
            {
                Name = key,
                DataPropertyName = key,
                HeaderText = header,
                Width = width,
                ValueType = typeof(int),
                ValueMember = "Key",
                DisplayMember = "Value",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            });
        }

        /// <summary>
        /// コンボ ボックスの列の候補を設定します。一覧の要素が持つ値で候補にないものは、番号のまま加えます。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <param name="candidates">候補（番号と表示名）。</param>
        /// <param name="items">行が表す一覧（null 可）。</param>
        private void SetComboItems(string key, IEnumerable<KeyValuePair<int, string>> candidates, IList items)
        {
            // Materializes the candidates, including the lazy yield-based sequences, so leftovers
            // can be appended and the column gets a fixed list.
            var list = candidates.ToList();
            if (items != null)
            {
                foreach (var item in items)
                {
                    var property = TypeDescriptor.GetProperties(item)[key];
                    // Rows lacking the property or holding a non-int property are skipped, so the
                    // cast below always reads an int.
                    if (property == null || property.PropertyType != typeof(int))
                    {
                        continue;
                    }

                    var value = (int)property.GetValue(item);
                    // A value missing from the list is appended once with its number as text, and
                    // later rows with the same value find it. Example: candidates {0:"", 7:"A"}
                    // and rows on 7, 9 and 9 give {0:"", 7:"A", 9:"9"}.
                    if (!list.Any(c => c.Key == value))
                    {
                        list.Add(Item(value, value.ToString()));
                    }
                }
            }

            ((DataGridViewComboBoxColumn)this.Grid.Columns[key]).DataSource = list;
        }

        /// <summary>
        /// 対象サーバーで使用中の TCS-NET インターフェースのアドレスを取得します。
        /// </summary>
        private IEnumerable<int> GetInterfaceNos()
        {
            // Null settings or no target server give an empty sequence.
            var server = this.Settings?.TargetServer();
            if (server == null || server.TcsNetInterface == null)
            {
                return Enumerable.Empty<int>();
            }

            // Only the first TcsNetCount entries count as in use. Nulls and address 0 are dropped
            // and repeats collapse, keeping first-seen order. Example: addresses [2, 0, 2, 5] with
            // a count of 3 give [2].
            return server.TcsNetInterface.Take(server.TcsNetCount)
                .Where(x => x != null && x.InterfaceNo != 0)
                .Select(x => x.InterfaceNo)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// 入出力機能のチャンネルの候補（0 は未選択）を作ります。表示名はチャンネル名、なければデバイスID です。
        /// </summary>
        private IEnumerable<KeyValuePair<int, string>> GetChannelItems(IOFunctions function)
        {
            // Entry 0 with empty text comes first, so having no channel is always selectable and 0
            // never becomes a numeric leftover.
            yield return Item(0, string.Empty);
            foreach (var detail in this.Settings.TargetInterfaces(function))
            {
                // The value is the channel's UniqueNo. The text is the channel name, or
                // DeviceIDwithChannel when the name is empty.
                yield return Item(detail.UniqueNo, string.IsNullOrEmpty(detail.Channel.Name) ? detail.DeviceIDwithChannel : detail.Channel.Name);
            }
        }

        /// <summary>
        /// ゾーン名称の候補（0 は未選択）を作ります。
        /// </summary>
        private IEnumerable<KeyValuePair<int, string>> GetZoneNameItems(ZoneNameItems type)
        {
            // The same empty entry 0 leads; each zone name keeps its own No as its value.
            yield return Item(0, string.Empty);
            foreach (var name in this.Settings.GetZoneNames(type))
            {
                yield return Item(name.No, name.Name);
            }
        }

        #endregion
    }
}
