/*
 * Typed list of HumidifierEntity built on GenericCollection. Its Clone builds a new collection
 * with a clone of every element in the same order, and each clone has its own CapacityRank list,
 * so editing one does not change the source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity {
    
    public class HumidifierCollection : GenericCollection<HumidifierEntity>, ICloneable {

        public HumidifierCollection() : base() {
        }

        public HumidifierCollection(int capacity) : base(capacity) {
        }

        public HumidifierCollection(IEnumerable<HumidifierEntity> collection) : base(collection) {
        }

        public new HumidifierCollection Clone() {
            return (HumidifierCollection)((ICloneable)this).Clone();
        }

        object ICloneable.Clone() {
            HumidifierCollection ret = new HumidifierCollection();
            foreach (HumidifierEntity i in this) {
                ret.Add(i.Clone());
            }

            return ret;
        }
    }
}
