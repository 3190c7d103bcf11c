/*
 * Holds RemoteController items in a VALRIVIA.Framework collection type and adds a deep copy. Clone
 * builds a new collection and adds a clone of each item in enumeration order, so editing an item
 * in the copy, including its picture lists, leaves the source untouched.
 */
using System;
using System.Collections.Generic;

namespace Midarel.Entity
{
    /// <summary>
    /// 遥控器集合类。
    /// </summary>
    public class RemoteControllerCollection : VALRIVIA.Framework.Collections.GenericCollection<RemoteController>, ICloneable
    {
        /// <summary>初始化 Midarel.Entity.RemoteControllerCollection 类的新实例。</summary>
        public RemoteControllerCollection()
            : base()
        { }

        /// <summary>初始化 Midarel.Entity.RemoteControllerCollection 类的新实例。</summary>
        /// <param name="capacity">集合可包含的初始元素数。</param>
        public RemoteControllerCollection(int capacity)
            : base(capacity)
        { }

        /// <summary>初始化 Midarel.Entity.RemoteControllerCollection 类的新实例。</summary>
        /// <param name="collection">集合的初始元素。</param>
        public RemoteControllerCollection(IEnumerable<RemoteController> collection)
            : base(collection)
        { }

        /// <summary>创建新对象，它是此实例的副本。</summary>
        public RemoteControllerCollection Clone()
        {
            return (RemoteControllerCollection)((ICloneable)this).Clone();
        }

        #region ICloneable 成员

        object ICloneable.Clone()
        {
            // Each element is copied with RemoteController.Clone, which gives it separate Images
            // and Metafiles lists instead of sharing the source's item references.
            RemoteControllerCollection newObj = new RemoteControllerCollection();
            // 1. 复制成员
            foreach (RemoteController item in this)
            {
                newObj.Add(item.Clone());
            }
            return newObj;
        }

        #endregion
    }
}
