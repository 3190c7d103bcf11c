namespace Midarel.Entity
{

    /// <summary>
    /// マルチ計算の室外機の設計条件（外気温度、未指定の項目は null）
    /// </summary>
    public class OutdoorConditionEntity : VALRIVIA.Framework.AbstractEntity, System.IEquatable<OutdoorConditionEntity>
    {
        private double? _coolingDry;
        /// <summary>
        /// 冷房時の外気乾球温度
        /// </summary>
        public double? CoolingDry
        {
            get { return _coolingDry; }
            set { _coolingDry = value; }
        }

        private double? _heatingDry;
        /// <summary>
        /// 暖房時の外気乾球温度
        /// </summary>
        public double? HeatingDry
        {
            get { return _heatingDry; }
            set { _heatingDry = value; }
        }

        private double? _heatingWet;
        /// <summary>
        /// 暖房時の外気湿球温度
        /// </summary>
        public double? HeatingWet
        {
            get { return _heatingWet; }
            set { _heatingWet = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutdoorConditionEntity"/> class.
        /// </summary>
        public OutdoorConditionEntity()
        {
            // Every condition starts unset (null).
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>OutdoorConditionEntity.</returns>
        public OutdoorConditionEntity Clone()
        {
            // Nullable value fields only, so a member-wise copy is a full copy.
            return (OutdoorConditionEntity)this.ShallowClone();
        }

        #region IEquatable<OutdoorConditionEntity> メンバ
        /// <summary>
        /// 指定したオブジェクトと等しいかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト</param>
        /// <returns>等しい場合は true</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as OutdoorConditionEntity);
        }

        /// <summary>
        /// 指定した設計条件と等しいかどうかを判定します。
        /// </summary>
        /// <param name="other">比較する設計条件</param>
        /// <returns>すべての項目が等しい場合は true（ともに未指定の項目は等しい）</returns>
        public bool Equals(OutdoorConditionEntity other)
        {
            if (other == null)
            {
                return false;
            }
            return this.CoolingDry.Equals(other.CoolingDry)
                & this.HeatingDry.Equals(other.HeatingDry)
                & this.HeatingWet.Equals(other.HeatingWet)
                ;
        }

        /// <summary>
        /// このインスタンスのハッシュコードを返します。
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            return 31
                ^ this.CoolingDry.GetHashCode()
                ^ this.HeatingDry.GetHashCode()
                ^ this.HeatingWet.GetHashCode()
                ;
        }
        #endregion
    }

}
