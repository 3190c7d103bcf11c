/*
 * Fills derived fields of the JSON settings before output, drawing on the XML settings, the
 * equipment capacity tables and the DEF.json templates. UpdateSetting runs the steps in a fixed
 * order: channel device IDs and numbers, then device-number strings for each IO function, then
 * indoor and outdoor capacities per template, and last the expansion of combined outdoor units
 * into extra entries. The expansion comes last so that UpdateOutdoor, which matches by
 * LocalSerialNo, does not refill the capacities of the inserted entries. An indoor or outdoor with
 * no matching XML entry throws ArgumentException.
 */
using System;
using System.Globalization;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Calculater;
using Midarel.Json.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using JsonEntity = Midarel.Json.Entity;

namespace Midarel.SFC.Manager
{
    public class TouchScreenJsonFileManager : AbstractJsonFileManager
    {
        /// <summary>
        /// Channel positions 0 to 7 of a relay are inputs, and positions from 8 upward are outputs.
        /// </summary>
        private readonly int MaxInputChannel = 8;

        public TouchScreenJsonFileManager(
            Midarel.Entity.Settings settings,
            Midarel.Entity.EquipmentEntity equipmentEntity,
            Midarel.Entity.TemplateCollection templateCollection)
            : base(settings, equipmentEntity, templateCollection)
        { }

        protected override void UpdateSetting()
        {
            UpdateChannel();
            UpdateFunctionDeviceNo();

            this.TemplateCollection.Items
                .Where(x => x.FileName.IsKeyword("DEF.json"))
                .Iterate((template) =>
                {
                    if (template.SourceType.IsKeyword("Indoor"))
                    {
                        UpdateIndoor(template);
                    }
                    else if (template.SourceType.IsKeyword("Outdoor"))
                    {
                        UpdateOutdoor(template);
                    }
                });

            UpdateAdditionalOutdoors();
        }

        #region Update

        private void UpdateChannel()
        {
            // Only channels with an IO function are numbered; channels set to None keep their
            // existing values.
            void updateIO(JsonEntity.RelayInterface[] targets, bool isBuiltIn)
            {
                targets.Iterate((relay) =>
                {
                    relay.Channels.Iterate((c, i) =>
                    {
                        if (c.IOFunction != Midarel.Json.IOFunctions.None)
                        {
                            // Built-in controller channels use device 1, and external relays use
                            // 110 plus the interface number, so interface 3 gives 113.
                            c.DeviceID = isBuiltIn ? 1 : (110 + relay.InterfaceNo);
                            c.IsOutput = (i >= MaxInputChannel);
                            // Numbering restarts at 1 for each direction: position 2 is input
                            // channel 3, and position 10 is output channel 3.
                            c.ChannelNo = c.IsOutput ? (i - MaxInputChannel + 1) : (i + 1);
                            c.Address = 16;
                        }
                    });
                });
            }
            // The built-in digital and pulse interfaces and the server's digital and pulse
            // interfaces all go through the same numbering.
            updateIO(JsonSettings.ControllerBuildInSetting.IOInterface, true);
            updateIO(JsonSettings.ControllerBuildInSetting.IOInterfacePulse, true);
            updateIO(TargetServer.DigitalIOInterface, false);
            updateIO(TargetServer.PulseInterface, false);
        }

        /// <summary>
        /// Each number field is refreshed from its stored channel's serial number through
        /// GetDeviceNo, so a channel with no matching interface of that function gets an empty
        /// string.
        /// </summary>
        private void UpdateFunctionDeviceNo()
        {
            JsonSettings.OutdoorSettings
                .Iterate(x =>
                {
                    x.WHMNo = GetDeviceNo(IOFunctions.PowerMeter, x.PowerMeterChannel);
                });

            JsonSettings.ZoneSetting.Children
                .Iterate(x =>
                {
                    x.WHMNo = GetDeviceNo(IOFunctions.PowerMeter, x.PowerMeterChannel);
                    x.KEYNo = GetDeviceNo(IOFunctions.DoorLock, x.DoorLockChannel);
                    x.FIRENo = GetDeviceNo(IOFunctions.FireAlarm, x.FireAlarmChannel);
                    x.STOPINNo = GetDeviceNo(IOFunctions.Stoppage, x.InputStopChannel);
                    x.ONINNo = GetDeviceNo(IOFunctions.Operation, x.InputOperationChannel);
                    x.DOUTNo = GetDeviceNo(IOFunctions.UnitAlarmOutput, x.OutputAlarmChannel);
                    x.ONOUTNo = GetDeviceNo(IOFunctions.OperationOutput, x.OutputOperationChannel);
                    x.GASOUTNo = GetDeviceNo(IOFunctions.RefrigerantLeakageOutput, x.OutputRefrigerantLeakChannel);
                });

            JsonSettings.DigitalIOEquipmentSettings
                .Iterate(x =>
                {
                    x.EXDRIVEINNo = GetDeviceNo(IOFunctions.DeviceOperationMonitoring, x.DeviceOperationMonitoringChannel);
                    x.EXEMGINNo = GetDeviceNo(IOFunctions.DeviceAlarmMonitoring, x.DeviceAlarmMonitoringChannel);
                    x.EXDRIVEOUTNo = GetDeviceNo(IOFunctions.DeviceOperationOutput, x.DeviceOperationOutputChannel);
                    x.EXLOCKOUTNo = GetDeviceNo(IOFunctions.DeviceProhibitedHandOutput, x.DeviceProhibitedHandOutputChannel);

                    x.WHMNo = GetDeviceNo(IOFunctions.PowerMeter, x.PowerMeterChannel);
                    x.KEYNo = GetDeviceNo(IOFunctions.DoorLock, x.DoorLockChannel);
                    x.FIRENo = GetDeviceNo(IOFunctions.FireAlarm, x.FireAlarmChannel);
                    x.STOPINNo = GetDeviceNo(IOFunctions.Stoppage, x.InputStopChannel);
                    x.ONINNo = GetDeviceNo(IOFunctions.Operation, x.InputOperationChannel);
                    x.DOUTNo = GetDeviceNo(IOFunctions.UnitAlarmOutput, x.OutputAlarmChannel);
                    x.ONOUTNo = GetDeviceNo(IOFunctions.OperationOutput, x.OutputOperationChannel);

                    // A ModuleAddress of 0 counts as unset and takes the value
                    // SetInitializeModuleAddress gives a new DigitalIOEquipmentSetting.
                    if (x.ModuleAddress == 0)
                    {
                        var d = new Midarel.Entity.DigitalIOEquipmentSetting();
                        d.SetInitializeModuleAddress();
                        x.ModuleAddress = d.ModuleAddress;
                    }
                });
        }

        private void UpdateIndoor(
            TemplateEntity template)
        {
            // Only Row-area template items drive the per-unit calculations, in the template's item
            // order.
            var fields = template.Items.Where(x => x.Area == FormatAreas.Row).ToArray();
            JsonSettings.ZoneSetting.Children.Iterate((indoor) =>
            {
                // Zone children match XML indoor entries by ModelID; the first match is used, and
                // no match throws.
                var xmlIndoor = this.XmlSettings.GetIndoors()
                    .FirstOrDefault(x => x.ModelID == indoor.ModelID);
                if (xmlIndoor == null)
                {
                    throw new ArgumentException("IndoorSetting Not Found.");
                }

                if (indoor.ModuleAddress == 0)
                {
                    // The address is initialized on the XML entry and copied across, so a unit
                    // that already has a nonzero address keeps it.
                    xmlIndoor.SetInitializeModuleAddress();
                    indoor.ModuleAddress = xmlIndoor.ModuleAddress;
                }

                fields.Iterate((format) =>
                {
                    var name = format.Value;
                    string[] subValues = new string[] { };
                    // Only the text before the first comma names the field.
                    if (name.HasKeyIndexOf(","))
                    {
                        var splits = name.SplitComma();
                        name = splits[0];
                    }

                    if (name.IsKeyword("CustomUnitType"))
                    {
                        var value = GetSelectValueFromIndoor(xmlIndoor, format.SubValue);
                        // A non-numeric selection becomes category -1. ModelCapacity reads
                        // UnitCategory, so it sees the value set here only when the CustomUnitType
                        // item comes earlier in fields; otherwise the earlier category is used.
                        indoor.UnitCategory = (int.TryParse(value, out int outId) ? outId : -1);

                    }
                    else if (name.IsKeyword("ModelCapacity"))
                    {
                        var indoorCapacity = this.EquipmentEntity.GetIndoorCapacity(xmlIndoor.ModelType, xmlIndoor.CapacityNo);
                        var calc = new CoefficientCalculater(this.Settings, this.EquipmentEntity);
                        // The SubValue line that starts with the unit category and a comma is
                        // used, or else the "Else," line; its second and third fields are the
                        // capacity ratio and the estimate ratio, so "2,1.5,0.8" gives 1.5 and 0.8.
                        var subValue = format.SubValue
                            .FirstOrDefault(x => x.IsKeyStart($"{indoor.UnitCategory},")) ??
                            format.SubValue.FirstOrDefault(x => x.IsKeyStart("Else,"));
                        var splits = subValue.SplitComma();
                        // Invariant parsing keeps '.' as the decimal mark on any machine locale.
                        double ratio = double.Parse(splits.GetIndexItem(1), NumberStyles.Float, NumberFormatInfo.InvariantInfo);
                        double estimatedRatio = double.Parse(splits.GetIndexItem(2), NumberStyles.Float, NumberFormatInfo.InvariantInfo);

                        // A general-purpose indoor takes its interface value directly and ignores
                        // the ratio; otherwise horsepower 2 with ratio 1.5 gives 3.
                        indoor.IDUCapacity = xmlIndoor.IsGeneralPurpose() ?
                            indoor.GeneralPurposeInterfaceIndoor :
                            indoorCapacity.HorsePower * ratio;
                        // The estimate is taken from the unrounded capacity, 3 × 0.8 = 2.4, and
                        // both values are rounded only afterwards.
                        indoor.IDUEstmWHMin = indoor.IDUCapacity * estimatedRatio;

                        indoor.IDUCapacity = indoor.IDUCapacity.RoundHalf();
                        indoor.IDUEstmWHMin = indoor.IDUEstmWHMin.RoundHalf();
                    }
                });
            });
        }

        private void UpdateOutdoor(
            TemplateEntity template)
        {
            #region 初期化処理

            var fields = template.Items.Where(x => x.Area == FormatAreas.Row).ToArray();
            JsonSettings.OutdoorSettings.Iterate((outdoor) =>
            {
                // Outdoor entries match XML entries by LocalSerialNo; no match throws.
                var xmlOutdoor = XmlSettings.OutdoorSettings.FirstOrDefault(x => x.LocalSerialNo == outdoor.LocalSerialNo);
                if (xmlOutdoor == null)
                {
                    throw new ArgumentException("OutdoorSetting Not Found.");
                }

                fields.Iterate((format) =>
                {
                    var name = format.Value;
                    string[] subValues = new string[] { };
                    if (name.HasKeyIndexOf(","))
                    {
                        var splits = name.SplitComma();
                        name = splits[0];
                    }

                    // Only the ModelCapacity item affects outdoor units, with capacity looked up
                    // by unit type and capacity number.
                    if (name.IsKeyword("ModelCapacity"))
                    {
                        var outdoorCapacity = this.EquipmentEntity
                            .GetOutdoorCapacity(xmlOutdoor.UnitType, xmlOutdoor.CapacityNo);
                        SetCalculateCapacitys(outdoor, outdoorCapacity, format);
                    }
                });
            });

            #endregion
        }

        private void UpdateAdditionalOutdoors()
        {
            // The ModelNo 1 entries are copied to an array first, because the loop inserts into
            // OutdoorSettings; iterating the copy means inserted entries are never visited.
            JsonSettings.OutdoorSettings
                .Where(x => x.ModelNo == 1)
                .ToArray()
                .Iterate((outdoor) =>
                {
                    var xmlOutdoor = XmlSettings.OutdoorSettings.FirstOrDefault(x => x.LocalSerialNo == outdoor.LocalSerialNo);
                    if (xmlOutdoor == null)
                    {
                        throw new ArgumentException("OutdoorSetting Not Found.");
                    }

                    // The address is defaulted before cloning, so the loop below copies the parent
                    // in its final state.
                    if (outdoor.ModuleAddress == 0)
                    {
                        xmlOutdoor.SetInitializeModuleAddress();
                        outdoor.ModuleAddress = xmlOutdoor.ModuleAddress;
                    }

                    var outdoorCapacity = this.EquipmentEntity
                        .GetOutdoorCapacity(xmlOutdoor.UnitType, xmlOutdoor.CapacityNo);

                    // A capacity with zero or one combined model adds no extra entries.
                    if (outdoorCapacity.CombinedModel.Count <= 1)
                    {
                        return;
                    }

                    // The parent's index is looked up again for each parent, because entries
                    // inserted for earlier parents shift positions.
                    var index = JsonSettings.OutdoorSettings.IndexOf(outdoor);
                    // A parent No 5 at index 2 with three combined models gets clones with ModelNo
                    // 2 and 3, No 6 and 7 and ParentID 5, inserted at indices 3 and 4 right after
                    // it. Their capacity and estimate are zeroed, so only the parent carries them.
                    for (int no = 2; no <= outdoorCapacity.CombinedModel.Count; no++)
                    {
                        var newOutdoor = outdoor.Clone();
                        newOutdoor.ModelNo = no;
                        newOutdoor.ParentID = outdoor.No;
                        newOutdoor.No = outdoor.No + no - 1;
                        newOutdoor.ODUCapacity = 0;
                        newOutdoor.EstmBaseWHMin = 0;
                        JsonSettings.OutdoorSettings.Insert(index + no - 1, newOutdoor);
                    }
                });
        }

        #endregion

        #region Get

        private string GetDeviceNo(IOFunctions ioFunction, int channelSerialNo)
        {
            // The first interface of the function whose UniqueNo equals the channel serial
            // supplies DeviceIDwithChannel; with no match, GetOrDefault is given string.Empty.
            return this.XmlSettings
                .TargetInterfaces(ioFunction)
                .FirstOrDefault(x => x.UniqueNo == channelSerialNo)
                .GetOrDefault(x => x.DeviceIDwithChannel, string.Empty);
        }

        #endregion

        private void SetCalculateCapacitys(JsonEntity.OutdoorSetting outdoor,
            Midarel.Entity.OutdoorCapacity capacity,
            FormatEntity format = null)
        {
            // A null format leaves the outdoor's capacities unchanged.
            if (format == null)
            {
                return;
            }

            // This is the same ratio lookup as for indoor units, but keyed on the outdoor UnitType
            // instead of the unit category.
            var subValue = format.SubValue
                .FirstOrDefault(x => x.IsKeyStart($"{outdoor.UnitType},")) ??
                format.SubValue.FirstOrDefault(x => x.IsKeyStart("Else,"));
            var splits = subValue.SplitComma();
            double ratio = double.Parse(splits.GetIndexItem(1), NumberStyles.Float, NumberFormatInfo.InvariantInfo);
            double estimatedRatio = double.Parse(splits.GetIndexItem(2), NumberStyles.Float, NumberFormatInfo.InvariantInfo);
            // For example, horsepower 10, ratio 1.0 and estimate ratio 0.5 give capacity 10 and
            // estimate 5, both computed before rounding.
            outdoor.ODUCapacity = capacity.HorsePower * ratio;
            outdoor.EstmBaseWHMin = outdoor.ODUCapacity * estimatedRatio;
            outdoor.ODUCapacity = outdoor.ODUCapacity.RoundHalf();
            outdoor.EstmBaseWHMin = outdoor.EstmBaseWHMin.RoundHalf();
        }
    }
}
