namespace Midarel.SFC
{
    partial class IndoorModelSelectDialog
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
            this.ModelLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.ModelListBox = new System.Windows.Forms.ListBox();
            this.CapacityLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.CapacityListView = new System.Windows.Forms.ListView();
            this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.CapacityRankColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.HorsePowerColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.CoolingCapacityColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.HeatingCapacityColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.OKActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.CancelActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.SuspendLayout();
            // 
            // ModelLabel
            // 
            this.ModelLabel.AutoSize = true;
            this.ModelLabel.Location = new System.Drawing.Point(12, 12);
            this.ModelLabel.Size = new System.Drawing.Size(29, 12);
            this.ModelLabel.Text = "機種";
            this.ModelLabel.TabIndex = 1;
            this.ModelLabel.Name = "ModelLabel";
            // 
            // ModelListBox
            // 
            this.ModelListBox.FormattingEnabled = true;
            this.ModelListBox.IntegralHeight = false;
            this.ModelListBox.ItemHeight = 12;
            this.ModelListBox.Location = new System.Drawing.Point(12, 30);
            this.ModelListBox.Size = new System.Drawing.Size(180, 290);
            this.ModelListBox.SelectedIndexChanged += new System.EventHandler(this.ModelListBox_SelectedIndexChanged);
            this.ModelListBox.TabIndex = 2;
            this.ModelListBox.Name = "ModelListBox";
            // 
            // CapacityLabel
            // 
            this.CapacityLabel.AutoSize = true;
            this.CapacityLabel.Location = new System.Drawing.Point(200, 12);
            this.CapacityLabel.Size = new System.Drawing.Size(29, 12);
            this.CapacityLabel.Text = "形名";
            this.CapacityLabel.TabIndex = 3;
            this.CapacityLabel.Name = "CapacityLabel";
            // 
            // CapacityListView
            // 
            this.CapacityListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.NameColumnHeader, this.CapacityRankColumnHeader, this.HorsePowerColumnHeader, this.CoolingCapacityColumnHeader, this.HeatingCapacityColumnHeader });
            this.CapacityListView.FullRowSelect = true;
            this.CapacityListView.HideSelection = false;
            this.CapacityListView.Location = new System.Drawing.Point(200, 30);
            this.CapacityListView.MultiSelect = false;
            this.CapacityListView.Size = new System.Drawing.Size(420, 290);
            this.CapacityListView.UseCompatibleStateImageBehavior = false;
            this.CapacityListView.View = System.Windows.Forms.View.Details;
            this.CapacityListView.SelectedIndexChanged += new System.EventHandler(this.CapacityListView_SelectedIndexChanged);
            this.CapacityListView.DoubleClick += new System.EventHandler(this.CapacityListView_DoubleClick);
            this.CapacityListView.TabIndex = 4;
            this.CapacityListView.Name = "CapacityListView";
            // 
            // NameColumnHeader
            // 
            this.NameColumnHeader.Text = "形名";
            this.NameColumnHeader.Width = 150;
            // 
            // CapacityRankColumnHeader
            // 
            this.CapacityRankColumnHeader.Text = "能力ランク";
            this.CapacityRankColumnHeader.Width = 70;
            // 
            // HorsePowerColumnHeader
            // 
            this.HorsePowerColumnHeader.Text = "馬力";
            this.HorsePowerColumnHeader.Width = 50;
            // 
            // CoolingCapacityColumnHeader
            // 
            this.CoolingCapacityColumnHeader.Text = "冷房能力";
            this.CoolingCapacityColumnHeader.Width = 70;
            // 
            // HeatingCapacityColumnHeader
            // 
            this.HeatingCapacityColumnHeader.Text = "暖房能力";
            this.HeatingCapacityColumnHeader.Width = 70;
            // 
            // OKActionButton
            // 
            this.OKActionButton.Location = new System.Drawing.Point(464, 330);
            this.OKActionButton.Size = new System.Drawing.Size(75, 23);
            this.OKActionButton.Text = "OK";
            this.OKActionButton.UseVisualStyleBackColor = true;
            this.OKActionButton.Click += new System.EventHandler(this.OKActionButton_Click);
            this.OKActionButton.TabIndex = 5;
            this.OKActionButton.Name = "OKActionButton";
            // 
            // CancelActionButton
            // 
            this.CancelActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelActionButton.Location = new System.Drawing.Point(545, 330);
            this.CancelActionButton.Size = new System.Drawing.Size(75, 23);
            this.CancelActionButton.Text = "キャンセル";
            this.CancelActionButton.UseVisualStyleBackColor = true;
            this.CancelActionButton.TabIndex = 6;
            this.CancelActionButton.Name = "CancelActionButton";
            // 
            // IndoorModelSelectDialog
            // 
            this.AcceptButton = this.OKActionButton;
            this.CancelButton = this.CancelActionButton;
            this.ClientSize = new System.Drawing.Size(632, 388);
            this.Controls.Add(this.CancelActionButton);
            this.Controls.Add(this.OKActionButton);
            this.Controls.Add(this.CapacityListView);
            this.Controls.Add(this.CapacityLabel);
            this.Controls.Add(this.ModelListBox);
            this.Controls.Add(this.ModelLabel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "室内機の形名選択";
            this.Name = "IndoorModelSelectDialog";
            this.SavePosition = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel ModelLabel;
        internal System.Windows.Forms.ListBox ModelListBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel CapacityLabel;
        internal System.Windows.Forms.ListView CapacityListView;
        internal System.Windows.Forms.ColumnHeader NameColumnHeader;
        internal System.Windows.Forms.ColumnHeader CapacityRankColumnHeader;
        internal System.Windows.Forms.ColumnHeader HorsePowerColumnHeader;
        internal System.Windows.Forms.ColumnHeader CoolingCapacityColumnHeader;
        internal System.Windows.Forms.ColumnHeader HeatingCapacityColumnHeader;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton OKActionButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CancelActionButton;
    }
}
