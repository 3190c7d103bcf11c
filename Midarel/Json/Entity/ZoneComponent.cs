using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// ゾーンコンポーネント
    /// </summary>
    /// <remarks>複合パターンのコンポーネントに該当</remarks>
    [Serializable]
    public abstract class ZoneComponent : ICloneable
    {

        #region プロパティ

        /// <summary>
        /// クラス名 プロパティ
        /// </summary>
        [DefaultValue("")]
        public virtual string Class { get; set; } = "ZoneComponent";

        /// <summary>
        /// 名称 プロパティ
        /// </summary>
        [DefaultValue("")]
        public virtual string Name { get; set; } = string.Empty;

        /// <summary>
        /// 集中コン上でのデマンドNo プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int DemandNo { get; set; }

        /// <summary>
        /// ゾーンレベル プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int SubTotalZoneLevel { get; set; }

        /// <summary>
        /// 集計区分 プロパティ
        /// </summary>
        [DefaultValue(TallyClassifications.NotApplicable)]
        public TallyClassifications TallyClassification { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public ZoneComponent Clone()
        {
            // The copy is made as the instance's own type, so a ZoneComposite keeps its own
            // Class value and Children list.
            return this.CloneableClone<ZoneComponent>();
        }

        #endregion

        #region ICloneableメンバー

        /// <summary>
        /// This is the same copy as the typed Clone, returned as object.
        /// </summary>
        object ICloneable.Clone()
        {
            // This goes through the same helper and type argument as the typed Clone.
            return this.CloneableClone<ZoneComponent>();
        }

        #endregion

    }
}
