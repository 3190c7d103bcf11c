/*
 * Saves and restores window layout in an XML file: form bounds and window state, splitter
 * positions and list column widths, each stored as a PositionEntity under a text key. Sheet and
 * grid controls, recognised by type name, are handed to helper objects created by reflection,
 * whose own Load and Save methods do that work. Load and Save both start from LoadFile, which
 * returns the file's entries sorted for binary search. Save updates matching entries and writes
 * the whole collection back, so entries for controls not in Controls are kept.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using VALRIVIA.Framework.Util;
using VALRIVIA.Framework.Serialization;
using VALRIVIA.Framework.Globalization.Localizer;

namespace VALRIVIA.Framework.UI.Forms.Control {
	/// <summary>
	/// 位置情報の管理を表します。
	/// </summary>
	public class PositionManager {
		private ControlMappingCollection _controls;
		/// <summary>
		/// Helper objects created in the constructor; either stays null when no creation attempt
		/// succeeds, and the matching controls are then skipped by Load and Save.
		/// </summary>
		private object _instanceElTabelle;
		private object _instanceWinGrid;

		/// <summary>
		/// Read by the constructors, which copy it into _path, so a later SetDefaultPath call only
		/// affects managers created afterwards.
		/// </summary>
		private static string _defaultPath = string.Format("{0}.setting", AppUtils.GetEntryAssembly().Location);
		private string _path = string.Empty;

		/// <summary>
		/// ファイルパスを取得または設定します。
		/// </summary>
		public string Path {
			get {
				return this._path;
			}
			set {
				this._path = value;
			}
		}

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
		/// PositionManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PositionManager()
			: this(null) {
		}

		/// <summary>
		/// PositionManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PositionManager(ControlMappingCollection controls)
			: this(_defaultPath, controls) {
		}

		/// <summary>
		/// PositionManager クラスの新しいインスタンスを初期化します。
		/// </summary>
		public PositionManager(string path, ControlMappingCollection controls) {

			this._path = path;
			this._controls = controls;

			// The attempts run in order and each runs only while the field is still null, so the
			// first one that returns an object is kept.
			if (this._instanceElTabelle == null) {
				this._instanceElTabelle = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.ElTabelle",
					"VALRIVIA.Framework.UI.Forms.Control.PositionManager");
			}

			if (this._instanceElTabelle == null) {
				this._instanceElTabelle = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.ElTabelle.v41",
					"VALRIVIA.Framework.UI.Forms.Control.PositionManager");
			}

			if (this._instanceWinGrid == null) {
				this._instanceWinGrid = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.NetAdvantage.v13.1",
					"VALRIVIA.Framework.UI.Forms.Control.PositionManager");
			}

			if (this._instanceWinGrid == null) {
				this._instanceWinGrid = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.NetAdvantage.v13.2",
					"VALRIVIA.Framework.UI.Forms.Control.PositionManager");
			}

			if (this._instanceWinGrid == null) {
				this._instanceWinGrid = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.NetAdvantage.v18.1",
					"VALRIVIA.Framework.UI.Forms.Control.PositionManager");
			}

			if (this._instanceWinGrid == null) {
				this._instanceWinGrid = ReflectionUtils.CreateInstance(
					"sybeVel.UI.Forms.NetAdvantage.v23.1",
					"VALRIVIA.Framework.UI.Forms.Control.PositionManager");
			}
		}

		/// <summary>
		/// ファイルを読み込むメソッドです。
		/// </summary>
		public void Load() {

			// Controls must be set before this call, since the loop below enumerates it directly.
			PositionCollection ps = this.LoadFile();

			foreach (ControlMapping item in this.Controls) {

				System.Windows.Forms.Control control = item.Control;

				if (control != null) {

					if (ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelle.Sheet") ||
						ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelleSheet.Sheet")) {

						if (this._instanceElTabelle != null) {
							// The helper must expose one public method named Load that takes the
							// control; if GetMethod returns null, the Invoke call throws
							// NullReferenceException.
							this._instanceElTabelle.GetType().GetMethod("Load").Invoke(this._instanceElTabelle, new object[] { control });
						}
					}
					else if (ReflectionUtils.IsInherited(control.GetType(), "Infragistics.Win.UltraWinGrid.UltraGrid")) {

						if (this._instanceWinGrid != null) {
							this._instanceWinGrid.GetType().GetMethod("Load").Invoke(this._instanceWinGrid, new object[] { control });
						}
					}
					else if (control is Form) {
						// Form の位置

						string key = control.Name;

						// Location is always restored, but size and window state only for Sizable
						// and SizableToolWindow borders, so a fixed-size form keeps its designed
						// size.
						bool isSizable = false;

						switch (((Form)control).FormBorderStyle) {
							case FormBorderStyle.Sizable:
							case FormBorderStyle.SizableToolWindow:
								isSizable = true;
								break;
							default:
								isSizable = false;
								break;
						}

						PositionEntity ent = ps.GetPositionEntity(key);

						if (ent != null) {
							control.Location = ent.Location;
							if (isSizable) {
								control.Size = ent.Size;
								((Form)control).WindowState = ent.State;
							}
						}
					}
					else if (control is SplitContainer) {
						// SplitContainer の位置

						if (!string.IsNullOrEmpty(control.Name)) {

							// The key is the form name and the container name, e.g.
							// MainForm.split1, the same key Save writes.
							string key = string.Format("{0}.{1}", control.FindForm().Name, control.Name);

							PositionEntity ent = ps.GetPositionEntity(key);

							if (ent != null) {

								SplitContainer sp = (SplitContainer)control;

								if (!sp.IsSplitterFixed) {

									sp.Size = ent.Size;

									// Save stores the splitter distance in Location.X and the
									// container size in Size, so both are read back from those
									// fields.
									int splitterDistance = ent.Location.X;

									if (sp.Orientation == Orientation.Vertical) {
										// The saved distance is clamped so that panel 2 keeps its
										// minimum size. It is applied only when it is greater than
										// both panel minimums; for example, 50 is not applied when
										// Panel1MinSize is 50.
										splitterDistance = Math.Min(splitterDistance, sp.Width - sp.Panel2MinSize - sp.SplitterWidth);
									}
									else {
										// Horizontal case: Height 200, Panel2MinSize 25 and
										// SplitterWidth 4 cap the distance at 171, so a saved 180
										// becomes 171.
										splitterDistance = Math.Min(splitterDistance, sp.Height - sp.Panel2MinSize - sp.SplitterWidth);
									}

									if (splitterDistance > sp.Panel1MinSize && splitterDistance > sp.Panel2MinSize) {
										sp.SplitterDistance = splitterDistance;
									}
								}
							}
						}
					}
					else if (control is AbstractListView) {
						// ListViewの位置

						AbstractListView listview = (AbstractListView)control;

						if (listview.SaveColumnWidth) {

							for (int i = 0; i <= listview.Columns.Count - 1; i++) {

								// Columns are keyed by form, list and column Name, or by the
								// column index when Name is empty, e.g. MainForm.list1.2; the
								// width is kept in Size.Width.
								string key = string.Format("{0}.{1}", control.FindForm().Name, control.Name);

								if (string.IsNullOrEmpty(listview.Columns[i].Name)) {
									key += string.Format(".{0}", i);
								}
								else {
									key += string.Format(".{0}", listview.Columns[i].Name);
								}

								PositionEntity ent = ps.GetPositionEntity(key);

								if (ent != null) {
									listview.Columns[i].Width = ent.Size.Width;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// ファイルに書き込むメソッドです。
		/// </summary>
		public void Save() {

			// Starting from the file's contents keeps entries for forms and controls not in
			// Controls, since the whole collection is written back at the end.
			PositionCollection ps = this.LoadFile();

			foreach (ControlMapping item in this.Controls) {

				System.Windows.Forms.Control control = item.Control;

				if (control != null) {

					if (ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelle.Sheet") ||
						ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelleSheet.Sheet")) {

						if (this._instanceElTabelle != null) {
							this._instanceElTabelle.GetType().GetMethod("Save").Invoke(this._instanceElTabelle, new object[] { control });
						}
					}
					else if (ReflectionUtils.IsInherited(control.GetType(), "Infragistics.Win.UltraWinGrid.UltraGrid")) {

						if (this._instanceWinGrid != null) {
							this._instanceWinGrid.GetType().GetMethod("Save").Invoke(this._instanceWinGrid, new object[] { control });
						}
					}
					else if (control is Form) {
						// Form の位置

						string key = control.Name;

						// Controlの位置
						PositionEntity ent = new PositionEntity(key);

						// For a maximized or minimized form, RestoreBounds gives the normal-state
						// bounds, so the saved size and location describe the window as it is when
						// restored.
						if (((Form)control).WindowState == FormWindowState.Normal) {
							ent.Size = control.Size;
							ent.Location = control.Location;
						}
						else {
							Rectangle rect = ((Form)control).RestoreBounds;
							ent.Size = rect.Size;
							ent.Location = rect.Location;
						}

						ent.State = ((Form)control).WindowState;

						// Adds a new entry and re-sorts the collection, or overwrites Location,
						// Size and State of the existing entry with this key.
						ps.SetPositionEntity(key, ent);
					}
					else if (control is SplitContainer) {
						// SplitContainer の位置

						// A container the window has taken off its form has no position to keep.
						if (!string.IsNullOrEmpty(control.Name) && control.FindForm() != null) {
							string key = string.Format("{0}.{1}", control.FindForm().Name, control.Name);

							SplitContainer sp = (SplitContainer)control;

							if (!sp.IsSplitterFixed) {
								// A fixed splitter is neither saved nor restored; for a movable
								// one, Y of the stored point is unused.
								PositionEntity ent = new PositionEntity(key, new Point(sp.SplitterDistance, 0), sp.Size);
								ps.SetPositionEntity(key, ent);
							}
						}
					}
					else if (control is AbstractListView) {
						// ListViewの位置

						AbstractListView listview = (AbstractListView)control;

						if (listview.SaveColumnWidth) {

							for (int i = 0; i <= listview.Columns.Count - 1; i++) {

								string key = string.Format("{0}.{1}", control.FindForm().Name, control.Name);

								if (string.IsNullOrEmpty(listview.Columns[i].Name)) {
									key += string.Format(".{0}", i);
								}
								else {
									key += string.Format(".{0}", listview.Columns[i].Name);
								}

								// Controlの位置
								PositionEntity ent = new PositionEntity(key, new Point(), new Size(listview.Columns[i].Width, 0));
								// Each column gets its own entry with only the width set.
								ps.SetPositionEntity(key, ent);
							}
						}
					}
				}
			}

			// Writes the full collection, old and updated entries alike, to Path.
			new XmlFileSerializer<PositionCollection>().Serialize(this.Path, ps);
		}

		/// <summary>
		/// ファイルを読み込むメソッドです。
		/// </summary>
		public PositionCollection LoadFile() {

			PositionCollection ps = null;

			try {
				// Any exception while reading, such as a missing or malformed file, is discarded
				// and leaves ps null, so the caller gets an empty collection.
				ps = new XmlFileSerializer<PositionCollection>().Deserialize(this.Path);
			}
			catch (Exception) {
			}

			if (ps == null) {
				ps = new PositionCollection();
			}

			// Sorting is required because GetPositionEntity finds keys with BinarySearch.
			ps.Sort();

			return ps;
		}

		/// <summary>
		/// ファイルを保存するパスを設定します。
		/// </summary>
		public static void SetDefaultPath(string path) {
			// Rejects an empty path or one whose directory does not exist; the file itself need
			// not exist yet.
			if (string.IsNullOrEmpty(path) || !Directory.Exists(System.IO.Path.GetDirectoryName(path))) {
				throw new ArgumentException("有効なパスを指定してください。", "path");
			}

			_defaultPath = path;
		}
	}
}
