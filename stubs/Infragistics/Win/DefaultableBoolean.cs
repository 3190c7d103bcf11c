// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win
{
    /// <summary>
    /// 既定値に従うこともできる真偽の設定です。
    /// </summary>
    public enum DefaultableBoolean
    {
        /// <summary>
        /// コントロールの既定値に従います。
        /// </summary>
        Default = 0,

        /// <summary>
        /// 有効にします。
        /// </summary>
        True = 1,

        /// <summary>
        /// 無効にします。
        /// </summary>
        False = 2,
    }
}
