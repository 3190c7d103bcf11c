// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    using System.IO;
    using NPOI.HSSF.UserModel;

    /// <summary>
    /// ブックを新規作成または読み込みます。
    /// </summary>
    public static class Factory
    {
        #region Methods

        /// <summary>
        /// シート "Sheet1" を 1 枚持つ空のブックを作成します。
        /// </summary>
        /// <returns>新しいブック。</returns>
        public static IWorkbook GetWorkbook()
        {
            var book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            return new NpoiWorkbook(book);
        }

        /// <summary>
        /// Excel 97-2003 形式 (.xls) のファイルからブックを読み込みます。
        /// </summary>
        /// <param name="fileName">読み込むファイルのパス。</param>
        /// <returns>読み込んだブック。</returns>
        public static IWorkbook GetWorkbook(string fileName)
        {
            // The whole file is read into memory and closed at once, so the workbook holds no
            // file handle. Opening with read sharing only fails with an IOException while another
            // program has the file open for writing, as Excel does.
            using (var stream = File.OpenRead(fileName))
            {
                return new NpoiWorkbook(new HSSFWorkbook(stream));
            }
        }

        #endregion
    }
}
