/*
 * Holds SystemModel items in a VALRIVIA.Framework collection type and adds a deep copy. Clone
 * builds a new collection in which every item is replaced by its own SystemModel.Clone, in
 * enumeration order.
 */
using System;
using System.Collections.Generic;

namespace Midarel.Entity
{
    /// <summary>
    /// 系统信息集合。
    /// </summary>
    public class SystemModelCollection : VALRIVIA.Framework.Collections.GenericCollection<SystemModel>, ICloneable
    {
        /// <summary>初始化 Midarel.Entity.SystemModelCollection 类的新实例。</summary>
        public SystemModelCollection()
            : base()
        { }

        /// <summary>初始化 Midarel.Entity.SystemModelCollection 类的新实例。</summary>
        /// <param name="capacity">集合可包含的初始元素数。</param>
        public SystemModelCollection(int capacity)
            : base(capacity)
        { }

        /// <summary>初始化 Midarel.Entity.SystemModelCollection 类的新实例。</summary>
        /// <param name="collection">集合的初始元素。</param>
        public SystemModelCollection(IEnumerable<SystemModel> collection)
            : base(collection)
        { }

        /// <summary>创建新对象，它是此实例的副本。</summary>
        public SystemModelCollection Clone()
        {
            return (SystemModelCollection)((ICloneable)this).Clone();
        }

        #region ICloneable 成员

        object ICloneable.Clone()
        {
            // Cloning each item, rather than adding the same references, lets callers change the
            // copied systems' names, pictures or limits without touching the source collection.
            SystemModelCollection newObj = new SystemModelCollection();
            // 1. 复制成员
            foreach (SystemModel item in this)
            {
                newObj.Add(item.Clone());
            }
            return newObj;
        }

        #endregion
    }
}
