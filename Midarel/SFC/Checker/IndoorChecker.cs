/*
 * Validates the shown rows of the indoor unit grid. CheckRows first works out the address limits
 * from the settings, then checks each row's model, address ranges and zone names. After that it
 * makes whole-table passes: CheckAddresses looks for repeated addresses, CheckFamilies checks
 * parent and child links, and a final loop compares the unit count per server and interface with
 * the system limit. The family and limit checks read every indoor unit from Settings.GetIndoors,
 * not only the shown rows. Failures are reported through Fail with a column key and row position.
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
    /// 室内機（室内機のグリッドの行の IndoorSetting）の入力を検査するクラスです。
    /// </summary>
    /// <remarks>
    /// 共通の規則に加えて、次を検査します。カスタム・汎用でない室内機の型式が選ばれていて機種情報にあること、
    /// 回路アドレスと集中アドレスが範囲内であること、同じインターフェースで回路アドレスと形名番号の組が重複しないこと、
    /// 同じインターフェースの親機で集中アドレス（0 以外）が重複しないこと、子機の親機No が親機を指すこと、
    /// 親機ごとの子機の数と、インターフェースごとの台数がシステムの上限以内であること、ゾーン名称が登録されたものであること。
    /// </remarks>
    public class IndoorChecker : AbstractChecker<IndoorGridView, IndoorSetting>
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
        /// 集中アドレスの列のキー
        /// </summary>
        private const string CentralAddressKey = "CentralAddress";

        /// <summary>
        /// 親機No の列のキー
        /// </summary>
        private const string ParentIDKey = "ParentID";

        /// <summary>
        /// インターフェースの列のキー
        /// </summary>
        private const string InterfaceNoKey = "InterfaceNo";

        /// <summary>
        /// 型式を引く機種情報
        /// </summary>
        private readonly EquipmentEntity _equipment;

        /// <summary>
        /// 検査する室内機のグリッド、設定、機種情報を指定して初期化します。
        /// </summary>
        /// <param name="view">室内機のグリッド ビュー。</param>
        /// <param name="settings">設定。</param>
        /// <param name="equipment">型式を引く機種情報。null なら型式が機種情報にあるかは検査しません。</param>
        public IndoorChecker(IndoorGridView view, Settings settings, EquipmentEntity equipment)
            : base(view, settings)
        {
            // May be null; CheckModel then skips the capacity lookup and still checks that a model
            // name is present.
            this._equipment = equipment;
        }

        /// <summary>
        /// 型式、アドレス、親子の関係、台数、ゾーン名称を検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        protected override void CheckRows(IList<KeyValuePair<int, IndoorSetting>> rows)
        {
            var maxLineAddress = ConstUtility.GetMaxLineAddress(this.Settings);
            // The central address limit counts as standard only when the central ID type is not
            // Legacy and every indoor unit in the settings is standard LANTALIA-LINK. A single
            // non-standard unit changes the limit for all rows.
            var standard = this.Settings.SystemSetting.CentralID != CentralIDType.Legacy
                && this.Settings.GetIndoors().All(x => x.IsStandardLantaliaLink(this.Settings));
            var maxCentralAddress = ConstUtility.GetIndoorMaxSameAddress(standard, this.Settings, false);

            foreach (var row in rows)
            {
                var indoor = row.Value;
                // Custom and generic units have no entry in the model information, so model checks
                // apply only to the other units.
                if (!indoor.IsCustom && !indoor.IsGeneric)
                {
                    this.CheckModel(row.Key, indoor);
                }

                // Both addresses use a lower bound of 0 and report the same message M1821 when out
                // of range.
                this.CheckRange(LineAddressKey, row.Key, indoor.LineAddress, 0, maxLineAddress, MessageID.M1821);
                this.CheckRange(CentralAddressKey, row.Key, indoor.CentralAddress, 0, maxCentralAddress, MessageID.M1821);
                this.CheckZoneName("FloorNo", row.Key, ZoneNameItems.Floor, indoor.FloorNo);
                this.CheckZoneName("TenantNo", row.Key, ZoneNameItems.Tenant, indoor.TenantNo);
                this.CheckZoneName("AreaNo", row.Key, ZoneNameItems.Area, indoor.AreaNo);
            }

            this.CheckAddresses(rows);
            this.CheckFamilies(rows);

            // インターフェースごとの台数
            foreach (var line in rows.GroupBy(r => new { r.Value.Server, r.Value.InterfaceNo }))
            {
                // Rows are grouped by server and interface together, so interface 1 on two
                // different servers counts as two separate lines, each with its own limit.
                var max = ConstUtility.GetIndoorLimitedMaxConnectLine(this.Settings, line.Key.InterfaceNo, false);
                if (line.Count() > max)
                {
                    // The failure is placed on the first row past the limit. For example, with max
                    // 3 and five rows in a group, ElementAt(3) is the fourth row. GroupBy keeps
                    // the original row order inside each group, so this is the fourth row as it
                    // appears in the grid.
                    this.Fail(GetMessage(MessageID.M275, GetMessage(this.Settings.InterfaceNoMessageID()), max), InterfaceNoKey, line.ElementAt(max).Key);
                }
            }
        }

        /// <summary>
        /// 型式が選ばれていて、機種情報にあるかを検査します。
        /// </summary>
        /// <param name="row">行の位置。</param>
        /// <param name="indoor">室内機。</param>
        private void CheckModel(int row, IndoorSetting indoor)
        {
            if (!this.IsShown(ModelNameKey))
            {
                return;
            }

            // A missing name does not return early, so the capacity lookup below still runs and
            // can add a second failure on the same cell.
            if (string.IsNullOrEmpty(indoor.ModelName))
            {
                this.Fail(RequiredMessageID, ModelNameKey, row);
            }

            // The lookup uses ModelType and CapacityNo. ModelName appears only in the message
            // text.
            if (this._equipment != null && this._equipment.GetIndoorCapacity(indoor.ModelType, indoor.CapacityNo) == null)
            {
                this.Fail(GetMessage(MessageID.M1809, indoor.ModelName), ModelNameKey, row);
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
            if (no != 0 && this.IsShown(key) && this.Settings.GetZoneNames(type).GetEntity(no) == null)
            {
                this.Fail(MessageID.M1805, key, row);
            }
        }

        /// <summary>
        /// 同じインターフェースで、回路アドレスと形名番号の組、親機の集中アドレスが重複しないかを検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        private void CheckAddresses(IList<KeyValuePair<int, IndoorSetting>> rows)
        {
            if (this.IsShown(LineAddressKey))
            {
                var lines = new HashSet<object>();
                // Custom and generic units are left out of the line address duplicate check.
                foreach (var row in rows.Where(r => !r.Value.IsCustom && !r.Value.IsGeneric))
                {
                    var indoor = row.Value;
                    if (!lines.Add(new { indoor.Server, indoor.InterfaceNo, indoor.LineAddress, indoor.ModelNo }))
                    {
                        this.Fail(MessageID.M235, LineAddressKey, row.Key);
                    }
                }
            }

            if (this.IsShown(CentralAddressKey))
            {
                var centrals = new HashSet<object>();
                // Only parent units with a central address above 0 take part, so child units and
                // central address 0 never clash.
                foreach (var row in rows.Where(r => r.Value.IsParent && r.Value.CentralAddress > 0))
                {
                    var indoor = row.Value;
                    if (!centrals.Add(new { indoor.Server, indoor.InterfaceNo, indoor.CentralAddress }))
                    {
                        this.Fail(MessageID.M278, CentralAddressKey, row.Key);
                    }
                }
            }
        }

        /// <summary>
        /// 子機の親機No が親機を指すこと、親機ごとの子機の数が上限以内であることを検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        private void CheckFamilies(IList<KeyValuePair<int, IndoorSetting>> rows)
        {
            if (!this.IsShown(ParentIDKey))
            {
                return;
            }

            var indoors = this.Settings.GetIndoors();
            // A null SystemDefault counts as no T2C link support.
            var supportT2cLink = this.SystemDefault != null && this.SystemDefault.SupportT2cLink;
            foreach (var row in rows.Where(r => !r.Value.IsParent))
            {
                var child = row.Value;
                // The parent is searched among all indoor units in the settings, not only the
                // shown rows. The unit being checked is itself excluded.
                var parent = indoors.FirstOrDefault(x => x != child && x.ModelID == child.ParentID);
                if (parent == null)
                {
                    this.Fail(GetMessage(MessageID.M1829, child.ParentID), ParentIDKey, row.Key);
                }

                if (!parent.IsParent)
                {
                    this.Fail(MessageID.M1835, ParentIDKey, row.Key);
                }

                // 親機を除いた子機の数。上限は親機と子機がすべて LANTALIA-LINK 標準かで変わる
                var family = indoors.Where(x => x == parent || x.ParentID == parent.ModelID).ToList();
                // GetMaxFamily gives a limit that includes the parent, so 1 is taken off to get a
                // limit on children. For example, a result of 16 allows 15 children.
                var maxChildren = ConstUtility.GetMaxFamily(family.All(x => x.IsStandardLantaliaLink(this.Settings)), supportT2cLink) - 1;
                // family counts the parent plus every unit pointing to it, so subtracting 1 gives
                // the number of children. The check runs once for each child, so every child of an
                // oversized family is flagged.
                if (family.Count - 1 > maxChildren)
                {
                    this.Fail(GetMessage(MessageID.M246, maxChildren), ParentIDKey, row.Key);
                }
            }
        }
    }
}
