/*
 * Records which table columns are shown, as entities that pair a column index with a visibility
 * flag, and a collection that adds, finds and copies them. A lookup returns the first entity whose
 * Index matches. A copy is a new collection filled with each entity's Clone. Entities sort by
 * Index alone but are equal only when both Index and Visible match. The == and != operators follow
 * that value equality and treat two nulls as equal.
 */
using System;
namespace Midarel.Entity
{

    /// <summary>
    /// 列显示集
    /// </summary>
    public class ColumnVisibilityCollection : VALRIVIA.Framework.Collections.GenericCollection<ColumnVisibilityEntity>, ICloneable
    {
        /// <summary>
        /// 初始化一个<see cref="ColumnVisibilityCollection"/>新实例
        /// </summary>
        public ColumnVisibilityCollection()
        {
        }


        /// <summary>
        /// 添加一个新对象
        /// </summary>
        /// <param name="index">列显示设定.</param>
        /// <param name="visible">是否显示</param>
        public void Add(int index, bool visible)
        {
            // Wraps the pair in a new entity. This overload does not check for an existing entity
            // with the same index before it adds.
            Add(new ColumnVisibilityEntity(index, visible));
        }


        /// <summary>
        /// 获取一个列显示设定
        /// </summary>
        /// <param name="index">表的列序号.</param>
        /// <returns>列显示设定</returns>
        public ColumnVisibilityEntity GetEntity(int index)
        {
            // A linear scan in enumeration order. The first entity with a matching Index wins, and
            // the method returns null when none matches, which includes an empty collection.
            foreach (ColumnVisibilityEntity item in this)
            {
                if (item.Index == index)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 克隆一个新对象
        /// </summary>
        /// <returns>ColumnVisibilityCollection.</returns>
        public new ColumnVisibilityCollection Clone()
        {
            // Declared with new. A call through a ColumnVisibilityCollection reference reaches
            // this copy, while a call through the base collection type reaches the base's Clone.
            return (ColumnVisibilityCollection)this.CloneableClone();
        }

        /// <summary>
        /// 克隆一个新对象，其中每个列显示设定均为复本
        /// </summary>
        /// <returns>ColumnVisibilityCollection.</returns>
        public object CloneableClone()
        {
            // Builds a separate collection holding the result of each entity's Clone. Adding to,
            // removing from or clearing one collection leaves the other as it was.
            ColumnVisibilityCollection c = new ColumnVisibilityCollection();
            foreach (ColumnVisibilityEntity item in this)
            {
                c.Add(item.Clone());
            }
            return c;
        }

        #region ICloneable 成员

        /// <summary>
        /// Explicit ICloneable member that returns the same copy as the public Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion

    }


    /// <summary>
    /// 列显示
    /// </summary>
    public class ColumnVisibilityEntity : VALRIVIA.Framework.AbstractEntity, System.IComparable, System.IComparable<ColumnVisibilityEntity>, System.IEquatable<ColumnVisibilityEntity>
    {
        /// <summary>
        /// Index is the sort key and half of the equality test. Visible is the other half.
        /// </summary>
        private int _index;
        private bool _visible;

        /// <summary>
        /// 表的列序号
        /// </summary>
        /// <value>The index.</value>
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// 表的列是否显示
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }


        /// <summary>
        /// 初始化一个<see cref="ColumnVisibilityEntity"/>新实例
        /// </summary>
        public ColumnVisibilityEntity()
        {
        }

        /// <summary>
        /// 初始化一个<see cref="ColumnVisibilityEntity"/>新实例
        /// </summary>
        /// <param name="index">表的列序号.</param>
        /// <param name="visible">是否显示</param>
        public ColumnVisibilityEntity(int index, bool visible)
        {
            this._index = index;
            this._visible = visible;
        }


        /// <summary>
        /// 克隆一个新对象
        /// </summary>
        /// <returns>ColumnVisibilityEntity.</returns>
        public ColumnVisibilityEntity Clone()
        {
            // Index and Visible are value types, so a member-by-member copy leaves this entity and
            // the copy independent.
            return (ColumnVisibilityEntity)this.ShallowClone();
        }

        #region IComparable 成员

        /// <summary>
        /// 与另一个同类型对象比较大小。
        /// </summary>
        /// <param name="obj">另一个同类型对象。</param>
        /// <returns>系Int32.</returns>
        /// <exception cref="System.ArgumentException">参数类型与调用对象类型不同</exception>
        public int CompareTo(object obj)
        {
            // The is test is false for null as well as for other types. A null argument therefore
            // raises ArgumentException here, not ArgumentNullException.
            if (!(obj is ColumnVisibilityEntity))
            {
                throw new System.ArgumentException("obj");
            }
            return this.CompareTo((ColumnVisibilityEntity)obj);
        }

        #endregion




        #region IComparable<ColumnVisibilityEntity> 成员

        /// <summary>
        /// 与另一个同类型对象比较大小。
        /// </summary>
        /// <param name="other">另一个同类型对象。</param>
        /// <returns>系Int32.</returns>
        /// <exception cref="System.ArgumentNullException">参数不能为空</exception>
        public int CompareTo(ColumnVisibilityEntity other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }
            // Orders by Index only. For example, (3, visible) and (3, hidden) compare as 0, yet
            // Equals returns false for them.
            return this.Index.CompareTo(other.Index);
        }

        #endregion        

        #region IEquatable<ColumnVisibilityEntity> 成员

        /// <summary>
        /// 与指定的对象比较是否相等。
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <returns>系Boolean.</returns>
        public override bool Equals(object obj)
        {
            // Null and objects of other types return false here, where CompareTo(object) throws
            // for them.
            if (!(obj is ColumnVisibilityEntity))
            {
                return false;
            }
            return this.Equals((ColumnVisibilityEntity)obj);
        }

        /// <summary>
        /// 与指定的对象比较是否相等。
        /// </summary>
        /// <param name="other">指定的对象</param>
        /// <returns>系Boolean.</returns>
        public bool Equals(ColumnVisibilityEntity other)
        {
            // other == null runs the overloaded operator below. That operator settles null with
            // reference checks before any Equals call, so this test does not recurse.
            if (other == null)
            {
                return false;
            }
            return this.Index.Equals(other.Index)
                & this.Visible.Equals(other.Visible)
                ;
        }


        /// <summary>
        /// 返回此实例的哈希代码。
        /// </summary>
        /// <returns>32 位整数。</returns>
        public override int GetHashCode()
        {
            // An Int32 hashes to its own value and a bool to 1 or 0. For example, Index 4 with
            // Visible true gives 4 ^ 1 = 5. Both fields that Equals compares feed in, so equal
            // entities always hash alike.
            return this.Index.GetHashCode()
                ^ this.Visible.GetHashCode()
                ;
        }

        /// <summary>
        /// 相等运算符。
        /// </summary>
        /// <param name="x">第一个参数。</param>
        /// <param name="y">第二个参数。</param>
        /// <returns>系Int32.</returns>
        public static bool operator ==(ColumnVisibilityEntity x, ColumnVisibilityEntity y)
        {
            // Two nulls give true, and a null x with a non-null y gives false. Otherwise Equals
            // decides, and it returns false for a null y.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }
            return x.Equals(y);
        }

        /// <summary>
        /// 不等运算符。
        /// </summary>
        /// <param name="x">第一个参数。</param>
        /// <param name="y">第二个参数。</param>
        /// <returns>系Int32.</returns>
        public static bool operator !=(ColumnVisibilityEntity x, ColumnVisibilityEntity y)
        {
            return !(x == y);
        }
        #endregion
    }
}
