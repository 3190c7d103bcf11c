// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    using System;
    using System.Globalization;
    using NPOI.SS;
    using NPOI.SS.UserModel;

    /// <summary>
    /// NPOI のシート上の矩形のセル範囲です。
    /// </summary>
    internal sealed class NpoiRange : IRange
    {
        #region Fields

        /// <summary>
        /// 範囲のあるシート。
        /// </summary>
        private readonly ISheet _sheet;

        /// <summary>
        /// 左上のセルの行 (0 始まり)。
        /// </summary>
        private readonly int _row;

        /// <summary>
        /// 左上のセルの列 (0 始まり)。
        /// </summary>
        private readonly int _column;

        /// <summary>
        /// 範囲の行数。
        /// </summary>
        private readonly int _rowCount;

        /// <summary>
        /// 範囲の列数。
        /// </summary>
        private readonly int _columnCount;

        #endregion

        #region Constructors

        /// <summary>
        /// シート上のセル範囲を初期化します。
        /// </summary>
        /// <param name="sheet">範囲のあるシート。</param>
        /// <param name="row">左上のセルの行 (0 始まり)。</param>
        /// <param name="column">左上のセルの列 (0 始まり)。</param>
        /// <param name="rowCount">範囲の行数。</param>
        /// <param name="columnCount">範囲の列数。</param>
        internal NpoiRange(ISheet sheet, int row, int column, int rowCount, int columnCount)
        {
            this._sheet = sheet;
            this._row = row;
            this._column = column;
            this._rowCount = rowCount;
            this._columnCount = columnCount;
        }

        #endregion

        #region Properties

        /// <summary>
        /// この範囲の左上を起点とした位置 (行, 列の順、0 始まり) のセルを取得します。
        /// </summary>
        /// <param name="row">行の位置 (0 始まり)。</param>
        /// <param name="column">列の位置 (0 始まり)。</param>
        public IRange this[int row, int column]
        {
            get
            {
                var version = SpreadsheetVersion.EXCEL97;
                int absoluteRow = this._row + row;
                int absoluteColumn = this._column + column;
                if (absoluteRow < 0 || absoluteRow >= version.MaxRows)
                {
                    throw new ArgumentOutOfRangeException(nameof(row));
                }
                if (absoluteColumn < 0 || absoluteColumn >= version.MaxColumns)
                {
                    throw new ArgumentOutOfRangeException(nameof(column));
                }
                return new NpoiRange(this._sheet, absoluteRow, absoluteColumn, 1, 1);
            }
        }

        /// <summary>
        /// セルの値を取得または設定します。文字列は string、数値と日付は double、真偽値は bool、
        /// エラーと空白は null です。数式のセルは最後に計算された結果を返します。
        /// </summary>
        public object Value
        {
            get
            {
                this.RequireSingleCell();
                ICell cell = this._sheet.GetRow(this._row)?.GetCell(this._column);
                if (cell == null)
                {
                    return null;
                }

                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.String:
                        return cell.StringCellValue;
                    case CellType.Numeric:
                        return cell.NumericCellValue;
                    case CellType.Boolean:
                        return cell.BooleanCellValue;
                    default:
                        return null;
                }
            }
            set
            {
                this.RequireSingleCell();
                ICell cell = this._sheet.GetRow(this._row)?.GetCell(this._column);
                if (value == null || value is DBNull)
                {
                    // Clears the value and keeps the cell's format, as clearing contents does.
                    cell?.SetCellType(CellType.Blank);
                    return;
                }

                if (cell == null)
                {
                    IRow row = this._sheet.GetRow(this._row) ?? this._sheet.CreateRow(this._row);
                    cell = row.CreateCell(this._column);
                    ICellStyle style = row.RowStyle ?? this._sheet.GetColumnStyle(this._column);
                    if (style != null)
                    {
                        cell.CellStyle = style;
                    }
                }
                else if (cell.CellType == CellType.Formula)
                {
                    // A plain value replaces the formula; NPOI would otherwise keep the formula
                    // and store the value only as its cached result.
                    cell.SetCellType(CellType.Blank);
                }

                switch (Convert.GetTypeCode(value))
                {
                    case TypeCode.Boolean:
                        cell.SetCellValue((bool)value);
                        break;
                    case TypeCode.DateTime:
                        cell.SetCellValue(DateUtil.GetExcelDate((DateTime)value));
                        break;
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                        break;
                    default:
                        // Strings are stored as text as they are, without being parsed as numbers.
                        cell.SetCellValue(Convert.ToString(value, CultureInfo.CurrentCulture));
                        break;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 範囲が単一のセルでなければ例外を投げます。
        /// </summary>
        private void RequireSingleCell()
        {
            if (this._rowCount != 1 || this._columnCount != 1)
            {
                throw new NotSupportedException("Value is only available on a single cell.");
            }
        }

        #endregion
    }
}
