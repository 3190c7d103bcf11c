/*
 * Holds four demand stop values for an outdoor unit, each starting at -1, and compares instances
 * by value: two are equal when all four match, and the hash combines the four by XOR. Both Clone
 * entry points make copies through the CloneableClone<T> extension.
 */
using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// 制御項目の設定
    /// </summary>
    public class PeakCutOutdoor : ICloneable, IEquatable<PeakCutOutdoor>
    {

        /// <summary>
        /// 制御停止値を既定値で初期化する
        /// </summary>
        public PeakCutOutdoor()
        {
            // These are set here as well as in the [DefaultValue(-1)] attributes, so a new object
            // already holds the declared default. Changing one without the other makes them
            // disagree.
            this.DemandThreshold1 = -1;
            this.DemandThreshold2 = -1;
            this.DemandThreshold3 = -1;
            this.DemandThreshold4 = -1;
        }

        #region プロパティ

        /// <summary>
        /// 制御停止値1
        /// </summary>
        [DefaultValue(-1)]
        public int DemandThreshold1 { get; set; }

        /// <summary>
        /// 制御停止値2
        /// </summary>
        [DefaultValue(-1)]
        public int DemandThreshold2 { get; set; }

        /// <summary>
        /// 制御停止値3
        /// </summary>
        [DefaultValue(-1)]
        public int DemandThreshold3 { get; set; }

        /// <summary>
        /// 制御停止値4
        /// </summary>
        [DefaultValue(-1)]
        public int DemandThreshold4 { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public PeakCutOutdoor Clone()
        {
            return this.CloneableClone<PeakCutOutdoor>();
        }

        #endregion

        #region IEquatableメンバー

        /// <summary>
        /// プロパティ毎の比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The as cast yields null for null or for any other type, and the typed overload then
            // returns false.
            return this.Equals(obj as PeakCutOutdoor);
        }

        /// <summary>
        /// プロパティ毎の比較
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(PeakCutOutdoor other)
        {
            // The class defines no == operator, so this is a reference check and cannot recurse
            // into Equals.
            if (other == null)
            {
                return false;
            }

            // All four values must match in their own slots, so (1,2,3,4) does not equal
            // (2,1,3,4).
            return (this.DemandThreshold1.Equals(other.DemandThreshold1) &&
                    this.DemandThreshold2.Equals(other.DemandThreshold2) &&
                    this.DemandThreshold3.Equals(other.DemandThreshold3) &&
                    this.DemandThreshold4.Equals(other.DemandThreshold4));
        }

        /// <summary>
        /// 全プロパティをXORしたものを返す
        /// </summary>
        /// <remarks>warning回避</remarks>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Int hash codes are the values themselves, so (1,2,3,4) hashes to 1^2^3^4 = 4 and the
            // default (-1,-1,-1,-1) hashes to 0. Changing a value while the object sits in a
            // hashed set leaves it stored under its old hash.
            return (this.DemandThreshold1.GetHashCode() ^ this.DemandThreshold2.GetHashCode() ^ this.DemandThreshold3.GetHashCode() ^ this.DemandThreshold4.GetHashCode());
        }

        #endregion

        #region ICloneableメンバ

        object ICloneable.Clone()
        {
            return this.CloneableClone<PeakCutOutdoor>();
        }

        #endregion

    }
}
