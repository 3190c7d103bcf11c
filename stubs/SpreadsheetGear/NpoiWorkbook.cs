// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    using System;
    using System.IO;
    using NPOI.HSSF.UserModel;

    /// <summary>
    /// NPOI の HSSFWorkbook を包むブックです。
    /// </summary>
    internal sealed class NpoiWorkbook : IWorkbook
    {
        #region Constructors

        /// <summary>
        /// HSSFWorkbook を包むブックを初期化します。
        /// </summary>
        /// <param name="book">包む HSSFWorkbook。</param>
        internal NpoiWorkbook(HSSFWorkbook book)
        {
            this.Book = book;
            this.Worksheets = new NpoiWorksheets(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 包んでいる HSSFWorkbook を取得します。
        /// </summary>
        internal HSSFWorkbook Book { get; }

        /// <summary>
        /// ブック内のシートのコレクションを取得します。
        /// </summary>
        public IWorksheets Worksheets { get; }

        #endregion

        #region Methods

        /// <summary>
        /// 指定した形式でブックをファイルに保存します。既存のファイルは上書きします。
        /// </summary>
        /// <param name="fileName">保存先のファイルパス。</param>
        /// <param name="fileFormat">保存するファイル形式。</param>
        public void SaveAs(string fileName, FileFormat fileFormat)
        {
            if (fileFormat != FileFormat.Excel8)
            {
                throw new NotSupportedException("Only the Excel 97-2003 format can be written.");
            }

            this.ActivateVisibleSheet();
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                this.Book.Write(stream);
            }
        }

        /// <summary>
        /// アクティブなシートが非表示か範囲外のとき、先頭の表示シートを選択します。
        /// </summary>
        internal void ActivateVisibleSheet()
        {
            // Excel opens a file on its active sheet even when that sheet is hidden, so after a
            // sheet is hidden or deleted the first visible sheet takes its place.
            int active = this.Book.ActiveSheetIndex;
            if (active < this.Book.NumberOfSheets && this.IsVisible(active))
            {
                return;
            }

            for (int i = 0; i < this.Book.NumberOfSheets; i++)
            {
                if (this.IsVisible(i))
                {
                    this.Book.SetActiveSheet(i);
                    this.Book.SetSelectedTab(i);
                    if (this.Book.FirstVisibleTab > i)
                    {
                        this.Book.FirstVisibleTab = i;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 指定した位置のシートが表示されているかどうかを返します。
        /// </summary>
        /// <param name="index">シートの位置 (0 始まり)。</param>
        /// <returns>表示されていれば true。</returns>
        internal bool IsVisible(int index)
        {
            return !this.Book.IsSheetHidden(index) && !this.Book.IsSheetVeryHidden(index);
        }

        /// <summary>
        /// 指定した位置以外に表示シートがあるかどうかを返します。
        /// </summary>
        /// <param name="index">除くシートの位置 (0 始まり)。</param>
        /// <returns>ほかに表示シートがあれば true。</returns>
        internal bool HasOtherVisibleSheet(int index)
        {
            for (int i = 0; i < this.Book.NumberOfSheets; i++)
            {
                if (i != index && this.IsVisible(i))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
