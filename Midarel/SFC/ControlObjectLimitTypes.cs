namespace Midarel.SFC
{
    /// <summary>
    /// 制御オブジェクトのリミット有効ビット（BACnet Limit_Enable）。
    /// メンバ名は <see cref="Midarel.Entity.ControlObjectLimitEntity"/> の同名のプロパティを指し、Value 属性はビット和に足す値を表す。
    /// </summary>
    public enum ControlObjectLimitTypes
    {
        /// <summary>low 制限（ビット 0）</summary>
        [VALRIVIA.Framework.Attribute.Value(1)]
        lowLimitEnable,

        /// <summary>high 制限（ビット 1）</summary>
        [VALRIVIA.Framework.Attribute.Value(2)]
        highLimitEnable
    }
}
