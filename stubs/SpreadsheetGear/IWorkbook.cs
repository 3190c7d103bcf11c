// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    /// <summary>
    /// ブックを表します。
    /// </summary>
    public interface IWorkbook
    {
        /// <summary>
        /// ブック内のシートのコレクションを取得します。
        /// </summary>
        IWorksheets Worksheets { get; }

        /// <summary>
        /// 指定した形式でブックをファイルに保存します。既存のファイルは上書きします。
        /// </summary>
        /// <param name="fileName">保存先のファイルパス。</param>
        /// <param name="fileFormat">保存するファイル形式。</param>
        void SaveAs(string fileName, FileFormat fileFormat);
    }
}
