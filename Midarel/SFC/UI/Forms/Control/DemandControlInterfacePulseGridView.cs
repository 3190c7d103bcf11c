/*
 * Builds rows from the built-in pulse channels and the server's pulse interfaces, hides channels
 * that carry other functions, and writes the chosen pulse function back into the setting's
 * channels. When a function changes, NumberingPowerMeterNo renumbers the setting and only the
 * SerialNo column is redrawn. ValidateGrid counts visible rows per function: the trade meter pulse
 * must appear exactly once, and the synchronising pulse exactly once under ExternalPulse and at
 * most once otherwise. The first violation throws for that cell.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using VALRIVIA.Framework.Globalization.Localizer;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 需要制御（SEE-MAS II）のパルス入力のチャンネル（内蔵パルスと使用中のパルスインターフェース）に、需要制御のパルスの機能を割り当てるグリッド ビューです。
    /// ほかの機能を割り当てたチャンネルの行は隠します。
    /// </summary>
    public class DemandControlInterfacePulseGridView : AbstractAccessorGridView<InterfaceDetail>
    {
        /// <summary>
        /// 需要制御で割り当てるパルスの機能
        /// </summary>
        private static readonly ResourceItem[] Functions =
        {
            new ResourceItem("なし", IOFunctions.None),
            new ResourceItem("電力量パルス", IOFunctions.PowerMeter),
            new ResourceItem("取引用電力量パルス", IOFunctions.PowerMeterForTrade),
            new ResourceItem("時刻同期パルス", IOFunctions.SynchronizingPulse),
        };

        /// <summary>
        /// 内蔵パルスと対象サーバーの使用中のパルスインターフェースのチャンネルを行にし、需要制御のパルスの機能かなしのチャンネルの行だけを表示します。
        /// </summary>
        public override void SetValue()
        {
            var details = new List<InterfaceDetail>();
            // Every built-in pulse interface is taken; server interfaces come from
            // ServerPulseInterface and are limited to PulseCount.
            AddChannels(details, this.Settings.ControllerBuildInSetting.IOInterfacePulse, int.MaxValue, IFFunctions.ControllerIO);
            var server = this.Settings.TargetServer();
            if (server != null)
            {
                AddChannels(details, this.Settings.ServerPulseInterface(), server.PulseCount, IFFunctions.Pulse);
            }

            this.SetItems(details);

            var rows = ((DataGridView)this.Grid).Rows;
            for (var i = 0; i < rows.Count; i++)
            {
                // Rows whose channel holds a function outside Functions, such as a digital IO
                // function, are hidden.
                rows[i].Visible = Functions.Any(x => x.Value.Equals(details[i].Channel.IOFunction));
            }
        }

        /// <summary>
        /// 編集中の入力を確定してから、需要制御のパルスの割り当てを検査します。
        /// 取引用電力量パルスは 1 つだけ、時刻同期パルスは時刻同期方法が外部パルスなら 1 つだけ、そうでなければ 1 つまで割り当てます。
        /// </summary>
        /// <exception cref="InadequateInputGridException">割り当てが正しくない場合。</exception>
        public override void ValidateGrid()
        {
            base.ValidateGrid();

            this.ValidateCount(IOFunctions.PowerMeterForTrade, true, "取引用電力量パルス");
            // The synchronising pulse is required only when
            // DemandControlSetting.TimeSynchronization is ExternalPulse, so that choice in the
            // setting view changes this check.
            this.ValidateCount(IOFunctions.SynchronizingPulse, this.Settings.DemandControlSetting.TimeSynchronization == TimeSynchronizationMethod.ExternalPulse, "時刻同期パルス");
        }

        /// <summary>
        /// インターフェースとチャンネル（編集不可）・機能・通し番号（編集不可）の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddColumn("Interface", "インターフェース", x => x.IsBuiltIn ? "内蔵" : x.RelayInterface.InterfaceNo.ToString());
            this.AddColumn("Channel", "チャンネル", x => x.ChannelNo + 1);
            this.AddComboColumn("IOFunction", "機能", Functions, x => x.Channel.IOFunction, (x, v) => x.Channel.IOFunction = v);
            this.Grid.Columns["IOFunction"].Width = 160;
            // SerialNo is read-only here and is refreshed after NumberingPowerMeterNo runs.
            this.AddColumn("SerialNo", "通し番号", x => x.Channel.SerialNo);
        }

        /// <summary>
        /// 機能が変わったら、パルスの通し番号を振り直して表示し直します。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="key">列のキー。</param>
        /// <param name="item">行が表すチャンネル。</param>
        protected override void OnValueEdited(UltraGridRow row, string key, InterfaceDetail item)
        {
            // Only the function column has a setter, so other keys need no renumbering.
            if (key != "IOFunction")
            {
                return;
            }

            // Numbering runs over the whole setting; only the SerialNo cells are redrawn
            // afterwards.
            this.Settings.NumberingPowerMeterNo();
            this.RefreshColumn("SerialNo");
        }

        /// <summary>
        /// 表示している行のうち、ある機能を割り当てたチャンネルの数を検査します。
        /// </summary>
        /// <param name="function">機能。</param>
        /// <param name="required">1 つ必要か（false なら 1 つまで）。</param>
        /// <param name="name">メッセージに使う機能の名称。</param>
        private void ValidateCount(IOFunctions function, bool required, string name)
        {
            // Only visible rows are counted, and hidden rows carry functions outside Functions,
            // which could not match anyway.
            var rows = ((DataGridView)this.Grid).Rows.Cast<DataGridViewRow>()
                .Where(x => x.Visible && ((InterfaceDetail)x.Tag).Channel.IOFunction == function)
                .ToList();
            var column = this.Grid.Columns["IOFunction"].Index;
            // With two or more matches the second one is reported: trade pulses on rows at index 2
            // and 5 point the error at index 5.
            if (rows.Count > 1)
            {
                throw new InadequateInputGridException(name + "は 1 つだけ割り当ててください。", this.Grid, column, rows[1].Index);
            }

            // A missing required function is reported on the first visible row, or on row 0 when
            // every row is hidden.
            if (required && rows.Count == 0)
            {
                var first = ((DataGridView)this.Grid).Rows.Cast<DataGridViewRow>().FirstOrDefault(x => x.Visible);
                throw new InadequateInputGridException(name + "を割り当ててください。", this.Grid, column, first != null ? first.Index : 0);
            }
        }

        /// <summary>
        /// インターフェースの配列の先頭から使用数までのチャンネルを加えます。
        /// </summary>
        private static void AddChannels(List<InterfaceDetail> details, RelayInterface[] interfaces, int count, IFFunctions type)
        {
            // This is the same walk as in the digital IO view: null parts are skipped, and count
            // limits how many interfaces are taken.
            interfaces = interfaces ?? new RelayInterface[0];
            for (var i = 0; i < System.Math.Min(count, interfaces.Length); i++)
            {
                var channels = interfaces[i]?.Channels ?? new Channel[0];
                for (var c = 0; c < channels.Length; c++)
                {
                    if (channels[c] != null)
                    {
                        details.Add(new InterfaceDetail { Type = type, RelayInterface = interfaces[i], Channel = channels[c], InterfaceNo = i, ChannelNo = c });
                    }
                }
            }
        }
    }
}
