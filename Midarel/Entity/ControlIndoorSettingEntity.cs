/*
 * Holds the indoor connection setup as six named lists of input entries plus two mode objects, and
 * defines the input entry itself. Each list is written to XML as an element named after its
 * property, with one Input element per entry whose fields become attributes.
 * ControlIndoorSetting.Clone builds a fresh object and fills every member from that member's own
 * Clone, so every member must be non-null when it runs. ControlInputEntity supplies value
 * equality, a matching hash and an ordering, so entries can be compared, sorted or used as keys.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 室内接続設定を保有します。
    /// </summary>
    public class ControlIndoorSetting : ICloneable
    {
        /// <summary>
        /// The constructor fills every member with a new object, but a setter may still store null,
        /// and Clone then throws NullReferenceException on that member.
        /// </summary>
        private ControlInputCollection _Demand;
        private ControlInputCollection _FireAlarm;
        private ControlInputCollection _PowerOutage;
        private ControlInputCollection _Security;
        private ControlInputCollection _PrivatePowerGeneration;
        private ControlInputCollection _General;
        private ControlModeEntity _Mode;
        private AtwControlModeEntity _AtwMode;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, and starting every member
        /// non-null lets callers use the lists without null checks.
        /// </summary>
        public ControlIndoorSetting()
        {
            this.Demand = new ControlInputCollection();
            this.FireAlarm = new ControlInputCollection();
            this.PowerOutage = new ControlInputCollection();
            this.Security = new ControlInputCollection();
            this.PrivatePowerGeneration = new ControlInputCollection();
            this.General = new ControlInputCollection();
            this.Mode = new ControlModeEntity();
            this.AtwMode = new AtwControlModeEntity();
        }

        /// <summary>
        /// デマンドに使用する接続情報を取得または設定します。
        /// </summary>
        [XmlArray(),
        XmlArrayItem("Input", typeof(ControlInputEntity))]
        public ControlInputCollection Demand
        {
            // XmlArray with no name makes the element take the property name, so this list is
            // written as a Demand element holding one Input element per entry; the five other
            // lists follow the same shape.
            get { return _Demand; }
            set { _Demand = value; }
        }

        /// <summary>
        /// 火災に使用する接続情報を取得または設定します。
        /// </summary>
        [XmlArray(),
        XmlArrayItem("Input", typeof(ControlInputEntity))]
        public ControlInputCollection FireAlarm
        {
            get { return _FireAlarm; }
            set { _FireAlarm = value; }
        }

        /// <summary>
        /// 停電に使用する接続情報を取得または設定します。
        /// </summary>
        [XmlArray(),
        XmlArrayItem("Input", typeof(ControlInputEntity))]
        public ControlInputCollection PowerOutage
        {
            get { return _PowerOutage; }
            set { _PowerOutage = value; }
        }

        /// <summary>
        /// セキュリティに使用する接続情報を取得または設定します。
        /// </summary>
        [XmlArray(),
        XmlArrayItem("Input", typeof(ControlInputEntity))]
        public ControlInputCollection Security
        {
            get { return _Security; }
            set { _Security = value; }
        }

        /// <summary>
        /// 自家発に使用する接続情報を取得または設定します。
        /// </summary>
        [XmlArray(),
        XmlArrayItem("Input", typeof(ControlInputEntity))]
        public ControlInputCollection PrivatePowerGeneration
        {
            get { return _PrivatePowerGeneration; }
            set { _PrivatePowerGeneration = value; }
        }

        /// <summary>
        /// 全機種共通の情報に使用する接続情報を取得または設定します。
        /// </summary>
        [XmlArray(),
        XmlArrayItem("Input", typeof(ControlInputEntity))]
        public ControlInputCollection General
        {
            get { return _General; }
            set { _General = value; }
        }

        /// <summary>
        /// 室外機器との通信モードに使用する接続情報を取得または設定します。
        /// </summary>
        public ControlModeEntity Mode
        {
            // Mode and AtwMode carry no XML attributes, so XmlSerializer writes each one as a
            // child element named after the property.
            get { return _Mode; }
            set { _Mode = value; }
        }

        /// <summary>
        /// ATW室外ユニットとの通信モードに使用する接続情報を取得または設定します。
        /// </summary>
        public AtwControlModeEntity AtwMode
        {
            get { return _AtwMode; }
            set { _AtwMode = value; }
        }

        /// <summary>
        /// A typed wrapper over CloneableClone, so callers get a ControlIndoorSetting without a
        /// cast; the interface Clone returns the same copy as object.
        /// </summary>
        public ControlIndoorSetting Clone()
        {
            return (ControlIndoorSetting)this.CloneableClone();
        }
        protected object CloneableClone()
        {
            // The constructor's fresh members are replaced at once by the source members' own
            // Clone results, so how deep the copy goes depends on those Clone methods.
            ControlIndoorSetting cloneData = new ControlIndoorSetting();
            cloneData.Demand = this.Demand.Clone();
            cloneData.FireAlarm = this.FireAlarm.Clone();
            cloneData.PowerOutage = this.PowerOutage.Clone();
            cloneData.Security = this.Security.Clone();
            cloneData.PrivatePowerGeneration = this.PrivatePowerGeneration.Clone();
            cloneData.General = this.General.Clone();
            cloneData.Mode = this.Mode.Clone();
            cloneData.AtwMode = this.AtwMode.Clone();
            return cloneData;
        }
        #region ICloneable メンバ
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
        #endregion
    }

    /// <summary>
    /// 室内機器と接続される接続情報を保有します。
    /// </summary>
    public class ControlInputEntity :
        ICloneable, IComparable, IComparable<ControlInputEntity>, IEquatable<ControlInputEntity>
    {
        private ControlInputTypes _InputType;
        private int _ServerNo;
        private int _InterfaceIndexNo;
        private int _ChannelNo;
        private int _LinkNo;
        private int _Level;

        /// <summary>
        /// The -1 on the three numbering fields matches their DefaultValue(-1), and the 0 on LinkNo
        /// and Level matches DefaultValue(0). XmlSerializer leaves out an attribute equal to its
        /// DefaultValue, so when that document is read back, the missing attribute gets the same
        /// value from this constructor.
        /// </summary>
        public ControlInputEntity()
        {
            this.InputType = ControlInputTypes.Interface;
            this.ServerNo = -1;
            this.InterfaceIndexNo = -1;
            this.ChannelNo = -1;
            this.LinkNo = 0;
            this.Level = 0;
        }

        /// <summary>
        /// 接続タイプを取得または設定します。
        /// </summary>
        [XmlAttribute("Type")]
        public ControlInputTypes InputType
        {
            // Written as the attribute Type, not InputType; it has no DefaultValue, so it is
            // always written.
            get { return _InputType; }
            set { _InputType = value; }
        }

        /// <summary>
        /// サーバー番号を取得または設定します。
        /// </summary>
        [XmlAttribute(),
        DefaultValue(-1)]
        public int ServerNo
        {
            get { return _ServerNo; }
            set { _ServerNo = value; }
        }

        /// <summary>
        /// インターフェースのインデックス番号を取得または設定します。
        /// </summary>
        [XmlAttribute(),
        DefaultValue(-1)]
        public int InterfaceIndexNo
        {
            get { return _InterfaceIndexNo; }
            set { _InterfaceIndexNo = value; }
        }

        /// <summary>
        /// チャンネル番号を取得または設定します。
        /// </summary>
        [XmlAttribute(),
        DefaultValue(-1)]
        public int ChannelNo
        {
            get { return _ChannelNo; }
            set { _ChannelNo = value; }
        }

        /// <summary>
        /// リンク番号を取得または設定します。
        /// </summary>
        [XmlAttribute(),
        DefaultValue(0)]
        public int LinkNo
        {
            get { return _LinkNo; }
            set { _LinkNo = value; }
        }

        /// <summary>
        /// レベルを取得または設定します。
        /// </summary>
        [XmlAttribute(),
        DefaultValue(0)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        public ControlInputEntity Clone()
        {
            return (ControlInputEntity)this.CloneableClone();
        }
        protected object CloneableClone()
        {
            // Copies each of the six fields by assignment into a freshly constructed entry.
            ControlInputEntity cloneData = new ControlInputEntity();
            cloneData.InputType = this.InputType;
            cloneData.ServerNo = this.ServerNo;
            cloneData.InterfaceIndexNo = this.InterfaceIndexNo;
            cloneData.ChannelNo = this.ChannelNo;
            cloneData.LinkNo = this.LinkNo;
            cloneData.Level = this.Level;
            return cloneData;
        }

        #region ICloneable メンバ
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
        #endregion
        #region IComparable メンバ
        /// <summary>
        /// The as cast turns any argument that is not a ControlInputEntity, null included, into
        /// null, so the typed overload throws ArgumentNullException for it.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as ControlInputEntity);
        }

        #endregion

        #region IComparable<ControlInputEntity> メンバ
        /// <summary>
        /// Orders by InputType, then ServerNo, InterfaceIndexNo, ChannelNo and LinkNo, and returns
        /// at the first key that differs. For example, with equal InputType, ServerNo 1 against
        /// ServerNo 2 gives a negative result without looking further.
        /// </summary>
        public int CompareTo(ControlInputEntity other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            int order = this.InputType.CompareTo(other.InputType); if (order != 0) { return order; }
            order = this.ServerNo.CompareTo(other.ServerNo); if (order != 0) { return order; }
            order = this.InterfaceIndexNo.CompareTo(other.InterfaceIndexNo); if (order != 0) { return order; }
            order = this.ChannelNo.CompareTo(other.ChannelNo); if (order != 0) { return order; }
            order = this.LinkNo.CompareTo(other.LinkNo); if (order != 0) { return order; }
            // Reached only when all five keys are equal, so order is 0 here.
            return order;
        }
        #endregion
        #region IEquatable<ControlInputEntity> メンバ
        /// <summary>
        /// Routes through the typed Equals, so a null or non-ControlInputEntity argument yields
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ControlInputEntity);
        }

        public bool Equals(ControlInputEntity other)
        {
            if (other == null)
            {
                return false;
            }
            // All six fields must match, Level included.
            return
                this.InputType.Equals(other.InputType)
                && this.ServerNo.Equals(other.ServerNo)
                && this.InterfaceIndexNo.Equals(other.InterfaceIndexNo)
                && this.ChannelNo.Equals(other.ChannelNo)
                && this.LinkNo.Equals(other.LinkNo)
                && this.Level.Equals(other.Level);
        }

        public override int GetHashCode()
        {
            // The XOR of the six field hashes covers exactly the fields Equals compares, so equal
            // entries always get equal hashes.
            return this.InputType.GetHashCode() ^ this.ServerNo.GetHashCode()
                ^ this.InterfaceIndexNo.GetHashCode() ^ this.ChannelNo.GetHashCode() 
                ^ this.LinkNo.GetHashCode() ^ this.Level.GetHashCode();
        }
        #endregion
    }
}
