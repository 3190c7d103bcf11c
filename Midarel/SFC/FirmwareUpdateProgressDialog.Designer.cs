namespace Midarel.SFC
{
    using VALRIVIA.Framework.UI.Forms.Control;
    partial class FirmwareUpdateProgressDialog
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
            global::VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter1 = new global::VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            global::VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter2 = new global::VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            this.ProgressReceiverBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.StepLabel = new global::VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.ProcessProgressBar = new global::VALRIVIA.Framework.UI.Forms.Control.BasicProgressBar();
            this.MainMessageLabel = new global::VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProgressReceiverBackgroundWorker
            // 
            this.ProgressReceiverBackgroundWorker.DoWork += this.DeviceSearchBackgroundWorker_DoWork;
            this.ProgressReceiverBackgroundWorker.ProgressChanged += this.DeviceSearchBackgroundWorker_ProgressChanged;
            this.ProgressReceiverBackgroundWorker.RunWorkerCompleted += this.DeviceSearchBackgroundWorker_RunWorkerCompleted;
            // 
            // StepLabel
            // 
            this.StepLabel.AutoSize = true;
            customFormatter1.FormatPattern = "";
            this.StepLabel.CustomFormatter = customFormatter1;
            this.StepLabel.Location = new System.Drawing.Point(216, 76);
            this.StepLabel.Name = "StepLabel";
            this.StepLabel.Size = new System.Drawing.Size(27, 12);
            this.StepLabel.TabIndex = 14;
            this.StepLabel.Text = "step";
            this.StepLabel.Value = "step";
            // 
            // ProcessProgressBar
            // 
            this.ProcessProgressBar.Location = new System.Drawing.Point(14, 42);
            this.ProcessProgressBar.Name = "ProcessProgressBar";
            this.ProcessProgressBar.Size = new System.Drawing.Size(430, 24);
            this.ProcessProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.ProcessProgressBar.TabIndex = 15;
            // 
            // MainMessageLabel
            // 
            this.MainMessageLabel.AutoSize = true;
            customFormatter2.FormatPattern = "";
            this.MainMessageLabel.CustomFormatter = customFormatter2;
            this.MainMessageLabel.Location = new System.Drawing.Point(187, 15);
            this.MainMessageLabel.Name = "MainMessageLabel";
            this.MainMessageLabel.Size = new System.Drawing.Size(84, 12);
            this.MainMessageLabel.TabIndex = 17;
            this.MainMessageLabel.Text = "main message...";
            this.MainMessageLabel.Value = "main message...";
            // 
            // MainPanel
            // 
            this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainPanel.Controls.Add(this.MainMessageLabel);
            this.MainPanel.Controls.Add(this.ProcessProgressBar);
            this.MainPanel.Controls.Add(this.StepLabel);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(460, 90);
            this.MainPanel.TabIndex = 18;
            // 
            // FirmwareUpdateProgressDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(460, 112);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpdateProgressDialog";
            this.SavePosition = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.MainPanel, 0);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.ComponentModel.BackgroundWorker ProgressReceiverBackgroundWorker;
        internal BasicLabel StepLabel;
        internal BasicProgressBar ProcessProgressBar;
        internal BasicLabel MainMessageLabel;
        private System.Windows.Forms.Panel MainPanel;
    }
}
