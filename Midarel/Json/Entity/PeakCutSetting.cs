/*
 * Holds a measurement time and four energy thresholds, all starting at 0, and compares instances
 * by value: Equals checks all five fields and GetHashCode XORs their int hashes. Both Clone entry
 * points pass the object to the CloneableClone<T> extension.
 */
using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{

    /// <summary>
    /// ピークカット設定グループ
    /// </summary>
    public class PeakCutSetting : ICloneable, IEquatable<PeakCutSetting>
    {

        #region プロパティ

        /// <summary>
        /// 計測時間
        /// </summary>
        [DefaultValue(0)]
        public int MeasurementTime { get; set; } = 0;

        /// <summary>
        /// 電力量しきい値1
        /// </summary>
        [DefaultValue(0)]
        public int ElectricEnergyThreshold1 { get; set; } = 0;

        /// <summary>
        /// 電力量しきい値2
        /// </summary>
        [DefaultValue(0)]
        public int ElectricEnergyThreshold2 { get; set; } = 0;

        /// <summary>
        /// 電力量しきい値3
        /// </summary>
        [DefaultValue(0)]
        public int ElectricEnergyThreshold3 { get; set; } = 0;

        /// <summary>
        /// 電力量しきい値4
        /// </summary>
        [DefaultValue(0)]
        public int ElectricEnergyThreshold4 { get; set; } = 0;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public PeakCutSetting Clone()
        {
            return this.CloneableClone<PeakCutSetting>();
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
            // A null argument, or one of another type, becomes null through as and compares false.
            return this.Equals(obj as PeakCutSetting);
        }

        /// <summary>
        /// プロパティ毎の比較
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(PeakCutSetting other)
        {
            // This is a reference check only, since the class defines no == operator. The
            // per-field compare below needs a non-null other.
            if (other == null)
            {
                return false;
            }

            // Evaluation stops at the first field that differs, starting with MeasurementTime.
            return (this.MeasurementTime.Equals(other.MeasurementTime) &&
                    this.ElectricEnergyThreshold1.Equals(other.ElectricEnergyThreshold1) &&
                    this.ElectricEnergyThreshold2.Equals(other.ElectricEnergyThreshold2) &&
                    this.ElectricEnergyThreshold3.Equals(other.ElectricEnergyThreshold3) &&
                    this.ElectricEnergyThreshold4.Equals(other.ElectricEnergyThreshold4));
        }

        /// <summary>
        /// 全プロパティをXORしたものを返す
        /// </summary>
        /// <remarks>warning回避</remarks>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Under XOR, values that swap places or repeat cancel out: MeasurementTime 30 with all
            // thresholds at 0 hashes to 30, and thresholds 7 and 7 in any two slots add nothing.
            // Equal settings always share a hash, so this method and Equals must change together.
            return (this.MeasurementTime.GetHashCode() ^ this.ElectricEnergyThreshold1.GetHashCode() ^ this.ElectricEnergyThreshold2.GetHashCode() ^ this.ElectricEnergyThreshold3.GetHashCode() ^ this.ElectricEnergyThreshold4.GetHashCode());
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Returns the same copy as the typed Clone, as an object.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone<PeakCutSetting>();
        }

        #endregion

    }
}
