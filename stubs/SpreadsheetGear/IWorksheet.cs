// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    /// <summary>
    /// ワークシートを表します。
    /// </summary>
    public interface IWorksheet
    {
        /// <summary>
        /// シート名を取得または設定します。
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// シートの表示状態を取得または設定します。
        /// </summary>
        SheetVisibility Visible { get; set; }

        /// <summary>
        /// シートの全セルを表すセル範囲を取得します。
        /// </summary>
        IRange Cells { get; }

        /// <summary>
        /// シートを選択し、アクティブなシートにします。
        /// </summary>
        void Select();

        /// <summary>
        /// シートをブックから削除します。
        /// </summary>
        void Delete();
    }
}
