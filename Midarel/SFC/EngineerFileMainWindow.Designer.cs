namespace Midarel.SFC
{
    partial class EngineerFileMainWindow
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileSaveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileTextBox = new System.Windows.Forms.TextBox();
            this.TopMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopMenuStrip
            // 
            this.TopMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem});
            this.TopMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.TopMenuStrip.Name = "TopMenuStrip";
            this.TopMenuStrip.Size = new System.Drawing.Size(640, 24);
            this.TopMenuStrip.TabIndex = 0;
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileOpenToolStripMenuItem,
            this.FileSaveToolStripMenuItem,
            this.FileSaveAsToolStripMenuItem,
            this.ToolStripSeparator1,
            this.FileExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(36, 20);
            this.FileToolStripMenuItem.Text = "&File";
            // 
            // FileOpenToolStripMenuItem
            // 
            this.FileOpenToolStripMenuItem.Image = Midarel.SFC.Properties.Resources.Open16;
            this.FileOpenToolStripMenuItem.Name = "FileOpenToolStripMenuItem";
            this.FileOpenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.FileOpenToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.FileOpenToolStripMenuItem.Text = "開く";
            this.FileOpenToolStripMenuItem.Click += new System.EventHandler(this.FileOpenToolStripMenuItem_Click);
            // 
            // FileSaveToolStripMenuItem
            // 
            this.FileSaveToolStripMenuItem.Image = Midarel.SFC.Properties.Resources.Save16;
            this.FileSaveToolStripMenuItem.Name = "FileSaveToolStripMenuItem";
            this.FileSaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.FileSaveToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.FileSaveToolStripMenuItem.Text = "保存";
            this.FileSaveToolStripMenuItem.Click += new System.EventHandler(this.FileSaveToolStripMenuItem_Click);
            // 
            // FileSaveAsToolStripMenuItem
            // 
            this.FileSaveAsToolStripMenuItem.Name = "FileSaveAsToolStripMenuItem";
            this.FileSaveAsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.FileSaveAsToolStripMenuItem.Text = "名前を付けて保存";
            this.FileSaveAsToolStripMenuItem.Click += new System.EventHandler(this.FileSaveAsToolStripMenuItem_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // FileExitToolStripMenuItem
            // 
            this.FileExitToolStripMenuItem.Image = Midarel.SFC.Properties.Resources._Exit;
            this.FileExitToolStripMenuItem.Name = "FileExitToolStripMenuItem";
            this.FileExitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.FileExitToolStripMenuItem.Text = "終了";
            this.FileExitToolStripMenuItem.Click += new System.EventHandler(this.FileExitToolStripMenuItem_Click);
            // 
            // FileTextBox
            // 
            this.FileTextBox.AcceptsTab = true;
            this.FileTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileTextBox.Font = new System.Drawing.Font("Courier New", 9F);
            this.FileTextBox.Location = new System.Drawing.Point(0, 24);
            this.FileTextBox.MaxLength = 0;
            this.FileTextBox.Multiline = true;
            this.FileTextBox.Name = "FileTextBox";
            this.FileTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.FileTextBox.Size = new System.Drawing.Size(640, 396);
            this.FileTextBox.TabIndex = 1;
            this.FileTextBox.WordWrap = false;
            this.FileTextBox.TextChanged += new System.EventHandler(this.FileTextBox_TextChanged);
            // 
            // EngineerFileMainWindow
            // 
            this.ClientSize = new System.Drawing.Size(640, 442);
            this.Controls.Add(this.FileTextBox);
            this.Controls.Add(this.TopMenuStrip);
            this.MainMenuStrip = this.TopMenuStrip;
            this.MinimumSize = new System.Drawing.Size(480, 360);
            this.Name = "EngineerFileMainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Engineer File";
            this.Controls.SetChildIndex(this.TopMenuStrip, 0);
            this.Controls.SetChildIndex(this.FileTextBox, 0);
            this.TopMenuStrip.ResumeLayout(false);
            this.TopMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.MenuStrip TopMenuStrip;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem FileOpenToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem FileSaveToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem FileSaveAsToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem FileExitToolStripMenuItem;
        internal System.Windows.Forms.TextBox FileTextBox;
    }
}
