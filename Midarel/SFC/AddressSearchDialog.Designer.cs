namespace Midarel.SFC
{
    partial class AddressSearchDialog
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter1 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter2 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            this.DeviceSearchButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.IpAddressNetworkBox = new VALRIVIA.Framework.UI.Forms.Control.NetworkBox();
            this.IpAddressLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.MessageLable = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.CloseButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.DeviceSearchBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // DeviceSearchButton
            // 
            this.DeviceSearchButton.Location = new System.Drawing.Point(12, 52);
            this.DeviceSearchButton.Name = "DeviceSearchButton";
            this.DeviceSearchButton.Size = new System.Drawing.Size(110, 35);
            this.DeviceSearchButton.TabIndex = 10;
            this.DeviceSearchButton.Text = "device search";
            this.DeviceSearchButton.UseVisualStyleBackColor = true;
            this.DeviceSearchButton.Click += new System.EventHandler(this.DeviceSearchButton_Click);
            // 
            // IpAddressNetworkBox
            // 
            this.IpAddressNetworkBox.AllowInternalTab = false;
            this.IpAddressNetworkBox.AutoHeight = true;
            this.IpAddressNetworkBox.BackColor = System.Drawing.SystemColors.Window;
            this.IpAddressNetworkBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IpAddressNetworkBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.IpAddressNetworkBox.Enabled = false;
            this.IpAddressNetworkBox.Location = new System.Drawing.Point(223, 60);
            this.IpAddressNetworkBox.MinimumSize = new System.Drawing.Size(90, 19);
            this.IpAddressNetworkBox.Name = "IpAddressNetworkBox";
            this.IpAddressNetworkBox.ReadOnly = false;
            this.IpAddressNetworkBox.Size = new System.Drawing.Size(128, 19);
            this.IpAddressNetworkBox.TabIndex = 9;
            this.IpAddressNetworkBox.Text = "...";
            // 
            // IpAddressLabel
            // 
            this.IpAddressLabel.AutoSize = true;
            customFormatter1.FormatPattern = "";
            this.IpAddressLabel.CustomFormatter = customFormatter1;
            this.IpAddressLabel.Location = new System.Drawing.Point(135, 63);
            this.IpAddressLabel.Name = "IpAddressLabel";
            this.IpAddressLabel.Size = new System.Drawing.Size(51, 12);
            this.IpAddressLabel.TabIndex = 8;
            this.IpAddressLabel.Text = "IPアドレス";
            this.IpAddressLabel.Value = "IPアドレス";
            // 
            // MessageLable
            // 
            this.MessageLable.AutoSize = true;
            customFormatter2.FormatPattern = "";
            this.MessageLable.CustomFormatter = customFormatter2;
            this.MessageLable.Location = new System.Drawing.Point(12, 9);
            this.MessageLable.Name = "MessageLable";
            this.MessageLable.Size = new System.Drawing.Size(83, 12);
            this.MessageLable.TabIndex = 11;
            this.MessageLable.Text = "address search\r\n";
            this.MessageLable.Value = "address search\r\n";
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(372, 52);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(90, 35);
            this.CloseButton.TabIndex = 12;
            this.CloseButton.Text = "close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // DeviceSearchBackgroundWorker
            // 
            this.DeviceSearchBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DeviceSearchBackgroundWorker_DoWork);
            this.DeviceSearchBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.DeviceSearchBackgroundWorker_ProgressChanged);
            this.DeviceSearchBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.DeviceSearchBackgroundWorker_RunWorkerCompleted);
            // 
            // AddressSearchDialog
            // 
            this.ClientSize = new System.Drawing.Size(474, 102);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.MessageLable);
            this.Controls.Add(this.DeviceSearchButton);
            this.Controls.Add(this.IpAddressNetworkBox);
            this.Controls.Add(this.IpAddressLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddressSearchDialog";
            this.SavePosition = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.IpAddressLabel, 0);
            this.Controls.SetChildIndex(this.IpAddressNetworkBox, 0);
            this.Controls.SetChildIndex(this.DeviceSearchButton, 0);
            this.Controls.SetChildIndex(this.MessageLable, 0);
            this.Controls.SetChildIndex(this.CloseButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton DeviceSearchButton;
        internal VALRIVIA.Framework.UI.Forms.Control.NetworkBox IpAddressNetworkBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel IpAddressLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel MessageLable;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CloseButton;
        internal System.ComponentModel.BackgroundWorker DeviceSearchBackgroundWorker;
    }
}
