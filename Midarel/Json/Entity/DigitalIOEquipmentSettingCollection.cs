/*
 * A list of digital I/O equipment settings; Clone round-trips it as a JSON array, producing a new
 * list of copied items.
 */
using System;
using System.Collections.Generic;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class DigitalIOEquipmentSettingCollection : List<DigitalIOEquipmentSetting>, ICloneable
    {
        public DigitalIOEquipmentSettingCollection Clone()
        {
            return this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
