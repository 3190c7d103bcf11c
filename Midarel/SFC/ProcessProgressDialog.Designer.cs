namespace Midarel.SFC
{
    partial class ProcessProgressDialog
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
            this.MessageLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.ProcessProgressBar = new VALRIVIA.Framework.UI.Forms.Control.BasicProgressBar();
            this.ProgressLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(12, 12);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(376, 30);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ProcessProgressBar
            // 
            this.ProcessProgressBar.Location = new System.Drawing.Point(12, 48);
            this.ProcessProgressBar.Name = "ProcessProgressBar";
            this.ProcessProgressBar.Size = new System.Drawing.Size(376, 20);
            this.ProcessProgressBar.TabIndex = 1;
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.Location = new System.Drawing.Point(12, 74);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new System.Drawing.Size(376, 20);
            this.ProgressLabel.TabIndex = 2;
            this.ProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ProcessProgressDialog
            // 
            this.ClientSize = new System.Drawing.Size(400, 106);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.ProcessProgressBar);
            this.Controls.Add(this.ProgressLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Progress";
            this.ResumeLayout(false);
        }

        #endregion

        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel MessageLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicProgressBar ProcessProgressBar;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel ProgressLabel;
    }
}
