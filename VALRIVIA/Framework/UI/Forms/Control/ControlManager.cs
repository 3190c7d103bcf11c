/*
 * Copies display settings between the controls listed in Controls and the entries of Resource, in
 * both directions. Load finds each control's entry by form name and control name and applies its
 * text, tooltip, Enabled, Visible and list items. Save clears Resource and rebuilds it from the
 * controls' current state. Both walk the same branch order, so a control is saved by the branch
 * that later applies it. Grid controls are passed by reflection to helper objects that the
 * constructor tries to create from optional assemblies. Menu and tool strip items go through
 * recursive helpers. Resource must be set before Save, since Save has no null guard.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using VALRIVIA.Framework.Collections;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.Util;

namespace VALRIVIA.Framework.UI.Forms.Control
{
    /// <summary>
    /// フォーム上のコントロールの辞書型です。
    /// </summary>
    public class ControlManager
    {
        #region 定数宣言

        // コントロールの辞書
        private ControlMappingCollection _controls;

        // リソース辞書
        private ResourceCollection _resource;

        // ElTabelle外部参照クラスインスタンス
        private object _instanceElTabelle = null;

        // WinGrid外部参照クラスインスタンス
        private object _instanceWinGrid = null;

        #endregion

        #region 表示用プロパティ

        /// <summary>
        /// フォームおよびコントロール内に格納されているコントロールのコレクションを取得します。
        /// </summary>
        [CategoryAttribute("フレームワーク拡張"),
         DescriptionAttribute("フォームおよびコントロール内に格納されているコントロールのコレクションを取得します。")]
        public ControlMappingCollection Controls
        {
            get
            {
                return _controls;
            }
            // Stores the given collection as is; Load and Save enumerate whatever collection is
            // held here when they run.
            set
            {
                _controls = value;
            }
        }

        #endregion

        #region public プロパティ

        /// <summary>
        /// リソース辞書
        /// </summary>
        public ResourceCollection Resource
        {
            get
            {
                return _resource;
            }
            // Unlike the constructor, assigning here sorts the collection in place and then pushes
            // the same object into each grid helper's Resource property by reflection. A null
            // value skips the sort but is still forwarded. A helper without a public Resource
            // property would make GetProperty return null, and SetValue on that null throws.
            set
            {
                _resource = value;

                // リソース情報ソート
                if (_resource != null) _resource.Sort();

                // リソースの連動
                if (_instanceElTabelle != null) _instanceElTabelle.GetType().GetProperty("Resource").SetValue(_instanceElTabelle, value, null);
                
                // リソースの連動
                if (_instanceWinGrid != null) _instanceWinGrid.GetType().GetProperty("Resource").SetValue(_instanceWinGrid, value, null);
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public ControlManager()
            : this(null)
        { }

        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public ControlManager(ControlMappingCollection controls)
            : this(controls, null)
        { }

        #endregion

        #region 生成コンストラクタ
        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public ControlManager(ControlMappingCollection controls, ResourceCollection resource)
        {
            _controls = controls;
            // The fields are set directly, so the Resource setter does not run here: a collection
            // passed to this constructor is not sorted, and the helpers get it only as a
            // constructor argument. The two shorter constructors chain here with null for the
            // missing arguments.
            _resource = resource;

            // スコアリソース情報
            this._resource = resource;

            //特殊コントロールを自動検知
            if (this._instanceElTabelle == null)
                this._instanceElTabelle = ReflectionUtils.CreateInstance("sybeVel.UI.Forms.ElTabelle", "VALRIVIA.Framework.UI.Forms.Control.ControlManager", new object[] { this.Resource });

            // Each attempt runs only while the field is still null, so the first name that yields
            // an instance wins. Two names are tried for the ElTabelle helper and four for the
            // WinGrid helper. If none resolves, the field stays null and Load and Save skip those
            // grid controls without error.
            if (this._instanceElTabelle == null)
                this._instanceElTabelle = ReflectionUtils.CreateInstance("sybeVel.UI.Forms.ElTabelle.v41", "VALRIVIA.Framework.UI.Forms.Control.ControlManager", new object[] { this.Resource });

            // Both grid helpers receive the current resource field, already set above, as their
            // only constructor argument.
            if (this._instanceWinGrid == null)
                this._instanceWinGrid = ReflectionUtils.CreateInstance("sybeVel.UI.Forms.NetAdvantage.v13.1", "VALRIVIA.Framework.UI.Forms.Control.ControlManager", new object[] { this.Resource });

            if (this._instanceWinGrid == null)
                this._instanceWinGrid = ReflectionUtils.CreateInstance("sybeVel.UI.Forms.NetAdvantage.v13.2", "VALRIVIA.Framework.UI.Forms.Control.ControlManager", new object[] { this.Resource });

            if (this._instanceWinGrid == null)
                this._instanceWinGrid = ReflectionUtils.CreateInstance("sybeVel.UI.Forms.NetAdvantage.v18.1", "VALRIVIA.Framework.UI.Forms.Control.ControlManager", new object[] { this.Resource });

            // This is the last candidate for the WinGrid helper.
            if (this._instanceWinGrid == null)
                this._instanceWinGrid = ReflectionUtils.CreateInstance("sybeVel.UI.Forms.NetAdvantage.v23.1", "VALRIVIA.Framework.UI.Forms.Control.ControlManager", new object[] { this.Resource });
        }
        #endregion

        #region 読込メソッド

        /// <summary>
        /// リソースをコントロールに設定。
        /// </summary>
        public void Load()
        {
            // リソースが未設定の場合、処理を行わない
            if (Resource == null)
                return;

            // Holds the names of controls whose context menu Load has already applied, so that a
            // second control with the same Name is not handled by the context-menu branch. For
            // example, if two controls named "grid" both have a ContextMenuStrip, the second one
            // falls through to the ToolStrip, ComboBox and later branches instead.
            List<string> menulist = new List<string>();

            // フォーム上のコントロールの辞書を走査
            foreach (ControlMapping mapping in Controls)
            {
                // リソース情報を取得
                System.Windows.Forms.Control control = mapping.Control;
                // Mappings with no control are skipped. The order of the else-if chain matters:
                // only one branch runs per control. MenuStrip derives from ToolStrip, so it must
                // be tested first. A ComboBox that has a ContextMenuStrip only gets its menu
                // applied, not its item binding. Every branch except the grid branches calls
                // FindForm().Name, so each control must be sited on a form or this throws.
                if (control != null)
                {
                    // コントロールの存在チェック
                    if (ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelle.Sheet") ||
                        ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelleSheet.Sheet"))
                    {
                        //ElTabelle特殊コントロール
                        if (_instanceElTabelle != null) _instanceElTabelle.GetType().GetMethod("Load").Invoke(_instanceElTabelle, new Object[] { control });
                    }
                    else if (ReflectionUtils.IsInherited(control.GetType(), "Infragistics.Win.UltraWinGrid.UltraGrid"))
                    {
                        //WinGrid特殊コントロール
                        if (_instanceWinGrid != null) _instanceWinGrid.GetType().GetMethod("Load").Invoke(_instanceWinGrid,new Object[]{control});
                    }
                    else if (control is MenuStrip)
                    {
                        // メニュー設定
                        MenuStrip menu = (MenuStrip)control;
                        // SetMenuEntity handles combo boxes, text boxes, separators and menu
                        // items, ignores other item types, and recurses into submenus even when a
                        // menu item has no entry. All lookups use the form's name as the window
                        // part of the key.
                        SetMenuEntity(control.FindForm(), menu.Items);
                    }
                    else if (control.ContextMenuStrip != null && !menulist.Contains(control.Name))
                    {
                        // メニュー設定
                        ContextMenuStrip menu = control.ContextMenuStrip;
                        // Context menu items are looked up under the form that owns the control,
                        // not under the menu itself.
                        SetMenuEntity(control.FindForm(), menu.Items);
                        // メニューを設定したフラグ
                        menulist.Add(control.Name);
                    }
                    else if (control is ToolStrip)
                    {
                        // ツールメニュー設定
                        ToolStrip tool = (ToolStrip)control;
                        // Only plain tool strips reach here. SetToolEntity recurses only into
                        // split buttons that have an entry of their own.
                        SetToolEntity(control.FindForm(), tool.Items);
                    }
                    else if (control is ComboBox)
                    {
                        // コンボボックスリソース情報を取得
                        ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(control.FindForm().Name, control.Name));

                        // コンボボックス設定
                        ComboBox combo = (ComboBox)control;
                        // Without an item list the entry is ignored entirely, so Enabled and
                        // Visible from an entry that has no Items are not applied either. The
                        // entry's Text is never applied to a ComboBox.
                        if (entity != null && entity.Items != null)
                        {
                            combo.DataSource = entity.Items;
                            // Value and Content are the property names of each bound item; Save
                            // reads the same properties back when the DataSource is a
                            // List<ResourceItem>.
                            combo.ValueMember = "Value";
                            combo.DisplayMember = "Content";
                            // Enabled有無
                            if (entity.Enabled != null)
                                combo.Enabled = entity.Enabled.Value;
                            // Visible有無
                            if (entity.Visible != null)
                                combo.Visible = entity.Visible.Value;
                        }
                    }
                    else if (control is ListBox)
                    {
                        // ListBoxリソース情報を取得
                        ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(control.FindForm().Name, control.Name));

                        // ListBox設定
                        ListBox listbox = (ListBox)control;
                        // Same rules as the ComboBox branch: the entry applies only when it
                        // carries an item list.
                        if (entity != null && entity.Items != null)
                        {
                            listbox.DataSource = entity.Items;
                            listbox.ValueMember = "Value";
                            listbox.DisplayMember = "Content";
                            // Enabled有無
                            if (entity.Enabled != null)
                                listbox.Enabled = entity.Enabled.Value;
                            // Visible有無
                            if (entity.Visible != null)
                                listbox.Visible = entity.Visible.Value;
                        }
                    }
                    else if (control is ListView)
                    {
                        // ListView設定
                        ListView listview = (ListView)control;

                        // Controlリソース情報を取得
                        ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(control.FindForm().Name, control.Name));
                        // The ListView's own entry is handled like a generic control. Its column
                        // headers and cells are handled by the loops that follow, whether or not
                        // this entry exists.
                        if (entity != null)
                        {
                            // 表示文字列設定
                            if (entity.Text != null)
                                control.Text = entity.Text;

                            // ツールチップ設定
                            if (entity.ToolTipText != null)
                            {
                                // Each Load creates a fresh ToolTip and registers the text for
                                // this control on it.
                                ToolTip toolTip = new ToolTip();
                                toolTip.SetToolTip(control, entity.ToolTipText);
                            }

                            // Enabled有無
                            if (entity.Enabled != null)
                                control.Enabled = entity.Enabled.Value;
                            // Visible有無
                            if (entity.Visible != null)
                                control.Visible = entity.Visible.Value;
                        }

                        // ListViewHeader
                        for (int col = 0; col <= listview.Columns.Count - 1; col++)
                        {
                            // HeaderリソースをColumnまで取得
                            ResourceEntity comlumEntity = Resource.GetResourceEntity(new ResourceEntity(control.FindForm().Name, control.Name, String.Format("H{0}", col), String.Empty));

                            // ListView設定
                            if (comlumEntity != null)
                            {
                                // Header名称
                                listview.Columns[col].Text = comlumEntity.Text;
                            }
                        }

                        // ListViewItem
                        for (int row = 0; row <= listview.Items.Count - 1; row++)
                        {
                            // Cells are keyed with Column set to the subitem index and Row set to
                            // the item index, both as plain numbers. For example, row 1, subitem 2
                            // looks up Column "2", Row "1". Headers above use an "H" prefix with
                            // an empty row, such as "H2", so the two key sets cannot collide.
                            // Subitem 0 is the item's own text. A header or cell with no entry
                            // keeps its current text.
                            for (int col = 0; col <= listview.Items[row].SubItems.Count - 1; col++)
                            {
                                // HeaderリソースをColumnまで取得
                                ResourceEntity itemEntity = Resource.GetResourceEntity(new ResourceEntity(control.FindForm().Name, control.Name, String.Format("{0}", col), String.Format("{0}", row)));

                                // ListView設定
                                if (itemEntity != null)
                                {
                                    // Item名称
                                    listview.Items[row].SubItems[col].Text = itemEntity.Text;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Controlリソース情報を取得
                        ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(control.FindForm().Name, control.Name));

                        // 汎用コンポーネント設定
                        if (entity != null)
                        {
                            // 表示文字列設定
                            if (entity.Text != null)
                                control.Text = entity.Text;

                            // ツールチップ設定
                            if (entity.ToolTipText != null)
                            {
                                // Same tooltip handling as the ListView branch.
                                ToolTip toolTip = new ToolTip();
                                toolTip.SetToolTip(control, entity.ToolTipText);
                            }

                            // Enabled有無
                            if (entity.Enabled != null)
                                control.Enabled = entity.Enabled.Value;
                            // Visible有無
                            if (entity.Visible != null)
                                control.Visible = entity.Visible.Value;
                        }
                    }
                }
            }
        }
        #endregion

        #region 保存メソッド

        /// <summary>
        /// リソースを保存
        /// </summary>
        public void Save()
        {
            //// すでに存在しているリソースをClear(初期化)
            this.Resource.Clear();

            // In Save the MenuStrip branch records its name here and the context-menu branch
            // checks it. A control whose Name matches an already saved MenuStrip therefore does
            // not save its context menu and falls through to the later branches. Because Resource
            // was cleared first, entries for controls no longer listed in Controls are dropped.
            List<string> menulist = new List<string>();

            // フォーム上のコントロールの辞書を走査
            foreach (ControlMapping mapping in Controls)
            {
                // リソース情報を取得
                System.Windows.Forms.Control control = mapping.Control;
                // The branch order mirrors Load, so each control is saved by the same branch that
                // applies it on Load.
                if (control != null)
                {
                    // コントロールの存在チェック
                    if (ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelle.Sheet") ||
                        ReflectionUtils.IsInherited(control.GetType(), "GrapeCity.Win.ElTabelleSheet.Sheet"))
                    {
                        //ElTabelle特殊コントロール
                        if (_instanceElTabelle != null) _instanceElTabelle.GetType().GetMethod("Save").Invoke(_instanceElTabelle, new Object[] { control }); 
                    }
                    else if (ReflectionUtils.IsInherited(control.GetType(), "Infragistics.Win.UltraWinGrid.UltraGrid"))
                    {
                        //WinGrid特殊コントロール
                        if (_instanceWinGrid != null) _instanceWinGrid.GetType().GetMethod("Save").Invoke(_instanceWinGrid, new Object[] { control });
                    }
                    else if (control is MenuStrip)
                    {
                        // メニュー設定
                        MenuStrip menu = (MenuStrip)control;
                        // GetMenuEntity records only ToolStripMenuItem entries, recursing into
                        // submenus. Combo boxes, text boxes and separators inside menus are
                        // applied on Load but are not saved here.
                        GetMenuEntity(control.FindForm(), menu.Items);

                        // メニューを設定したフラグ
                        menulist.Add(control.Name);
                    }
                    else if (control.ContextMenuStrip != null && !menulist.Contains(control.Name))
                    {
                        // メニュー設定
                        ContextMenuStrip menu = control.ContextMenuStrip;
                        // Unlike Load, this branch does not record the control's name, so several
                        // controls sharing a context menu each save its items again.
                        GetMenuEntity(control.FindForm(), menu.Items);
                    }
                    else if (control is ToolStrip)
                    {
                        // ツールメニュー設定
                        ToolStrip menu = (ToolStrip)control;
                        // GetToolEntity does not recurse, so split-button drop-down items are not
                        // saved, although SetToolEntity applies entries to them.
                        GetToolEntity(control.FindForm(), menu.Items);
                    }
                    else if (control is ComboBox)
                    {
                        // コンボボックスリソースを作成
                        ResourceEntity resource = new ResourceEntity()
                        {
                            Window = control.FindForm().Name,
                            Control = control.Name,
                            Text = control.Text
                        };

                        // アイテム格納リストを作成
                        List<ResourceItem> list = new List<ResourceItem>();

                        // コンボボックスを設定
                        ComboBox combo = (ComboBox)control;

                        // DataSource設定済リスト判定
                        if (combo.DataSource != null && combo.DataSource is List<ResourceItem>)
                        {
                            // A List<ResourceItem> data source means the items are ResourceItem
                            // objects, so each one is copied field by field into a new
                            // ResourceItem. The combo's Text is stored too, but Load's ComboBox
                            // branch does not apply it.
                            foreach (ResourceItem item in combo.Items)
                            {
                                // リソースを作成
                                list.Add(new ResourceItem(item.Content, item.Description, item.Value));
                            }
                        }
                        else
                        {
                            // Any other item source, such as items added directly, is wrapped one
                            // item at a time through the object constructor of ResourceItem.
                            foreach (object item in combo.Items)
                            {
                                // リソースを作成
                                list.Add(new ResourceItem(item));
                            }
                        }

                        // リソース情報を取得
                        resource.Items.AddRange(list);

                        // ResourceCollectionに追加
                        this.Resource.Add(resource);
                    }
                    else if (control is ListBox)
                    {
                        // ListBoxリソースを作成
                        ResourceEntity resource = new ResourceEntity()
                        {
                            Window = control.FindForm().Name,
                            Control = control.Name,
                            Text = control.Text
                        };

                        // アイテム格納リストを作成
                        List<ResourceItem> list = new List<ResourceItem>();

                        // ListBoxを設定
                        ListBox listbox = (ListBox)control;

                        // DataSource設定済リスト判定
                        if (listbox.DataSource != null && listbox.DataSource is List<ResourceItem>)
                        {
                            // Same copy rule as the ComboBox branch.
                            foreach (ResourceItem item in listbox.Items)
                            {
                                // リソースを作成
                                list.Add(new ResourceItem(item.Content, item.Description, item.Value));
                            }
                        }
                        else
                        {
                            // Any other item source is wrapped one item at a time.
                            foreach (object item in listbox.Items)
                            {
                                // リソースを作成
                                list.Add(new ResourceItem(item));
                            }
                        }

                        // リソース情報を取得
                        resource.Items.AddRange(list);

                        // ResourceCollectionに追加
                        this.Resource.Add(resource);
                    }
                    else if (control is ListView)
                    {
                        // ListView設定
                        ListView listview = (ListView)control;

                        // ListViewHeader
                        for (int col = 0; col <= listview.Columns.Count - 1; col++)
                        {
                            // Header名称
                            string name = listview.Columns[col].Text;

                            // Headers with empty text produce no entry, and on Load a missing
                            // entry leaves the header as it is.
                            if (!string.IsNullOrEmpty(name))
                            {
                                // リソース情報を取得
                                ResourceEntity entity = new ResourceEntity()
                                {
                                    Window = control.FindForm().Name,
                                    Control = control.Name,
                                    Column = String.Format("H{0}", col),
                                    Text = name
                                };

                                // ResourceCollectionに追加
                                this.Resource.Add(entity);
                            }
                        }

                        // ListViewItem
                        for (int row = 0; row <= listview.Items.Count - 1; row++)
                        {
                            // Each non-empty cell is saved under the same col/row key scheme that
                            // Load reads. For example, item 0, subitem 1 is saved as Column "1",
                            // Row "0".
                            for (int col = 0; col <= listview.Items[row].SubItems.Count - 1; col++)
                            {
                                // Header名称
                                string name = listview.Items[row].SubItems[col].Text;

                                // Empty cells produce no entry.
                                if (!string.IsNullOrEmpty(name))
                                {
                                    // リソース情報を取得
                                    ResourceEntity entity = new ResourceEntity();
                                    entity.Window = control.FindForm().Name;
                                    entity.Control = control.Name;
                                    entity.Column = String.Format("{0}", col);
                                    entity.Row = String.Format("{0}", row);
                                    entity.Text = name;

                                    // ResourceCollectionに追加
                                    this.Resource.Add(entity);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Only this generic branch is guarded. A failure here, for example a
                        // control not sited on a form, is traced and the loop moves on to the next
                        // mapping. A failure in any other branch stops Save and leaves Resource
                        // only partly rebuilt.
                        try
                        {
                            // リソース情報を取得
                            ResourceEntity resource = new ResourceEntity()
                            {
                                Window = control.FindForm().Name,
                                Control = control.Name,
                                Text = control.Text
                            };

                            // ResourceCollectionに追加
                            this.Resource.Add(resource);
                        }
                        catch (Exception e)
                        {
                            // The exception is written to the configured trace listeners and not
                            // rethrown.
                            System.Diagnostics.Trace.TraceError(e.ToString());
                        }
                    }
                }
            }
        }
        #endregion
        
        #region メニュー情報設定

        /// <summary>
        /// メニューからリソース情報を取得
        /// </summary>
        /// <param name="collection"></param>
        private void GetMenuEntity(System.Windows.Forms.Control window, ToolStripItemCollection collection)
        {
            // コンポーネント走査
            foreach (ToolStripItem item in collection)
            {
                // 設定が必要であれば設定する
                if (item is ToolStripMenuItem)
                {
                    // ToolStripMenuItem設定
                    ToolStripMenuItem menu = (ToolStripMenuItem)item;

                    // Enabled and Visible are always recorded for a menu item, so Load always has
                    // values to restore them.
                    ResourceEntity entity = new ResourceEntity();
                    entity.Window = window.Name;
                    entity.Control = menu.Name;
                    // An empty menu text leaves the entry's Text at its default. SetMenuEntity
                    // assigns entity.Text to the menu unconditionally whenever an entry is found.
                    if (!string.IsNullOrEmpty(menu.Text))
                        entity.Text = menu.Text;
                    entity.Enabled = menu.Enabled;
                    entity.Visible = menu.Visible;

                    // ResourceCollectionに追加
                    this.Resource.Add(entity);

                    // サブメニューの存在チェック
                    if (menu.DropDownItems.Count > 0)
                    {
                        // サブリソース情報を取得
                        GetMenuEntity(window, menu.DropDownItems);
                    }
                }
            }
        }

        /// <summary>
        /// リソース情報をメニューに設定
        /// </summary>
        /// <param name="collection"></param>
        private void SetMenuEntity(System.Windows.Forms.Control window, ToolStripItemCollection collection)
        {
            // コンポーネント走査
            foreach (ToolStripItem item in collection)
            {
                // 設定が必要であれば設定する
                if (item is ToolStripComboBox)
                {
                    // ToolStripComboBox設定
                    ToolStripComboBox combo = (ToolStripComboBox)item;

                    // メニューリソース情報を取得
                    ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(window.Name, combo.Name));

                    // ToolStripComboBox設定
                    if (entity != null && entity.Items != null)
                    {
                        // The form's BindingContext is assigned before DataSource, so the hosted
                        // ComboBox binds through the same context as the form's controls.
                        combo.ComboBox.BindingContext = window.BindingContext;
                        combo.ComboBox.DataSource = entity.Items;
                        combo.ComboBox.ValueMember = "Value";
                        combo.ComboBox.DisplayMember = "Content";
                        // Enabled有無
                        if (entity.Enabled != null)
                            combo.ComboBox.Enabled = entity.Enabled.Value;
                        // Visible有無
                        if (entity.Visible != null)
                            combo.ComboBox.Visible = entity.Visible.Value;
                    }
                }
                else if (item is ToolStripTextBox)
                {
                    // ToolStripTextBox設定
                    ToolStripTextBox text = (ToolStripTextBox)item;

                    // ToolStripTextBoxリソース情報を取得
                    ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(window.Name, text.Name));

                    // ToolStripTextBox設定
                    if (entity != null)
                    {
                        // Enabled有無
                        if (entity.Enabled != null)
                            text.Enabled = entity.Enabled.Value;
                        // Visible有無
                        if (entity.Visible != null)
                            text.Visible = entity.Visible.Value;
                        // MaxLength有無
                        if (entity.MaxLength != null)
                            text.MaxLength = entity.MaxLength.Value;
                    }
                }
                else if (item is ToolStripSeparator)
                {
                    // ToolStripSeparator設定
                    ToolStripSeparator sep = (ToolStripSeparator)item;

                    // ToolStripSeparatorリソース情報を取得
                    ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(window.Name, sep.Name));

                    // ToolStripSeparator設定
                    if (entity != null)
                    {
                        // Enabled有無
                        if (entity.Enabled != null)
                            sep.Enabled = entity.Enabled.Value;
                        // Visible有無
                        if (entity.Visible != null)
                            sep.Visible = entity.Visible.Value;
                    }
                }
                else if (item is ToolStripMenuItem)
                {
                    // ToolStripMenuItem設定
                    ToolStripMenuItem menu = (ToolStripMenuItem)item;

                    // ToolStripMenuItemリソース情報を取得
                    ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(window.Name, menu.Name));

                    // ToolStripMenuItem設定
                    if (entity != null)
                    {
                        // 表示文字列設定
                        menu.Text = entity.Text;
                        // Enabled有無
                        if (entity.Enabled != null)
                            menu.Enabled = entity.Enabled.Value;
                        // Visible有無
                        if (entity.Visible != null)
                            menu.Visible = entity.Visible.Value;
                    }

                    // サブメニューの存在チェック
                    if (menu.DropDownItems.Count > 0)
                    {
                        // サブリソースを設定
                        SetMenuEntity(window, menu.DropDownItems);
                    }
                }
            }
        }
        #endregion
        
        #region ツール情報設定

        /// <summary>
        /// ツールメニューからリソース情報を取得
        /// </summary>
        /// <param name="collection"></param>
        private void GetToolEntity(System.Windows.Forms.Control window, ToolStripItemCollection collection)
        {
            // コンポーネント走査
            foreach (ToolStripItem item in collection)
            {
                // 空白やNullでなければ取得
                if (item != null)
                {
                    // 設定が必要であれば設定する
                    ToolStripItem menu = (ToolStripItem)item;

                    // Every non-null item is recorded whatever its type, including separators and
                    // combo boxes, all under the form's name.
                    ResourceEntity entity = new ResourceEntity();
                    entity.Window = window.Name;
                    entity.Control = menu.Name;
                    if (!string.IsNullOrEmpty(menu.Text))
                        entity.Text = menu.Text;
                    // Like Text, the tooltip is stored only when non-empty, so SetToolEntity
                    // leaves an item's current tooltip untouched when none was saved.
                    if (!string.IsNullOrEmpty(menu.ToolTipText))
                        entity.ToolTipText = menu.ToolTipText;
                    entity.Enabled = menu.Enabled;
                    entity.Visible = menu.Visible;

                    // ResourceCollectionに追加
                    this.Resource.Add(entity);
                }
            }
        }

        /// <summary>
        /// リソース情報をツールメニューに設定
        /// </summary>
        /// <param name="collection"></param>
        private void SetToolEntity(System.Windows.Forms.Control window, ToolStripItemCollection collection)
        {
            // コンポーネント走査
            foreach (ToolStripItem item in collection)
            {
                // 設定が必要であれば設定する
                if (item is ToolStripComboBox)
                {
                    // ToolStripComboBox設定
                    ToolStripComboBox combo = (ToolStripComboBox)item;

                    // メニューリソース情報を取得
                    ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(window.Name, combo.Name));

                    // ToolStripComboBox設定
                    if (entity != null && entity.Items != null)
                    {
                        // Same binding steps as the menu version, including taking the form's
                        // BindingContext first.
                        combo.ComboBox.BindingContext = window.BindingContext;
                        combo.ComboBox.DataSource = entity.Items;
                        combo.ComboBox.ValueMember = "Value";
                        combo.ComboBox.DisplayMember = "Content";
                        // Enabled有無
                        if (entity.Enabled != null)
                            combo.ComboBox.Enabled = entity.Enabled.Value;
                        // Visible有無
                        if (entity.Visible != null)
                            combo.ComboBox.Visible = entity.Visible.Value;
                    }
                }
                else if (item is ToolStripSplitButton)
                {
                    // ToolStripSplitButton設定
                    ToolStripSplitButton splitbutton = (ToolStripSplitButton)item;

                    // ToolStripSplitButtonリソース情報を取得
                    ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(window.Name, splitbutton.Name));

                    // ToolStripSplitButton設定
                    if (entity != null)
                    {
                        // 表示文字列設定
                        if (entity.Text != null)
                            splitbutton.Text = entity.Text;

                        // With AutoToolTip on, the text is replaced by the tooltip, overriding the
                        // Text just applied. For example, Text "Save" and ToolTipText "Save file"
                        // end as "Save file". This split button's drop-down items are processed
                        // only when the split button has an entry of its own.
                        if (entity.ToolTipText != null)
                        {
                            // ツールチップ表示文字列設定
                            splitbutton.ToolTipText = entity.ToolTipText;
                            // 表示文字列がツールチップと同じ設定
                            if (splitbutton.AutoToolTip)
                                splitbutton.Text = splitbutton.ToolTipText;
                        }

                        // Enabled有無
                        if (entity.Enabled != null)
                            splitbutton.Enabled = entity.Enabled.Value;
                        // Visible有無
                        if (entity.Visible != null)
                            splitbutton.Visible = entity.Visible.Value;

                        // サブメニューの存在チェック
                        if (splitbutton.DropDownItems.Count != 0)
                        {
                            // サブリソースを設定
                            SetToolEntity(window, splitbutton.DropDownItems);
                        }
                    }
                }
                else if (item is ToolStripSeparator)
                {
                    // ToolStripSeparator設定
                    ToolStripSeparator sep = (ToolStripSeparator)item;

                    // ToolStripSeparatorリソース情報を取得
                    ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(window.Name, sep.Name));

                    // ToolStripSeparator設定
                    if (entity != null)
                    {
                        // Enabled有無
                        if (entity.Enabled != null)
                            sep.Enabled = entity.Enabled.Value;
                        // Visible有無
                        if (entity.Visible != null)
                            sep.Visible = entity.Visible.Value;
                    }
                }
                else if (item != null)
                {
                    // ToolStripItem自動検知
                    ToolStripItem menu = (ToolStripItem)item;
                    // This branch catches every remaining item type, including ToolStripTextBox,
                    // so an entry's MaxLength is not applied to tool strip text boxes. Drop-down
                    // items of anything other than a split button are not visited.
                    ResourceEntity entity = Resource.GetResourceEntity(new ResourceEntity(window.Name, menu.Name));

                    // ToolStripItem設定
                    if (entity != null)
                    {
                        // 表示文字列設定
                        if (entity.Text != null)
                            menu.Text = entity.Text;

                        // ツールチップ設定
                        if (entity.ToolTipText != null)
                        {
                            // ツールチップ表示文字列設定
                            menu.ToolTipText = entity.ToolTipText;
                            // 表示文字列がツールチップと同じ設定
                            if (menu.AutoToolTip)
                                menu.Text = menu.ToolTipText;
                        }

                        // Enabled有無
                        if (entity.Enabled != null)
                            menu.Enabled = entity.Enabled.Value;
                        // Visible有無
                        if (entity.Visible != null)
                            menu.Visible = entity.Visible.Value;
                    }
                }
            }
        }
        #endregion
    }
}
