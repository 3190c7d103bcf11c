using System;

namespace Midarel.Entity
{
    /// <summary>
    /// 配管区間の長さ（実長と相当長）
    /// </summary>
    public class PipeLengthEntity : ICloneable, IEquatable<PipeLengthEntity>
    {
        private double _actualLength;
        private double _equivalentLength;

        /// <summary>
        /// 長さ0の配管区間を初期化します。
        /// </summary>
        public PipeLengthEntity()
        {
            // Both lengths start at 0, matching DefaultValue(0D), so an unset section is written
            // to XML as an empty element.
            this._actualLength = 0;
            this._equivalentLength = 0;
        }

        /// <summary>
        /// 配管の実長
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double ActualLength
        {
            get { return _actualLength; }
            set { _actualLength = value; }
        }

        /// <summary>
        /// 配管の相当長（曲がりや継手の損失を長さに換算して加えた長さ）
        /// </summary>
        [System.ComponentModel.DefaultValue(0D)]
        public double EquivalentLength
        {
            get { return _equivalentLength; }
            set { _equivalentLength = value; }
        }

        /// <summary>
        /// 指定した配管区間の長さをこのインスタンスに写します。
        /// </summary>
        /// <param name="source">写す元の配管区間</param>
        public void CopyFrom(PipeLengthEntity source)
        {
            // A null source throws, as the other CopyFrom methods of the model do.
            this._actualLength = source.ActualLength;
            this._equivalentLength = source.EquivalentLength;
        }

        /// <summary>
        /// 配管区間の複製を作成します。
        /// </summary>
        /// <returns>配管区間の複製</returns>
        public PipeLengthEntity Clone()
        {
            return (PipeLengthEntity)this.CloneableClone();
        }

        /// <summary>
        /// 配管区間の複製を作成します。
        /// </summary>
        /// <returns>配管区間の複製</returns>
        protected object CloneableClone()
        {
            PipeLengthEntity clone = new PipeLengthEntity();
            clone.CopyFrom(this);
            return clone;
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        /// <summary>
        /// 指定したオブジェクトと長さが等しいかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト</param>
        /// <returns>等しい場合は true</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as PipeLengthEntity);
        }

        /// <summary>
        /// 指定した配管区間と長さが等しいかどうかを判定します。
        /// </summary>
        /// <param name="other">比較する配管区間</param>
        /// <returns>実長と相当長がともに等しい場合は true</returns>
        public bool Equals(PipeLengthEntity other)
        {
            if (other == null)
            {
                return false;
            }
            return this.ActualLength.Equals(other.ActualLength)
                & this.EquivalentLength.Equals(other.EquivalentLength);
        }

        /// <summary>
        /// このインスタンスのハッシュコードを返します。
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            return 31
                ^ this.ActualLength.GetHashCode()
                ^ (this.EquivalentLength.GetHashCode() * 397);
        }
    }
}
