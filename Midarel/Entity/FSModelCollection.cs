/*
 * Typed list of FSModel built on GenericCollection. Its Clone returns a new collection holding a
 * clone of each element in the same order, so changing a copied element leaves the original
 * untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{

  public class FSModelCollection : GenericCollection<FSModel>, ICloneable
  {

    public FSModelCollection() : base()
    {
    }

    public FSModelCollection(int capacity) : base(capacity)
    {
    }

    public FSModelCollection(IEnumerable<FSModel> collection) : base(collection)
    {
    }

    public new FSModelCollection Clone()
    {
      return (FSModelCollection)((ICloneable)this).Clone();
    }

    object ICloneable.Clone()
    {
      FSModelCollection ret = new FSModelCollection();
      foreach (FSModel i in this)
      {
        ret.Add(i.Clone());
      }

      return ret;
    }

  }

}
