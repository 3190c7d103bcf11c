// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    /// <summary>
    /// セル範囲を表します。
    /// </summary>
    public interface IRange
    {
        /// <summary>
        /// この範囲の左上を起点とした位置 (行, 列の順、0 始まり) のセルを取得します。
        /// </summary>
        /// <param name="row">行の位置 (0 始まり)。</param>
        /// <param name="column">列の位置 (0 始まり)。</param>
        IRange this[int row, int column] { get; }

        /// <summary>
        /// セルの値を取得または設定します。文字列は string、数値は double、真偽値は bool、
        /// エラーと空白は null です。数式のセルは最後に計算された結果を返します。
        /// </summary>
        object Value { get; set; }
    }
}
