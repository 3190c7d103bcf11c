/*
 * A list of monthly meter readings; Clone round-trips it as a JSON array into a new list of copied
 * entries.
 */
using System;
using System.Collections.Generic;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class MonthlyMeterReadingCollection : List<MonthlyMeterReadingEntity>, ICloneable
    {
        public MonthlyMeterReadingCollection Clone()
        {
            return this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
