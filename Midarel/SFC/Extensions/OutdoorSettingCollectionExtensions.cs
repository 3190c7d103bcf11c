/*
 * Groups outdoor units into a parent, which has ParentID 0, and its following units, which have
 * ParentID equal to the parent's No and lie on the same line. When a parent has no stored
 * following units, CreateCombinedModules builds them as clones from the combined models in the
 * equipment library's outdoor capacity. GetOutdoorSettingGroup returns the group that serves one
 * indoor unit. GetOutdoorListToServer builds cloned rows for one server and then appends rows made
 * from its non-multi indoor units.
 */
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;

namespace Midarel.SFC.Extensions
{
    /// <summary>
    /// 室外機集合（<see cref="OutdoorSettingCollection"/>）用拡張メソッド群を提供します。
    /// </summary>
    public static class OutdoorSettingCollectionExtensions
    {
        #region public methods

        /// <summary>
        /// 指定した室内機が接続する室外機（親）を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="OutdoorSettingCollection"/> を指定します。</param>
        /// <param name="indoor">室内機を指定します。</param>
        /// <returns>サーバー・インターフェース・ラインアドレスが同じ最初の室外機を返します。無い場合は <see langword="null"/> を返します。</returns>
        public static OutdoorSetting GetConnectedOutdoorSetting(this OutdoorSettingCollection self, IndoorSetting indoor)
        {
            // Only parents are matched, so a following unit is never returned even if IsConnection
            // holds for it. When several parents match, collection order decides.
            return self.FirstOrDefault(x => x.ParentID == 0 && x.IsConnection(indoor));
        }

        /// <summary>
        /// 指定した室内機が接続する室外機群（親と後続ユニット）を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="OutdoorSettingCollection"/> を指定します。</param>
        /// <param name="indoor">室内機を指定します。</param>
        /// <param name="parentOnly"><see langword="true"/> なら親だけを取得します。</param>
        /// <param name="equipment">機種保有情報を指定します。後続ユニットの行が無い場合、組合せ機種から後続ユニットを作ります。</param>
        /// <returns>室外機群を返します。接続する室外機が無い場合は空のリストを返します。</returns>
        /// <remarks>親と保存済みの後続ユニットは設定の要素そのもの、組合せ機種から作った後続ユニットは親の複製です。</remarks>
        public static List<OutdoorSetting> GetOutdoorSettingGroup(this OutdoorSettingCollection self, IndoorSetting indoor, bool parentOnly, EquipmentEntity equipment)
        {
            var result = new List<OutdoorSetting>();
            var unit = self.GetConnectedOutdoorSetting(indoor);
            if (unit == null)
            {
                return result;
            }

            result.Add(unit);
            if (parentOnly)
            {
                return result;
            }

            // Stored following units take priority, and built ones are used only when none are
            // stored, so the two kinds are never mixed in one group.
            var modules = self.Where(x => x.ParentID == unit.No && x.IsSameLine(unit)).ToList();
            result.AddRange(modules.Any() ? modules : CreateCombinedModules(unit, equipment));
            return result;
        }

        /// <summary>
        /// 指定したサーバーに接続する室外機を、出力する行の形で取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="OutdoorSettingCollection"/> を指定します。</param>
        /// <param name="serverNo">サーバーNoを指定します。</param>
        /// <param name="equipment">機種保有情報を指定します。</param>
        /// <param name="zone">ゾーン構成を指定します。マルチ以外の室内機の室外機の行を作ります。</param>
        /// <returns>複製した室外機のリストを返します（変更しても設定には反映されません）。</returns>
        /// <remarks>
        /// 室外機は集合の並び順に、後続ユニットの行（無ければ組合せ機種から作った行：No = 親の No + j、ParentID = 親の No、ModelNo = j + 1）を続けます。
        /// 続けて、マルチ以外の室内機ごとに、その室内機の室外機No・通し番号・機種ID（IndoorSerialNo）を持つ行を加えます（機種が引けない室内機は除きます）。
        /// </remarks>
        public static List<OutdoorSetting> GetOutdoorListToServer(this OutdoorSettingCollection self, int serverNo, EquipmentEntity equipment, ZoneComposite zone)
        {
            var result = new List<OutdoorSetting>();
            // Parents are taken in collection order and each is cloned, so callers can change rows
            // without touching the settings.
            foreach (var unit in self.Where(x => x.Server == serverNo && x.ParentID == 0).ToList())
            {
                result.Add(unit.Clone());
                var modules = self.Where(x => x.ParentID == unit.No && x.IsSameLine(unit)).Select(x => x.Clone()).ToList();
                result.AddRange(modules.Any() ? modules : CreateCombinedModules(unit, equipment));
            }

            // Without both zone and equipment the indoor rows cannot be built, so only outdoor
            // rows are returned.
            if (zone == null || equipment == null)
            {
                return result;
            }

            foreach (var indoor in zone.GetIndoorListToServer(serverNo).Where(x => !x.IsMulti))
            {
                // This is a two-step lookup: the indoor capacity supplies OutdoorNo, which
                // together with the indoor's UnitType selects the outdoor capacity. A miss at
                // either step skips that indoor unit.
                var indoorCapacity = equipment.GetIndoorCapacity((int)indoor.ModelType, indoor.CapacityNo);
                var outdoorCapacity = indoorCapacity == null ? null : equipment.GetOutdoorCapacity((int)indoor.UnitType, indoorCapacity.OutdoorNo);
                if (outdoorCapacity == null)
                {
                    continue;
                }

                // The row is built from the indoor unit and its capacities, and IndoorSerialNo
                // carries the indoor's ModelID.
                result.Add(new OutdoorSetting(indoor, indoorCapacity, outdoorCapacity)
                {
                    No = indoor.OutdoorUnitNo,
                    LocalSerialNo = indoor.OutdoorLocalSerialNo,
                    IndoorSerialNo = indoor.ModelID,
                });
            }
            return result;
        }

        #endregion

        #region private methods

        /// <summary>
        /// 室外機の組合せ機種から、2 台目以降の後続ユニットの行を作ります。
        /// </summary>
        private static List<OutdoorSetting> CreateCombinedModules(OutdoorSetting unit, EquipmentEntity equipment)
        {
            var result = new List<OutdoorSetting>();
            // With no equipment, or no capacity for the unit's type and CapacityNo, no rows are
            // built.
            var capacity = equipment == null ? null : equipment.GetOutdoorCapacity((int)unit.UnitType, unit.CapacityNo);
            if (capacity == null)
            {
                return result;
            }

            // Entry 0 is skipped because the parent counts as model 1. For example, parent No 5
            // with three combined models gives rows No 6 and 7, both with ParentID 5, and ModelNo
            // 2 and 3.
            for (var j = 1; j < capacity.CombinedModel.Count; j++)
            {
                var module = unit.Clone();
                module.No = unit.No + j;
                module.ParentID = unit.No;
                module.ModelNo = j + 1;
                module.ModelName = capacity.CombinedModel[j];
                result.Add(module);
            }
            return result;
        }

        #endregion
    }
}
