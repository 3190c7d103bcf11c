namespace Midarel.SFC
{
    using System.Windows.Forms;

    public partial class BaseWindow
    {
        /// <summary>
        /// ステータスバーです。初期状態は非表示で、使うウィンドウが Initialize で表示します。
        /// </summary>
        protected StatusStrip BasicStatusBar1;

        /// <summary>
        /// ステータスバーに、フォーカスのあるコントロールの説明を表示するラベルです。
        /// </summary>
        private ToolStripStatusLabel StatusLabel;

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.BasicStatusBar1 = new StatusStrip();
            this.StatusLabel = new ToolStripStatusLabel();
            this.BasicStatusBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasicStatusBar1
            // 
            this.BasicStatusBar1.Items.AddRange(new ToolStripItem[] { this.StatusLabel });
            this.BasicStatusBar1.Name = "BasicStatusBar1";
            this.BasicStatusBar1.TabIndex = 0;
            this.BasicStatusBar1.Visible = false;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Spring = true;
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BaseWindow
            // 
            this.Controls.Add(this.BasicStatusBar1);
            this.Name = "BaseWindow";
            this.BasicStatusBar1.ResumeLayout(false);
            this.BasicStatusBar1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
