/*
 * Shows help text from a ResourceCollection on a status bar as controls gain and lose focus. The
 * label used is the first ToolStripLabel of the first StatusStrip found in Controls, looked up
 * again on each access. Sheet and grid controls, recognised by type name, are handed to helper
 * objects created by reflection with that label and resource. Other controls get focus handlers
 * once Load runs.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.Util;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// ステータスメッセージの表示を管理するクラスを表します。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class StatusStripManager {
		private ControlMappingCollection _controls;
		private ResourceCollection _resource;
		/// <summary>
		/// Reflection-created helpers; the Resource setter pushes new values to them, so they need
		/// a writable Resource property.
		/// </summary>
		private object _instanceElTabelle;
		private object _instanceWinGrid;

		/// <summary>
		/// フォームおよびコントロール内に格納されているコントロールのコレクションを取得します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("フォームおよびコントロール内に格納されているコントロールのコレクションを取得します。")]
		public ControlMappingCollection Controls {
			get {
				return this._controls;
			}
			set {
				this._controls = value;
			}
		}

		/// <summary>
		/// リソースファイルを取得または設定します。
		/// </summary>
		public ResourceCollection Resource {
			get {
				return this._resource;
			}
			set {
				this._resource = value;
				if (this._resource != null) {
					// Sorted here before being handed on to the helpers as well.
					this._resource.Sort();
				}
				if (this._instanceElTabelle != null) {
					this._instanceElTabelle.GetType().GetProperty("Resource").SetValue(this._instanceElTabelle, value, null);
				}

				if (this._instanceWinGrid != null) {
					this._instanceWinGrid.GetType().GetProperty("Resource").SetValue(this._instanceWinGrid, value, null);
				}
			}
		}

		/// <summary>
		/// フォーム内に格納されている Windows ステータス バー コントロールを取得します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("フォーム内に格納されている Windows ステータス バー コントロールを取得します。")]
		public StatusStrip StatusStrip {
			// Returns the first StatusStrip in the mapping collection's order, or null when
			// Controls is null or holds none.
			get {
				if (this.Controls != null) {
					foreach (ControlMapping item in this.Controls) {
						if (item.Control is StatusStrip) {
							return (StatusStrip)item.Control;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// フォーム内に格納されている ToolStripLabel コントロールを取得します。
		/// </summary>
		[Category("フレームワーク拡張")]
		[Description("フォーム内に格納されている ToolStripLabel コントロールを取得します。")]
		public ToolStripItem StatusStripItem {
			// ToolStripStatusLabel derives from ToolStripLabel, so an ordinary status label is
			// matched here; other item types are skipped.
			get {
				if (this.StatusStrip != null) {
					foreach (ToolStripItem item in this.StatusStrip.Items) {
						if (item is ToolStripLabel) {
							return item;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// StatusStripManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public StatusStripManager()
			: this(null) {
		}

		/// <summary>
		/// StatusStripManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public StatusStripManager(ControlMappingCollection controls)
			: this(controls, null) {
		}

		/// <summary>
		/// StatusStripManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public StatusStripManager(ControlMappingCollection controls, ResourceCollection resource) {

			// Both fields are set before the helpers are created because StatusStripItem and
			// Resource, which are passed to them, read these fields.
			this._controls = controls;
			this._resource = resource;

			if (this._instanceElTabelle == null) {
				// The first non-null result wins, as in the grid chain below; the label passed is
				// the one Controls holds now, and the helper is not given a new one if Controls
				// changes later.
				this._instanceElTabelle = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.ElTabelle",
					"VALRIVIA.Framework.UI.Forms.Control.StatusStripManager",
					this.StatusStripItem, this.Resource);
			}

			if (this._instanceElTabelle == null) {
				this._instanceElTabelle = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.ElTabelle.v41",
					"VALRIVIA.Framework.UI.Forms.Control.StatusStripManager",
					this.StatusStripItem, this.Resource);
			}

			if (this._instanceWinGrid == null) {
				this._instanceWinGrid = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.NetAdvantage.v13.1",
					"VALRIVIA.Framework.UI.Forms.Control.StatusStripManager",
					this.StatusStripItem, this.Resource);
			}

			if (this._instanceWinGrid == null) {
				this._instanceWinGrid = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.NetAdvantage.v13.2",
					"VALRIVIA.Framework.UI.Forms.Control.StatusStripManager",
					this.StatusStripItem, this.Resource);
			}

			if (this._instanceWinGrid == null) {
				this._instanceWinGrid = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.NetAdvantage.v18.1",
					"VALRIVIA.Framework.UI.Forms.Control.StatusStripManager",
					this.StatusStripItem, this.Resource);
			}

			if (this._instanceWinGrid == null) {
				this._instanceWinGrid = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.NetAdvantage.v23.1",
					"VALRIVIA.Framework.UI.Forms.Control.StatusStripManager",
					this.StatusStripItem, this.Resource);
			}
		}

		/// <summary>
		/// Resourceエントリを読み込むメソッドです。
		/// </summary>
		public void Load() {

			// Without a resource or a label there is nothing to show, so no handlers are attached.
			if (this.Resource == null || this.StatusStripItem == null) {
				return;
			}

			foreach (ControlMapping item in this.Controls) {

				System.Windows.Forms.Control control = item.Control;

				// Controls not yet placed on a form are skipped, since every resource key used
				// here starts with the form's name.
				if (control != null && control.FindForm() != null) {

					if (ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelle.Sheet") ||
						ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelleSheet.Sheet")) {

						if (this._instanceElTabelle != null) {
							this._instanceElTabelle.GetType().GetMethod("Load").Invoke(this._instanceElTabelle, new object[] { control });
						}
					}
					else if (ReflectionUtils.IsInherited(control.GetType(), "Infragistics.Win.UltraWinGrid.UltraGrid")) {

						if (this._instanceWinGrid != null) {
							this._instanceWinGrid.GetType().GetMethod("Load").Invoke(this._instanceWinGrid, new object[] { control });
						}
					}
					else {
						// Each call to Load adds another pair of handlers, so calling it twice
						// runs each handler twice per focus change.
						control.GotFocus += new EventHandler(this.OnGotFocus);
						control.LostFocus += new EventHandler(this.OnLostFocus);
					}
				}
			}
		}

		private void OnGotFocus(object sender, EventArgs e) {

			if (this.Resource == null || this.StatusStripItem == null) {
				return;
			}

			System.Windows.Forms.Control control = (System.Windows.Forms.Control)sender;

			if (control == null || control.FindForm() == null) {
				return;
			}

			// The key is the form name and the control name; when no entry matches, the label
			// keeps whatever text it had.
			ResourceEntity entity = this.Resource.GetResourceEntity(new ResourceEntity(control.FindForm().Name, control.Name));

			if (entity != null) {
				this.StatusStripItem.Text = entity.Text;
			}
		}

		private void OnLostFocus(object sender, EventArgs e) {

			if (this.Resource == null || this.StatusStripItem == null) {
				return;
			}

			System.Windows.Forms.Control control = (System.Windows.Forms.Control)sender;

			if (control == null || control.FindForm() == null) {
				return;
			}

			// On leaving a control, the form-wide entry with control name * is shown, or the label
			// is cleared when there is none.
			ResourceEntity entity = this.Resource.GetResourceEntity(new ResourceEntity(control.FindForm().Name, "*"));

			if (entity != null) {
				this.StatusStripItem.Text = entity.Text;
			}
			else {
				this.StatusStripItem.Text = string.Empty;
			}
		}
	}
}
