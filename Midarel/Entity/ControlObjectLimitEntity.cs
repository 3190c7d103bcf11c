/*
 * Holds two flags for whether a control object's low and high limits are enabled, written as the
 * XML attributes low and high. Equality and hashing use both flags, and cloning copies them into a
 * new instance.
 */
namespace Midarel.Entity
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using VALRIVIA.Framework;

    public class ControlObjectLimitEntity : System.ICloneable, System.IEquatable<ControlObjectLimitEntity>
    {
        /// <summary>
        /// 制御オブジェクトリミット情報
        /// </summary>
        public ControlObjectLimitEntity()
        {
            lowLimitEnable = false;
            highLimitEnable = false;
        }
        #region ステータス例:010000

        /// <summary>
        /// DefaultValue(false) lets XmlSerializer leave the attribute out while the flag is false,
        /// so a missing attribute reads back as false, matching the constructor's start value.
        /// </summary>
        private bool _lowLimitEnable;
        /// <summary>
        /// low制限状態
        /// </summary>
        [XmlAttribute("low")]
        [DefaultValue(false)]
        public bool lowLimitEnable
        {
            get { return _lowLimitEnable; }
            set { _lowLimitEnable = value; }
        }

        private bool _highLimitEnable;
        /// <summary>
        /// hight制限状態
        /// </summary>
        [XmlAttribute("high")]
        [DefaultValue(false)]
        public bool highLimitEnable
        {
            get { return _highLimitEnable; }
            set { _highLimitEnable = value; }
        }

        #endregion

        #region IEquatable

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ControlObjectLimitEntity);
        }

        public bool Equals(ControlObjectLimitEntity other)
        {
            if (other == null) return false;

            return this.lowLimitEnable.Equals(other.lowLimitEnable) && this.highLimitEnable.Equals(other.highLimitEnable);
        }

        public override int GetHashCode()
        {
            // XOR of the two bool hashes, where true hashes to 1 and false to 0. Both true gives
            // 1^1=0, the same as both false, so those two states share a hash.
            return (this.lowLimitEnable.GetHashCode() ^ this.highLimitEnable.GetHashCode());
        }

        #endregion

        #region ICloneable

        public ControlObjectLimitEntity Clone()
        {
            return (ControlObjectLimitEntity)this.CloneableClone();
        }

        protected object CloneableClone()
        {
            // Both flags are plain bools, so the copy shares nothing with the original.
            return new ControlObjectLimitEntity() { lowLimitEnable = this.lowLimitEnable, highLimitEnable = this.highLimitEnable };
        }

        object System.ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion
    }
}
