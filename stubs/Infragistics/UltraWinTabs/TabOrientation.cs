// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// タブの帯の位置とタブを並べる向きです。
    /// </summary>
    public enum TabOrientation
    {
        /// <summary>
        /// コントロールの既定値 (上端に左から並べる) に従います。
        /// </summary>
        Default = 0,

        /// <summary>
        /// 上端に左から並べます。
        /// </summary>
        TopLeft = 1,
    }
}
