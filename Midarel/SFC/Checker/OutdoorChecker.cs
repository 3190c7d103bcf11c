/*
 * Validates the shown rows of the outdoor unit grid. Each row is checked for its model, unless it
 * is custom or generic, and for a line address within range. The whole table is then checked for
 * repeated addresses on the same server and interface, for the unit count on each interface, and
 * for the total number of parent units. Failures are tied to a column key and a row position
 * through Fail.
 */
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Checker
{
    /// <summary>
    /// 室外機（室外機のグリッドの行の OutdoorSetting）の入力を検査するクラスです。
    /// </summary>
    /// <remarks>
    /// 共通の規則に加えて、カスタム・汎用でない室外機の型式が選ばれていて機種情報にあること、回路アドレスが範囲内であること、
    /// 同じインターフェースで回路アドレスが重複しないこと、インターフェースごとの台数と室外機（親機）の台数がシステムの上限以内であることを検査します。
    /// </remarks>
    public class OutdoorChecker : AbstractChecker<OutdoorGridView, OutdoorSetting>
    {
        /// <summary>
        /// 型式の列のキー
        /// </summary>
        private const string ModelNameKey = "ModelName";

        /// <summary>
        /// 回路アドレスの列のキー
        /// </summary>
        private const string LineAddressKey = "LineAddress";

        /// <summary>
        /// インターフェースの列のキー
        /// </summary>
        private const string InterfaceNoKey = "InterfaceNo";

        /// <summary>
        /// 型式を引く機種情報
        /// </summary>
        private readonly EquipmentEntity _equipment;

        /// <summary>
        /// 検査する室外機のグリッド、設定、機種情報を指定して初期化します。
        /// </summary>
        /// <param name="view">室外機のグリッド ビュー。</param>
        /// <param name="settings">設定。</param>
        /// <param name="equipment">型式を引く機種情報。null なら型式が機種情報にあるかは検査しません。</param>
        public OutdoorChecker(OutdoorGridView view, Settings settings, EquipmentEntity equipment)
            : base(view, settings)
        {
            // May be null; the model name is then still required, but it is not looked up in the
            // model information.
            this._equipment = equipment;
        }

        /// <summary>
        /// 型式、回路アドレス、台数を検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        protected override void CheckRows(IList<KeyValuePair<int, OutdoorSetting>> rows)
        {
            var maxLineAddress = ConstUtility.GetMaxLineAddress(this.Settings);
            foreach (var row in rows)
            {
                var outdoor = row.Value;
                if (!outdoor.IsCustom && !outdoor.IsGeneric)
                {
                    this.CheckModel(row.Key, outdoor);
                }

                // The upper bound comes from the same GetMaxLineAddress used for indoor units, and
                // it is read once before the loop.
                this.CheckRange(LineAddressKey, row.Key, outdoor.LineAddress, 0, maxLineAddress, MessageID.M1821);
            }

            // 同じインターフェースの室外機は、回路アドレスが異なること
            this.CheckDuplicate(LineAddressKey, rows, o => new { o.Server, o.InterfaceNo, o.LineAddress });

            // インターフェースごとの台数
            foreach (var line in rows.GroupBy(r => new { r.Value.Server, r.Value.InterfaceNo }))
            {
                // Grouping by server and interface gives each line its own limit, which is looked
                // up by interface number.
                var max = ConstUtility.GetOutdoorLimitedMaxConnectLine(this.Settings, line.Key.InterfaceNo, false);
                if (line.Count() > max)
                {
                    // The error goes on the first row past the limit. With max 4 and six rows in a
                    // group, ElementAt(4) is the fifth row.
                    this.Fail(GetMessage(MessageID.M274, GetMessage(this.Settings.InterfaceNoMessageID()), max), InterfaceNoKey, line.ElementAt(max).Key);
                }
            }

            // 室外機（親機）の台数
            var maxParent = ConstUtility.GetOutdoorMaxParentUnit(this.Settings);
            // Only parent units count toward this limit, and only among the shown rows.
            var parents = rows.Where(r => r.Value.IsParent).ToList();
            if (parents.Count > maxParent)
            {
                // parents[maxParent] is the first parent row beyond the limit. With maxParent 2
                // and three parents, index 2 is the third parent, and the error is shown in the No
                // column.
                this.Fail(GetMessage(MessageID.M248, maxParent), "No", parents[maxParent].Key);
            }
        }

        /// <summary>
        /// 型式が選ばれていて、機種情報にあるかを検査します。
        /// </summary>
        /// <param name="row">行の位置。</param>
        /// <param name="outdoor">室外機。</param>
        private void CheckModel(int row, OutdoorSetting outdoor)
        {
            if (!this.IsShown(ModelNameKey))
            {
                return;
            }

            // This failure does not stop the method, so the model information check below still
            // runs.
            if (string.IsNullOrEmpty(outdoor.ModelName))
            {
                this.Fail(RequiredMessageID, ModelNameKey, row);
            }

            // 機種 No（int）にならないユニットタイプの型式は、機種情報にない
            var unitType = (long)outdoor.UnitType;
            // UnitType is widened to long so that values outside the int range can be detected
            // first. Because || short-circuits, such values fail without calling
            // GetOutdoorCapacity. The whole condition is skipped when _equipment is null.
            if (this._equipment != null
                && (unitType < 0 || int.MaxValue < unitType || this._equipment.GetOutdoorCapacity(outdoor.UnitType, outdoor.CapacityNo) == null))
            {
                this.Fail(GetMessage(MessageID.M1808, outdoor.ModelName), ModelNameKey, row);
            }
        }
    }
}
