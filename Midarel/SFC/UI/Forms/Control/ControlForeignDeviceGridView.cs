/*
 * Keeps a list of rows of fixed size for foreign devices, where only rows with an IP address count
 * as devices. SetValue fills _rows with the existing device objects plus blank entities, and the
 * grid edits those objects directly. OnCellValueChanged rebuilds the settings list from the rows
 * that have an IP address and renumbers them. ValidateGrid checks the same rows in order and
 * throws on the first bad cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 制御通信（BACnet）で他ネットワークから参照する装置（設定の ControlCommunicationSetting.ForeignDevices）を表示・編集するグリッド ビューです。
    /// 機種で決まる数（MaxForeignDevice）の行に、IP アドレス・サブネットマスク・ポート番号・送信頻度（分）を入力します。
    /// IP アドレスを入力した行だけが設定の装置になり、番号は行の順に 1 から付けます。
    /// </summary>
    public class ControlForeignDeviceGridView : AbstractGridView
    {
        /// <summary>
        /// ポート番号の最大値
        /// </summary>
        private const int MaxPortNo = 65535;

        /// <summary>
        /// 行が表す装置（空きの行を含む）
        /// </summary>
        private readonly List<ControlForeignDeviceEntity> _rows = new List<ControlForeignDeviceEntity>();

        /// <summary>
        /// 設定の装置に空きの行を足して、機種で決まる数の行を表示します。
        /// </summary>
        public override void SetValue()
        {
            var devices = this.Settings.ControlCommunicationSetting.ForeignDevices;
            // The row count is the model's maximum, or the current device count if the settings
            // already hold more. For example, a maximum of 4 with 1 device gives 1 device row and
            // 3 blank rows.
            var count = Math.Max(this.Settings.SystemDefault().MaxForeignDevice, devices.Count);

            this._rows.Clear();
            // The rows are the same objects as in ForeignDevices, so a cell edit changes the
            // settings entity in place.
            this._rows.AddRange(devices);
            while (this._rows.Count < count)
            {
                this._rows.Add(new ControlForeignDeviceEntity());
            }

            this.SetItems(this._rows);
        }

        /// <summary>
        /// 編集中の入力を確定してから、IP アドレスを入力した行を検査します。
        /// 正しい IP アドレスとサブネットマスク、1 以上のポート番号と送信頻度が要り、IP アドレスはほかの行と重複できません。
        /// </summary>
        /// <exception cref="InadequateInputGridException">正しくない入力があった場合。</exception>
        public override void ValidateGrid()
        {
            base.ValidateGrid();

            // Index i is also the row index passed to the exceptions, because _rows is the list
            // given to SetItems.
            for (var i = 0; i < this._rows.Count; i++)
            {
                var device = this._rows[i];
                // Rows without an IP address are skipped entirely, so any subnet, port or interval
                // values in them are not checked.
                if (string.IsNullOrEmpty(device.IPAddress))
                {
                    continue;
                }

                if (!StringUtility.CheckValidIpAddress(device.IPAddress))
                {
                    throw new InadequateInputGridException("正しい IP アドレスを入力してください。", this.Grid, this.Grid.Columns["IPAddress"].Index, i);
                }

                // Only earlier rows are compared, so a duplicate pair is reported on its later
                // row; both sides go through FixAddressString before the comparison.
                if (this._rows.Take(i).Any(x => !string.IsNullOrEmpty(x.IPAddress) && x.IPAddress.FixAddressString() == device.IPAddress.FixAddressString()))
                {
                    throw new InadequateInputGridException("IP アドレスが、ほかの装置と重複しています。", this.Grid, this.Grid.Columns["IPAddress"].Index, i);
                }

                // The checks run in this order and the first failure throws, so one call reports
                // at most one cell.
                if (string.IsNullOrEmpty(device.SubnetMask) || !StringUtility.CheckValidSubnetMask(device.SubnetMask))
                {
                    throw new InadequateInputGridException("正しいサブネットマスクを入力してください。", this.Grid, this.Grid.Columns["SubnetMask"].Index, i);
                }

                if (device.PortNo <= 0)
                {
                    throw new InadequateInputGridException("ポート番号を入力してください。", this.Grid, this.Grid.Columns["PortNo"].Index, i);
                }

                if (device.TransmissionInterval <= 0)
                {
                    throw new InadequateInputGridException("送信頻度を入力してください。", this.Grid, this.Grid.Columns["TransmissionInterval"].Index, i);
                }
            }
        }

        /// <summary>
        /// IP アドレス・サブネットマスク・ポート番号・送信頻度の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "IPAddress", DataPropertyName = "IPAddress", HeaderText = "IP アドレス", Width = 150 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "SubnetMask", DataPropertyName = "SubnetMask", HeaderText = "サブネットマスク", Width = 150 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "PortNo", DataPropertyName = "PortNo", HeaderText = "ポート番号", Width = 100 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "TransmissionInterval", DataPropertyName = "TransmissionInterval", HeaderText = "送信頻度（分）", Width = 100 });

            // The port column's maximum is set through SetMaxValueInt to 65535.
            this.Grid.GetColumn("PortNo").SetMaxValueInt(MaxPortNo);
            // Zero is allowed while typing, but a row with an IP address still needs an interval
            // of 1 or more to pass ValidateGrid.
            this.Grid.GetColumn("TransmissionInterval").MinValue = 0;
        }

        /// <summary>
        /// 行の入力が変わったら、IP アドレスを入力した行を、行の順の番号を付けて設定の装置にします。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表す装置。</param>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            var devices = this.Settings.ControlCommunicationSetting.ForeignDevices;
            // The settings list is rebuilt from scratch on every cell change, so it always mirrors
            // the rows. Clearing a row's IP address drops that row, and typing one into a blank
            // row adds it.
            devices.Clear();
            foreach (var device in this._rows.Where(x => !string.IsNullOrEmpty(x.IPAddress)))
            {
                // Numbers follow row order among the rows with an IP address; for example, IP
                // addresses in rows 1 and 3 become No 1 and No 2.
                device.No = devices.Count + 1;
                devices.Add(device);
            }
        }
    }
}
