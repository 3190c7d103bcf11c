/*
 * Checks the zone names of the type shown in the grid, then of every other type the settings
 * allow, and reports the first bad name it finds. CheckRows sets the order of the types and
 * collects the names: the grid rows for the shown type, and Settings for the others. FindFailure
 * walks one list and returns the first fault with its column key and message. When a fault is
 * found, the grid is switched to that type so the offending row can be located and passed to Fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Checker
{
    /// <summary>
    /// ゾーン名称（フロア、テナント、エリア、月報テナントの名称一覧の ZoneNameEntity）の入力を検査するクラスです。
    /// </summary>
    /// <remarks>
    /// 表示している種類に続けて、登録できるほかの種類の名称も検査します。名称が入力されていること、除外文字を含まないこと、
    /// 同じ種類で名称が重複しないこと、名称の数がシステムの上限以内であることを検査し、
    /// ほかの種類で正しくない名称を見つけたときは、グリッドにその種類を表示してから知らせます。
    /// </remarks>
    public class ZoneNameChecker : AbstractChecker<ZoneNameGridView, ZoneNameEntity>
    {
        /// <summary>
        /// 名称の列のキー
        /// </summary>
        private const string NameKey = "Name";

        /// <summary>
        /// 番号の列のキー
        /// </summary>
        private const string NoKey = "No";

        /// <summary>
        /// 検査する種類（表示している種類はこのあと先頭に並べる）
        /// </summary>
        private static readonly ZoneNameItems[] Types = { ZoneNameItems.Floor, ZoneNameItems.Tenant, ZoneNameItems.Area, ZoneNameItems.MonthlyReportTenant };

        /// <summary>
        /// 検査するゾーン名称のグリッドと設定を指定して初期化します。
        /// </summary>
        /// <param name="view">ゾーン名称のグリッド ビュー。</param>
        /// <param name="settings">設定。</param>
        public ZoneNameChecker(ZoneNameGridView view, Settings settings)
            : base(view, settings)
        {
        }

        /// <summary>
        /// 表示している種類と、登録できるほかの種類の名称を検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        protected override void CheckRows(IList<KeyValuePair<int, ZoneNameEntity>> rows)
        {
            // The shown type always comes first, then the other types in the order of Types,
            // skipping any whose limit is zero; for example, showing Tenant with an Area limit of
            // 0 gives Tenant, Floor, MonthlyReportTenant.
            var types = new[] { this.View.Type }.Concat(Types.Where(t => t != this.View.Type && ConstUtility.GetMaxZoneName(this.Settings, t) > 0));
            foreach (var type in types)
            {
                // The shown type is read from the grid's rows, so edits not yet stored in Settings
                // are checked too.
                var names = type == this.View.Type ? rows.Select(r => r.Value).ToList() : this.Settings.GetZoneNames(type).ToList();
                var failure = this.FindFailure(type, names);
                if (failure == null)
                {
                    continue;
                }

                // ほかの種類なら、その種類を表示して行を探す
                this.View.Type = type;
                // Rows are matched by their Tag against the failing entity; if no row matches,
                // index 0 is used.
                var row = ((DataGridView)this.Grid).Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == failure.Item1);
                var index = row != null ? row.Index : 0;
                if (failure.Item3 != null)
                {
                    this.Fail(failure.Item3, failure.Item2, index);
                }

                this.Fail(failure.Item4, failure.Item2, index);
            }
        }

        /// <summary>
        /// 種類の名称一覧で最初の正しくない名称を探します。
        /// </summary>
        /// <param name="type">ゾーン名称の種類。</param>
        /// <param name="names">名称一覧（並び順）。</param>
        /// <returns>名称、列のキー、メッセージ（組み立てたもの。なければ null）、メッセージ番号の組。正しければ null。</returns>
        private Tuple<ZoneNameEntity, string, string, MessageID> FindFailure(ZoneNameItems type, IList<ZoneNameEntity> names)
        {
            // With ordinal comparison, names that differ only in case or character width are not
            // duplicates.
            var seen = new HashSet<string>(StringComparer.Ordinal);
            foreach (var name in names)
            {
                // Each name goes through the blank, excluded-character and duplicate checks in
                // that order, and the first name to fail any of them is returned at once, so
                // faults in later names are not looked at.
                if (string.IsNullOrWhiteSpace(name.Name))
                {
                    return Tuple.Create(name, NameKey, (string)null, RequiredMessageID);
                }

                if (this.HasExclusionCharacter(name.Name))
                {
                    return Tuple.Create(name, NameKey, (string)null, ExclusionCharacterMessageID);
                }

                // Add returns false on the second occurrence, so the later of two equal names is
                // the one reported.
                if (!seen.Add(name.Name))
                {
                    return Tuple.Create(name, NameKey, (string)null, MessageID.M1841);
                }
            }

            var max = ConstUtility.GetMaxZoneName(this.Settings, type);
            // The count is checked only after every name has passed; with a limit of 3 and 5
            // names, names[3] (the fourth) is reported on the No column, with a message built from
            // the type's name.
            if (names.Count > max)
            {
                return Tuple.Create(names[max], NoKey, GetMessage(MessageID.M1827, GetMessage(GetTypeMessageID(type))), MessageID.None);
            }

            return null;
        }

        /// <summary>
        /// ゾーン名称の種類の名前のメッセージ番号を取得します。
        /// </summary>
        /// <param name="type">ゾーン名称の種類。</param>
        /// <returns>フロアは M1815、エリアは M1817、テナントと月報テナントは M1816。</returns>
        private static MessageID GetTypeMessageID(ZoneNameItems type)
        {
            // Tenant and MonthlyReportTenant share M1816, and any type that is neither floor nor
            // area falls to it as well.
            return type.IsFloor() ? MessageID.M1815 : type.IsArea() ? MessageID.M1817 : MessageID.M1816;
        }
    }
}
