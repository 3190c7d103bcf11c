/*
 * Binds the settings' server list one row per server. When one of the three interface-count
 * columns is edited, it raises a separate event so the window can rebuild what depends on that
 * count. SetValue first sets the allowed range of each count column from the servers' interface
 * arrays and then binds the rows. IsHiddenColumn hides the network columns outside WiFi control,
 * and hides the count columns when the model hides them or the system is BNIF.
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
    /// サーバー（設定の ServerSettings）を 1 台 1 行で表示・編集するグリッド ビューです。
    /// 名称とネットワークの設定、TCS-NET・デジタルI/O・パルスのインターフェースの使用数を編集し、
    /// 使用数が変わるとその種類のイベントでウィンドウに知らせます。行の追加と削除はしません。
    /// </summary>
    public class ServerGridView : AbstractGridView
    {
        #region Events

        /// <summary>
        /// TCS-NET インターフェースの使用数が変わったときに発生します。
        /// </summary>
        public event EventHandler TcsNetCountChanged;

        /// <summary>
        /// デジタルI/O インターフェースの使用数が変わったときに発生します。
        /// </summary>
        public event EventHandler DigitalIOCountChanged;

        /// <summary>
        /// パルス インターフェースの使用数が変わったときに発生します。
        /// </summary>
        public event EventHandler PulseCountChanged;

        #endregion

        #region Methods

        /// <summary>
        /// 設定のサーバーを行にして表示します。使用数の上限は、サーバーが持つインターフェースの数です。
        /// </summary>
        public override void SetValue()
        {
            // The list is bound as it is, so rows and settings share the same server objects.
            var servers = this.Settings.ServerSettings;
            // A server without a TCS-NET array counts as 0. The maximum over all servers becomes
            // the limit for every row: with arrays of 2 and 4, both rows accept 0 to 4.
            this.SetMaxCount("TcsNetCount", servers.Select(s => s.TcsNetInterface?.Length ?? 0));
            this.SetMaxCount("DigitalIOCount", servers.Select(s => s.DigitalIOInterface?.Length ?? 0));
            this.SetMaxCount("PulseCount", servers.Select(s => s.PulseInterface?.Length ?? 0));
            // Binding comes after the ranges, so the limits are already in place when rows appear.
            this.SetItems(servers);
        }

        /// <summary>
        /// 番号（編集不可）、名称、ネットワークの設定、インターフェースの使用数の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "No", DataPropertyName = "No", HeaderText = "No.", Width = 40 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", HeaderText = "名称", Width = 140 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "IPAddress", DataPropertyName = "IPAddress", HeaderText = "IPアドレス", Width = 110 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "SubnetMask", DataPropertyName = "SubnetMask", HeaderText = "サブネットマスク", Width = 110 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "DefaultGateway", DataPropertyName = "DefaultGateway", HeaderText = "デフォルトゲートウェイ", Width = 110 });

            // Every SettingMethodType value is added as a choice, so any stored enum value has a
            // matching item.
            var addressSettingType = new DataGridViewComboBoxColumn
            {
                Name = "AddressSettingType",
                DataPropertyName = "AddressSettingType",
                HeaderText = "アドレス設定",
                ValueType = typeof(SettingMethodType),
                Width = 90,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            };
            foreach (var value in Enum.GetValues(typeof(SettingMethodType)))
            {
                addressSettingType.Items.Add(value);
            }

            this.Grid.Columns.Add(addressSettingType);
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Proxy", DataPropertyName = "Proxy", HeaderText = "プロキシ", Width = 110 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Dns", DataPropertyName = "Dns", HeaderText = "DNS", Width = 110 });
            // These three column names must match the keys used in SetValue, OnCellValueChanged
            // and IsHiddenColumn.
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "TcsNetCount", DataPropertyName = "TcsNetCount", HeaderText = "TCS-NET数", Width = 80 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "DigitalIOCount", DataPropertyName = "DigitalIOCount", HeaderText = "デジタルI/O数", Width = 80 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "PulseCount", DataPropertyName = "PulseCount", HeaderText = "パルス数", Width = 80 });

            // Only No is locked; every other column stays editable.
            this.Grid.GetColumn("No").CellActivation = Activation.ActivateOnly;
        }

        /// <summary>
        /// インターフェースの使用数が変わったら、その種類のイベントを発生させます。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表すサーバー。</param>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            // Edits to any other column raise no event.
            switch (key)
            {
                case "TcsNetCount":
                    // Each event passes EventArgs.Empty and carries neither the row nor the new
                    // value.
                    this.TcsNetCountChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case "DigitalIOCount":
                    this.DigitalIOCountChanged?.Invoke(this, EventArgs.Empty);
                    break;
                case "PulseCount":
                    this.PulseCountChanged?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// アドレス設定、プロキシ、DNS は WiFi 制御インターフェースだけが使うので、ほかのシステムでは隠します。
        /// インターフェースの使用数は、機種が隠すもの（HideNumberOfRelayInterface）と、使用数の決まっている BNIF では隠します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected override bool IsHiddenColumn(string key)
        {
            switch (key)
            {
                case "AddressSettingType":
                case "Proxy":
                case "Dns":
                    // These three columns are shown only when the system type is WifiControl.
                    return this.Settings.SystemType != SystemTypes.WifiControl;
                case "TcsNetCount":
                case "DigitalIOCount":
                case "PulseCount":
                    // Either condition hides all three count columns together.
                    return this.Settings.SystemDefault().HideNumberOfRelayInterface || this.Settings.IsBNIF();
                default:
                    return false;
            }
        }

        /// <summary>
        /// 使用数の列に、入力できる範囲（0 からサーバーが持つインターフェースの最大数まで）を設定します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <param name="lengths">サーバーごとのインターフェースの数。</param>
        private void SetMaxCount(string key, IEnumerable<int> lengths)
        {
            var column = this.Grid.GetColumn(key);
            column.MinValue = 0;
            // DefaultIfEmpty(0) keeps Max from throwing on an empty server list, which gives a
            // limit of 0. Example: lengths 2, 4 and a missing array give 2, 4, 0, so the limit is
            // 4.
            column.SetMaxValueInt(lengths.DefaultIfEmpty(0).Max());
        }

        #endregion
    }
}
