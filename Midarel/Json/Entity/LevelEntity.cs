/*
 * One named level with a Use flag; Clone copies both fields into a new instance through a JSON
 * round trip.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class LevelEntity : ICloneable
    {
        [System.ComponentModel.DefaultValue("")]
        public string Name { get; set; } = string.Empty;

        [System.ComponentModel.DefaultValue(false)]
        public bool Use { get; set; }

        public LevelEntity Clone()
        {
            return this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
