/*
 * Collects the built-in IO channels and the used digital IO interfaces of the target server into
 * InterfaceDetail rows. The user picks a demand-control function for each channel, and rows whose
 * channel carries a function outside Functions are hidden. The combo writes straight into the
 * setting's Channel objects. Visibility is set only in SetValue, so a row stays visible after its
 * function is changed here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using VALRIVIA.Framework.Globalization.Localizer;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 需要制御（SEE-MAS II）のデジタル入出力のチャンネル（内蔵IO と使用中のデジタル入出力インターフェース）に、需要制御の信号の機能を割り当てるグリッド ビューです。
    /// ほかの機能を割り当てたチャンネルの行は隠します。
    /// </summary>
    public class DemandControlInterfaceDioGridView : AbstractAccessorGridView<InterfaceDetail>
    {
        /// <summary>
        /// 需要制御で割り当てる信号の機能
        /// </summary>
        private static readonly ResourceItem[] Functions =
        {
            new ResourceItem("なし", IOFunctions.None),
            new ResourceItem("警報", IOFunctions.DemandControlWarning),
            new ResourceItem("注意", IOFunctions.DemandControlCaution),
            new ResourceItem("遮断", IOFunctions.DemandControlCutOff),
            new ResourceItem("限界", IOFunctions.DemandControlLimit),
        };

        /// <summary>
        /// 内蔵IO と対象サーバーの使用中のデジタル入出力インターフェースのチャンネルを行にし、需要制御の信号の機能かなしのチャンネルの行だけを表示します。
        /// </summary>
        public override void SetValue()
        {
            var details = new List<InterfaceDetail>();
            // int.MaxValue takes every built-in interface; only the server's interfaces are
            // limited by a count.
            AddChannels(details, this.Settings.ControllerBuildInSetting.IOInterface, int.MaxValue, IFFunctions.ControllerIO);
            var server = this.Settings.TargetServer();
            // Without a target server, only built-in channels are listed.
            if (server != null)
            {
                AddChannels(details, server.DigitalIOInterface, server.DigitalIOCount, IFFunctions.DigitalIO);
            }

            this.SetItems(details);

            var rows = ((DataGridView)this.Grid).Rows;
            for (var i = 0; i < rows.Count; i++)
            {
                // Row i is taken to show details[i]. A channel set to PowerMeter, for example, is
                // hidden, because that value is not in Functions.
                rows[i].Visible = Functions.Any(x => x.Value.Equals(details[i].Channel.IOFunction));
            }
        }

        /// <summary>
        /// インターフェースとチャンネル（編集不可）・機能の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            // Built-in rows show a label instead of an interface number, and the channel number is
            // shown one-based.
            this.AddColumn("Interface", "インターフェース", x => x.IsBuiltIn ? "内蔵" : x.RelayInterface.InterfaceNo.ToString());
            this.AddColumn("Channel", "チャンネル", x => x.ChannelNo + 1);
            this.AddComboColumn("IOFunction", "機能", Functions, x => x.Channel.IOFunction, (x, v) => x.Channel.IOFunction = v);
            this.Grid.Columns["IOFunction"].Width = 160;
        }

        /// <summary>
        /// インターフェースの配列の先頭から使用数までのチャンネルを加えます。
        /// </summary>
        private static void AddChannels(List<InterfaceDetail> details, RelayInterface[] interfaces, int count, IFFunctions type)
        {
            // A null array, null interfaces and null channels are skipped rather than failing.
            // With count 2 and three interfaces, interfaces 0 and 1 are taken; with count 5, all
            // three are taken.
            interfaces = interfaces ?? new RelayInterface[0];
            for (var i = 0; i < System.Math.Min(count, interfaces.Length); i++)
            {
                var channels = interfaces[i]?.Channels ?? new Channel[0];
                for (var c = 0; c < channels.Length; c++)
                {
                    if (channels[c] != null)
                    {
                        // InterfaceNo and ChannelNo are zero-based array positions, not the
                        // interface's own InterfaceNo shown in the grid.
                        details.Add(new InterfaceDetail { Type = type, RelayInterface = interfaces[i], Channel = channels[c], InterfaceNo = i, ChannelNo = c });
                    }
                }
            }
        }
    }
}
