// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// タブを閉じるボタンの位置です。
    /// </summary>
    public enum TabCloseButtonLocation
    {
        /// <summary>
        /// 閉じるボタンを表示しません。
        /// </summary>
        None = 0,

        /// <summary>
        /// 各タブに閉じるボタンを表示します。
        /// </summary>
        Tab = 1,
    }
}
