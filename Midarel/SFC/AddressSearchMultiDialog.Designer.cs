namespace Midarel.SFC
{
    partial class AddressSearchMultiDialog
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
            this.MessageLable = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.DeviceSearchButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.AddressLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.AddressListBox = new System.Windows.Forms.ListBox();
            this.CloseButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.DeviceSearchBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // MessageLable
            // 
            this.MessageLable.AutoSize = true;
            this.MessageLable.Location = new System.Drawing.Point(12, 9);
            this.MessageLable.Name = "MessageLable";
            this.MessageLable.Size = new System.Drawing.Size(83, 12);
            this.MessageLable.TabIndex = 0;
            this.MessageLable.Text = "address search";
            // 
            // DeviceSearchButton
            // 
            this.DeviceSearchButton.Location = new System.Drawing.Point(12, 36);
            this.DeviceSearchButton.Name = "DeviceSearchButton";
            this.DeviceSearchButton.Size = new System.Drawing.Size(110, 35);
            this.DeviceSearchButton.TabIndex = 1;
            this.DeviceSearchButton.Text = "device search";
            this.DeviceSearchButton.UseVisualStyleBackColor = true;
            this.DeviceSearchButton.Click += new System.EventHandler(this.DeviceSearchButton_Click);
            // 
            // AddressLabel
            // 
            this.AddressLabel.AutoSize = true;
            this.AddressLabel.Location = new System.Drawing.Point(135, 36);
            this.AddressLabel.Name = "AddressLabel";
            this.AddressLabel.Size = new System.Drawing.Size(51, 12);
            this.AddressLabel.TabIndex = 2;
            this.AddressLabel.Text = "IPアドレス";
            // 
            // AddressListBox
            // 
            this.AddressListBox.FormattingEnabled = true;
            this.AddressListBox.ItemHeight = 12;
            this.AddressListBox.Location = new System.Drawing.Point(223, 36);
            this.AddressListBox.Name = "AddressListBox";
            this.AddressListBox.Size = new System.Drawing.Size(128, 112);
            this.AddressListBox.TabIndex = 3;
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(372, 36);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(90, 35);
            this.CloseButton.TabIndex = 4;
            this.CloseButton.Text = "close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DeviceSearchBackgroundWorker
            // 
            this.DeviceSearchBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DeviceSearchBackgroundWorker_DoWork);
            this.DeviceSearchBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.DeviceSearchBackgroundWorker_RunWorkerCompleted);
            // 
            // AddressSearchMultiDialog
            // 
            this.ClientSize = new System.Drawing.Size(474, 162);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.AddressListBox);
            this.Controls.Add(this.AddressLabel);
            this.Controls.Add(this.DeviceSearchButton);
            this.Controls.Add(this.MessageLable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddressSearchMultiDialog";
            this.SavePosition = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel MessageLable;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton DeviceSearchButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel AddressLabel;
        internal System.Windows.Forms.ListBox AddressListBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CloseButton;
        internal System.ComponentModel.BackgroundWorker DeviceSearchBackgroundWorker;
    }
}
