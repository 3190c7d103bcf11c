// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    /// <summary>
    /// シートの表示状態を表します。
    /// </summary>
    public enum SheetVisibility
    {
        /// <summary>
        /// シートを表示します。
        /// </summary>
        Visible,

        /// <summary>
        /// シートを非表示にします。ユーザーは Excel から再表示できます。
        /// </summary>
        Hidden,
    }
}
