/*
 * Edits the partner devices through a private row list that is padded with empty entities up to
 * the model's partner count. The grid edits those row entities directly. Every cell change
 * rebuilds the setting's Partners list from the rows that have an IP address, sorted by number, so
 * padding rows never reach the setting. ValidateGrid checks the same rows, skips fully blank ones,
 * and throws at the first bad cell.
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
    /// 制御通信（BACnet）の相手装置（設定の ControlCommunicationSetting.Partners）を表示・編集するグリッド ビューです。
    /// 機種で決まる数（MaxPartnerIpAddress）の行に、装置の番号（BACnet 機器番号）と IP アドレスを入力します。
    /// IP アドレスを入力した行だけが設定の相手装置になります（番号の順に並べます）。
    /// </summary>
    public class ControlPartnerGridView : AbstractGridView
    {
        /// <summary>
        /// 行が表す相手装置（空きの行を含む）
        /// </summary>
        private readonly List<ControlPartnerEntity> _rows = new List<ControlPartnerEntity>();

        /// <summary>
        /// 設定の相手装置に空きの行を足して、機種で決まる数の行を表示します。
        /// </summary>
        public override void SetValue()
        {
            var partners = this.Settings.ControlCommunicationSetting.Partners;
            // Math.Max keeps every stored partner. With a limit of 4 and 6 stored partners, 6 rows
            // are shown and none is dropped; with 2 stored, 2 blank rows are added.
            var count = Math.Max(this.Settings.SystemDefault().MaxPartnerIpAddress, partners.Count);

            this._rows.Clear();
            // The stored partner entities themselves become rows, so editing a row changes that
            // entity in the setting directly.
            this._rows.AddRange(partners);
            while (this._rows.Count < count)
            {
                this._rows.Add(new ControlPartnerEntity());
            }

            this.SetItems(this._rows);
        }

        /// <summary>
        /// 編集中の入力を確定してから、入力した行を検査します。
        /// 番号を入力した行には正しい IP アドレスが要り、番号と IP アドレスはほかの行と重複できません。
        /// </summary>
        /// <exception cref="InadequateInputGridException">正しくない入力があった場合。</exception>
        public override void ValidateGrid()
        {
            base.ValidateGrid();

            for (var i = 0; i < this._rows.Count; i++)
            {
                var partner = this._rows[i];
                // A row is blank only when No is 0 and the address is empty, so a row with only a
                // number or only an address is checked.
                if (IsBlank(partner))
                {
                    continue;
                }

                var address = this.Grid.Columns["IPAddress"].Index;
                // A row with a number but no address fails here.
                if (!StringUtility.CheckValidIpAddress(partner.IPAddress))
                {
                    throw new InadequateInputGridException("正しい IP アドレスを入力してください。", this.Grid, address, i);
                }

                // Only earlier non-blank rows are compared, so the error points at the later of
                // two duplicates: rows at index 1 and 3 with No 5 report index 3.
                var previous = this._rows.Take(i).Where(x => !IsBlank(x)).ToList();
                if (previous.Any(x => x.No == partner.No))
                {
                    throw new InadequateInputGridException("番号が、ほかの相手装置と重複しています。", this.Grid, this.Grid.Columns["No"].Index, i);
                }

                // Both addresses pass through FixAddressString before they are compared, rather
                // than being compared as typed.
                if (previous.Any(x => x.IPAddress.FixAddressString() == partner.IPAddress.FixAddressString()))
                {
                    throw new InadequateInputGridException("IP アドレスが、ほかの相手装置と重複しています。", this.Grid, address, i);
                }
            }
        }

        /// <summary>
        /// 番号と IP アドレスの列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "No", DataPropertyName = "No", HeaderText = "番号", Width = 100 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "IPAddress", DataPropertyName = "IPAddress", HeaderText = "IP アドレス", Width = 150 });

            // Numbers get a lower bound of 0 and no upper bound.
            this.Grid.GetColumn("No").MinValue = 0;
        }

        /// <summary>
        /// 行の入力が変わったら、IP アドレスを入力した行を番号の順に設定の相手装置にします。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表す相手装置。</param>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            // The whole list is rebuilt on every change, whichever cell changed. Rows with an
            // empty address, padding included, are left out, and rows with equal numbers keep
            // their row order because OrderBy is stable.
            var partners = this.Settings.ControlCommunicationSetting.Partners;
            partners.Clear();
            partners.AddRange(this._rows.Where(x => !string.IsNullOrEmpty(x.IPAddress)).OrderBy(x => x.No));
        }

        /// <summary>
        /// 何も入力していない行かを判定します。
        /// </summary>
        private static bool IsBlank(ControlPartnerEntity partner)
        {
            // Number 0 with no address marks an empty row: validation skips it, and having no
            // address it is never stored.
            return partner.No == 0 && string.IsNullOrEmpty(partner.IPAddress);
        }
    }
}
