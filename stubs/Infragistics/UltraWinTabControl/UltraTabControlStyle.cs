// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// タブの描き方です。
    /// </summary>
    public enum UltraTabControlStyle
    {
        /// <summary>
        /// コントロールの既定の描き方です。
        /// </summary>
        Default = 0,

        /// <summary>
        /// 立体感のない平らなタブで描きます。
        /// </summary>
        Flat = 1,
    }
}
