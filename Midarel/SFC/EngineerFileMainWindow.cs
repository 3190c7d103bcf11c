/*
 * Lets a user edit a settings file as raw text and save it only when the text still loads as a
 * settings file. The file is read with its encoding detected and shown in a text box. On save, the
 * text is written to a temporary copy that SettingManager must read back without error, and only
 * then is it written in the same encoding. The menu handlers run through TryAction and share
 * filePath, fileEncoding and isEdited: OpenFile sets all three, and SaveFile clears isEdited and
 * moves filePath. ConfirmSaveChanges reads that state before another file is opened and when the
 * window closes.
 */
namespace Midarel.SFC
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Midarel.SFC.Manager;

    /// <summary>
    /// 設定ファイルをそのまま（XML・JSON の文字列で）編集する、技術者向けのウィンドウです。
    /// </summary>
    /// <remarks>
    /// 保存の前に、編集した文字列を設定ファイルとして読み込めるかを確かめ、読み込めなければその行を示して保存しません。
    /// ファイルの文字コードは開いたときのもの（BOM がなければ UTF-8）で保存します。
    /// </remarks>
    public partial class EngineerFileMainWindow : BaseWindow
    {

        #region <宣言Field>

        /// <summary>
        /// 開いているファイルのパスです。開いていなければ空です。
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// 開いているファイルの文字コードです。
        /// </summary>
        private Encoding fileEncoding = new UTF8Encoding(false);

        /// <summary>
        /// 保存していない変更があるかどうかです。
        /// </summary>
        private bool isEdited;

        /// <summary>
        /// ウィンドウのもとの表題です（ファイル名を後ろに付けて表示します）。
        /// </summary>
        private string baseText;

        #endregion

        #region <基本Constructor>

        /// <summary>
        /// Midarel.SFC.EngineerFileMainWindow の新しいインスタンスを作成します。
        /// </summary>
        public EngineerFileMainWindow()
            : base()
        {
            // Hooked in code so that every way of closing, including the Exit menu item, goes
            // through ConfirmSaveChanges.
            this.FormClosing += this.EngineerFileMainWindow_FormClosing;
            this.InitializeComponent();
            // Captured after InitializeComponent so it holds the designer title. OpenFile and
            // SaveFile always build the title from this value rather than the current one, so file
            // names never pile up, e.g. "Title - a.xml" and never "Title - a.xml - b.xml".
            this.baseText = this.Text;
        }

        #endregion

        #region <イベントMethod>

        /// <summary>
        /// [開く]が呼び出されたときに発生します。
        /// </summary>
        private void FileOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                // Cancel at the prompt stops before the dialog. Choosing Yes can throw from
                // SaveFile when the text does not validate, and then the current file stays open.
                if (!this.ConfirmSaveChanges())
                {
                    return;
                }
                using (var dialog = new OpenFileDialog())
                {
                    // Every settings-file extension the model library knows is joined with ';'
                    // into the single placeholder of the filter message.
                    dialog.Filter = string.Format(this.GetMessage(MessageID.ChangeSelectFileFilter), string.Join(";", new SystemModelDefaultManager().GetAllFileExtensions(true)));
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    this.OpenFile(dialog.FileName);
                }
            });
        }

        /// <summary>
        /// [保存]が呼び出されたときに発生します。
        /// </summary>
        private void FileSaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                // With no file opened there is no target path, so Save falls back to the Save As
                // dialog.
                if (string.IsNullOrEmpty(this.filePath))
                {
                    this.SaveAs();
                    return;
                }
                this.SaveFile(this.filePath);
            });
        }

        /// <summary>
        /// [名前を付けて保存]が呼び出されたときに発生します。
        /// </summary>
        private void FileSaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TryAction(this.SaveAs);
        }

        /// <summary>
        /// [終了]が呼び出されたときに発生します。
        /// </summary>
        private void FileExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 文字列が編集されたときに発生します。
        /// </summary>
        private void FileTextBox_TextChanged(object sender, EventArgs e)
        {
            // This also fires when OpenFile assigns the text, which is why OpenFile clears the
            // flag afterwards.
            this.isEdited = true;
        }

        /// <summary>
        /// フォームが閉じられる直前に発生します。保存していない変更があれば、保存するかを尋ねます。
        /// </summary>
        private void EngineerFileMainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Cancel returns false and keeps the window open. If Yes is chosen and the save
                // throws, the catch blocks below keep it open too.
                e.Cancel = !this.ConfirmSaveChanges();
            }
            catch (ApplicationException ex)
            {
                // The text does not read as a settings file: the window stays open to mend it.
                e.Cancel = true;
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                this.ShowException(ex);
            }
        }

        #endregion

        #region Overrideメソッド

        /// <summary>
        /// フォームが表示されます。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.BasicStatusBar1.Visible = true;
            // Saving takes its path and extension from an opened file, so both save items stay off
            // until OpenFile turns them on.
            this.FileSaveToolStripMenuItem.Enabled = false;
            this.FileSaveAsToolStripMenuItem.Enabled = false;
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// 設定ファイルを開いて、その文字列を表示します。
        /// </summary>
        /// <param name="path">設定ファイルのパス</param>
        private void OpenFile(string path)
        {
            // The reader starts from BOM-less UTF-8 and lets a byte order mark override it.
            // CurrentEncoding is read after ReadToEnd, once detection has run, and SaveFile and
            // ValidateText reuse it so the file keeps its encoding and BOM.
            using (var reader = new StreamReader(path, new UTF8Encoding(false), true))
            {
                var text = reader.ReadToEnd();
                this.fileEncoding = reader.CurrentEncoding;
                this.FileTextBox.Text = text;
            }
            this.filePath = path;
            // Cleared after the text box assignment, which raised TextChanged and set the flag.
            this.isEdited = false;
            this.Text = this.baseText + " - " + Path.GetFileName(path);
            this.FileSaveToolStripMenuItem.Enabled = true;
            this.FileSaveAsToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// 保存先を尋ねて保存します。
        /// </summary>
        private void SaveAs()
        {
            using (var dialog = new SaveFileDialog())
            {
                // The opened file's extension drives the filter and default, e.g. settings.xml
                // gives ".xml", the pattern "*.xml" and DefaultExt "xml".
                var extension = Path.GetExtension(this.filePath);
                dialog.Filter = string.Format(this.GetMessage(MessageID.ChangeSelectFileFilter), "*" + extension);
                dialog.DefaultExt = extension.TrimStart('.');
                dialog.FileName = Path.GetFileName(this.filePath);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                this.SaveFile(dialog.FileName);
            }
        }

        /// <summary>
        /// 編集した文字列が設定ファイルとして読み込めることを確かめてから、ファイルに保存します。
        /// </summary>
        /// <param name="path">保存先のパス</param>
        /// <exception cref="ApplicationException">設定ファイルとして読み込めない場合</exception>
        private void SaveFile(string path)
        {
            var text = this.FileTextBox.Text;
            // The extension of the target path is checked, not the one that was opened. On failure
            // this throws before anything is written, so the existing file, filePath and isEdited
            // stay unchanged.
            this.ValidateText(text, Path.GetExtension(path));

            File.WriteAllText(path, text, this.fileEncoding);
            this.filePath = path;
            this.isEdited = false;
            this.Text = this.baseText + " - " + Path.GetFileName(path);
        }

        /// <summary>
        /// 文字列が設定ファイルとして読み込めるかを、一時ファイルに書いて確かめます。
        /// </summary>
        /// <param name="text">設定ファイルの文字列</param>
        /// <param name="extension">設定ファイルの拡張子</param>
        /// <exception cref="ApplicationException">読み込めない場合。メッセージは読み込めない行です。</exception>
        private void ValidateText(string text, string extension)
        {
            // A fresh GUID name in the temp folder keeps each check apart from other files, and
            // the target's extension is carried over to the copy.
            var tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            try
            {
                // Written in the encoding the real save will use, so the bytes checked match the
                // bytes saved.
                File.WriteAllText(tempPath, text, this.fileEncoding);
                var reader = new SettingManager();
                // A null result means failure. The line number and line text from the failed read
                // become the exception message.
                if (reader.Read(tempPath) == null)
                {
                    throw new ApplicationException(this.GetMessage(MessageID.ReferenceErrorLine, reader.LastReadErrorLineNumber, reader.LastReadErrorLineText));
                }
            }
            finally
            {
                // Runs whether validation passed or threw, so no temporary copy is left behind.
                File.Delete(tempPath);
            }
        }

        /// <summary>
        /// 保存していない変更があれば保存するかを尋ね、[はい]なら保存します。
        /// </summary>
        /// <returns>続けてよい（変更がない、保存した、保存しないを選んだ）場合は true、取り消した場合は false</returns>
        private bool ConfirmSaveChanges()
        {
            // There is no prompt when nothing changed, or when no file has been opened and so
            // there is no path to save to.
            if (!this.isEdited || string.IsNullOrEmpty(this.filePath))
            {
                return true;
            }

            var answer = MessageBox.Show(this, this.GetMessage(MessageID.Question_CancelEdit, Path.GetFileName(this.filePath)),
                this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
            {
                // May throw ApplicationException when the text does not validate; the callers
                // catch it and stay where they are.
                this.SaveFile(this.filePath);
                return true;
            }
            // No means discard the changes and go on; Cancel gives false.
            return answer == DialogResult.No;
        }

        #endregion

    }
}
