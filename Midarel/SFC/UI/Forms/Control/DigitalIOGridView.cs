/*
 * Edits the digital input and output channels of the controller's built-in I/O and of each target
 * server's digital I/O interfaces. It supplies the base channel grid with those interface arrays,
 * with the functions allowed (every function that is not counted by pulses) and with two
 * signal-logic columns. It raises DemandChanged whenever a channel's function moves to or from
 * Demand, after the base IOFunctionChanged notification. CheckSameControlLinkFunction cross-checks
 * the indoor units' control links against the channels here. It reports the first mismatch as an
 * exception that points at the offending function cell.
 */
using System;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// デジタル入出力のチャンネル（コントローラ内蔵IO の接点と、対象のサーバーのデジタルI/O インターフェースのチャンネル）を
    /// 表示・編集するグリッド ビューです。機能にはパルスで数える機能以外を選びます。
    /// </summary>
    public class DigitalIOGridView : AbstractChannelGridView
    {
        #region Events

        /// <summary>
        /// チャンネルの機能がデマンドになったとき、またはデマンドでなくなったときに発生します。
        /// </summary>
        public event EventHandler DemandChanged;

        #endregion

        #region Methods

        /// <summary>
        /// 室内機の制御設定（ControlLink の Demand、FireAlarm、PowerOutage、Security、PrivatePowerGeneration、General）が
        /// 接続先にしているデジタルI/O のチャンネルが、どれもその制御と同じ機能かを調べます。
        /// 接続先は、レベルを設定したインターフェースの入力（インターフェースの位置と 1 から数えるチャンネルの番号）で、
        /// 使用中のインターフェースのチャンネルだけを調べます。
        /// </summary>
        /// <exception cref="InadequateInputGridException">機能の違うチャンネルがあった場合（そのチャンネルの機能のセルを指します）。</exception>
        public void CheckSameControlLinkFunction()
        {
            this.ValidateEditMode();
            foreach (var indoor in this.Settings.GetIndoors())
            {
                var link = indoor.ControlLink;
                // Units without a control link have nothing to check.
                if (link == null)
                {
                    continue;
                }

                // Each control kind is checked against the function of the same name. The first
                // mismatch throws, so later kinds and later units are not checked.
                this.CheckSameFunction(link.Demand, IOFunctions.Demand);
                this.CheckSameFunction(link.FireAlarm, IOFunctions.FireAlarm);
                this.CheckSameFunction(link.PowerOutage, IOFunctions.PowerOutage);
                this.CheckSameFunction(link.Security, IOFunctions.Security);
                this.CheckSameFunction(link.PrivatePowerGeneration, IOFunctions.PrivatePowerGeneration);
                this.CheckSameFunction(link.General, IOFunctions.General);
            }
        }

        /// <summary>
        /// 信号論理と一般信号（BACnet だけ）の列を作ります。
        /// </summary>
        protected override void InitializeChannelColumns()
        {
            // Both columns share one builder; IsHiddenColumn later hides GeneralSignal outside
            // BACnet.
            this.AddSignalColumn("SignalLogic", "信号論理");
            this.AddSignalColumn("GeneralSignal", "一般信号");
        }

        /// <inheritdoc/>
        protected override RelayInterface[] GetBuiltInInterfaces()
        {
            return this.Settings.ControllerBuildInSetting.IOInterface;
        }

        /// <inheritdoc/>
        protected override RelayInterface[] GetPairBuiltInInterfaces()
        {
            return this.Settings.ControllerBuildInSetting.IOInterfacePulse;
        }

        /// <inheritdoc/>
        protected override RelayInterface[] GetServerInterfaces(ServerSetting server)
        {
            return server.DigitalIOInterface;
        }

        /// <inheritdoc/>
        protected override int GetServerInterfaceCount(ServerSetting server)
        {
            return server.DigitalIOCount;
        }

        /// <summary>
        /// パルスで数える機能（IsPulseFunction）以外を選べます。
        /// </summary>
        /// <param name="function">機能。</param>
        /// <returns>選べる場合は true。</returns>
        protected override bool IsSelectableFunction(IOFunctions function)
        {
            // Every function for which IsPulseFunction returns true is left out of this grid's
            // choices.
            return !function.IsPulseFunction();
        }

        /// <summary>
        /// IOFunctionChanged に加えて、デマンドになったかデマンドでなくなったときは DemandChanged を発生させます。
        /// </summary>
        /// <param name="before">変更前の機能。</param>
        /// <param name="after">変更後の機能。</param>
        protected override void OnIOFunctionChanged(IOFunctions before, IOFunctions after)
        {
            // The base call comes first, so IOFunctionChanged listeners run before DemandChanged
            // listeners.
            base.OnIOFunctionChanged(before, after);
            // Example: Demand to FireAlarm or FireAlarm to Demand raises DemandChanged, while
            // FireAlarm to Stoppage does not.
            if (before == IOFunctions.Demand || after == IOFunctions.Demand)
            {
                this.DemandChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 一般信号は BACnet の連動出力だけが使うので、ほかのシステムでは隠します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected override bool IsHiddenColumn(string key)
        {
            // Only GeneralSignal is hidden here, and only when the system is not BACnet;
            // SignalLogic always stays visible.
            return key == "GeneralSignal" && !this.Settings.IsBACnet();
        }

        /// <summary>
        /// 室内機の 1 つの制御の入力が接続先にしているチャンネルの機能を調べます。
        /// </summary>
        /// <param name="inputs">制御の入力。</param>
        /// <param name="function">制御の機能。</param>
        private void CheckSameFunction(ControlInputCollection inputs, IOFunctions function)
        {
            // A null input list means this control has no inputs to check.
            if (inputs == null)
            {
                return;
            }

            foreach (var input in inputs)
            {
                // Only inputs taken from an interface with a non-zero level point at a channel;
                // other input types and level 0 are skipped.
                if (input.InputType != ControlInputTypes.Interface || input.Level == 0)
                {
                    continue;
                }

                // ChannelNo counts from 1 while the row lookup counts from 0. For example,
                // InterfaceIndexNo 2 with ChannelNo 3 is searched as (2, 2).
                var index = this.FindServerChannelRow(input.InterfaceIndexNo, input.ChannelNo - 1);
                // A negative index means no shown row matches, for example an interface that is
                // not in use, and that input is ignored.
                if (index < 0)
                {
                    continue;
                }

                // The row index found is also the position in Items, so the row's Channel is read
                // from there.
                var channel = (Channel)this.Items[index];
                if (channel.IOFunction != function)
                {
                    var message = string.Format("チャンネル {0} は {1} の制御に接続されていますが、機能が {2} です。", channel.Name, function, channel.IOFunction);
                    // The exception carries the grid, the IOFunction column index and the row
                    // index, so the caller can point to the wrong cell.
                    throw new InadequateInputGridException(message, this.Grid, this.Grid.Columns["IOFunction"].Index, index);
                }
            }
        }

        /// <summary>
        /// 信号論理を選ぶコンボ ボックスの列を加えます。
        /// </summary>
        private void AddSignalColumn(string key, string caption)
        {
            // Setting ValueType to the enum makes cells hold SignalLogics values directly,
            // matching the enum items added below, rather than strings.
            var column = new DataGridViewComboBoxColumn
            {
                Name = key,
                DataPropertyName = key,
                HeaderText = caption,
                ValueType = typeof(SignalLogics),
                Width = 90,
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            };
            // Every SignalLogics value is offered, in the enum's declaration order.
            foreach (var value in Enum.GetValues(typeof(SignalLogics)))
            {
                column.Items.Add(value);
            }

            this.Grid.Columns.Add(column);
        }

        #endregion
    }
}
