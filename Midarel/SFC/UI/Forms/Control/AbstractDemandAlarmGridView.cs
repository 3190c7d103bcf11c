/*
 * Builds a grid with one combo column per digital I/O channel assigned the demand function and one
 * row per unit. Before building, it reshapes each unit's demand alarm collection so that it holds
 * exactly one entry per current channel. GetDemandChannels walks the servers, interfaces and
 * channels to produce the channel keys and captions. SetValue uses them to rebuild each
 * collection, replace the demand columns and hand the units to SetItems. Every column getter and
 * setter finds the unit's entry through GetDemandAlarm, so they depend on that rebuild having run
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using Midarel.Entity;
using VALRIVIA.Framework.Globalization.Localizer;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 機器（室内機・室外機）ごとに、デマンドのチャンネルごとのデマンド警報時の制御モード（DemandAlarmSetting）を表示・編集するグリッド ビューの基底クラスです。
    /// 列はデマンドを割り当てたデジタル入出力のチャンネルごとで、セルの値は制御モード（-1 は制御しない）です。
    /// </summary>
    /// <typeparam name="TItem">行が表す機器の型。</typeparam>
    public abstract class AbstractDemandAlarmGridView<TItem> : AbstractAccessorGridView<TItem>
        where TItem : class
    {
        /// <summary>
        /// デマンドの列のキーの頭
        /// </summary>
        private const string DemandKeyPrefix = "Demand";

        /// <summary>
        /// 今あるデマンドの列のキー
        /// </summary>
        private readonly List<string> _demandKeys = new List<string>();

        /// <summary>
        /// 今のデマンドのチャンネルを列にし、機器を行にして表示します。
        /// 各機器のデマンド警報の設定は今のチャンネルに合わせます（ないチャンネルを「制御しない」で加え、もうないチャンネルを除きます）。
        /// </summary>
        public override void SetValue()
        {
            var channels = this.GetDemandChannels();
            var units = this.GetUnits();
            foreach (var unit in units)
            {
                var alarms = this.GetDemandAlarms(unit);
                // Existing modes are read before Clear so they survive: a channel with no matching
                // entry gets -1, and entries for channels no longer present are dropped. For
                // example, channels A and B with a stored entry only for B at mode 2 give values
                // [-1, 2].
                var values = channels.Select(x => alarms.FirstOrDefault(y => y.Equals(x.Key))?.DemandAlarm ?? -1).ToList();
                alarms.Clear();
                // Entries are rebuilt in channel order, so the collection order matches the column
                // order.
                alarms.AddRange(channels.Select((x, i) => new DemandAlarmEntity
                {
                    ServerNo = x.Key.ServerNo,
                    InterfaceNo = x.Key.InterfaceNo,
                    ChannelNo = x.Key.ChannelNo,
                    DemandAlarm = values[i],
                }));
            }

            // Old demand columns are removed by their recorded keys, because the channel count may
            // differ from the previous call.
            foreach (var key in this._demandKeys)
            {
                this.RemoveColumn(key);
            }

            this._demandKeys.Clear();
            var choices = this.GetChoices();
            foreach (var channel in channels)
            {
                // Keys are numbered from the count so far, giving Demand0, Demand1 and so on in
                // channel order.
                var key = DemandKeyPrefix + this._demandKeys.Count;
                var target = channel.Key;
                // The getter falls back to -1 when no entry matches. The setter uses the entry
                // directly, which the rebuild above has created for every current channel.
                this.AddComboColumn(key, channel.Value, choices, x => this.GetDemandAlarm(x, target)?.DemandAlarm ?? -1, (x, v) => this.GetDemandAlarm(x, target).DemandAlarm = v);
                this._demandKeys.Add(key);
            }

            // Rows are set after the columns so that each row is filled against the new columns.
            this.SetItems(units);
        }

        /// <summary>
        /// 行にする機器を取得します。
        /// </summary>
        /// <returns>機器の一覧。</returns>
        protected abstract List<TItem> GetUnits();

        /// <summary>
        /// 機器のデマンド警報の設定を取得します。
        /// </summary>
        /// <param name="unit">機器。</param>
        /// <returns>デマンド警報の設定。</returns>
        protected abstract DemandAlarmCollection GetDemandAlarms(TItem unit);

        /// <summary>
        /// 制御モードの選択肢（Value は制御モードの値の int）を取得します。
        /// </summary>
        /// <returns>制御モードの選択肢。</returns>
        protected abstract List<ResourceItem> GetChoices();

        /// <summary>
        /// デマンドを割り当てた、各サーバーの使用中のデジタル入出力のチャンネルを、列の見出しと一緒に取得します。
        /// </summary>
        /// <returns>チャンネル（インターフェースは 0 から、チャンネルは 1 から数えます）と列の見出しの組。</returns>
        private List<KeyValuePair<DemandAlarmEntity, string>> GetDemandChannels()
        {
            var result = new List<KeyValuePair<DemandAlarmEntity, string>>();
            foreach (ServerSetting server in this.Settings.ServerSettings)
            {
                // Only the first DigitalIOCount interfaces are read, capped by the array length; a
                // null array or a null interface yields no channels.
                var interfaces = server.DigitalIOInterface ?? new RelayInterface[0];
                for (var i = 0; i < System.Math.Min(server.DigitalIOCount, interfaces.Length); i++)
                {
                    var channels = interfaces[i]?.Channels ?? new Channel[0];
                    for (var c = 0; c < channels.Length; c++)
                    {
                        if (channels[c] == null || channels[c].IOFunction != IOFunctions.Demand)
                        {
                            continue;
                        }

                        // The fallback caption joins the server number, the interface's
                        // InterfaceNo and the 1-based channel position, so the third channel of
                        // interface number 0 on server 1 reads "デマンド 1-0-3".
                        var caption = string.IsNullOrEmpty(channels[c].DisplayName)
                            ? string.Format("デマンド {0}-{1}-{2}", server.No, interfaces[i].InterfaceNo, c + 1)
                            : channels[c].DisplayName;
                        // The key stores the interface position i and the 1-based channel number c
                        // + 1.
                        result.Add(new KeyValuePair<DemandAlarmEntity, string>(
                            new DemandAlarmEntity { ServerNo = server.No, InterfaceNo = i, ChannelNo = c + 1 }, caption));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 機器のデマンド警報の設定から、指定したチャンネルのものを取得します。
        /// </summary>
        /// <returns>デマンド警報の設定。ない場合は null。</returns>
        private DemandAlarmEntity GetDemandAlarm(TItem unit, DemandAlarmEntity target)
        {
            // The unit's collection is searched again on every call, matching with Equals against
            // the key.
            return this.GetDemandAlarms(unit).FirstOrDefault(x => x.Equals(target));
        }
    }
}
