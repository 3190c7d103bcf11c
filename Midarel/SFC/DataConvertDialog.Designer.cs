namespace Midarel.SFC
{
    partial class DataConvertDialog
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
            this.SourceLabel = new System.Windows.Forms.Label();
            this.SourceFileTextBox = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.SourceBrowseButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.TargetLabel = new System.Windows.Forms.Label();
            this.TargetComboBox = new System.Windows.Forms.ComboBox();
            this.DestinationLabel = new System.Windows.Forms.Label();
            this.DestinationFileTextBox = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.DestinationBrowseButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.ConvertButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.CloseButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.SuspendLayout();
            // 
            // SourceLabel
            // 
            this.SourceLabel.AutoSize = true;
            this.SourceLabel.Location = new System.Drawing.Point(12, 18);
            this.SourceLabel.Name = "SourceLabel";
            this.SourceLabel.Size = new System.Drawing.Size(77, 12);
            this.SourceLabel.TabIndex = 0;
            this.SourceLabel.Text = "変換元ファイル";
            // 
            // SourceFileTextBox
            // 
            this.SourceFileTextBox.Location = new System.Drawing.Point(110, 15);
            this.SourceFileTextBox.Name = "SourceFileTextBox";
            this.SourceFileTextBox.Size = new System.Drawing.Size(300, 19);
            this.SourceFileTextBox.TabIndex = 1;
            this.SourceFileTextBox.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // SourceBrowseButton
            // 
            this.SourceBrowseButton.Location = new System.Drawing.Point(416, 13);
            this.SourceBrowseButton.Name = "SourceBrowseButton";
            this.SourceBrowseButton.Size = new System.Drawing.Size(30, 23);
            this.SourceBrowseButton.TabIndex = 2;
            this.SourceBrowseButton.Text = "...";
            this.SourceBrowseButton.UseVisualStyleBackColor = true;
            this.SourceBrowseButton.Click += new System.EventHandler(this.SourceBrowseButton_Click);
            // 
            // TargetLabel
            // 
            this.TargetLabel.AutoSize = true;
            this.TargetLabel.Location = new System.Drawing.Point(12, 48);
            this.TargetLabel.Name = "TargetLabel";
            this.TargetLabel.Size = new System.Drawing.Size(77, 12);
            this.TargetLabel.TabIndex = 3;
            this.TargetLabel.Text = "変換先の機種";
            // 
            // TargetComboBox
            // 
            this.TargetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetComboBox.FormattingEnabled = true;
            this.TargetComboBox.Location = new System.Drawing.Point(110, 45);
            this.TargetComboBox.Name = "TargetComboBox";
            this.TargetComboBox.Size = new System.Drawing.Size(300, 20);
            this.TargetComboBox.TabIndex = 4;
            this.TargetComboBox.SelectedIndexChanged += new System.EventHandler(this.Input_Changed);
            // 
            // DestinationLabel
            // 
            this.DestinationLabel.AutoSize = true;
            this.DestinationLabel.Location = new System.Drawing.Point(12, 78);
            this.DestinationLabel.Name = "DestinationLabel";
            this.DestinationLabel.Size = new System.Drawing.Size(77, 12);
            this.DestinationLabel.TabIndex = 5;
            this.DestinationLabel.Text = "変換先ファイル";
            // 
            // DestinationFileTextBox
            // 
            this.DestinationFileTextBox.Location = new System.Drawing.Point(110, 75);
            this.DestinationFileTextBox.Name = "DestinationFileTextBox";
            this.DestinationFileTextBox.Size = new System.Drawing.Size(300, 19);
            this.DestinationFileTextBox.TabIndex = 6;
            this.DestinationFileTextBox.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // DestinationBrowseButton
            // 
            this.DestinationBrowseButton.Location = new System.Drawing.Point(416, 73);
            this.DestinationBrowseButton.Name = "DestinationBrowseButton";
            this.DestinationBrowseButton.Size = new System.Drawing.Size(30, 23);
            this.DestinationBrowseButton.TabIndex = 7;
            this.DestinationBrowseButton.Text = "...";
            this.DestinationBrowseButton.UseVisualStyleBackColor = true;
            this.DestinationBrowseButton.Click += new System.EventHandler(this.DestinationBrowseButton_Click);
            // 
            // ConvertButton
            // 
            this.ConvertButton.Location = new System.Drawing.Point(290, 112);
            this.ConvertButton.Name = "ConvertButton";
            this.ConvertButton.Size = new System.Drawing.Size(75, 23);
            this.ConvertButton.TabIndex = 8;
            this.ConvertButton.Text = "変換";
            this.ConvertButton.UseVisualStyleBackColor = true;
            this.ConvertButton.Click += new System.EventHandler(this.ConvertButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(371, 112);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 9;
            this.CloseButton.Text = "閉じる";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DataConvertDialog
            // 
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(460, 150);
            this.Controls.Add(this.SourceLabel);
            this.Controls.Add(this.SourceFileTextBox);
            this.Controls.Add(this.SourceBrowseButton);
            this.Controls.Add(this.TargetLabel);
            this.Controls.Add(this.TargetComboBox);
            this.Controls.Add(this.DestinationLabel);
            this.Controls.Add(this.DestinationFileTextBox);
            this.Controls.Add(this.DestinationBrowseButton);
            this.Controls.Add(this.ConvertButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataConvertDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Convert";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.Label SourceLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox SourceFileTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton SourceBrowseButton;
        internal System.Windows.Forms.Label TargetLabel;
        internal System.Windows.Forms.ComboBox TargetComboBox;
        internal System.Windows.Forms.Label DestinationLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox DestinationFileTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton DestinationBrowseButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton ConvertButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CloseButton;
    }
}
