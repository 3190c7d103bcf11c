namespace Midarel.SFC
{
    partial class ModelEditorMainWindow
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
            this.FileSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ModelSplitContainer = new System.Windows.Forms.SplitContainer();
            this.ModelTreeView = new System.Windows.Forms.TreeView();
            this.ModelPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.TopMenuStrip.SuspendLayout();
            this.ModelSplitContainer.Panel1.SuspendLayout();
            this.ModelSplitContainer.Panel2.SuspendLayout();
            this.ModelSplitContainer.SuspendLayout();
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
            this.FileSaveToolStripMenuItem,
            this.ToolStripSeparator1,
            this.FileExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(36, 20);
            this.FileToolStripMenuItem.Text = "&File";
            // 
            // FileSaveToolStripMenuItem
            // 
            this.FileSaveToolStripMenuItem.Image = Midarel.SFC.Properties.Resources.Save16;
            this.FileSaveToolStripMenuItem.Name = "FileSaveToolStripMenuItem";
            this.FileSaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.FileSaveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.FileSaveToolStripMenuItem.Text = "保存";
            this.FileSaveToolStripMenuItem.Click += new System.EventHandler(this.FileSaveToolStripMenuItem_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // FileExitToolStripMenuItem
            // 
            this.FileExitToolStripMenuItem.Image = Midarel.SFC.Properties.Resources._Exit;
            this.FileExitToolStripMenuItem.Name = "FileExitToolStripMenuItem";
            this.FileExitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.FileExitToolStripMenuItem.Text = "終了";
            this.FileExitToolStripMenuItem.Click += new System.EventHandler(this.FileExitToolStripMenuItem_Click);
            // 
            // ModelSplitContainer
            // 
            this.ModelSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModelSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.ModelSplitContainer.Name = "ModelSplitContainer";
            // 
            // ModelSplitContainer.Panel1
            // 
            this.ModelSplitContainer.Panel1.Controls.Add(this.ModelTreeView);
            // 
            // ModelSplitContainer.Panel2
            // 
            this.ModelSplitContainer.Panel2.Controls.Add(this.ModelPropertyGrid);
            this.ModelSplitContainer.Size = new System.Drawing.Size(640, 396);
            this.ModelSplitContainer.SplitterDistance = 260;
            this.ModelSplitContainer.TabIndex = 1;
            // 
            // ModelTreeView
            // 
            this.ModelTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModelTreeView.HideSelection = false;
            this.ModelTreeView.Location = new System.Drawing.Point(0, 0);
            this.ModelTreeView.Name = "ModelTreeView";
            this.ModelTreeView.Size = new System.Drawing.Size(260, 396);
            this.ModelTreeView.TabIndex = 0;
            this.ModelTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ModelTreeView_AfterSelect);
            // 
            // ModelPropertyGrid
            // 
            this.ModelPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModelPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.ModelPropertyGrid.Name = "ModelPropertyGrid";
            this.ModelPropertyGrid.Size = new System.Drawing.Size(376, 396);
            this.ModelPropertyGrid.TabIndex = 0;
            this.ModelPropertyGrid.ToolbarVisible = false;
            this.ModelPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ModelPropertyGrid_PropertyValueChanged);
            // 
            // ModelEditorMainWindow
            // 
            this.ClientSize = new System.Drawing.Size(640, 442);
            this.Controls.Add(this.ModelSplitContainer);
            this.Controls.Add(this.TopMenuStrip);
            this.MainMenuStrip = this.TopMenuStrip;
            this.MinimumSize = new System.Drawing.Size(480, 360);
            this.Name = "ModelEditorMainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Model Editor";
            this.Controls.SetChildIndex(this.TopMenuStrip, 0);
            this.Controls.SetChildIndex(this.ModelSplitContainer, 0);
            this.TopMenuStrip.ResumeLayout(false);
            this.TopMenuStrip.PerformLayout();
            this.ModelSplitContainer.Panel1.ResumeLayout(false);
            this.ModelSplitContainer.Panel2.ResumeLayout(false);
            this.ModelSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.MenuStrip TopMenuStrip;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem FileSaveToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem FileExitToolStripMenuItem;
        internal System.Windows.Forms.SplitContainer ModelSplitContainer;
        internal System.Windows.Forms.TreeView ModelTreeView;
        internal System.Windows.Forms.PropertyGrid ModelPropertyGrid;
    }
}
