/*
 * Holds the equipment, model-name, sheet and project settings that a run works with, and reads
 * capacity lists out of whichever equipment set is active. The EquipmentEntity property chooses
 * CapacityEquipments or LegacyEquipments by the UseCapacityEquipments flag on every read. Both
 * capacity getters go through that property, so changing the flag or either set changes their
 * results at once. SecretMode is derived from SecretModeLevel and keeps no state of its own.
 */
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// パラメータクラス
    /// </summary>
    /// <remarks></remarks>
    public class Parameter
    {
        /// <summary>
        /// レガシー設備設定エンティティファイル取得元設備設定情報
        /// </summary>
        /// <returns>Midarel.Entity.EquipmentEntity</returns>
        /// <remarks></remarks>
        public EquipmentEntity LegacyEquipments { get; set; }
        /// <summary>
        /// 容量設定設備情報
        /// </summary>
        /// <returns>Midarel.Entity.EquipmentEntity</returns>
        /// <remarks></remarks>
        public EquipmentEntity CapacityEquipments { get; set; }
        /// <summary>
        /// 設備取得元設備設定情報
        /// </summary>
        /// <returns>Midarel.Entity.EquipmentEntity</returns>
        /// <remarks></remarks>
        public EquipmentEntity EquipmentEntity
        {
            // Evaluated on each access, not cached. With the flag true and CapacityEquipments
            // null, the result is null even when LegacyEquipments is set.
            get { return UseCapacityEquipments ? CapacityEquipments : LegacyEquipments; }
        }
        /// <summary>
        /// 設備取得元設備名設定情報
        /// </summary>
        /// <returns>Midarel.SFC.Entity.SystemModelNameEntity</returns>
        /// <remarks></remarks>
        public SystemModelNameEntity SystemModelNameEntity { get; set; }
        /// <summary>
        /// シート情報
        /// </summary>
        /// <returns>Midarel.SFC.Entity.SheetSetting</returns>
        /// <remarks></remarks>
        public SheetSetting BaseSheetSetting { get; set; }
        /// <summary>
        /// ＳＦＣ開始中
        /// </summary>
        /// <returns>True:中、False:未</returns>
        /// <remarks></remarks>
        public bool IsRunning { get; set; }
        /// <summary>
        /// 容量設定設備情報を使用するようにします。
        /// </summary>
        public bool UseCapacityEquipments { get; set; }
        /// <summary>
        /// 機密モード中
        /// </summary>
        /// <returns>Midarel.SFC.SecretModeLevel</returns>
        /// <remarks></remarks>
        public SecretModeLevel SecretModeLevel { get; set; }
        /// <summary>
        /// 機密モード中
        /// </summary>
        /// <returns>True:中、False:未</returns>
        /// <remarks></remarks>
        public bool SecretMode
        {
            // Any level other than None counts as secret mode, so there is no separate flag to
            // keep in step.
            get { return SecretModeLevel != SecretModeLevel.None; }
        }
        /// <summary>
        /// 室外機能力取得
        /// </summary>
        /// <param name="types">Midarel.SFC.UnitTypes</param>
        /// <returns>室外機能力リスト</returns>
        public List<OutdoorCapacity> GetOutdoorCapacites(UnitTypes types)
        {
            List<OutdoorCapacity> r = new List<OutdoorCapacity>();
            // With no active equipment set the result is an empty list rather than null, so
            // callers can enumerate it without a check.
            if (EquipmentEntity == null)
            {
                return r;
            }
            // Walks every declared UnitTypes value and keeps those the types argument selects. A
            // flags argument combining several unit types gathers capacities from each matching
            // outdoor model, in enum declaration order.
            foreach (UnitTypes v in System.Enum.GetValues(typeof(UnitTypes)))
            {
                if (types.HasNotFlag(v))
                {
                    continue;
                }
                OutdoorModel om = EquipmentEntity.GetOutdoorModel(v);
                // Unit types that have no outdoor model are skipped without error.
                if (om != null)
                {
                    r.AddRange(om.Capacity.ToArray());
                }
            }
            return r;
        }
        /// <summary>
        /// 室内機能力取得
        /// </summary>
        /// <param name="unitType">ユニットタイプ</param>
        /// <param name="modelNo">機種番号</param>
        /// <param name="simpleSettingMode">簡単設定モード対象</param>
        /// <returns>室内機能力</returns>
        public IEnumerable<IndoorCapacity> GetIndoorCapacites(int unitType, int modelNo, Permissions simpleSettingMode)
        {
            IndoorCapacityCollection ics = EquipmentEntity.GetIndoorCapacityCollection(unitType, modelNo, simpleSettingMode);
            // A nonzero unitType returns the collection as fetched; only unitType 0 applies the
            // filter below.
            if (unitType != 0)
            {
                return ics;
            }
            // Keeps entries whose UnitType satisfies HasNotFlag for both Indoor and Outdoor. The
            // Where is lazy, so the test runs only when the caller enumerates the result.
            return ics.Where((IndoorCapacity c) =>
                    c.UnitType.HasNotFlag(UnitTypes.Indoor) &&
                    c.UnitType.HasNotFlag(UnitTypes.Outdoor));
        }
        /// <summary>
        /// プロジェクト設定情報
        /// </summary>
        /// <returns></returns>
        public ProjectEntity ProjectEntity { get; set; } = new ProjectEntity();
    }
}
