/*
 * Lists the project's file history for the main window, with the newest entry on top. Entries are
 * filtered to the current country and, outside secret mode, to models that can be opened normally.
 * Selection, double-click and Remove read each row's HistoryEntity back from the row's Tag.
 * Double-click reports the file path, and the Delete key only raises a request, leaving the
 * deletion to the handler. Remove and RemoveAll change the project's HistoryCollection and then
 * rebuild the rows through SetValue. GetHistoryMenuItems builds recent-file menu items from the
 * rows currently shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Midarel.SFC.Entity;
using Midarel.SFC.Manager;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// メイン画面の履歴一覧（プロジェクトの HistoryCollection）を、新しいものから順に表示するグリッド ビューです。
    /// </summary>
    /// <remarks>
    /// 表示するのは、今の仕向地の設定ファイルで、今のモードで開ける機種のもの（機密専用や機種のない履歴は機密モードのときだけ）です。
    /// 行のダブルクリックでそのファイルのパスを、Delete キーで削除の要求を知らせます。
    /// </remarks>
    public class HistoryGridView : AbstractGridView
    {
        #region Events

        /// <summary>
        /// 行がダブルクリックされたときに発生します。データ（GetData&lt;string&gt;()）はその行のファイルのパスです。
        /// </summary>
        public event EventHandler<GridDataEventArgs> CellDoubleClick;

        /// <summary>
        /// グリッドで Delete キーが押されたときに発生します（選択している履歴の削除の要求）。
        /// </summary>
        public event EventHandler DeleteKeyDown;

        #endregion

        #region Constructor

        /// <summary>
        /// 履歴一覧を初期化します。行単位で選択し、セルは編集しません。
        /// </summary>
        public HistoryGridView()
        {
            // Read-only, full-row, multi-row selection lets several entries be picked for Remove
            // without any cell entering edit mode.
            this.Grid.ReadOnly = true;
            this.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Grid.MultiSelect = true;
            this.Grid.RowHeadersVisible = false;

            this.Grid.CellDoubleClick += this.Grid_CellDoubleClick;
            this.Grid.KeyDown += this.Grid_KeyDown;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 選択している行があるかを取得します。
        /// </summary>
        public bool HasSelectedRow
        {
            get { return this.SelectedEntities.Any(); }
        }

        /// <summary>
        /// 選択している行の履歴を取得します。
        /// </summary>
        private IEnumerable<HistoryEntity> SelectedEntities
        {
            // OfType drops rows whose Tag is null or not a HistoryEntity, so HasSelectedRow and
            // Remove see only history rows.
            get { return this.Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Tag).OfType<HistoryEntity>(); }
        }

        /// <summary>
        /// 表示している行の履歴を、表示の順に取得します。
        /// </summary>
        private IEnumerable<HistoryEntity> ShownEntities
        {
            // Items is null before the first SetValue; this then yields nothing, and
            // GetHistoryMenuItems returns an empty array.
            get { return this.Items == null ? Enumerable.Empty<HistoryEntity>() : this.Items.Cast<HistoryEntity>(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 使うパラメータ（履歴を持つプロジェクト）とメッセージ管理を受け取り、列を作ります。
        /// </summary>
        /// <param name="parameter">共通パラメータ。</param>
        /// <param name="messageManager">メッセージ管理。</param>
        public void Initialize(Parameter parameter, MessageManager messageManager)
        {
            // No Settings object is passed; this grid works only from the Parameter's project.
            this.Initialize(messageManager, parameter, null);
        }

        /// <summary>
        /// プロジェクトの履歴から、表示する履歴を新しいものから順に読み直して行にします。
        /// </summary>
        public override void SetValue()
        {
            // One manager is created per refresh and shared by every filter call in it.
            var manager = new SystemModelDefaultManager();
            var secret = this.Parameter.SecretMode;

            // The collection keeps the newest entry last (AddFileHistory re-adds it at the end).
            var shown = this.Parameter.ProjectEntity.HistoryCollection
                .Where(h => h.Country == Country.Current)
                .Where(h => secret || IsOpenableInNormalMode(manager, h))
                .Reverse()
                .ToList();
            // Clearing the selection after rebuilding leaves no row selected, so HasSelectedRow is
            // false until the user picks a row.
            this.SetItems(shown);
            this.Grid.ClearSelection();
        }

        /// <summary>
        /// 表示している履歴の先頭（新しいもの）から、最近使ったファイルのメニュー項目を作ります。
        /// </summary>
        /// <param name="limit">作る項目の最大数。</param>
        /// <returns>文字列が "&amp;番号 パス"、Tag がその履歴のメニュー項目。</returns>
        public ToolStripMenuItem[] GetHistoryMenuItems(int limit)
        {
            // Example: with limit 4 and six shown entries, the items read "&1 path" through "&4
            // path" for the four newest entries, and the ampersand makes each digit the menu
            // access key. Fewer shown entries give fewer items.
            return this.ShownEntities
                .Take(limit)
                .Select((h, i) => new ToolStripMenuItem(string.Format("&{0} {1}", i + 1, h.FilePath)) { Tag = h })
                .ToArray();
        }

        /// <summary>
        /// 選択している行の履歴をプロジェクトの履歴から削除し、一覧を読み直します。
        /// </summary>
        public override void Remove()
        {
            var history = this.Parameter.ProjectEntity.HistoryCollection;
            // The selection is copied first, so every selected entry is gathered before the
            // collection changes; SetValue then rebuilds the rows.
            foreach (var entity in this.SelectedEntities.ToList())
            {
                history.Remove(entity);
            }

            this.SetValue();
        }

        /// <summary>
        /// プロジェクトの履歴をすべて削除し、一覧を読み直します。
        /// </summary>
        public void RemoveAll()
        {
            this.Parameter.ProjectEntity.HistoryCollection.Clear();
            this.SetValue();
        }

        /// <summary>
        /// ファイル名、更新日時、フォルダの列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "FileName", DataPropertyName = "FileName", HeaderText = "ファイル名", Width = 180 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Updated", DataPropertyName = "Updated", HeaderText = "更新日時", Width = 130 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "FileDirectory", DataPropertyName = "FileDirectory", HeaderText = "フォルダ", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            // The format shows year, month, day, hour and minute in 24-hour time, without seconds.
            this.Grid.Columns["Updated"].DefaultCellStyle.Format = "yyyy/MM/dd HH:mm";
        }

        /// <summary>
        /// 通常モードで開ける履歴か（機種があり、機密専用でない）を判定します。
        /// </summary>
        /// <param name="manager">機種の既定値の管理。</param>
        /// <param name="history">履歴。</param>
        /// <returns>開ける場合は true。</returns>
        private static bool IsOpenableInNormalMode(SystemModelDefaultManager manager, HistoryEntity history)
        {
            // A model the manager does not find gives null, so that entry is hidden outside secret
            // mode, as are secret-only models.
            var def = manager.GetSystemModelDefault(history.SystemType, history.SystemModelNo, false);
            return def != null && !def.SecretOnly;
        }

        /// <summary>
        /// 行のダブルクリックを、その行のファイルのパスで知らせます。
        /// </summary>
        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header give row -1 and are ignored, as are rows without a
            // HistoryEntity in Tag.
            if (e.RowIndex < 0 || !(((DataGridView)this.Grid).Rows[e.RowIndex].Tag is HistoryEntity history))
            {
                return;
            }

            this.CellDoubleClick?.Invoke(this, new GridDataEventArgs(history.FilePath));
        }

        /// <summary>
        /// Delete キーを削除の要求として知らせます。
        /// </summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            // Marking the key as handled stops the grid from also acting on Delete itself; the
            // removal is left to DeleteKeyDown subscribers.
            e.Handled = true;
            this.DeleteKeyDown?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
