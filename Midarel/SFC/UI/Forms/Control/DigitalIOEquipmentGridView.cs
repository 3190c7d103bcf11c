/*
 * Edits the list of digital I/O equipment, one DigitalIOEquipmentSetting from
 * Settings.DigitalIOEquipmentSettings per row. Each row holds a name, an equipment number, zone
 * names, a channel choice per I/O function and a module address. The base grid drives adding,
 * copying and validation through the overrides here. CreateItem and CopyItem derive a new No from
 * the current largest one, ValidateRowCount guards the total count, and the zone-name overrides
 * let the shared zone-name columns read and write each row.
 */
using System;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// デジタルIO機器（停止制御データ）の一覧（設定の DigitalIOEquipmentSettings）を表示・編集するグリッド ビューです。
    /// 機器ごとに名称、設備番号、ゾーン名称と、入出力機能ごとのチャンネルを選びます。
    /// </summary>
    public class DigitalIOEquipmentGridView : AbstractUnitGridView
    {
        #region Methods

        /// <summary>
        /// 設定のデジタルIO機器を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            this.ShowItems(this.Settings.DigitalIOEquipmentSettings);
        }

        /// <summary>
        /// 列を作ります（No、機器名、設備番号、ゾーン名称、入出力チャンネル、モジュールアドレス）。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.AddTextColumn("No", "No", 50, true);
            this.AddTextColumn("EquipmentName", "機器名", 160);
            this.AddTextColumn("EquipmentNumber", "設備番号", 70).SetMaxValueInt(999);
            this.AddZoneNameColumn("FloorNo", ZoneNameItems.Floor);
            this.AddZoneNameColumn("TenantNo", ZoneNameItems.Tenant);
            this.AddZoneNameColumn("AreaNo", ZoneNameItems.Area);
            this.AddChannelColumn("DeviceOperationMonitoringChannel", "設備側動作監視", IOFunctions.DeviceOperationMonitoring);
            this.AddChannelColumn("DeviceAlarmMonitoringChannel", "設備側異常監視", IOFunctions.DeviceAlarmMonitoring);
            this.AddChannelColumn("DeviceOperationOutputChannel", "設備側動作出力", IOFunctions.DeviceOperationOutput);
            this.AddChannelColumn("DeviceProhibitedHandOutputChannel", "設備側手動抑止出力", IOFunctions.DeviceProhibitedHandOutput);
            this.AddChannelColumn("FireAlarmChannel", "火災信号", IOFunctions.FireAlarm);
            this.AddChannelColumn("DoorLockChannel", "共連れ防止", IOFunctions.DoorLock);
            this.AddChannelColumn("PowerMeterChannel", "消費電力", IOFunctions.PowerMeter);
            this.AddChannelColumn("InputStopChannel", "停止信号入力", IOFunctions.Stoppage);
            this.AddChannelColumn("InputOperationChannel", "運転信号入力", IOFunctions.Operation);
            this.AddChannelColumn("OutputAlarmChannel", "警報信号出力", IOFunctions.UnitAlarmOutput);
            this.AddChannelColumn("OutputOperationChannel", "運転信号出力", IOFunctions.OperationOutput);
            this.AddTextColumn(ModuleAddressKey, "モジュールアドレス", 110);
        }

        /// <summary>
        /// 新しいデジタルIO機器（新しい No）を作ります。
        /// </summary>
        /// <returns>新しいデジタルIO機器。</returns>
        protected override object CreateItem()
        {
            // IssueNo derives the new No from the largest No now in Settings, which is 0 when the
            // list is empty.
            var equipment = new DigitalIOEquipmentSetting { No = this.IssueNo(this.MaxNo()) };
            // A fresh module address is set only when the system default allows the new settings
            // file format; otherwise the new row keeps the entity's default.
            if (this.Settings.SystemDefault().AllowNewSettingFileFormat)
            {
                equipment.SetInitializeModuleAddress();
            }

            return equipment;
        }

        /// <summary>
        /// デジタルIO機器のコピーを作ります。No は新しく割り当てます。
        /// </summary>
        /// <param name="source">コピー元のデジタルIO機器。</param>
        /// <returns>コピーのデジタルIO機器。</returns>
        protected override object CopyItem(object source)
        {
            // The clone keeps every field of the source, including the module address and
            // channels. Only No is replaced, so the copy does not share the source's No.
            var equipment = ((DigitalIOEquipmentSetting)source).Clone();
            equipment.No = this.IssueNo(this.MaxNo());
            return equipment;
        }

        /// <summary>
        /// デジタルIO機器の数が上限を超える場合は加えさせません。
        /// </summary>
        /// <param name="addCount">加える数。</param>
        /// <exception cref="ApplicationException">上限を超える場合。</exception>
        protected override void ValidateRowCount(int addCount)
        {
            var max = ConstUtility.GetMaxDigitalIOEquipment();
            // The check counts the settings, not the grid rows. Example: with a limit of 32 and 30
            // existing entries, adding 2 passes and adding 3 throws before any row is added.
            if (this.Settings.DigitalIOEquipmentSettings.Count + addCount > max)
            {
                throw new ApplicationException(string.Format("デジタルIO機器は {0} 件まで登録できます。", max));
            }
        }

        /// <summary>
        /// デジタルIO機器はゾーン名称の番号を持ちます。
        /// </summary>
        protected override bool HasZoneName(object item)
        {
            // Returns false for any other object, so only equipment rows take part in zone-name
            // editing.
            return item is DigitalIOEquipmentSetting;
        }

        /// <summary>
        /// デジタルIO機器のゾーン名称の番号を取得します。
        /// </summary>
        protected override int GetZoneNameNo(object item, ZoneNameItems type)
        {
            // The cast throws InvalidCastException for an item that is not a
            // DigitalIOEquipmentSetting, so only items accepted by HasZoneName should reach this
            // method.
            return ((DigitalIOEquipmentSetting)item).GetZoneNameNo(type);
        }

        /// <summary>
        /// デジタルIO機器のゾーン名称の番号を設定します。
        /// </summary>
        protected override void SetZoneNameNo(object item, ZoneNameItems type, int no)
        {
            ((DigitalIOEquipmentSetting)item).SetZoneNameNo(type, no);
        }

        /// <summary>
        /// デジタルIO機器の最大の No を取得します。
        /// </summary>
        private int MaxNo()
        {
            // DefaultIfEmpty(0) makes an empty list give 0 instead of throwing from Max.
            return this.Settings.DigitalIOEquipmentSettings.Select(x => x.No).DefaultIfEmpty(0).Max();
        }

        #endregion
    }
}
