// Stand-in for the vendor grid library (Infragistics UltraWinGrid), built on WinForms DataGridView.
// The grid's value lists: the combo box cell that UltraGrid puts in each combo box column.
namespace Infragistics.Win.UltraWinGrid
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// 候補の一覧 (DataSource) から選ぶコンボ ボックスのセルです。選んだ項目の値 (ValueMember) をセルの値にし、
    /// 列の候補が差し替えられていれば、既にある行のセルでも差し替えた候補から選ばせます。
    /// </summary>
    /// <remarks>Mono の DataGridViewComboBoxCell は表示名のまま値に変換し、列の候補の差し替えはテンプレートのセルにしか渡しません。</remarks>
    internal class ValueListCell : DataGridViewComboBoxCell
    {
        #region Methods

        /// <summary>
        /// 編集用のコンボ ボックスに列の今の候補を渡し、セルの値の項目を選んでおきます。
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            var column = (DataGridViewComboBoxColumn)this.OwningColumn;
            if (column.DataSource != null)
            {
                this.DataSource = column.DataSource;
            }

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            object value = this.GetValue(rowIndex);
            if (this.DataSource != null && value != null)
            {
                ((ComboBox)this.DataGridView.EditingControl).SelectedValue = value;
            }
        }

        /// <summary>
        /// 編集中のコンボ ボックスで項目を選んでいれば、その項目の値をセルの値にします。
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            var combo = this.DataGridView == null ? null : this.DataGridView.EditingControl as ComboBox;
            if (this.DataSource != null && combo != null && combo.SelectedIndex >= 0)
            {
                return combo.SelectedValue;
            }

            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        #endregion
    }
}
