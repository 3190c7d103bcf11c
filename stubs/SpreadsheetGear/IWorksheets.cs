// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    /// <summary>
    /// ブック内のシートのコレクションを表します。
    /// </summary>
    public interface IWorksheets
    {
        /// <summary>
        /// シートの数を取得します。
        /// </summary>
        int Count { get; }

        /// <summary>
        /// 0 から始まる位置のシートを取得します。
        /// </summary>
        /// <param name="index">シートの位置 (0 始まり)。</param>
        IWorksheet this[int index] { get; }

        /// <summary>
        /// 名前 (大文字小文字を区別しない) でシートを取得します。見つからないときは null を返します。
        /// </summary>
        /// <param name="name">シート名。</param>
        IWorksheet this[string name] { get; }

        /// <summary>
        /// 末尾に新しいシートを追加して返します。
        /// </summary>
        IWorksheet Add();
    }
}
