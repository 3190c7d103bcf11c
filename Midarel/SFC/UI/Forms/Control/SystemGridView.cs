/*
 * Binds the single system-setting row, with combo-box columns for choices and text columns for the
 * two languages. Each edit becomes one or more events, so the window can change tabs, channels,
 * names, units or modes. Column visibility depends on the model defaults, which SetHiddenColumns
 * loads into _systemDefault before the base class asks IsHiddenColumn about each column. SetValue
 * first adds any stored value missing from a combo's choices and then binds the row, because a
 * bound combo-box cell needs its value among the column's items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// システム全体の設定（設定の SystemSetting）を 1 行で表示・編集するグリッド ビューです。
    /// 列は画面の表示やほかのグリッドの内容を変える項目で、機種（SystemModelDefault）が扱わない項目の列は隠します。
    /// 項目の値が変わると、その項目に応じたイベントでウィンドウに知らせます。
    /// </summary>
    public class SystemGridView : AbstractGridView
    {
        #region Fields

        /// <summary>
        /// 隠す列を決めるときに使う、設定の機種の既定値
        /// </summary>
        private SystemModelDefault _systemDefault;

        #endregion

        #region Events

        /// <summary>
        /// 表示するタブ ページを変える項目（コントローラ内蔵IO、受電デマンドピークカット）が変わったときに発生します。
        /// </summary>
        public event EventHandler VisibleTabPageChanged;

        /// <summary>
        /// 入出力のチャンネルを変える項目（コントローラ内蔵IO）が変わったときに発生します。
        /// </summary>
        public event EventHandler ServerSettingChanged;

        /// <summary>
        /// 簡易設定モードが変わったときに発生します。
        /// </summary>
        public event EventHandler SimpleModeChanged;

        /// <summary>
        /// 階層の名称の既定値を決める言語（タッチパネル系は表示言語、それ以外はコードファイル言語）が変わったときに発生します。
        /// </summary>
        public event EventHandler GroupNameChanged;

        /// <summary>
        /// 温度単位が変わったときに発生します。
        /// </summary>
        public event EventHandler TemperatureUnitChanged;

        /// <summary>
        /// セントラルIDが変わったときに発生します。
        /// </summary>
        public event EventHandler CentralIDChanged;

        /// <summary>
        /// 詳細設定モードが変わったときに発生します。
        /// </summary>
        public event EventHandler DetailModeChanged;

        #endregion

        #region Methods

        /// <summary>
        /// 設定のシステム全体の設定を 1 行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            // The settings' own object is bound, not a copy.
            var systemSetting = this.Settings.SystemSetting;
            // Each of these calls runs before SetItems, so the bound value is already a choice.
            // Nothing removes added values, so they stay in the column for later calls.
            this.AddComboBoxItem("ControllerBuiltInIO", systemSetting.ControllerBuiltInIO);
            this.AddComboBoxItem("PowerPeakcutCondition", systemSetting.PowerPeakcutCondition);
            this.AddComboBoxItem("SimpleSettingMode", systemSetting.SimpleSettingMode);
            this.AddComboBoxItem("DetailSettingMode", systemSetting.DetailSettingMode);
            // Needed because only this system type's Celsius and Fahrenheit units are offered. A
            // stored unit outside those would otherwise have no matching choice.
            this.AddComboBoxItem("TemperatureUnit", systemSetting.TemperatureUnit);
            this.AddComboBoxItem("CentralID", systemSetting.CentralID);
            this.SetItems(new List<SystemSetting> { systemSetting });
        }

        /// <summary>
        /// 設定の機種の既定値を読み直してから、表示条件で隠す列を隠します。
        /// </summary>
        public override void SetHiddenColumns()
        {
            // IsHiddenColumn reads _systemDefault for most keys, so it is loaded from the current
            // settings before the base call runs.
            this._systemDefault = this.Settings.SystemDefault();
            base.SetHiddenColumns();
        }

        /// <summary>
        /// 列を作ります。選択肢のある項目はコンボ ボックスの列です。
        /// </summary>
        protected override void InitializeColumns()
        {
            // The temperature choices depend on the system type at the time the columns are built.
            var systemType = this.Settings.SystemType;
            this.AddComboBoxColumn("ControllerBuiltInIO", "コントローラ内蔵IO", typeof(Permissions), Enum.GetValues(typeof(Permissions)));
            this.AddComboBoxColumn("PowerPeakcutCondition", "受電デマンドピークカット", typeof(PeakcutConditionType), Enum.GetValues(typeof(PeakcutConditionType)));
            this.AddComboBoxColumn("SimpleSettingMode", "簡易設定モード", typeof(Permissions), Enum.GetValues(typeof(Permissions)));
            // Only Simple and Detail are offered, not every SettingModeType value.
            this.AddComboBoxColumn("DetailSettingMode", "詳細設定モード", typeof(SettingModeType), new[] { SettingModeType.Simple, SettingModeType.Detail });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "DisplayLanguage", DataPropertyName = "DisplayLanguage", HeaderText = "表示言語", Width = 90 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "CodeFileLanguage", DataPropertyName = "CodeFileLanguage", HeaderText = "コードファイル言語", Width = 90 });
            // Distinct removes the duplicate when both calls give the same unit, leaving a single
            // choice.
            this.AddComboBoxColumn("TemperatureUnit", "温度単位", typeof(TemperatureUnits), new[] { systemType.GetCelsius(), systemType.GetFahrenheit() }.Distinct());
            this.AddComboBoxColumn("CentralID", "セントラルID", typeof(CentralIDType), Enum.GetValues(typeof(CentralIDType)));
        }

        /// <summary>
        /// 変わった項目に応じたイベントを発生させます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表すシステム全体の設定。</param>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            switch (key)
            {
                case "ControllerBuiltInIO":
                    // Both events are raised, ServerSettingChanged first.
                    this.ServerSettingChanged?.Invoke(this, EventArgs.Empty);
                    this.VisibleTabPageChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case "PowerPeakcutCondition":
                    this.VisibleTabPageChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case "SimpleSettingMode":
                    this.SimpleModeChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case "DetailSettingMode":
                    this.DetailModeChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case "DisplayLanguage":
                    // For any given series, only one of the two language columns raises
                    // GroupNameChanged; an edit to the other one raises nothing.
                    if (this.Settings.IsTouchScreenSeries())
                    {
                        this.GroupNameChanged?.Invoke(this, EventArgs.Empty);
                    }

                    break;
                case "CodeFileLanguage":
                    if (!this.Settings.IsTouchScreenSeries())
                    {
                        this.GroupNameChanged?.Invoke(this, EventArgs.Empty);
                    }

                    break;
                case "TemperatureUnit":
                    this.TemperatureUnitChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case "CentralID":
                    this.CentralIDChanged?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// 機種が扱わない項目の列を隠します。コントローラ内蔵IO はタッチパネル系とコンプライアント系だけが持ち、
        /// 内蔵IO を常に使う 128 台タッチパネルでは隠します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected override bool IsHiddenColumn(string key)
        {
            switch (key)
            {
                case "ControllerBuiltInIO":
                    // Example: a 128 touch screen hides the column even though it is a touch
                    // screen series. A series that is neither touch screen nor compliant also
                    // hides it.
                    return this.Settings.Is128TouchScreen() || !(this.Settings.IsTouchScreenSeries() || this.Settings.IsCompliantSeries());
                case "PowerPeakcutCondition":
                    // This and the following cases read _systemDefault, which is null until
                    // SetHiddenColumns has run.
                    return !this._systemDefault.AllowPeakcutSettings;
                case "SimpleSettingMode":
                    return !this._systemDefault.AllowSimpleSettingMode;
                case "DetailSettingMode":
                    return !this._systemDefault.DetailSettingMode;
                case "DisplayLanguage":
                    return !this._systemDefault.AllowChangingLanguage;
                case "CodeFileLanguage":
                    // Unlike the other flags, this one hides the column when it is true.
                    return this._systemDefault.HideCodeFileLanguage;
                case "CentralID":
                    return !this._systemDefault.AllowCentralID;
                default:
                    // TemperatureUnit falls through to here and is never hidden.
                    return false;
            }
        }

        /// <summary>
        /// 選択肢を持つコンボ ボックスの列を加えます。
        /// </summary>
        /// <param name="key">列のキー（項目のプロパティ名）。</param>
        /// <param name="caption">列の見出し。</param>
        /// <param name="valueType">項目の型。</param>
        /// <param name="values">選択肢。</param>
        private void AddComboBoxColumn(string key, string caption, Type valueType, IEnumerable values)
        {
            // Every combo column gets the same width of 120.
            var column = new DataGridViewComboBoxColumn
            {
                Name = key,
                DataPropertyName = key,
                HeaderText = caption,
                ValueType = valueType,
                Width = 120,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            };
            // Choices appear in the drop-down in the order given.
            foreach (var value in values)
            {
                column.Items.Add(value);
            }

            this.Grid.Columns.Add(column);
        }

        /// <summary>
        /// 設定が選択肢にない値を持っていれば、その値を選択肢に加えます（表示できるように）。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <param name="value">設定の値。</param>
        private void AddComboBoxItem(string key, object value)
        {
            var column = (DataGridViewComboBoxColumn)this.Grid.Columns[key];
            // Contains compares with Equals, so a boxed enum value matches an equal enum value
            // already in the list.
            if (!column.Items.Contains(value))
            {
                column.Items.Add(value);
            }
        }

        #endregion
    }
}
