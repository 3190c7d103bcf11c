// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// Only the members that Midarel/SFC/Extensions/UltraGrid*Extensions.cs use are written here.
namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// セル、行、列の編集可否を表します。値が大きいほど制限が強く、セル、行、列の設定のうち
    /// 最も制限の強いものがセルに適用されます。
    /// </summary>
    public enum Activation
    {
        /// <summary>
        /// セルをアクティブにでき、編集もできます。
        /// </summary>
        AllowEdit = 0,

        /// <summary>
        /// セルをアクティブにできますが、編集はできません。
        /// </summary>
        ActivateOnly = 1,

        /// <summary>
        /// セルを編集できず、マウスでアクティブにすることもできません。無効の色で表示します。
        /// </summary>
        Disabled = 2,
    }
}
