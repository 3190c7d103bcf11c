/*
 * Clone builds a new collection by adding each mapping's own Clone result in enumeration order;
 * the ICloneable form returns the same typed result.
 */
using System;
using VALRIVIA.Framework.Collections;

namespace VALRIVIA.Framework.UI.Forms.Control
{
    /// <summary>
    /// コントロールの情報のコレクション型
    /// </summary>
    public class ControlMappingCollection : GenericCollection<ControlMapping>, ICloneable
    {
        #region IClone Implementation
        /// <summary>
        /// 複製。
        /// </summary>
        /// <returns>複製</returns>
        public new ControlMappingCollection Clone()
        {
            ControlMappingCollection r = new ControlMappingCollection();
            foreach (ControlMapping m in this)
            {
                r.Add(m.Clone());
            }
            return r;
        }
        object ICloneable.Clone() { return this.Clone(); }
        #endregion
    }
}
