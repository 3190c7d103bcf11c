/*
 * Holds a collection of demand alarm settings whose Clone, whether typed or through ICloneable,
 * builds a new collection of element copies in the same order.
 */
using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// デマンド警報設定のコレクションを表します。
    /// </summary>
    public class DemandAlarmCollection : GenericCollection<DemandAlarmEntity>, ICloneable
    {
        #region コンストラクタ

        /// <summary>
        /// 空の <see cref="DemandAlarmCollection"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DemandAlarmCollection()
            : base()
        { }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー。</returns>
        public new DemandAlarmCollection Clone()
        {
            // Declared with new, so a call made through a reference of the base collection type is
            // not routed here.
            return (DemandAlarmCollection)this.CloneableClone();
        }

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー。</returns>
        /// <remarks>要素を 1 件ずつ複製するので、コピーと元は要素を共有しません。</remarks>
        protected object CloneableClone()
        {
            var clone = new DemandAlarmCollection();
            foreach (DemandAlarmEntity element in this)
            {
                // Elements are added in enumeration order, so the copy keeps the original order; a
                // null element would throw when Clone is called on it.
                clone.Add(element.Clone());
            }
            return clone;
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion
    }
}
