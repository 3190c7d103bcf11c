// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// Only the members that Midarel/SFC/Extensions/UltraGrid*Extensions.cs and the SFC grid layer
// (BasicGrid, the grid views, SystemConfigurationWindow) use are written here.
namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// グリッドの 1 列です。DataGridView の列を包み、列のセルの編集可否と入力制御 (マスク、最小値、最大値) を持ちます。
    /// </summary>
    public class UltraGridColumn
    {
        #region Fields

        /// <summary>
        /// 数値の入力マスク {double:整数桁数.小数桁数} (整数桁数の前の - は負の数を許す)。
        /// </summary>
        private static readonly Regex DoubleMask = new Regex(@"^\{double:(-?)(\d+)\.(\d+)\}$");

        /// <summary>
        /// 包んでいる DataGridView の列。
        /// </summary>
        private readonly DataGridViewColumn _column;

        /// <summary>
        /// 列のセルの編集可否。
        /// </summary>
        private Activation _cellActivation;

        /// <summary>
        /// 入力できる最小値。null なら制限しません。
        /// </summary>
        private object _minValue;

        /// <summary>
        /// 入力できる最大値。null なら制限しません。
        /// </summary>
        private object _maxValue;

        /// <summary>
        /// 入力マスク。空なら制限しません。
        /// </summary>
        private string _maskInput;

        /// <summary>
        /// 列の見出し。
        /// </summary>
        private readonly ColumnHeader _header;

        #endregion

        #region Methods

        /// <summary>
        /// DataGridView の列を包む列を初期化します。
        /// </summary>
        /// <param name="column">包む DataGridView の列。</param>
        internal UltraGridColumn(DataGridViewColumn column)
            : base()
        {
            this._column = column;
            this._cellActivation = Activation.AllowEdit;
            this._maskInput = string.Empty;
            this._header = new ColumnHeader(column);
        }

        /// <summary>
        /// 編集した文字列が入力マスクと最小値、最大値に合うかを調べます。空の文字列は値なしとして通します。
        /// </summary>
        /// <param name="text">編集した文字列。</param>
        /// <param name="culture">数値の解釈に使うカルチャ。</param>
        /// <returns>合わない場合はエラーの説明、合う場合は null。</returns>
        internal string ValidateInput(string text, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            Regex pattern = this.GetMaskPattern(culture);
            if (pattern != null && !pattern.IsMatch(text))
            {
                return "入力の形式が正しくありません (" + this._maskInput + ")。";
            }

            if (this._minValue == null && this._maxValue == null)
            {
                return null;
            }

            double value;
            if (!double.TryParse(text, NumberStyles.Float, culture, out value))
            {
                return "数値を入力してください。";
            }

            if ((this._minValue != null && value < Convert.ToDouble(this._minValue, CultureInfo.InvariantCulture))
                || (this._maxValue != null && value > Convert.ToDouble(this._maxValue, CultureInfo.InvariantCulture)))
            {
                return "入力できる範囲を超えています ("
                    + Convert.ToString(this._minValue, culture) + " ～ " + Convert.ToString(this._maxValue, culture) + ")。";
            }

            return null;
        }

        /// <summary>
        /// 入力マスクを正規表現にします。{double:i.f} は整数 i 桁以内、小数 f 桁以内の数値、
        /// それ以外のマスクでは n が 1 桁の数字 (省略可)、その他の文字はその文字そのものを表します。
        /// </summary>
        /// <param name="culture">小数点の文字を決めるカルチャ。</param>
        /// <returns>正規表現。マスクがなければ null。</returns>
        private Regex GetMaskPattern(CultureInfo culture)
        {
            if (string.IsNullOrEmpty(this._maskInput))
            {
                return null;
            }

            Match match = DoubleMask.Match(this._maskInput);
            if (match.Success)
            {
                string sign = match.Groups[1].Value.Length > 0 ? "-?" : string.Empty;
                string integer = @"\d{0," + match.Groups[2].Value + "}";
                int decimals = int.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
                string fraction = decimals > 0
                    ? "(" + Regex.Escape(culture.NumberFormat.NumberDecimalSeparator) + @"\d{0," + decimals + "})?"
                    : string.Empty;
                return new Regex("^" + sign + integer + fraction + "$");
            }

            StringBuilder builder = new StringBuilder("^");
            foreach (char c in this._maskInput)
            {
                builder.Append(c == 'n' ? @"\d?" : Regex.Escape(c.ToString()));
            }

            return new Regex(builder.Append('$').ToString());
        }

        #endregion

        #region Properties

        /// <summary>
        /// 列のキーを取得します。DataGridView の列の名前です。
        /// </summary>
        public string Key
        {
            get { return this._column.Name; }
        }

        /// <summary>
        /// 列の見出しを取得します。
        /// </summary>
        public ColumnHeader Header
        {
            get { return this._header; }
        }

        /// <summary>
        /// 列のセルの編集可否を取得または設定します。既定は AllowEdit です。セルに適用されるのは、
        /// セル、行、列の設定のうち最も制限の強いものです (<see cref="UltraGridCell.ActivationResolved"/>)。
        /// </summary>
        public Activation CellActivation
        {
            get
            {
                return this._cellActivation;
            }

            set
            {
                this._cellActivation = value;
                if (this._column.DataGridView != null && this._column.Index >= 0)
                {
                    this._column.DataGridView.InvalidateColumn(this._column.Index);
                }
            }
        }

        /// <summary>
        /// 入力できる最小値 (数値) を取得または設定します。null なら制限しません。
        /// </summary>
        public object MinValue
        {
            get { return this._minValue; }
            set { this._minValue = value; }
        }

        /// <summary>
        /// 入力できる最大値 (数値) を取得または設定します。null なら制限しません。
        /// </summary>
        public object MaxValue
        {
            get { return this._maxValue; }
            set { this._maxValue = value; }
        }

        /// <summary>
        /// 入力マスクを取得または設定します。"nnn" (3 桁以内の数字) や "{double:3.1}"
        /// (整数 3 桁以内、小数 1 桁以内の数値) の形です。空なら制限しません。
        /// </summary>
        public string MaskInput
        {
            get { return this._maskInput; }
            set { this._maskInput = value ?? string.Empty; }
        }

        #endregion
    }
}
