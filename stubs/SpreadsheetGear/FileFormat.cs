// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    /// <summary>
    /// ブックを保存するファイル形式を表します。
    /// </summary>
    public enum FileFormat
    {
        /// <summary>
        /// Excel 97-2003 形式 (.xls)。
        /// </summary>
        Excel8,
    }
}
