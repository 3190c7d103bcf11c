namespace Midarel.SFC
{
    partial class BACnetSettingDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.SettingPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.OKActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.CancelActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.SuspendLayout();
            // 
            // SettingPropertyGrid
            // 
            this.SettingPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SettingPropertyGrid.Location = new System.Drawing.Point(12, 12);
            this.SettingPropertyGrid.Size = new System.Drawing.Size(460, 400);
            this.SettingPropertyGrid.ToolbarVisible = false;
            this.SettingPropertyGrid.TabIndex = 1;
            this.SettingPropertyGrid.Name = "SettingPropertyGrid";
            // 
            // OKActionButton
            // 
            this.OKActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKActionButton.Location = new System.Drawing.Point(316, 422);
            this.OKActionButton.Size = new System.Drawing.Size(75, 23);
            this.OKActionButton.Text = "OK";
            this.OKActionButton.UseVisualStyleBackColor = true;
            this.OKActionButton.Click += new System.EventHandler(this.OKActionButton_Click);
            this.OKActionButton.TabIndex = 2;
            this.OKActionButton.Name = "OKActionButton";
            // 
            // CancelActionButton
            // 
            this.CancelActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelActionButton.Location = new System.Drawing.Point(397, 422);
            this.CancelActionButton.Size = new System.Drawing.Size(75, 23);
            this.CancelActionButton.Text = "キャンセル";
            this.CancelActionButton.UseVisualStyleBackColor = true;
            this.CancelActionButton.TabIndex = 3;
            this.CancelActionButton.Name = "CancelActionButton";
            // 
            // BACnetSettingDialog
            // 
            this.AcceptButton = this.OKActionButton;
            this.CancelButton = this.CancelActionButton;
            this.ClientSize = new System.Drawing.Size(484, 457);
            this.Controls.Add(this.CancelActionButton);
            this.Controls.Add(this.OKActionButton);
            this.Controls.Add(this.SettingPropertyGrid);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Text = "BACnet 設定";
            this.Name = "BACnetSettingDialog";
            this.SavePosition = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.PropertyGrid SettingPropertyGrid;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton OKActionButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CancelActionButton;
    }
}
