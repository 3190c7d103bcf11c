using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// 配管区間ごとの管径（mm）の配列
    /// </summary>
    /// <remarks>
    /// 表示するときに <see cref="DiameterUnits"/> に従って換算する。
    /// </remarks>
    public class DimensionCollection : GenericCollection<double>, ICloneable
    {
        /// <summary>コンストラクタ</summary>
        public DimensionCollection()
            : base()
        {
        }

        /// <summary>複製の作成</summary>
        public DimensionCollection Clone()
        {
            return (DimensionCollection)this.CloneableClone();
        }

        /// <summary>複製の作成</summary>
        protected object CloneableClone()
        {
            // The diameters are values, so a new list holding the same values shares nothing with
            // this one.
            DimensionCollection ret = new DimensionCollection();
            ret.AddRange(this);
            return ret;
        }

        /// <summary>複製の作成</summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
