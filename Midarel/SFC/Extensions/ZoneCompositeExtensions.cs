/*
 * Extension methods over a zone tree that select indoor units from GetIndoorList, flatten zones
 * below a given depth, and renumber outdoor serial numbers. The three query methods filter the
 * same depth-first indoor list, so their results keep tree order. SetOutdoorLocalSerialNo first
 * numbers parent outdoor rows and their module rows, then passes its last number to
 * NumberingCustomOutdoorLocalSerialNo. Custom and generic indoor groups therefore continue the
 * same sequence without reusing an outdoor number. RemoveLevel walks down the tree and uses
 * CollectWithoutZone to pull every non-zone element up into the zone where the depth runs out.
 */
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Entity;

namespace Midarel.SFC.Extensions
{
    /// <summary>
    /// ゾーン構成（<see cref="ZoneComposite"/>）用拡張メソッド群を提供します。
    /// </summary>
    public static class ZoneCompositeExtensions
    {
        #region public methods

        /// <summary>
        /// 指定した室外機に接続する（サーバー・インターフェース・ラインアドレスが同じ）室内機を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="ZoneComposite"/> を指定します。</param>
        /// <param name="outdoor">室外機を指定します。</param>
        /// <param name="includeChildren"><see langword="true"/> なら子機も含め、<see langword="false"/> なら親機だけを取得します。</param>
        /// <returns>配下の室内機を階層をたどった順に返します。</returns>
        public static IndoorSetting[] GetConnectedIndoorList(this ZoneComposite self, OutdoorSetting outdoor, bool includeChildren)
        {
            // When includeChildren is false, only units with IsParent pass, so child units are
            // dropped even if they are connected.
            return self.GetIndoorList()
                .Where(x => outdoor.IsConnection(x) && (includeChildren || x.IsParent))
                .ToArray();
        }

        /// <summary>
        /// 指定した室内機と同じ系統（サーバー・インターフェース・ラインアドレスが同じ）の室内機を取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="ZoneComposite"/> を指定します。</param>
        /// <param name="indoor">室内機を指定します。</param>
        /// <param name="includeChildren"><see langword="true"/> なら子機も含め、<see langword="false"/> なら親機だけを取得します。</param>
        /// <returns>指定した室内機自身を含むリストを返します。</returns>
        public static List<IndoorSetting> GetLineList(this ZoneComposite self, IndoorSetting indoor, bool includeChildren)
        {
            // If includeChildren is false and the given indoor is a child unit, the result does
            // not contain it.
            return self.GetIndoorList().FindAll(x => x.IsSameLineAddress(indoor) && (includeChildren || x.IsParent));
        }

        /// <summary>
        /// 指定した室内機と同じグループ（親機とその子機）の室内機を全て取得します。
        /// </summary>
        /// <param name="self">対象の <see cref="ZoneComposite"/> を指定します。</param>
        /// <param name="indoor">室内機（親機・子機のどちらでも可）を指定します。</param>
        /// <returns>親機と子機を階層をたどった順に返します。</returns>
        /// <remarks>グループは <see cref="IndoorSetting.AcNo"/>（子機は親機の ModelID）が同じ室内機です。</remarks>
        public static List<IndoorSetting> GetFamilyGroupAll(this ZoneComposite self, IndoorSetting indoor)
        {
            // 機種IDの無い親機はどのグループにも属さない。
            if (indoor.AcNo == 0)
            {
                // This list is built without looking at the tree, so a unit that is not in this
                // zone still comes back as a one-element list.
                return new List<IndoorSetting> { indoor };
            }

            // Server is compared as well as AcNo, so groups on different servers that share an
            // AcNo stay separate.
            return self.GetIndoorList().FindAll(x => x.Server == indoor.Server && x.AcNo == indoor.AcNo);
        }

        /// <summary>
        /// 指定した階層数より深いゾーンを削除し、その室内機を残す階層の最下位のゾーンへ移します。
        /// </summary>
        /// <param name="self">対象の <see cref="ZoneComposite"/>（最上位のゾーン）を指定します。</param>
        /// <param name="level">残すゾーンの階層数を指定します。0 なら全ての室内機を最上位のゾーンへ移します。</param>
        public static void RemoveLevel(this ZoneComposite self, int level)
        {
            // A positive level keeps this zone's direct children and spends one level per step
            // down. Example: level 2 on the top zone keeps its child zones, and each grandchild
            // zone gets level 0 and absorbs all of its descendants.
            if (level > 0)
            {
                // Only child zones recurse, and non-zone children at this depth stay where they
                // are.
                foreach (var zone in self.Children.OfType<ZoneComposite>().ToList())
                {
                    zone.RemoveLevel(level - 1);
                }
                return;
            }

            // The units are gathered before RemoveAll clears the subtree, and they are then
            // re-added in depth-first order.
            var components = new List<ZoneComponent>();
            CollectWithoutZone(self, components);
            self.RemoveAll();
            foreach (var component in components)
            {
                self.Add(component);
            }
        }

        /// <summary>
        /// 室外機の通し番号（<see cref="OutdoorSetting.LocalSerialNo"/>）と、カスタム・汎用の室内機の室外機の通し番号を振り直します。
        /// </summary>
        /// <param name="self">対象の <see cref="ZoneComposite"/> を指定します。</param>
        /// <param name="outdoors">室外機集合を指定します。</param>
        /// <param name="equipment">機種保有情報を指定します。室内機の室外機の機種が引けるかの判定に使います。</param>
        /// <remarks>
        /// 室外機（親）はサーバー・インターフェース・ラインアドレス・室外機No の順に 1 から番号を付け、後続ユニットの行は親と同じ番号にします。
        /// 続けてカスタム・汎用の室内機に、同じ室外機No（カスタム室外機No）ごと、室外機No の無いものは系統ごとに番号を付けます。
        /// 室外機の機種が引けない室内機は 0 にします。
        /// </remarks>
        public static void SetOutdoorLocalSerialNo(this ZoneComposite self, OutdoorSettingCollection outdoors, EquipmentEntity equipment)
        {
            var serialNo = 0;
            var serialByNo = new Dictionary<int, int>();
            // Rows with ParentID 0 are parent units. Sorting them fixes the order in which numbers
            // are handed out.
            var units = outdoors.Where(x => x.ParentID == 0)
                .OrderBy(x => x.Server)
                .ThenBy(x => x.InterfaceNo)
                .ThenBy(x => x.LineAddress)
                .ThenBy(x => x.No)
                .ToList();
            foreach (var unit in units)
            {
                // Every parent row gets the next number, even if its No repeats. For a repeated
                // No, only the first row's number is kept for module lookup.
                unit.LocalSerialNo = ++serialNo;
                if (!serialByNo.ContainsKey(unit.No))
                {
                    serialByNo.Add(unit.No, unit.LocalSerialNo);
                }
            }
            foreach (var module in outdoors.Where(x => x.ParentID != 0))
            {
                // A module row's ParentID is matched against the parents' No values. Example:
                // parents with No 5 and 7 get 1 and 2, so a module with ParentID 7 gets 2. An
                // unmatched ParentID gets 0.
                module.LocalSerialNo = serialByNo.TryGetValue(module.ParentID, out var parentSerialNo) ? parentSerialNo : 0;
            }

            var customIndoors = self.GetIndoorList().Where(x => x.IsCustom || x.IsGeneric).ToList();
            var numbered = new List<IndoorSetting>();
            foreach (var indoor in customIndoors)
            {
                // Units whose outdoor model cannot be found are left out of numbering, so they
                // take no number from the sequence.
                if (HasOutdoorModel(indoor, equipment))
                {
                    numbered.Add(indoor);
                }
                else
                {
                    indoor.OutdoorLocalSerialNo = 0;
                }
            }
            // Numbering continues after the last parent number. If there are no parent rows, it
            // starts at 1.
            NumberingCustomOutdoorLocalSerialNo(numbered, serialNo);
        }

        #endregion

        #region internal methods

        /// <summary>
        /// カスタム・汎用の室内機の室外機の通し番号を、指定した番号の次から振り直します。
        /// </summary>
        /// <param name="indoors">番号を付ける室内機を指定します。</param>
        /// <param name="lastSerialNo">既に使われている最後の通し番号を指定します。</param>
        /// <remarks>
        /// インターフェース・ラインアドレス・機種No の順に並べ、同じサーバーで室外機No（カスタム室外機No）が同じものは 1 つの番号、
        /// 室外機No が 0 のものは系統（親機と子機）ごとに 1 つの番号にします。
        /// </remarks>
        internal static void NumberingCustomOutdoorLocalSerialNo(IEnumerable<IndoorSetting> indoors, int lastSerialNo)
        {
            var ordered = indoors.ToList();
            // Numbers are handed out in the order set by CompareLocalSerialNo, so that comparer
            // decides which group gets the lower number.
            ordered.Sort(new CompareLocalSerialNo());

            var serialNo = lastSerialNo;
            var serialByGroup = new Dictionary<(bool, int, int), int>();
            foreach (var indoor in ordered)
            {
                // The flag keeps unit-number groups apart from AcNo groups that happen to share a
                // value. Example: with lastSerialNo 4, A (server 1, unit 2) gets 5, B (server 1,
                // unit 0, AcNo 9) gets 6, and C (server 1, unit 2) gets 5.
                var key = indoor.OutdoorUnitNo != 0
                    ? (true, indoor.Server, indoor.OutdoorUnitNo)
                    : (false, indoor.Server, indoor.AcNo);
                if (!serialByGroup.TryGetValue(key, out var groupSerialNo))
                {
                    groupSerialNo = ++serialNo;
                    serialByGroup.Add(key, groupSerialNo);
                }
                indoor.OutdoorLocalSerialNo = groupSerialNo;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// ゾーン以外の要素（室内機など）を、階層をたどった順に集めます。
        /// </summary>
        private static void CollectWithoutZone(ZoneComposite zone, List<ZoneComponent> result)
        {
            foreach (var child in zone.Children)
            {
                // Zones are descended into but are never added themselves. Only leaf elements end
                // up in the result.
                if (child is ZoneComposite childZone)
                {
                    CollectWithoutZone(childZone, result);
                }
                else
                {
                    result.Add(child);
                }
            }
        }

        /// <summary>
        /// 室内機の能力情報から室外機の機種が引けるかどうかを判定します。機種保有情報が無い場合は引けるものとします。
        /// </summary>
        private static bool HasOutdoorModel(IndoorSetting indoor, EquipmentEntity equipment)
        {
            // With no equipment data, every custom or generic unit counts as having a model and is
            // numbered.
            if (equipment == null)
            {
                return true;
            }

            var indoorCapacity = equipment.GetIndoorCapacity((int)indoor.ModelType, indoor.CapacityNo);
            // Both lookups must succeed: the indoor capacity's OutdoorNo selects the outdoor
            // capacity for the unit's UnitType.
            return indoorCapacity != null && equipment.GetOutdoorCapacity((int)indoor.UnitType, indoorCapacity.OutdoorNo) != null;
        }

        #endregion
    }
}
