// Stand-in for the vendor spreadsheet library (SpreadsheetGear), built on NPOI.
// Only the members that Midarel/SFC/Controllers/ExcelControllers.cs uses are written here.
namespace SpreadsheetGear
{
    using System;
    using System.Globalization;

    /// <summary>
    /// NPOI のブックのシートを並べるコレクションです。
    /// </summary>
    internal sealed class NpoiWorksheets : IWorksheets
    {
        #region Fields

        /// <summary>
        /// シートを持つブック。
        /// </summary>
        private readonly NpoiWorkbook _owner;

        #endregion

        #region Constructors

        /// <summary>
        /// ブックのシートのコレクションを初期化します。
        /// </summary>
        /// <param name="owner">シートを持つブック。</param>
        internal NpoiWorksheets(NpoiWorkbook owner)
        {
            this._owner = owner;
        }

        #endregion

        #region Properties

        /// <summary>
        /// シートの数を取得します。
        /// </summary>
        public int Count
        {
            get { return this._owner.Book.NumberOfSheets; }
        }

        /// <summary>
        /// 0 から始まる位置のシートを取得します。
        /// </summary>
        /// <param name="index">シートの位置 (0 始まり)。</param>
        public IWorksheet this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }
                return new NpoiWorksheet(this._owner, this._owner.Book.GetSheetAt(index));
            }
        }

        /// <summary>
        /// 名前 (大文字小文字を区別しない) でシートを取得します。見つからないときは null を返します。
        /// </summary>
        /// <param name="name">シート名。</param>
        public IWorksheet this[string name]
        {
            get
            {
                int index = this.IndexOf(name);
                return index < 0 ? null : this[index];
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 末尾に "Sheet" と番号からなる未使用の名前のシートを追加して返します。
        /// </summary>
        /// <returns>追加したシート。</returns>
        public IWorksheet Add()
        {
            int number = this.Count + 1;
            while (this.IndexOf("Sheet" + number.ToString(CultureInfo.InvariantCulture)) >= 0)
            {
                number++;
            }
            var sheet = this._owner.Book.CreateSheet("Sheet" + number.ToString(CultureInfo.InvariantCulture));
            return new NpoiWorksheet(this._owner, sheet);
        }

        /// <summary>
        /// 名前 (大文字小文字を区別しない) でシートの位置を探します。
        /// </summary>
        /// <param name="name">シート名。</param>
        /// <returns>シートの位置 (0 始まり)。見つからないときは -1。</returns>
        private int IndexOf(string name)
        {
            // Excel treats sheet names case-insensitively, so "setting" finds "Setting".
            for (int i = 0; i < this.Count; i++)
            {
                if (string.Equals(this._owner.Book.GetSheetName(i), name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion
    }
}
