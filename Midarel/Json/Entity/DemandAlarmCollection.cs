/*
 * A list of demand alarm entries; Clone round-trips it as a JSON array into a new collection with
 * copied items.
 */
using System;
using System.Collections.Generic;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class DemandAlarmCollection : List<DemandAlarmEntity>, ICloneable
    {
        public DemandAlarmCollection Clone()
        {
            return this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
