using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.Extensions
{
	/// <summary>
	/// タブ コントロールとタブのページの拡張メソッドを定義しています
	/// </summary>
	/// <remarks>
	/// ページのメソッドは、ページを表示するタブ（UltraTabPageControl.Tab）に対して働きます。
	/// どのタブにも結び付いていないページは、選択も表示もされていないものとして扱います。
	/// </remarks>
	public static class UltraTabExtensions
	{
		/// <summary>
		/// ページのタブが、そのタブ コントロールの選択タブかを判定します
		/// </summary>
		/// <param name="self">タブのページ</param>
		/// <returns>選択タブのページなら true</returns>
		public static bool Selected(this UltraTabPageControl self)
		{
			return self.Tab != null && self.Tab.Selected;
		}

		/// <summary>
		/// ページのタブを非表示にします（選択中なら後ろか前の表示タブが選択されます）
		/// </summary>
		/// <param name="self">タブのページ</param>
		public static void HideTab(this UltraTabPageControl self)
		{
			self.VisibleTab(false);
		}

		/// <summary>
		/// ページのタブを元の位置に表示します
		/// </summary>
		/// <param name="self">タブのページ</param>
		public static void ShowTab(this UltraTabPageControl self)
		{
			self.VisibleTab(true);
		}

		/// <summary>
		/// ページのタブの表示・非表示を切り替えます
		/// </summary>
		/// <param name="self">タブのページ</param>
		/// <param name="visible">表示するなら true</param>
		public static void VisibleTab(this UltraTabPageControl self, bool visible)
		{
			if (self.Tab != null)
			{
				self.Tab.Visible = visible;
			}
		}

		/// <summary>
		/// ページのタブが表示されているかを判定します
		/// </summary>
		/// <param name="self">タブのページ</param>
		/// <returns>タブが表示されていれば true</returns>
		public static bool Visibled(this UltraTabPageControl self)
		{
			return self.Tab != null && self.Tab.Visible;
		}

		/// <summary>
		/// 指定したページのタブだけを表示し、ほかのタブを非表示にします
		/// </summary>
		/// <param name="self">タブ コントロール</param>
		/// <param name="pages">表示するタブのページ</param>
		public static void ShowOnlyTab(this UltraTabControl self, params UltraTabPageControl[] pages)
		{
			self.BeginUpdate();
			try
			{
				// The wanted tabs are shown before the others are hidden, so hiding the selected tab
				// moves the selection onto a tab that stays visible.
				var tabs = self.Tabs.ToList();
				tabs.Where(t => pages.Contains(t.TabPage)).ToList().ForEach(t => t.Visible = true);
				tabs.Where(t => !pages.Contains(t.TabPage)).ToList().ForEach(t => t.Visible = false);
			}
			finally
			{
				self.EndUpdate();
			}
		}

		/// <summary>
		/// 各タブの見出しを、ウィンドウのリソース（ウィンドウ名とページ名のキー）の文字列にします
		/// </summary>
		/// <param name="self">タブ コントロール</param>
		/// <param name="window">タブ コントロールを置いたウィンドウ</param>
		/// <param name="manager">ウィンドウのリソースを持つコントロール管理</param>
		/// <remarks>リソースがないか、ページの文字列がないタブは見出しを変えません。</remarks>
		public static void SetTabText(this UltraTabControl self, Form window, ControlManager manager)
		{
			var resource = manager?.Resource;
			if (resource == null)
			{
				return;
			}

			foreach (var tab in self.Tabs.Where(t => t.TabPage != null))
			{
				var entity = resource.GetResourceEntity(new ResourceEntity(window.Name, tab.TabPage.Name));
				if (entity?.Text != null)
				{
					tab.Text = entity.Text;
				}
			}
		}

		/// <summary>
		/// 最初の表示タブを選択します（選択タブの変更前イベントで取り消されることがあります）
		/// </summary>
		/// <param name="self">タブ コントロール</param>
		public static void SelectFirstTab(this UltraTabControl self)
		{
			var first = self.Tabs.FirstOrDefault(t => t.Visible);
			if (first != null)
			{
				first.Selected = true;
			}
		}
	}
}
