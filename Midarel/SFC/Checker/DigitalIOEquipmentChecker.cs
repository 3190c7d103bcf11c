/*
 * Validates the shown rows of the digital I/O equipment grid. A first pass checks each row on its
 * own: the equipment name must be filled in when its column is shown, and any floor, tenant or
 * area zone number must be registered. A second pass runs once for each entry of OutputChannels
 * and checks that no channel number is repeated across rows within that one output column. Every
 * failure goes through the inherited Fail with the column key and the row position, so it can be
 * tied back to a grid cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.UI.Forms.Control;

namespace Midarel.SFC.Checker
{
    /// <summary>
    /// デジタルI/O機器（デジタルI/O機器のグリッドの行の DigitalIOEquipmentSetting）の入力を検査するクラスです。
    /// </summary>
    /// <remarks>
    /// 共通の規則に加えて、機器名が入力されていること、ゾーン名称が登録されたものであること、
    /// 出力のチャンネル（0 は未設定）がほかの機器と重複しないことを検査します。
    /// </remarks>
    public class DigitalIOEquipmentChecker : AbstractChecker<DigitalIOEquipmentGridView, DigitalIOEquipmentSetting>
    {
        /// <summary>
        /// 出力のチャンネルの列のキーと、その値を読む関数
        /// </summary>
        private static readonly KeyValuePair<string, Func<DigitalIOEquipmentSetting, int>>[] OutputChannels =
        {
            new KeyValuePair<string, Func<DigitalIOEquipmentSetting, int>>("DeviceOperationOutputChannel", x => x.DeviceOperationOutputChannel),
            new KeyValuePair<string, Func<DigitalIOEquipmentSetting, int>>("DeviceProhibitedHandOutputChannel", x => x.DeviceProhibitedHandOutputChannel),
            new KeyValuePair<string, Func<DigitalIOEquipmentSetting, int>>("OutputAlarmChannel", x => x.OutputAlarmChannel),
            new KeyValuePair<string, Func<DigitalIOEquipmentSetting, int>>("OutputOperationChannel", x => x.OutputOperationChannel),
        };

        /// <summary>
        /// 検査するデジタルI/O機器のグリッドと設定を指定して初期化します。
        /// </summary>
        /// <param name="view">デジタルI/O機器のグリッド ビュー。</param>
        /// <param name="settings">設定。</param>
        public DigitalIOEquipmentChecker(DigitalIOEquipmentGridView view, Settings settings)
            : base(view, settings)
        {
        }

        /// <summary>
        /// 機器名、ゾーン名称、出力のチャンネルを検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        protected override void CheckRows(IList<KeyValuePair<int, DigitalIOEquipmentSetting>> rows)
        {
            foreach (var row in rows)
            {
                var equipment = row.Value;
                // IsNullOrWhiteSpace is used, so a name made only of spaces also counts as
                // missing. A hidden name column is never checked.
                if (this.IsShown("EquipmentName") && string.IsNullOrWhiteSpace(equipment.EquipmentName))
                {
                    this.Fail(RequiredMessageID, "EquipmentName", row.Key);
                }

                // The three zone columns are checked independently, so one row can collect up to
                // three zone failures.
                this.CheckZoneName("FloorNo", row.Key, ZoneNameItems.Floor, equipment.FloorNo);
                this.CheckZoneName("TenantNo", row.Key, ZoneNameItems.Tenant, equipment.TenantNo);
                this.CheckZoneName("AreaNo", row.Key, ZoneNameItems.Area, equipment.AreaNo);
            }

            // 出力のチャンネルは、1 つの機器だけが使う
            foreach (var channel in OutputChannels)
            {
                // Channel 0 means unset, so it is passed as null and not keyed as a number. Each
                // column is checked on its own, so channel 3 in DeviceOperationOutputChannel on
                // one row and channel 3 in OutputAlarmChannel on another row are never compared.
                this.CheckDuplicate(channel.Key, rows, x => channel.Value(x) != 0 ? channel.Value(x) : null);
            }
        }

        /// <summary>
        /// ゾーン名称（0 は未設定）が登録されたものかを検査します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <param name="row">行の位置。</param>
        /// <param name="type">ゾーン名称の種類。</param>
        /// <param name="no">ゾーン名称の番号。</param>
        private void CheckZoneName(string key, int row, ZoneNameItems type, int no)
        {
            // Number 0 is skipped before any lookup. Because && short-circuits, GetZoneNames is
            // not called for 0 or for a hidden column, so neither case can fail.
            if (no != 0 && this.IsShown(key) && this.Settings.GetZoneNames(type).GetEntity(no) == null)
            {
                this.Fail(MessageID.M1805, key, row);
            }
        }
    }
}
