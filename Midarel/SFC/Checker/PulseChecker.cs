/*
 * Validates the shown rows of the pulse input grid. Each channel's function must be None or a
 * pulse function. When a function is set and the pulse constant column is shown, the pulse
 * constant must be above zero. A final pass checks that the number of power meter channels does
 * not exceed the limit from the system settings.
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
    /// パルス入力のチャンネル（パルスのグリッドの行の Channel）の入力を検査するクラスです。
    /// </summary>
    /// <remarks>
    /// 共通の規則に加えて、機能がパルスで数える機能（または機能なし）であること、機能のあるチャンネルのパルス定数が正であること
    /// （パルス定数を使う設定の場合）、電力量計のチャンネルの数がシステムの上限以内であることを検査します。
    /// </remarks>
    public class PulseChecker : AbstractChecker<PulseGridView, Channel>
    {
        /// <summary>
        /// 機能の列のキー
        /// </summary>
        private const string IOFunctionKey = "IOFunction";

        /// <summary>
        /// 検査するパルスのグリッドと設定を指定して初期化します。
        /// </summary>
        /// <param name="view">パルスのグリッド ビュー。</param>
        /// <param name="settings">設定。</param>
        public PulseChecker(PulseGridView view, Settings settings)
            : base(view, settings)
        {
        }

        /// <summary>
        /// 機能、パルス定数、電力量計の数を検査します。
        /// </summary>
        /// <param name="rows">表示されている行の位置と要素。</param>
        protected override void CheckRows(IList<KeyValuePair<int, Channel>> rows)
        {
            foreach (var row in rows)
            {
                var channel = row.Value;
                // None is always accepted, so an unused channel never fails here.
                if (channel.IOFunction != IOFunctions.None && !channel.IOFunction.IsPulseFunction())
                {
                    this.Fail(MessageID.M1805, IOFunctionKey, row.Key);
                }

                // A pulse constant of 0 or below fails only on channels that have a function. This
                // check does not depend on whether the function itself passed the check above.
                if (channel.IOFunction != IOFunctions.None && this.IsShown("PulseConstants") && channel.PulseConstants <= 0)
                {
                    this.Fail(MessageID.M1805, "PulseConstants", row.Key);
                }
            }

            // 電力量計のチャンネルは、システムの電力量計のインターフェース数まで
            var max = ConstUtility.GetMaxInterfacePowerMeter(this.Settings);
            // Skip(max) drops the allowed power meter rows, so the first row left is the first one
            // over the limit. The key is cast to int? so that "no such row" comes back as null.
            // Otherwise it would be 0, which is also a real row position.
            var over = rows.Where(r => r.Value.IOFunction == IOFunctions.PowerMeter).Skip(max).Select(r => (int?)r.Key).FirstOrDefault();
            if (over.HasValue)
            {
                this.Fail(GetMessage(MessageID.E271, GetMessage(MessageID.M1820), max), IOFunctionKey, over.Value);
            }
        }
    }
}
