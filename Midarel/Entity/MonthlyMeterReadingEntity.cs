/*
 * Stores monthly readings, each a date with two integer values, plus a collection that copies them
 * record by record. Records sort by date alone but are equal only when the date and both values
 * match. Neither type derives from the base entity; both implement ICloneable themselves. The
 * XmlAttribute markings make an XmlSerializer write a record's three values as attributes, with
 * the two readings under the names First and Second.
 */
using VALRIVIA.Framework.Collections;
using System;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 月度例行检测记录集
    /// </summary>
    public class MonthlyMeterReadingCollection : VALRIVIA.Framework.Collections.GenericCollection<MonthlyMeterReadingEntity>, ICloneable
    {

        public MonthlyMeterReadingCollection()
        {
        }
        /// <summary>
        /// 克隆一个新对象
        /// </summary>
        /// <returns>MonthlyMeterReadingCollection.</returns>
        public new MonthlyMeterReadingCollection Clone()
        {
            // Declared with new, so it hides the base collection's Clone for calls made through a
            // MonthlyMeterReadingCollection reference.
            return (MonthlyMeterReadingCollection)this.CloneableClone();
        }

        #region ICloneable 成员

        object System.ICloneable.Clone()
        {
            // Builds a separate collection that holds the result of each record's Clone. Adding to
            // or removing from one collection leaves the other unchanged.
            MonthlyMeterReadingCollection c = new MonthlyMeterReadingCollection();
            foreach (MonthlyMeterReadingEntity item in this)
            {
                c.Add((MonthlyMeterReadingEntity)item.Clone());
            }
            return c;
        }

        #endregion

    }

    /// <summary>
    /// 月度例行检测记录
    /// </summary>
    public class MonthlyMeterReadingEntity : System.ICloneable, IComparable, IComparable<MonthlyMeterReadingEntity>, IEquatable<MonthlyMeterReadingEntity>
    {
        /// <summary>
        /// 检测年月
        /// </summary>
        /// <value>The year月.</value>
        [System.Xml.Serialization.XmlAttribute]
        public DateTime YearMonth { get; set; }

        /// <summary>
        /// 检测数据
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("First")]
        public int FirstDay { get; set; }

        /// <summary>
        /// 检测数据
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Second")]
        public int SecondDay { get; set; }

        /// <summary>
        /// 初始化一个<see cref="MonthlyMeterReadingEntity"/>类型的新实例
        /// </summary>
        public MonthlyMeterReadingEntity()
            : this(DateTime.Now, 0, 0)
        {
        }

        /// <summary>
        /// 初始化一个<see cref="MonthlyMeterReadingEntity"/>类型的新实例
        /// </summary>
        /// <param name="yearMonth">检测年月.</param>
        /// <param name="first">检测数据</param>
        /// <param name="second">检测数据</param>
        public MonthlyMeterReadingEntity(DateTime yearMonth, int first, int second)
        {
            FirstDay = 0;
            SecondDay = 0;
            // The stored date keeps its time of day. A record from the parameterless constructor
            // therefore holds the current date and time, not just the month, and equals only
            // records with that exact instant.
            this.YearMonth = yearMonth;
            this.FirstDay = first;
            this.SecondDay = second;
        }

        #region ICloneable 成员

        /// <summary>
        /// 克隆当前对象。
        /// </summary>
        /// <returns>MonthlyMeterReadingEntity.</returns>
        public MonthlyMeterReadingEntity Clone()
        {
            return (MonthlyMeterReadingEntity)this.CloneableClone();
        }

        object ICloneable.Clone()
        {
            // Builds a new record from the three values. All three are value types, so the copy
            // shares nothing with this record.
            return new MonthlyMeterReadingEntity(this.YearMonth, this.FirstDay, this.SecondDay);
        }

        #endregion


        #region IComparable 成员

        /// <summary>
        /// 与另一个同类型对象比较大小。
        /// </summary>
        /// <param name="obj">另一个同类型对象。</param>
        /// <returns>系Int32.</returns>
        /// <exception cref="System.ArgumentException">参数类型与调用对象类型不同</exception>
        public int CompareTo(object obj)
        {
            // obj as T is T is true only for a non-null instance of this type, so null and objects
            // of other types both raise ArgumentException.
            if (!(obj as MonthlyMeterReadingEntity is MonthlyMeterReadingEntity))
            {
                throw new System.ArgumentException("obj");
            }
            return this.CompareTo((MonthlyMeterReadingEntity)obj);
        }

        #endregion

        #region IComparable<MonthlyMeterReadingEntity> 成员

        /// <summary>
        /// 与另一个同类型对象比较大小。
        /// </summary>
        /// <param name="other">另一个同类型对象。</param>
        /// <returns>系Int32.</returns>
        /// <exception cref="System.ArgumentNullException">参数不能为空</exception>
        public int CompareTo(MonthlyMeterReadingEntity other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // Orders by date only. For example, two records with the same date and readings 5 and
            // 7 compare as 0, even though Equals is false for them.
            return this.YearMonth.CompareTo(other.YearMonth);
        }

        #endregion        

        #region IEquatable<MonthlyMeterReadingEntity> 成员

        /// <summary>
        /// 与指定的对象比较是否相等。
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <returns>系Boolean.</returns>
        public override bool Equals(object obj)
        {
            // Uses the same type test as CompareTo, but returns false for null and objects of
            // other types instead of throwing.
            if (!(obj as MonthlyMeterReadingEntity is MonthlyMeterReadingEntity))
            {
                return false;
            }
            return this.Equals((MonthlyMeterReadingEntity)obj);
        }

        /// <summary>
        /// 与指定的对象比较是否相等。
        /// </summary>
        /// <param name="other">指定的对象</param>
        /// <returns>系Boolean.</returns>
        public bool Equals(MonthlyMeterReadingEntity other)
        {
            // This type has no == overload, so this is a plain reference test against null.
            if (other == null)
            {
                return false;
            }
            // DateTime.Equals compares ticks, so the full date and time must match, not just the
            // year and month. The & operator runs all three comparisons.
            return this.YearMonth.Equals(other.YearMonth)
                & this.FirstDay.Equals(other.FirstDay)
                & this.SecondDay.Equals(other.SecondDay)
                ;
        }

        /// <summary>
        /// 返回此实例的哈希代码。
        /// </summary>
        /// <returns>32 位整数。</returns>
        public override int GetHashCode()
        {
            // Mixes the same three values that Equals compares. An Int32 hashes to its own value,
            // so when both readings are equal their hashes cancel and only the date's hash
            // remains.
            return this.YearMonth.GetHashCode()
                ^ this.FirstDay.GetHashCode()
                ^ this.SecondDay.GetHashCode()
                ;
        }

        #endregion
    }
}
