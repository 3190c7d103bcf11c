/*
 * Describes a system product entity: its system, server and device types, group number, name,
 * model name, pictures, connection limit, power distribution flag and discontinued flag. The
 * public Name holds the system name, while the explicit IProduct.Name returns the model name,
 * which can be set only through ModelName. Clone copies every field, including that model name.
 * CompareTo orders by SystemType, then DeviceType, then MaxConnection, while Equals, GetHashCode
 * and the == and != operators work from the stored field values.
 */
using System;

namespace Midarel.Entity
{
    /// <summary>
    /// 系统信息。
    /// </summary>
    public class SystemModel : IProduct, ICloneable, IComparable, IComparable<SystemModel>, IEquatable<SystemModel>
    {
        private SystemTypes _systemType;
        private int _deviceType;
        private string _name;
        /// <summary>
        /// _modelName backs only the explicit IProduct.Name. Code that holds a SystemModel rather
        /// than an IProduct reads Name and gets _name instead.
        /// </summary>
        private string _modelName;
        private string _image;
        private string _metafile;
        private ServerTypes _ServerType;
        private int _GroupNo;
        private int _MaxConnection;
        private bool _PowerDistribution;
        private bool _IsDiscontinued;

        /// <summary>画面类型</summary>
        public SystemTypes SystemType
        {
            get
            {
                return this._systemType;
            }
            set
            {
                this._systemType = value;
            }
        }
        /// <summary>服务器类型</summary>
        public ServerTypes ServerType
        {
            get
            {
                return _ServerType;
            }
            set
            {
                _ServerType = value;
            }
        }
        /// <summary>通信设备的类型编号</summary>
        public int DeviceType
        {
            get
            {
                return this._deviceType;
            }
            set
            {
                this._deviceType = value;
            }
        }
        /// <summary>组号</summary>
        public int GroupNo
        {
            get
            {
                return _GroupNo;
            }
            set
            {
                _GroupNo = value;
            }
        }
        /// <summary>系统名</summary>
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
        /// <summary>产品型号</summary>
        string IProduct.Name
        {
            // This property is reached only through an IProduct reference. For a SystemModel m
            // with Name "Main" and ModelName "X1", ((IProduct)m).Name returns "X1" while m.Name
            // returns "Main".
            get
            {
                return this._modelName;
            }
        }
        /// <summary>设置产品型号。</summary>
        public string ModelName
        {
            // This property is write-only. The value is read back only through IProduct.Name or by
            // Clone reading the field directly.
            set
            {
                this._modelName = value;
            }
        }
        /// <summary>图片</summary>
        public string Image
        {
            get
            {
                return this._image;
            }
            set
            {
                this._image = value;
            }
        }
        /// <summary>矢量图</summary>
        public string Metafile
        {
            get
            {
                return this._metafile;
            }
            set
            {
                this._metafile = value;
            }
        }
        /// <summary>最大连接数。</summary>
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
        /// <summary>有无配电</summary>
        public bool PowerDistribution
        {
            get
            {
                return _PowerDistribution;
            }
            set
            {
                _PowerDistribution = value;
            }
        }
        ///<summary>是否Discontinued</summary>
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

        /// <summary>初始化 Midarel.Entity.SystemModel 类的新实例。</summary>
        public SystemModel()
        {
            // The string fields start empty rather than null because Equals and GetHashCode call
            // methods on Name, Image and Metafile directly. ServerType, GroupNo, MaxConnection and
            // the two flags keep their type defaults.
            this._systemType = SystemTypes.None;
            this._deviceType = 0;
            this._name = string.Empty;
            this._modelName = string.Empty;
            this._image = string.Empty;
            this._metafile = string.Empty;
        }

        /// <summary>创建新对象，它是此实例的副本。</summary>
        public SystemModel Clone()
        {
            // This typed wrapper over the explicit ICloneable implementation lets callers get a
            // SystemModel without a cast.
            return (SystemModel)((ICloneable)this).Clone();
        }

        #region ICloneable 成员

        object ICloneable.Clone()
        {
            // ModelName is copied from the field because the property has no getter. Every value
            // here is either a value type or an immutable string, so the copy shares nothing
            // mutable with its source.
            return new SystemModel()
            {
                SystemType = this.SystemType,
                ServerType = this.ServerType,
                DeviceType = this.DeviceType,
                GroupNo = this.GroupNo,
                Name = this.Name,
                ModelName = this._modelName,
                Image = this.Image,
                Metafile = this.Metafile,
                MaxConnection = this.MaxConnection,
                PowerDistribution = this.PowerDistribution,
                IsDiscontinued = this.IsDiscontinued
            };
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
            if (obj is SystemModel == false)
            {
                throw new ArgumentException("obj");
            }
            return this.CompareTo((SystemModel)obj);
        }

        #endregion

        #region IComparable<SystemModel> 成员
        /// <summary>与同一类型的另一个对象相比较。</summary>
        /// <param name="other">与此对象进行比较的对象。</param>
        /// <returns>一个值，该值指示要比较的对象的相对顺序。返回值的含义如下： 小于零，本实例在排序顺序中先于 other。 零，本实例与 other 在排序顺序中的位置相同。大于零，本实例在排序顺序中排在 other 的后面。</returns>
        /// <exception cref="System.ArgumentNullException">other 为 null。</exception>
        public int CompareTo(SystemModel other)
        {
            if (ReferenceEquals(other, null) == true)
            {
                throw new ArgumentNullException("other");
            }
            // Keys are compared in order, and a later key is used only when all earlier ones tie.
            // For example, with equal SystemType values and DeviceType 3 against 5, the result is
            // negative whatever MaxConnection holds. Name, GroupNo, ServerType and the flags take
            // no part in the order, so a result of zero does not mean Equals returns true.
            int result = this.SystemType.CompareTo(other.SystemType);
            if (result == 0)
            {
                result = this.DeviceType.CompareTo(other.DeviceType);
            }
            if (result == 0)
            {
                result = this.MaxConnection.CompareTo(other.MaxConnection);
            }
            return result;
        }

        #endregion

        #region IEquatable<SystemModel> 成员

        /// <summary>确定此对象是否等于 other。</summary>
        /// <param name="other">要与此对象进行比较的对象。</param>
        /// <returns>如果本对象等于 other，则为 true，否则为 false。</returns>
        public bool Equals(SystemModel other)
        {
            if (ReferenceEquals(other, null) == true)
            {
                return false;
            }

            // Strings are compared with the instance Equals, which is ordinal and case-sensitive,
            // so "Main" and "main" are different.
            return
                this.SystemType.Equals(other.SystemType) &&
                this.ServerType.Equals(other.ServerType) &&
                this.DeviceType.Equals(other.DeviceType) &&
                this.GroupNo.Equals(other.GroupNo) &&
                this.Name.Equals(other.Name) &&
                this.Name.Equals(other.Name) &&
                this.Image.Equals(other.Image) &&
                this.Metafile.Equals(other.Metafile) &&
                this.MaxConnection.Equals(other.MaxConnection) &&
                this.PowerDistribution.Equals(other.PowerDistribution) &&
                this.IsDiscontinued.Equals(other.IsDiscontinued);
        }
        #endregion

        /// <summary>确定指定的对象是否等于当前对象。</summary>
        /// <param name="obj">与当前对象进行比较的对象。</param>
        /// <returns>如果指定的对象等于当前对象，则为 true，否则为 false。</returns>
        public override bool Equals(object obj)
        {
            if (obj is SystemModel == false)
            {
                return false;
            }
            return this.Equals((SystemModel)obj);
        }

        /// <summary>为当前对象生成一个哈希代码。</summary>
        /// <returns>当前对象的优质哈希代码。</returns>
        public override int GetHashCode()
        {
            // Only fields that Equals also compares are used, so two objects that Equals reports
            // as equal always get the same hash. The hash changes whenever those fields change, so
            // an instance must not be modified while it is stored as a dictionary key or in a set.
            return
                this.SystemType.GetHashCode() ^
                this.ServerType.GetHashCode() ^
                this.DeviceType.GetHashCode() ^
                this.GroupNo.GetHashCode() ^
                this.Name.GetHashCode() ^
                this.Name.GetHashCode() ^
                this.Image.GetHashCode() ^
                this.Metafile.GetHashCode() ^
                this.MaxConnection.GetHashCode() ^
                this.PowerDistribution.GetHashCode() ^
                this.IsDiscontinued.GetHashCode();
        }

        /// <summary>重载 "相等"== 运算符，指示第一个系统信息是否等于另一个系统信息。</summary>
        public static bool operator ==(SystemModel x, SystemModel y)
        {
            // Testing x for null first avoids calling Equals on a null reference. Two nulls count
            // as equal, and a non-null x against a null y reaches Equals, which returns false.
            if (object.ReferenceEquals(x, null) == true)
            {
                return object.ReferenceEquals(y, null);
            }
            return x.Equals(y);
        }
        /// <summary>重载 "不等于"!= 运算符，指示第一个系统信息是否不等于另一个系统信息。</summary>
        public static bool operator !=(SystemModel x, SystemModel y)
        {
            // Defining != through == keeps both operators on the same null rules.
            return (x == y) == false;
        }
    }
}
