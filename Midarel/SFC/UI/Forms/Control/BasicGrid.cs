/*
 * Grid that the grid views build on. It turns off row deletion, row resizing and column reordering
 * by the user, and it shows only columns added in code. Its two GetColumn overloads find a column
 * by position or by case-insensitive name, then pass the match to the GetColumn overload that
 * takes the column itself.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// グリッド ビューが設定を表示・編集するグリッドです。行の追加と削除はビューの行操作で行い、利用者の操作では行いません。
    /// </summary>
    public class BasicGrid : UltraGrid
    {
        /// <summary>
        /// グリッドを初期化します。
        /// </summary>
        public BasicGrid()
        {
            // With automatic columns off, only the columns a view adds in code appear, not one
            // column for each property of the bound items.
            this.AutoGenerateColumns = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.AllowUserToOrderColumns = false;
            this.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.RowHeadersWidth = 24;
        }

        /// <summary>
        /// 位置を指定して列を取得します。
        /// </summary>
        /// <param name="index">列の位置（0 始まり）。</param>
        /// <returns>列。</returns>
        /// <exception cref="ArgumentOutOfRangeException">位置が範囲外の場合。</exception>
        public UltraGridColumn GetColumn(int index)
        {
            // The index is checked up front, so the exception carries the parameter name and the
            // bad value.
            if (index < 0 || index >= this.Columns.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index), index, "The column index is out of range.");
            }

            return this.GetColumn(this.Columns[index]);
        }

        /// <summary>
        /// キー（列の名前、大文字と小文字は区別しない）を指定して列を取得します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>列。</returns>
        /// <exception cref="ArgumentException">そのキーの列がない場合。</exception>
        public UltraGridColumn GetColumn(string key)
        {
            // The scan runs in column order, so if two names differ only in case, the first one
            // wins; no match falls through to the exception below.
            foreach (DataGridViewColumn column in this.Columns)
            {
                if (string.Equals(column.Name, key, StringComparison.OrdinalIgnoreCase))
                {
                    return this.GetColumn(column);
                }
            }

            throw new ArgumentException("The grid has no column with the key '" + key + "'.", nameof(key));
        }
    }
}
