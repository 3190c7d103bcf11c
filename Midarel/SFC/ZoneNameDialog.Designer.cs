namespace Midarel.SFC
{
  using global::Midarel.SFC.Properties;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  public partial class ZoneNameDialog
  {
    private IContainer components;
    internal ToolStripContainer ToolStripContainer1;
    internal MenuStrip TreeMenuStrip;
    internal ToolStripMenuItem FileToolStripMenuItem;
    internal ToolStripMenuItem FileExitToolStripMenuItem;
    internal TreeView ZoneNameTreeView;
    internal ToolStripMenuItem FileSaveToolStripMenuItem;
    internal ToolStripSeparator ToolStripMenuItem1;

    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing && this.components != null)
        {
          this.components.Dispose();
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
      this.ToolStripContainer1 = new ToolStripContainer();
      this.ZoneNameTreeView = new TreeView();
      this.TreeMenuStrip = new MenuStrip();
      this.FileToolStripMenuItem = new ToolStripMenuItem();
      this.FileSaveToolStripMenuItem = new ToolStripMenuItem();
      this.ToolStripMenuItem1 = new ToolStripSeparator();
      this.FileExitToolStripMenuItem = new ToolStripMenuItem();
      this.ToolStripContainer1.ContentPanel.SuspendLayout();
      this.ToolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.ToolStripContainer1.SuspendLayout();
      this.TreeMenuStrip.SuspendLayout();
      this.SuspendLayout();
      //
      //ToolStripContainer1
      //
      this.ToolStripContainer1.BottomToolStripPanelVisible = false;
      //
      //ToolStripContainer1.ContentPanel
      //
      this.ToolStripContainer1.ContentPanel.Controls.Add(this.ZoneNameTreeView);
      this.ToolStripContainer1.ContentPanel.Padding = new System.Windows.Forms.Padding(4);
      this.ToolStripContainer1.ContentPanel.Size = new Size(292, 225);
      this.ToolStripContainer1.Dock = DockStyle.Fill;
      this.ToolStripContainer1.LeftToolStripPanelVisible = false;
      this.ToolStripContainer1.Location = new Point(0, 0);
      this.ToolStripContainer1.Name = "ToolStripContainer1";
      this.ToolStripContainer1.RightToolStripPanelVisible = false;
      this.ToolStripContainer1.Size = new Size(292, 251);
      this.ToolStripContainer1.TabIndex = 1;
      this.ToolStripContainer1.Text = "ToolStripContainer1";
      //
      //ToolStripContainer1.TopToolStripPanel
      //
      this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.TreeMenuStrip);
      //
      //ZoneNameTreeView
      //
      this.ZoneNameTreeView.Dock = DockStyle.Fill;
      this.ZoneNameTreeView.Font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point, System.Convert.ToByte(0));
      this.ZoneNameTreeView.ItemHeight = 18;
      this.ZoneNameTreeView.Location = new Point(4, 4);
      this.ZoneNameTreeView.Margin = new Padding(8);
      this.ZoneNameTreeView.Name = "ZoneNameTreeView";
      this.ZoneNameTreeView.Size = new Size(284, 217);
      this.ZoneNameTreeView.TabIndex = 0;
      //
      //TreeMenuStrip
      //
      this.TreeMenuStrip.Dock = DockStyle.None;
      this.TreeMenuStrip.Items.AddRange(new ToolStripItem[] { this.FileToolStripMenuItem });
      this.TreeMenuStrip.Location = new Point(0, 0);
      this.TreeMenuStrip.Name = "TreeMenuStrip";
      this.TreeMenuStrip.Size = new Size(292, 26);
      this.TreeMenuStrip.TabIndex = 0;
      this.TreeMenuStrip.Text = "MainMenuStrip";
      //
      //FileToolStripMenuItem
      //
      this.FileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.FileSaveToolStripMenuItem, this.ToolStripMenuItem1, this.FileExitToolStripMenuItem });
      this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
      this.FileToolStripMenuItem.Size = new Size(40, 22);
      this.FileToolStripMenuItem.Text = "File";
      //
      //FileSaveToolStripMenuItem
      //
      this.FileSaveToolStripMenuItem.Image = Resources.Save16;
      this.FileSaveToolStripMenuItem.Name = "FileSaveToolStripMenuItem";
      this.FileSaveToolStripMenuItem.Size = new Size(107, 22);
      this.FileSaveToolStripMenuItem.Text = "Save";
      this.FileSaveToolStripMenuItem.Click += new System.EventHandler(this.FileSaveToolStripMenuItem_Click);
      //
      //ToolStripMenuItem1
      //
      this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
      this.ToolStripMenuItem1.Size = new Size(104, 6);
      //
      //FileExitToolStripMenuItem
      //
      this.FileExitToolStripMenuItem.Image = Resources._Exit;
      this.FileExitToolStripMenuItem.Name = "FileExitToolStripMenuItem";
      this.FileExitToolStripMenuItem.Size = new Size(107, 22);
      this.FileExitToolStripMenuItem.Text = "Close";
      this.FileExitToolStripMenuItem.Click += new System.EventHandler(this.FileExitToolStripMenuItem_Click);
      this.AutoScaleDimensions = new SizeF(6.0f, 12.0f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(292, 273);
      this.Controls.Add(this.ToolStripContainer1);
      this.MainMenuStrip = this.TreeMenuStrip;
      this.Name = "ZoneNameDialog";
      this.Text = "Zone name";
      this.Controls.SetChildIndex(this.ToolStripContainer1, 0);
      this.ToolStripContainer1.ContentPanel.ResumeLayout(false);
      this.ToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.ToolStripContainer1.TopToolStripPanel.PerformLayout();
      this.ToolStripContainer1.ResumeLayout(false);
      this.ToolStripContainer1.PerformLayout();
      this.TreeMenuStrip.ResumeLayout(false);
      this.TreeMenuStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
