namespace Midarel.Entity
{

    /// <summary>
    /// マルチ計算の室内機の設計条件（未指定の項目は null）
    /// </summary>
    public class IndoorConditionEntity : VALRIVIA.Framework.AbstractEntity, System.IEquatable<IndoorConditionEntity>
    {
        private int? _fanSpeed;
        /// <summary>
        /// 風量（高、中、低：0、1、2）
        /// </summary>
        public int? FanSpeed
        {
            get { return _fanSpeed; }
            set { _fanSpeed = value; }
        }

        private double? _coolingDry;
        /// <summary>
        /// 冷房時の乾球温度
        /// </summary>
        public double? CoolingDry
        {
            get { return _coolingDry; }
            set { _coolingDry = value; }
        }

        private double? _coolingWet;
        /// <summary>
        /// 冷房時の湿球温度
        /// </summary>
        public double? CoolingWet
        {
            get { return _coolingWet; }
            set { _coolingWet = value; }
        }

        private double? _heatingWet;
        /// <summary>
        /// 暖房時の湿球温度
        /// </summary>
        public double? HeatingWet
        {
            get { return _heatingWet; }
            set { _heatingWet = value; }
        }

        private double? _roomHumidity;
        /// <summary>
        /// 室内の相対湿度
        /// </summary>
        public double? RoomHumidity
        {
            get { return _roomHumidity; }
            set { _roomHumidity = value; }
        }

        private int? _remoteController;
        /// <summary>
        /// リモコン
        /// </summary>
        public int? RemoteController
        {
            get { return _remoteController; }
            set { _remoteController = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndoorConditionEntity"/> class.
        /// </summary>
        public IndoorConditionEntity()
        {
            // Every condition starts unset (null); IndoorConnectingDefaults reads an unset value
            // as 0.
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>IndoorConditionEntity.</returns>
        public IndoorConditionEntity Clone()
        {
            // Nullable value fields only, so a member-wise copy is a full copy.
            return (IndoorConditionEntity)this.ShallowClone();
        }

        #region IEquatable<IndoorConditionEntity> メンバ
        /// <summary>
        /// 指定したオブジェクトと等しいかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト</param>
        /// <returns>等しい場合は true</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as IndoorConditionEntity);
        }

        /// <summary>
        /// 指定した設計条件と等しいかどうかを判定します。
        /// </summary>
        /// <param name="other">比較する設計条件</param>
        /// <returns>すべての項目が等しい場合は true（ともに未指定の項目は等しい）</returns>
        public bool Equals(IndoorConditionEntity other)
        {
            if (other == null)
            {
                return false;
            }
            return this.FanSpeed.Equals(other.FanSpeed)
                & this.CoolingDry.Equals(other.CoolingDry)
                & this.CoolingWet.Equals(other.CoolingWet)
                & this.HeatingWet.Equals(other.HeatingWet)
                & this.RoomHumidity.Equals(other.RoomHumidity)
                & this.RemoteController.Equals(other.RemoteController)
                ;
        }

        /// <summary>
        /// このインスタンスのハッシュコードを返します。
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            return 31
                ^ this.FanSpeed.GetHashCode()
                ^ this.CoolingDry.GetHashCode()
                ^ this.CoolingWet.GetHashCode()
                ^ this.HeatingWet.GetHashCode()
                ^ this.RoomHumidity.GetHashCode()
                ^ this.RemoteController.GetHashCode()
                ;
        }
        #endregion
    }

}
