/*
 * Wraps a SpreadsheetGear workbook behind IExcelController and keeps one current worksheet that
 * every cell read, cell write, hide and delete acts on. ExcelControllerFactory hands out this
 * implementation, and ConvertException carries a MessageID with optional extra text. Setting
 * Sheet, calling AddSheet or calling Load changes which sheet later calls touch, so callers set
 * the sheet before SetValue or GetValue.
 */
using SpreadsheetGear;
using System;
using System.Windows.Forms;

namespace Midarel.SFC.Controllers
{
    public class ExcelControllerFactory
    {
        public static IExcelController GetController()
        {
            return new SpreadSheetGearExcelController();
        }
    }

    public class ConvertException : Exception
    {
        public MessageID MessageID { get; }
        public string AdditionalText { get; }
        public ConvertException(MessageID message, string additionalText = "")
        {
            MessageID = message;
            AdditionalText = additionalText;
        }
    }

    public class SpreadSheetGearExcelController : IExcelController, IDisposable
    {
        IWorkbook _workbook;
        IWorksheet _worksheet;
        /// <summary>
        /// Reports zero once Dispose has cleared the workbook.
        /// </summary>
        public int MaxSheets => _workbook?.Worksheets.Count ?? 0;
        public object Sheet
        {
            get { return _worksheet.Name; }
            set
            {
                // A string selects the sheet by name and an int selects it by zero-based index.
                // Any other type keeps the current sheet, which is then selected in the workbook.
                _worksheet = value is string ? _workbook.Worksheets[Convert.ToString(value)] : value is int ? _workbook.Worksheets[Convert.ToInt32(value)] : _worksheet;
                _worksheet?.Select();
            }
        }

        public SpreadSheetGearExcelController()
        {
            _workbook = Factory.GetWorkbook();
            // Gives calls made before Load a current sheet to act on.
            _worksheet = _workbook.Worksheets[0];
        }
        public void Load(string fileName, bool createNewFile = false)
        {
            // With createNewFile the file name is ignored and a blank workbook replaces the
            // current one. In both cases the first sheet becomes current.
            _workbook = createNewFile ? Factory.GetWorkbook() : Factory.GetWorkbook(fileName);
            _worksheet = _workbook.Worksheets[0];
        }
        public void Save(string fileName)
        {
            // Excel8 writes the Excel 97-2003 binary format whatever extension fileName has.
            _workbook.SaveAs(fileName, FileFormat.Excel8);
        }
        public void AddSheet(string sheetName, bool isHidden = false)
        {
            // The added sheet becomes current, so following SetValue calls write into it.
            _worksheet = _workbook.Worksheets.Add();
            _worksheet.Name = sheetName;
            _worksheet.Visible = isHidden ? SheetVisibility.Hidden : SheetVisibility.Visible;
        }
        public void DeleteSheet() 
        {
            DeleteSheet(_worksheet.Name);
        }
        public void DeleteSheet(string sheetName)
        {
            // Routes through Sheet so that the named sheet is the one deleted.
            this.Sheet = sheetName;
            _worksheet.Delete();
        }
        public bool ExistsSheet(string sheetName)
        {
            return _workbook.Worksheets[sheetName] != null;
        }
        public void SetSheetHidden()
        {
            _worksheet.Visible = SheetVisibility.Hidden;
        }
        public void SetValue(int column, int row, object value)
        {
            // Arguments arrive as column then row, but Cells takes row first. For example,
            // SetValue(2, 0, x) writes the first row, third column.
            _worksheet.Cells[row, column].Value = value;
        }
        public object GetValue(int column, int row)
        {
            return _worksheet.Cells[row, column].Value;
        }

        #region IDisposable

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            // Only drops the references. The flag makes repeated Dispose calls do nothing.
            if (!disposedValue)
            {
                _workbook = null;
                _worksheet = null;
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }

        #endregion
    }
}
