/*
 * Adds a shorthand for binding a control property to the data source property of the same name.
 */
using System.Windows.Forms;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// ControlBindingsCollectionExtensionメソッド の概要の説明です
	/// </summary>
	public static class ControlBindingsCollectionExtensions
	{
		/// <summary>
		/// Formatting is turned off, and the source is updated on property change unless another
		/// mode is passed.
		/// </summary>
		public static void Add(this ControlBindingsCollection self, string propertyName, object dataSource, DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged)
		{
			self.Add(propertyName, dataSource, propertyName, false, updateMode);
		}
	}
}
