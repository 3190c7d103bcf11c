/*
 * Holds level entries and a subtotal level number; a new instance starts with five separate empty
 * LevelEntity objects, and Clone copies that array deep.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    public class LevelSetting : ICloneable
    {
        public LevelEntity[] Levels { get; set; } = Enumerable.Range(0, 5).Select(_ => new LevelEntity()).ToArray();

        [System.ComponentModel.DefaultValue(0)]
        public int SubTotalLevel { get; set; }

        public LevelSetting Clone()
        {
            return this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
