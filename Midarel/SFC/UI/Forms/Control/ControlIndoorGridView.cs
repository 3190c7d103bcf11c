/*
 * Edits, for each indoor unit, the level that links it to each input carrying the IO function
 * chosen by InitializeFunction. GetInputs lists those inputs: first the digital IO channels of the
 * first gateway server, then the control links. SetValue rebuilds every indoor unit's input
 * collection to match that list, keeping old levels, and then recreates one column per input. The
 * columns read and write levels through GetInput, which finds entries by CompareTo. If any indoor
 * unit exists, InitializeFunction must be one of the six functions GetCollection handles before
 * SetValue runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 室内機ごとに、ある入出力機能（デマンド・火災・停電・防犯・自家発電・一般）の入力と連動するレベルを表示・編集するグリッド ビューです。
    /// 編集する入出力機能は <see cref="InitializeFunction"/> で決め、室内機の ControlLink のその機能の入力の一覧（ControlInputCollection）を編集します。
    /// 列はその機能を割り当てたデジタル入出力のチャンネルと制御通信のリンク（入力）ごとで、セルはその入力と連動するレベル（0 は連動しない）です。
    /// </summary>
    public class ControlIndoorGridView : AbstractAccessorGridView<IndoorSetting>
    {
        /// <summary>
        /// 入力の列のキーの頭
        /// </summary>
        private const string InputKeyPrefix = "Input";

        /// <summary>
        /// 今ある入力の列のキー
        /// </summary>
        private readonly List<string> _inputKeys = new List<string>();

        /// <summary>
        /// 編集する入出力機能を取得または設定します。
        /// </summary>
        [DefaultValue(IOFunctions.None)]
        public IOFunctions InitializeFunction { get; set; }

        /// <summary>
        /// 今の入力（その機能のデジタル入出力のチャンネルとリンク）を列にし、室内機を行にして表示します。
        /// 各室内機の入力の一覧は今の入力に合わせます（ない入力をレベル 0 で加え、もうない入力を除きます）。
        /// </summary>
        public override void SetValue()
        {
            var inputs = this.GetInputs();
            var indoors = this.Settings.GetIndoors();
            foreach (var indoor in indoors)
            {
                var collection = this.GetCollection(indoor);
                // Levels are read before Clear so that matching inputs keep their values. For
                // example, old entries A at level 2 and C at level 1, with new inputs A and B,
                // give levels 2 and 0, and C is dropped.
                var levels = inputs.Select(x => collection.FirstOrDefault(y => IsSameInput(x.Key, y))?.Level ?? 0).ToList();
                collection.Clear();
                collection.AddRange(inputs.Select((x, i) => new ControlInputEntity
                {
                    InputType = x.Key.InputType,
                    ServerNo = x.Key.ServerNo,
                    InterfaceIndexNo = x.Key.InterfaceIndexNo,
                    ChannelNo = x.Key.ChannelNo,
                    LinkNo = x.Key.LinkNo,
                    Level = levels[i],
                }));
                // Sorted by the entity's own comparison, the same one IsSameInput relies on.
                collection.Sort();
            }

            // Input columns from an earlier call are removed first, because the inputs, and so the
            // columns, may have changed since.
            foreach (var key in this._inputKeys)
            {
                this.RemoveColumn(key);
            }

            this._inputKeys.Clear();
            foreach (var input in inputs)
            {
                // Keys are positional (Input0, Input1, and so on) and carry no identity; the
                // captured target is what ties a column to its input.
                var key = InputKeyPrefix + this._inputKeys.Count;
                var target = input.Key;
                // The setter assumes the entry exists, which holds because the loop above gave
                // every indoor unit an entry for every input; the getter falls back to 0
                // otherwise.
                this.AddColumn(key, input.Value, x => this.GetInput(x, target)?.Level ?? 0, (x, v) => this.GetInput(x, target).Level = v).MinValue = 0;
                this._inputKeys.Add(key);
            }

            this.SetItems(indoors);
        }

        /// <summary>
        /// 室内機の列（編集不可）を作ります。入力の列は SetValue で作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddColumn("LocalSerialNo", "No.", x => x.LocalSerialNo);
            this.AddColumn("UnitName", "名称", x => x.UnitName);
            this.AddColumn("ModelName", "形名", x => x.ModelName);
        }

        /// <summary>
        /// 編集する入出力機能の入力を、列の見出しと一緒に取得します。
        /// ゲートウェイ配下の先頭のサーバー（出力ファイルが入力のチャンネルを読むサーバー）の使用中のデジタル入出力のチャンネル
        /// （インターフェースの添字は 0 から、チャンネルは 1 から数えます）、リンクの順です。
        /// </summary>
        /// <returns>入力（照合に使う項目だけを持つ）と列の見出しの組。</returns>
        private List<KeyValuePair<ControlInputEntity, string>> GetInputs()
        {
            var result = new List<KeyValuePair<ControlInputEntity, string>>();
            // Only the first gateway server is read. With no server, the channel loop runs zero
            // times and only links are returned.
            var server = this.Settings.GatawayServerSettings.FirstOrDefault();
            var interfaces = server?.DigitalIOInterface ?? new RelayInterface[0];
            // The bound is the smaller of DigitalIOCount and the array length, so a short array is
            // never indexed past its end. The server is non-null inside the loop, because the
            // count is 0 without it.
            for (var i = 0; i < Math.Min(server?.DigitalIOCount ?? 0, interfaces.Length); i++)
            {
                var channels = interfaces[i]?.Channels ?? new Channel[0];
                for (var c = 0; c < channels.Length; c++)
                {
                    if (channels[c] == null || channels[c].IOFunction != this.InitializeFunction)
                    {
                        continue;
                    }

                    // The caption falls back to the interface number and the channel counted from
                    // 1; for example, InterfaceNo 2 with c = 2 gives "DIO 2-3".
                    var caption = string.IsNullOrEmpty(channels[c].DisplayName)
                        ? string.Format("DIO {0}-{1}", interfaces[i].InterfaceNo, c + 1)
                        : channels[c].DisplayName;
                    // InterfaceIndexNo is the position i counted from 0, while ChannelNo is
                    // counted from 1.
                    result.Add(new KeyValuePair<ControlInputEntity, string>(
                        new ControlInputEntity { InputType = ControlInputTypes.Interface, ServerNo = server.No, InterfaceIndexNo = i, ChannelNo = c + 1 }, caption));
                }
            }

            // Links come after the channels, in the order of the Links list; their caption shows
            // the link number, server number and signal number.
            foreach (var link in this.Settings.ControlCommunicationSetting.Links.Where(x => x.IOFunction == this.InitializeFunction))
            {
                result.Add(new KeyValuePair<ControlInputEntity, string>(
                    new ControlInputEntity { InputType = ControlInputTypes.ControlLink, LinkNo = link.No },
                    string.Format("リンク {0} ({1}-{2})", link.No, link.ServerNo, link.SignalNo)));
            }

            return result;
        }

        /// <summary>
        /// 室内機の、編集する入出力機能の入力の一覧を取得します。
        /// </summary>
        /// <param name="indoor">室内機。</param>
        /// <returns>入力の一覧。</returns>
        /// <exception cref="InvalidOperationException">入出力機能が室内機の制御設定の種類でない場合。</exception>
        private ControlInputCollection GetCollection(IndoorSetting indoor)
        {
            var link = indoor.ControlLink;
            switch (this.InitializeFunction)
            {
                case IOFunctions.Demand:
                    return link.Demand;
                case IOFunctions.FireAlarm:
                    return link.FireAlarm;
                case IOFunctions.PowerOutage:
                    return link.PowerOutage;
                case IOFunctions.Security:
                    return link.Security;
                case IOFunctions.PrivatePowerGeneration:
                    return link.PrivatePowerGeneration;
                case IOFunctions.General:
                    return link.General;
                default:
                    // None, or any other function, has no collection on the indoor unit, so
                    // SetValue, GetInput and the column accessors all throw here.
                    throw new InvalidOperationException(this.InitializeFunction + " is not a control input of indoor units.");
            }
        }

        /// <summary>
        /// 室内機の入力の一覧から、指定した入力を取得します。
        /// </summary>
        /// <param name="indoor">室内機。</param>
        /// <param name="target">入力（照合に使う項目）。</param>
        /// <returns>入力。一覧にない場合は null。</returns>
        private ControlInputEntity GetInput(IndoorSetting indoor, ControlInputEntity target)
        {
            return this.GetCollection(indoor).FirstOrDefault(x => IsSameInput(target, x));
        }

        /// <summary>
        /// 2 つの入力が同じ入力（種類・サーバー・インターフェース・チャンネル・リンクが同じ）かを判定します。
        /// </summary>
        private static bool IsSameInput(ControlInputEntity x, ControlInputEntity y)
        {
            // Two inputs are the same exactly when CompareTo returns 0, so matching depends only
            // on the fields that comparison uses.
            return x.CompareTo(y) == 0;
        }
    }
}
