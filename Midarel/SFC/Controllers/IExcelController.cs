/*
 * Declares a disposable contract for spreadsheet files: load or create one, add, find or remove
 * sheets, read and write cells, then save.
 */
using System;

namespace Midarel.SFC.Controllers
{
    public interface IExcelController : IDisposable
    {
        int MaxSheets { get; }
        object Sheet { get; set; }

        void Load(string fileName, bool createNewFile = false);
        void Save(string fileName);

        void AddSheet(string sheetName, bool isHidden = false);
        void DeleteSheet();
        void DeleteSheet(string sheetName);
        bool ExistsSheet(string sheetName);
        void SetSheetHidden();

        /// <summary>
        /// Arguments take column before row.
        /// </summary>
        void SetValue(int column, int row, object value);
        object GetValue(int column, int row);
    }
}
