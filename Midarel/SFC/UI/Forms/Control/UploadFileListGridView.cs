/*
 * Builds a read-only list of files to upload: first the rows for file-type upload orders, matched
 * by name pattern against the folder, then the files the user added. _files is the shared list.
 * UpdateValue rebuilds it from scratch, SetAdditionalFiles appends to it, and both end with
 * SetValue to rebind it. Row numbers come from the list length at each insert, so they run 1, 2, 3
 * in list order. IsAllExist is false as soon as any row has no file.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// アップロードするファイルの一覧（アップロードの順序のファイルと、利用者が追加したファイル）を表示するグリッド ビューです。
    /// 順序の名前はファイル名の正規表現で、フォルダーにそれに合うファイルがなければ、その行を「なし」で示します。
    /// </summary>
    public class UploadFileListGridView : AbstractGridView
    {
        #region Fields

        /// <summary>
        /// 追加したファイルの行の背景色
        /// </summary>
        private static readonly Color AdditionalFileColor = Color.Yellow;

        /// <summary>
        /// フォルダーにないファイルの行の文字色
        /// </summary>
        private static readonly Color MissingFileColor = Color.Red;

        /// <summary>
        /// 行が表すファイル（順序のファイル、続けて追加したファイル）
        /// </summary>
        private readonly List<UploadFileItem> _files = new List<UploadFileItem>();

        #endregion

        #region Properties

        /// <summary>
        /// 一覧のファイルがすべてあるかを取得します。
        /// </summary>
        public bool IsAllExist
        {
            // All returns true on an empty list, so an empty list counts as complete.
            get { return this._files.All(f => f.Exists); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 使うメッセージ管理を受け取り、列を作ります。一覧は表示するだけで、編集はしません。
        /// </summary>
        /// <param name="messageManager">メッセージ管理。</param>
        public void Initialize(MessageManager messageManager)
        {
            this.Initialize(messageManager, null, null);
            this.Grid.ReadOnly = true;
        }

        /// <summary>
        /// フォルダーのファイルを順序に合わせて一覧にし、追加したファイルを続けて表示します。
        /// 新しい書式の設定ファイルの順序（*NewSettingFileFormat）は、その書式の機種のときだけ一覧にします。
        /// </summary>
        /// <param name="systemDefault">機種の既定値。</param>
        /// <param name="folder">アップロードするファイルのフォルダー。</param>
        /// <param name="orders">アップロードの順序。</param>
        /// <param name="additionalFiles">追加したファイル。</param>
        public void UpdateValue(SystemModelDefault systemDefault, string folder, OrderEntity[] orders, IEnumerable<FileInfo> additionalFiles)
        {
            // Clearing first stops repeated calls from stacking rows, so the additional files must
            // be passed again on each call.
            this._files.Clear();
            // A missing folder gives an empty list, so every order row then shows as missing.
            // Sorting by name puts several matches for one order in alphabetical order.
            var folderFiles = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles().OrderBy(f => f.Name).ToList() : new List<FileInfo>();
            // Orders of other object types are not listed.
            foreach (var order in orders.Where(o => o.ObjectType == ObjectTypes.File))
            {
                // Orders for the new setting file format are skipped on models that do not allow
                // it. They add no rows and cannot make IsAllExist false.
                if (order.HasNewSettingFile() && !systemDefault.AllowNewSettingFileFormat)
                {
                    continue;
                }

                // A file that an earlier order already listed is not listed twice.
                var pattern = new Regex("^(?:" + order.Name + ")$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                // The whole name must match, because the pattern is wrapped in ^(?: and )$. For
                // example, a|b matches only "a" or "b", and case is ignored. The duplicate check
                // looks only at rows that have a file and compares full paths.
                var matches = folderFiles.Where(f => pattern.IsMatch(f.Name) && !this._files.Any(i => i.Exists && i.File.FullName == f.FullName)).ToList();
                // If earlier orders have already taken every matching file, the order still gets a
                // missing row. Example: with orders a.* and ab.* and only ab.txt in the folder,
                // the first order lists ab.txt and the second shows ab.* as missing.
                if (matches.Count == 0)
                {
                    // The order's pattern is shown as the file name with no file, so the row
                    // counts as missing and is drawn in red.
                    this._files.Add(new UploadFileItem(this._files.Count + 1, order.Name, null, false));
                }

                // No is computed as each item is added, so numbering continues without gaps after
                // the missing rows.
                matches.ForEach(f => this._files.Add(new UploadFileItem(this._files.Count + 1, f.Name, f, false)));
            }

            // Additional files always come after all order rows.
            this.AddFiles(additionalFiles);
            this.SetValue();
        }

        /// <summary>
        /// 追加したファイルを一覧の最後に加えて表示します。
        /// </summary>
        /// <param name="files">追加したファイル。</param>
        public void SetAdditionalFiles(IEnumerable<FileInfo> files)
        {
            // Appends without clearing, so the new files follow whatever is already listed,
            // including earlier additional files.
            this.AddFiles(files);
            this.SetValue();
        }

        /// <summary>
        /// 一覧を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            this.SetItems(this._files);
        }

        /// <summary>
        /// 順序の番号、ファイル名、有無、サイズ、更新日時の列を作ります。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "No", DataPropertyName = "No", HeaderText = "No", Width = 40 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "FileName", DataPropertyName = "FileName", HeaderText = "ファイル名", Width = 220 });
            this.Grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Exists", DataPropertyName = "Exists", HeaderText = "有無", Width = 50 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Length", DataPropertyName = "Length", HeaderText = "サイズ", Width = 90 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "LastWriteTime", DataPropertyName = "LastWriteTime", HeaderText = "更新日時", Width = 140 });
            this.Grid.Columns["Length"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// 追加したファイルの行は背景を、ないファイルの行は文字を色分けします。
        /// </summary>
        /// <param name="row">行。</param>
        /// <param name="item">行が表すファイル。</param>
        protected override void InitializeRow(UltraGridRow row, object item)
        {
            var file = (UploadFileItem)item;
            // Colors are applied to the grid row at the same index, so the item order and the row
            // order must agree.
            var style = ((DataGridView)this.Grid).Rows[row.Index].DefaultCellStyle;
            // Both colors are set on every call, with Color.Empty as the default, so a row's
            // previous colors are always overwritten.
            style.BackColor = file.IsAdditional ? AdditionalFileColor : Color.Empty;
            style.ForeColor = file.Exists ? Color.Empty : MissingFileColor;
        }

        /// <summary>
        /// ファイルを一覧の最後に加えます。
        /// </summary>
        /// <param name="files">加えるファイル。</param>
        private void AddFiles(IEnumerable<FileInfo> files)
        {
            foreach (var file in files)
            {
                // Refresh reads the file's state again, so Exists reflects the disk now. A file
                // that is gone gets a null file and shows as missing, still with the
                // additional-file background.
                file.Refresh();
                this._files.Add(new UploadFileItem(this._files.Count + 1, file.Name, file.Exists ? file : null, true));
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// 一覧の 1 行（アップロードする 1 つのファイル）です。
        /// </summary>
        private sealed class UploadFileItem
        {
            /// <summary>
            /// 行を初期化します。
            /// </summary>
            /// <param name="no">一覧の番号。</param>
            /// <param name="fileName">ファイル名（ないときは順序の名前）。</param>
            /// <param name="file">ファイル。ないときは null。</param>
            /// <param name="isAdditional">追加したファイルか。</param>
            public UploadFileItem(int no, string fileName, FileInfo file, bool isAdditional)
            {
                this.No = no;
                this.FileName = fileName;
                this.File = file;
                this.IsAdditional = isAdditional;
            }

            /// <summary>一覧の番号</summary>
            public int No { get; }

            /// <summary>ファイル名</summary>
            public string FileName { get; }

            /// <summary>ファイル（ないときは null）</summary>
            public FileInfo File { get; }

            /// <summary>追加したファイルか</summary>
            public bool IsAdditional { get; }

            /// <summary>ファイルがあるか</summary>
            public bool Exists
            {
                // Existence is fixed when the item is made: it is true whenever a FileInfo was
                // given, and the disk is not checked again.
                get { return this.File != null; }
            }

            /// <summary>ファイルのサイズ（バイト）。ないときは null。</summary>
            public long? Length
            {
                // For a missing file both this and LastWriteTime are null, so those cells stay
                // empty.
                get { return this.File?.Length; }
            }

            /// <summary>ファイルの更新日時。ないときは null。</summary>
            public System.DateTime? LastWriteTime
            {
                get { return this.File?.LastWriteTime; }
            }
        }

        #endregion
    }
}
