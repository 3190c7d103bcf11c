/*
 * Shows the configured control objects as fixed rows, with read-only name and type columns and
 * editable columns bound through getter and setter pairs. SetValue binds the setting's object
 * list, then SetHiddenRows sets each row's visibility. IsUsed makes that choice from the BACnet
 * setting and the model defaults, so SetHiddenRows must run again whenever either of them changes.
 * InitializeAllSettings rebuilds the list from defaults made on a cloned setting and rebinds
 * through SetValue.
 */
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// 制御通信（BACnet）の制御オブジェクト（設定の ControlCommunicationSetting.Objects）を表示・編集するグリッド ビューです。
    /// 行は制御オブジェクトごとに決まっていて、状態フラグ・イベント状態・通知するイベント・イベントの優先度と判定時間・
    /// 上限値と下限値の有効・値変化通知（COV）を編集します。機種と BACnet の設定で使わないオブジェクトの行は隠します。
    /// </summary>
    public class ControlObjectGridView : AbstractAccessorGridView<ControlObjectEntity>
    {
        /// <summary>
        /// イベントの優先度の最大値（BACnet の通知の優先度）
        /// </summary>
        private const int MaxEventPriority = 255;

        /// <summary>
        /// 設定の制御オブジェクトを行にして表示し、使わないオブジェクトの行を隠します。
        /// </summary>
        public override void SetValue()
        {
            // Rows must be bound before SetHiddenRows runs, because it reads each row's Tag and
            // returns early while Items is null.
            this.SetItems(this.Settings.ControlCommunicationSetting.Objects);
            this.SetHiddenRows();
        }

        /// <summary>
        /// 使わない制御オブジェクトの行を隠し、ほかの行を表示します。機密モードではすべての行を表示します。
        /// 本体異常把握は BACnet の設定（CommunicationErrorObject）で DIO かオブジェクトのどちらか一方、
        /// 空気－水ヒートポンプのオブジェクトはそれを接続できる機種、拡張オブジェクト（アナログ入力 1 以降）は拡張できる機種（北米以外）だけです。
        /// </summary>
        public void SetHiddenRows()
        {
            // Before any items are bound there are no row entities to test, so nothing is hidden
            // or shown.
            if (this.Items == null)
            {
                return;
            }

            // A missing Parameter counts as normal mode. In secret mode every row is visible and
            // the model defaults are never looked up, so systemDefault stays null; IsUsed is not
            // called in that case, because the || stops at secret.
            var secret = this.Parameter != null && this.Parameter.SecretMode;
            var systemDefault = secret ? null : this.Settings.SystemDefault();
            var rows = ((DataGridView)this.Grid).Rows;
            for (var i = 0; i < rows.Count; i++)
            {
                // Each row's Tag holds the ControlObjectEntity it shows, and only its Objects
                // value decides visibility.
                var visible = secret || this.IsUsed(((ControlObjectEntity)rows[i].Tag).Objects, systemDefault);
                // The current cell is moved off a row before that row is hidden, so the grid's
                // current cell never sits in an invisible row.
                if (!visible && this.Grid.CurrentCell != null && this.Grid.CurrentCell.RowIndex == i)
                {
                    this.Grid.CurrentCell = null;
                }

                // Rows that are used again are made visible here as well, so a change of model or
                // BACnet setting can bring hidden rows back.
                rows[i].Visible = visible;
            }
        }

        /// <summary>
        /// すべての制御オブジェクトの設定を、そのシステムの新しい設定が持つ既定値に戻して表示し直します。
        /// 制御オブジェクトを持たない設定では何もしません。
        /// </summary>
        public void InitializeAllSettings()
        {
            // This is the live setting's list; it is refilled in place below rather than replaced.
            var objects = this.Settings.ControlCommunicationSetting.Objects;
            // An empty list is left as it is, so a setting without control objects gets none added
            // here.
            if (objects.Count == 0)
            {
                return;
            }

            // The defaults are what a new setting of this system gets, so they are made on a copy
            // of the setting and only its control objects are taken.
            var defaults = this.Settings.Clone();
            // Both lists are emptied on the copy so that InitializeSystemSetting sees it like a
            // new setting; the live setting's priorities are not touched.
            defaults.ControlCommunicationSetting.Objects.Clear();
            defaults.ControlCommunicationSetting.Priorites.Clear();
            SettingUtility.InitializeSystemSetting(defaults);
            // Only the object entries of the copy are moved into the original list, and SetValue
            // then rebinds it and reapplies the hidden rows.
            objects.Clear();
            objects.AddRange(defaults.ControlCommunicationSetting.Objects);
            this.SetValue();
        }

        /// <summary>
        /// 制御オブジェクトと種類の列（編集不可）と、設定の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            // Columns given only a getter are read-only; the object column is widened to 220 for
            // long names.
            this.AddColumn("Objects", "制御オブジェクト", x => x.Objects.ToString());
            this.Grid.Columns["Objects"].Width = 220;
            this.AddColumn("ObjectType", "種類", x => x.ObjectType.ToString());
            this.AddColumn("StatusINALARM", "状態 アラーム", x => x.StatusFlags.INALARM, (x, v) => x.StatusFlags.INALARM = v);
            this.AddColumn("StatusFAULT", "状態 フォルト", x => x.StatusFlags.FAULT, (x, v) => x.StatusFlags.FAULT = v);
            this.AddColumn("EventStateNORMAL", "イベント状態 正常", x => x.EventState.NORMAL, (x, v) => x.EventState.NORMAL = v);
            this.AddColumn("EventStateOFFNORMAL", "イベント状態 異常", x => x.EventState.OFFNORMAL, (x, v) => x.EventState.OFFNORMAL = v);
            this.AddColumn("EventStateFAULT", "イベント状態 故障", x => x.EventState.FAULT, (x, v) => x.EventState.FAULT = v);
            this.AddColumn("EventsNORMAL", "通知 正常", x => x.Events.NORMAL, (x, v) => x.Events.NORMAL = v);
            this.AddColumn("EventsOFFNORMAL", "通知 異常", x => x.Events.OFFNORMAL, (x, v) => x.Events.OFFNORMAL = v);
            this.AddColumn("EventsFAULT", "通知 故障", x => x.Events.FAULT, (x, v) => x.Events.FAULT = v);
            // Priority is capped at MaxEventPriority, while judge time gets only a lower bound of
            // 0 and no upper bound.
            this.AddColumn("EventPriority", "イベントの優先度", x => x.EventPriority, (x, v) => x.EventPriority = v).SetMaxValueInt(MaxEventPriority);
            this.AddColumn("EventJudgeTime", "判定時間", x => x.EventJudgeTime, (x, v) => x.EventJudgeTime = v).MinValue = 0;
            this.AddColumn("LowLimitEnable", "下限値 有効", x => x.LimitEnable.lowLimitEnable, (x, v) => x.LimitEnable.lowLimitEnable = v);
            this.AddColumn("HighLimitEnable", "上限値 有効", x => x.LimitEnable.highLimitEnable, (x, v) => x.LimitEnable.highLimitEnable = v);
            // COV appears as a boolean: Allowed reads as true, and clearing it stores NotAllowed.
            this.AddColumn("CovOnOff", "COV", x => x.CovOnOff == Permissions.Allowed, (x, v) => x.CovOnOff = v ? Permissions.Allowed : Permissions.NotAllowed);
        }

        /// <summary>
        /// 制御オブジェクトを今の機種と BACnet の設定で使うかを判定します。
        /// </summary>
        /// <param name="target">制御オブジェクト。</param>
        /// <param name="systemDefault">機種の既定値。</param>
        /// <returns>使う場合は true。</returns>
        private bool IsUsed(ControlObjects target, SystemModelDefault systemDefault)
        {
            // The two communication-error objects are alternatives: exactly one of them is used,
            // chosen by CommunicationErrorObject, whatever the model.
            switch (target)
            {
                case ControlObjects.CommunicationErrorDIO:
                    return !this.Settings.BACnetSetting.CommunicationErrorObject;
                case ControlObjects.CommunicationErrorObject:
                    return this.Settings.BACnetSetting.CommunicationErrorObject;
            }

            // This relies on enum order: every value from AtwZoneOnOff through
            // AtwAntiBacteriaStatus is treated as an air-to-water object. systemDefault is not
            // null here, because secret mode never reaches this method.
            if (target >= ControlObjects.AtwZoneOnOff && target <= ControlObjects.AtwAntiBacteriaStatus)
            {
                return systemDefault.AllowConnectAirToWater;
            }

            // Every value at or after AnalogInput1 is an extension object. The air-to-water range
            // is tested first, so any of its values that lie past AnalogInput1 still follow
            // AllowConnectAirToWater.
            if (target >= ControlObjects.AnalogInput1)
            {
                return systemDefault.AllowControlObjectExtensionWithoutNorthAmerica;
            }

            // Objects outside these groups are shown for every model.
            return true;
        }
    }
}
