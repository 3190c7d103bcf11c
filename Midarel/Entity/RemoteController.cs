/*
 * Describes a remote controller product as a mutable entity that XmlSerializer can read and write,
 * with No written as an XML attribute and the picture lists written as repeated Image elements.
 * CanConnectTo decides compatibility by matching an indoor unit's Name against the SeriesFilter
 * regular expression. Clone gives an independent copy with its own picture lists. Equals,
 * GetHashCode and the == and != operators work from the stored field values, while ordering in
 * CompareTo uses No alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace Midarel.Entity
{
    /// <summary>
    /// 遥控器。
    /// </summary>
    public class RemoteController : IProduct, ICloneable, IComparable, IComparable<RemoteController>, IEquatable<RemoteController>
    {
        /// <summary>
        /// No is the only key for ordering in CompareTo, and it is also one of the fields compared
        /// by Equals.
        /// </summary>
        private int _no;
        private string _name;
        private bool _wireless;
        /// <summary>
        /// _images and _metafiles are created in the constructor and never reassigned, so Images
        /// and Metafiles never return null and can change only through the list itself.
        /// </summary>
        private List<String> _images;
        private List<String> _metafiles;
        /// <summary>
        /// Each of these fields backs a property that carries a DefaultValue attribute.
        /// XmlSerializer does not write a value equal to that default, so when an element is absent
        /// on reading, the field keeps whatever the constructor set.
        /// </summary>
        private int _Priority;
        private int _MaxConnection;
        private string _SeriesFilter;
        private bool _IsThermostatInterface;
        private bool _CanUseWithThermostat;
        private bool _IsDiscontinued;

        /// <summary>编号 -- 用于标识该遥控器</summary>
        [System.Xml.Serialization.XmlAttribute]
        public int No
        {
            get
            {
                return this._no;
            }
            set
            {
                this._no = value;
            }
        }
        /// <summary>产品型号</summary>
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        /// <summary>有线、无线</summary>
        public bool Wireless
        {
            get
            {
                return this._wireless;
            }
            set
            {
                this._wireless = value;
            }
        }
        /// <summary>图片集合</summary>
        [System.Xml.Serialization.XmlArrayItem("Image", typeof(String))]
        public List<String> Images
        {
            // There is no setter, so XmlSerializer fills this list by adding items to the instance
            // returned here, and callers share that same instance.
            get
            {
                return this._images;
            }
        }
        /// <summary>矢量图集合</summary>
        [System.Xml.Serialization.XmlArrayItem("Image", typeof(String))]
        public List<String> Metafiles
        {
            get
            {
                return this._metafiles;
            }
        }
        /// <summary>判断显示顺序优先级，默认为0，数字越大优先级越高。</summary>
        [System.ComponentModel.DefaultValue(0)]
        public int Priority
        {
            get
            {
                return _Priority;
            }
            set
            {
                _Priority = value;
            }
        }
        /// <summary>最大连接数。</summary>
        [System.ComponentModel.DefaultValue(2)]
        public int MaxConnection
        {
            get
            {
                return _MaxConnection;
            }
            set
            {
                _MaxConnection = value;
            }
        }
        ///<summary>机型匹配信息</summary>
        [System.ComponentModel.DefaultValue("")]
        public string SeriesFilter
        {
            get
            {
                // CanConnectTo treats this value as a regular expression, and both null and an
                // empty string mean no restriction.
                return _SeriesFilter;
            }
            set
            {
                _SeriesFilter = value;
            }
        }
        ///<summary>是否为温控器接口</summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsThermostatInterface
        {
            get
            {
                return _IsThermostatInterface;
            }
            set
            {
                _IsThermostatInterface = value;
            }
        }
        ///<summary>系统可以连接温控器</summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool CanUseWithThermostat
        {
            get
            {
                return _CanUseWithThermostat;
            }
            set
            {
                _CanUseWithThermostat = value;
            }
        }
        ///<summary>IsDiscontinued</summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsDiscontinued
        {
            get
            {
                return _IsDiscontinued;
            }
            set
            {
                _IsDiscontinued = value;
            }
        }

        /// <summary>初始化 Midarel.Entity.RemoteController 类的新实例。</summary>
        public RemoteController()
        {
            // Name starts as an empty string rather than null because Equals and GetHashCode call
            // methods on it directly.
            this.Name = string.Empty;
            this.Wireless = false;
            this._images = new List<String>();
            this._metafiles = new List<String>();


            // These two values match the DefaultValue attributes on their properties. An object
            // built here therefore agrees with one read from XML in which those elements were left
            // out.
            this.SeriesFilter = "";
            this.MaxConnection = 2;
        }

        /// <summary>检测指定室内机型号是否可以匹配本遥控器。</summary>
        /// <param name="indoor">室内机型号(不能为null)。</param>
        /// <returns>如果指定室内机型号可以匹配本遥控器，则返回 true，否则返回 false。</returns>
        public bool CanConnectTo(IndoorCapacity indoor)
        {
            // A null indoor unit never matches, even when SeriesFilter is empty.
            if (indoor == null)
            {
                return false;
            }
            // An empty or null filter accepts every indoor unit. Otherwise the pattern can match
            // anywhere in indoor.Name unless it is anchored: with SeriesFilter "AB", both "AB-28"
            // and "XAB" match, while "^AB" accepts only "AB-28".
            return string.IsNullOrEmpty(this.SeriesFilter)
                            ? true
                            : Regex.IsMatch(indoor.Name, this.SeriesFilter, RegexOptions.Compiled | RegexOptions.CultureInvariant);
        }

        /// <summary>创建新对象，它是此实例的副本。</summary>
        public RemoteController Clone()
        {
            // This typed wrapper over the explicit ICloneable implementation lets callers get a
            // RemoteController without a cast.
            return (RemoteController)((ICloneable)this).Clone();
        }

        #region ICloneable 成员

        object ICloneable.Clone()
        {
            // Starting from a new instance gives the copy its own empty Images and Metafiles
            // lists. Copying their items one by one means a later Add or Remove on either object
            // does not affect the other, and because strings are immutable, sharing the item
            // references is enough.
            RemoteController newObj = new RemoteController();
            // 1. 复制成员
            newObj.No = this.No;
            newObj.Name = this.Name;
            newObj.Wireless = this.Wireless;
            foreach (string item in this.Images)
            {
                newObj.Images.Add(item);
            }
            foreach (string item in this.Metafiles)
            {
                newObj.Metafiles.Add(item);
            }
            // The remaining fields copied here complete the set that Equals compares, so a fresh
            // clone is equal to its source.
            newObj.Priority = this.Priority;
            newObj.MaxConnection = this.MaxConnection;
            newObj.SeriesFilter = this.SeriesFilter;
            newObj.IsThermostatInterface = this.IsThermostatInterface;
            newObj.CanUseWithThermostat = this.CanUseWithThermostat;
            newObj.IsDiscontinued = this.IsDiscontinued;
            return newObj;
        }

        #endregion

        #region IComparable 成员

        /// <summary>比较当前实例与同一类型的另一个对象，并返回一个整数，该整数指示当前实例在排列顺序中的位置在另一个对象之前、之后还是在同一位置。</summary>
        /// <param name="obj">与此实例进行比较的对象。</param>
        /// <returns>一个值，该值指示要比较的对象的相对顺序。返回值的含义如下： 小于零，该实例先于 obj。 zero，该实例与 obj 出现在排序顺序中的同一个位置。 大于零，该实例跟在 obj 之后。</returns>
        /// <exception cref="System.ArgumentException">obj 与此对象的类型不相同。</exception>
        public int CompareTo(object obj)
        {
            // A null obj also fails the type test, so it raises ArgumentException here rather than
            // ArgumentNullException.
            if (obj is RemoteController == false)
            {
                throw new ArgumentException("obj");
            }
            return this.CompareTo((RemoteController)obj);
        }

        #endregion

        #region IComparable<RemoteController> 成员
        /// <summary>与同一类型的另一个对象相比较。</summary>
        /// <param name="other">与此对象进行比较的对象。</param>
        /// <returns>一个值，该值指示要比较的对象的相对顺序。返回值的含义如下： 小于零，本实例在排序顺序中先于 other。 零，本实例与 other 在排序顺序中的位置相同。大于零，本实例在排序顺序中排在 other 的后面。</returns>
        /// <exception cref="System.ArgumentNullException">other 为 null。</exception>
        public int CompareTo(RemoteController other)
        {
            if (ReferenceEquals(other, null) == true)
            {
                throw new ArgumentNullException("other");
            }
            // Two controllers with the same No sort together even when their other fields differ.
            // The subtraction runs in a checked context: No values 5 and 3 give 2, while
            // int.MinValue minus 1 throws OverflowException instead of wrapping to a positive
            // number.
            return checked(this.No - other.No);
        }

        #endregion

        #region IEquatable<RemoteController> 成员

        /// <summary>确定此对象是否等于 other。</summary>
        /// <param name="other">要与此对象进行比较的对象。</param>
        /// <returns>如果本对象等于 other，则为 true，否则为 false。</returns>
        public bool Equals(RemoteController other)
        {
            if (ReferenceEquals(other, null) == true)
            {
                return false;
            }

            // SequenceEqual compares the lists element by element in order, so the same images in
            // a different order are not equal. The static string.Equals is used for SeriesFilter
            // because it accepts null on either side.
            return
                this.No.Equals(other.No) &&
                this.Name.Equals(other.Name) &&
                this.Wireless.Equals(other.Wireless) &&
                this.Images.SequenceEqual(other.Images) &&
                this.Metafiles.SequenceEqual(other.Metafiles) &&
                this.Priority.Equals(other.Priority) &&
                this.MaxConnection.Equals(other.MaxConnection) &&
                string.Equals(this.SeriesFilter, other.SeriesFilter) &&
                this.IsThermostatInterface.Equals(other.IsThermostatInterface) &&
                this.CanUseWithThermostat.Equals(other.CanUseWithThermostat) &&
                this.IsDiscontinued.Equals(other.IsDiscontinued);
        }

        #endregion

        /// <summary>确定指定的对象是否等于当前对象。</summary>
        /// <param name="obj">与当前对象进行比较的对象。</param>
        /// <returns>如果指定的对象等于当前对象，则为 true，否则为 false。</returns>
        public override bool Equals(object obj)
        {
            if (obj is RemoteController == false)
            {
                return false;
            }
            return this.Equals((RemoteController)obj);
        }

        /// <summary>为当前对象生成一个哈希代码。</summary>
        /// <returns>当前对象的优质哈希代码。</returns>
        public override int GetHashCode()
        {
            // Images and Metafiles contribute only their Count, which stays consistent with
            // SequenceEqual in Equals because equal lists always have equal counts. A null
            // SeriesFilter contributes 0. The hash changes whenever any of these values changes,
            // so an instance must not be modified while it is stored as a dictionary key or in a
            // set.
            return
                this.No.GetHashCode() ^
                this.Name.GetHashCode() ^
                this.Wireless.GetHashCode() ^
                this.Images.Count.GetHashCode() ^
                this.Metafiles.Count.GetHashCode() ^
                Priority.GetHashCode() ^
                MaxConnection.GetHashCode() ^
                (SeriesFilter == null ? 0 : SeriesFilter.GetHashCode()) ^
                IsThermostatInterface.GetHashCode() ^
                CanUseWithThermostat.GetHashCode() ^
                IsDiscontinued.GetHashCode();
        }

        /// <summary>重载 "相等"== 运算符，指示第一个产品遥控器是否等于另一个产品遥控器。</summary>
        public static bool operator ==(RemoteController x, RemoteController y)
        {
            // Testing x for null first avoids calling Equals on a null reference. Two nulls count
            // as equal, and a non-null x against a null y reaches Equals, which returns false.
            if (object.ReferenceEquals(x, null) == true)
            {
                return object.ReferenceEquals(y, null);
            }
            return x.Equals(y);
        }
        /// <summary>重载 "不等于"!= 运算符，指示第一个产品遥控器是否不等于另一个产品遥控器。</summary>
        public static bool operator !=(RemoteController x, RemoteController y)
        {
            // Defining != through == keeps both operators on the same null rules.
            return (x == y) == false;
        }
    }
}
