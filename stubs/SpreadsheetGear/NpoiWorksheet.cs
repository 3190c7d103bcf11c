// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    using System;
    using NPOI.SS;
    using NPOI.SS.UserModel;

    /// <summary>
    /// NPOI のシートを包むワークシートです。
    /// </summary>
    internal sealed class NpoiWorksheet : IWorksheet
    {
        #region Fields

        /// <summary>
        /// シートを持つブック。
        /// </summary>
        private readonly NpoiWorkbook _owner;

        /// <summary>
        /// 包んでいる NPOI のシート。
        /// </summary>
        private readonly ISheet _sheet;

        #endregion

        #region Constructors

        /// <summary>
        /// NPOI のシートを包むワークシートを初期化します。
        /// </summary>
        /// <param name="owner">シートを持つブック。</param>
        /// <param name="sheet">包む NPOI のシート。</param>
        internal NpoiWorksheet(NpoiWorkbook owner, ISheet sheet)
        {
            this._owner = owner;
            this._sheet = sheet;
        }

        #endregion

        #region Properties

        /// <summary>
        /// シート名を取得または設定します。
        /// </summary>
        public string Name
        {
            get { return this._owner.Book.GetSheetName(this.Index); }
            set { this._owner.Book.SetSheetName(this.Index, value); }
        }

        /// <summary>
        /// シートの表示状態を取得または設定します。
        /// </summary>
        public SheetVisibility Visible
        {
            get { return this._owner.IsVisible(this.Index) ? SheetVisibility.Visible : SheetVisibility.Hidden; }
            set
            {
                int index = this.Index;
                if (value == SheetVisibility.Visible)
                {
                    this._owner.Book.SetSheetHidden(index, SheetState.Visible);
                    return;
                }

                if (!this._owner.HasOtherVisibleSheet(index))
                {
                    throw new InvalidOperationException("A workbook must keep at least one visible sheet.");
                }
                this._owner.Book.SetSheetHidden(index, SheetState.Hidden);
                this._owner.ActivateVisibleSheet();
            }
        }

        /// <summary>
        /// シートの全セルを表すセル範囲を取得します。
        /// </summary>
        public IRange Cells
        {
            get
            {
                // Reading Index throws once the sheet has been deleted, so a stale reference
                // cannot write into a sheet that is no longer saved.
                _ = this.Index;
                var version = SpreadsheetVersion.EXCEL97;
                return new NpoiRange(this._sheet, 0, 0, version.MaxRows, version.MaxColumns);
            }
        }

        /// <summary>
        /// ブック内でのシートの位置 (0 始まり) を取得します。
        /// </summary>
        private int Index
        {
            get
            {
                int index = this._owner.Book.GetSheetIndex(this._sheet);
                if (index < 0)
                {
                    throw new InvalidOperationException("The sheet has been deleted from the workbook.");
                }
                return index;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// シートを選択し、アクティブなシートにします。
        /// </summary>
        public void Select()
        {
            int index = this.Index;
            this._owner.Book.SetActiveSheet(index);
            this._owner.Book.SetSelectedTab(index);
        }

        /// <summary>
        /// シートをブックから削除します。表示シートが残らなくなる削除はできません。
        /// </summary>
        public void Delete()
        {
            int index = this.Index;
            if (!this._owner.HasOtherVisibleSheet(index))
            {
                throw new InvalidOperationException("A workbook must keep at least one visible sheet.");
            }
            this._owner.Book.RemoveSheetAt(index);
            this._owner.ActivateVisibleSheet();
        }

        #endregion
    }
}
