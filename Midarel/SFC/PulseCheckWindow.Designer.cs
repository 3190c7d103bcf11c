namespace Midarel.SFC
{
    partial class PulseCheckWindow
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter1 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter2 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter3 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter4 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter5 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            this.SettingPanel = new System.Windows.Forms.Panel();
            this.TargetSystemLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.PingButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.IpAddressNetworkBox = new VALRIVIA.Framework.UI.Forms.Control.NetworkBox();
            this.TargetSystemComboBox = new VALRIVIA.Framework.UI.Forms.Control.BasicComboBox();
            this.IpAddressLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.GatewayNetworkBox = new VALRIVIA.Framework.UI.Forms.Control.NetworkBox();
            this.SubnetLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.TargetSystemModelLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.TargetSystemModelComboBox = new VALRIVIA.Framework.UI.Forms.Control.BasicComboBox();
            this.SubnetNetworkBox = new VALRIVIA.Framework.UI.Forms.Control.NetworkBox();
            this.GatewayLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.SheetPanel = new System.Windows.Forms.Panel();
            this.PulseCheckGridView = new Midarel.SFC.UI.Forms.Control.PulseCheckGridView();
            this.StatusBarLabel = new System.Windows.Forms.Label();
            this.GetDataTimer = new System.Windows.Forms.Timer(this.components);
            this.PulseMenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem();
            this.FileExitToolStripMenuItem = new Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem();
            this.OperationToolStripMenuItem = new Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem();
            this.OperationStartToolStripMenuItem = new Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem();
            this.OperationStopToolStripMenuItem = new Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem();
            this.PulseToolStrip = new System.Windows.Forms.ToolStrip();
            this.StartToolStripButton = new VALRIVIA.Framework.UI.Forms.Control.BindableToolStripButton();
            this.StopToolStripButton = new VALRIVIA.Framework.UI.Forms.Control.BindableToolStripButton();
            this.PulseToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.TimeSpanToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.TimeSpanToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.StatusBarToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.StatusBarTimer = new System.Windows.Forms.Timer(this.components);
            this.SettingPanel.SuspendLayout();
            this.SheetPanel.SuspendLayout();
            this.PulseMenuStrip.SuspendLayout();
            this.PulseToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // SettingPanel
            // 
            this.SettingPanel.Controls.Add(this.TargetSystemLabel);
            this.SettingPanel.Controls.Add(this.PingButton);
            this.SettingPanel.Controls.Add(this.IpAddressNetworkBox);
            this.SettingPanel.Controls.Add(this.TargetSystemComboBox);
            this.SettingPanel.Controls.Add(this.IpAddressLabel);
            this.SettingPanel.Controls.Add(this.GatewayNetworkBox);
            this.SettingPanel.Controls.Add(this.SubnetLabel);
            this.SettingPanel.Controls.Add(this.TargetSystemModelLabel);
            this.SettingPanel.Controls.Add(this.TargetSystemModelComboBox);
            this.SettingPanel.Controls.Add(this.SubnetNetworkBox);
            this.SettingPanel.Controls.Add(this.GatewayLabel);
            this.SettingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingPanel.Location = new System.Drawing.Point(0, 51);
            this.SettingPanel.Name = "SettingPanel";
            this.SettingPanel.Size = new System.Drawing.Size(784, 100);
            this.SettingPanel.TabIndex = 1;
            // 
            // TargetSystemLabel
            // 
            this.TargetSystemLabel.AutoSize = true;
            customFormatter1.FormatPattern = "";
            this.TargetSystemLabel.CustomFormatter = customFormatter1;
            this.TargetSystemLabel.Location = new System.Drawing.Point(12, 12);
            this.TargetSystemLabel.Name = "TargetSystemLabel";
            this.TargetSystemLabel.Size = new System.Drawing.Size(27, 12);
            this.TargetSystemLabel.TabIndex = 0;
            this.TargetSystemLabel.Text = "type";
            this.TargetSystemLabel.Value = "type";
            // 
            // PingButton
            // 
            this.PingButton.Location = new System.Drawing.Point(310, 68);
            this.PingButton.Name = "PingButton";
            this.PingButton.Size = new System.Drawing.Size(106, 26);
            this.PingButton.TabIndex = 6;
            this.PingButton.Text = "ping";
            this.PingButton.UseVisualStyleBackColor = true;
            this.PingButton.Click += new System.EventHandler(this.PingButton_Click);
            // 
            // IpAddressNetworkBox
            // 
            this.IpAddressNetworkBox.AllowInternalTab = false;
            this.IpAddressNetworkBox.AutoHeight = true;
            this.IpAddressNetworkBox.BackColor = System.Drawing.SystemColors.Window;
            this.IpAddressNetworkBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IpAddressNetworkBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.IpAddressNetworkBox.Location = new System.Drawing.Point(156, 70);
            this.IpAddressNetworkBox.MinimumSize = new System.Drawing.Size(90, 19);
            this.IpAddressNetworkBox.Name = "IpAddressNetworkBox";
            this.IpAddressNetworkBox.ReadOnly = false;
            this.IpAddressNetworkBox.Size = new System.Drawing.Size(128, 19);
            this.IpAddressNetworkBox.TabIndex = 5;
            this.IpAddressNetworkBox.Text = "...";
            this.IpAddressNetworkBox.FieldChanged += new VALRIVIA.Framework.UI.Forms.Control.NetworkBoxFieldChangedEventHandler(this.IpAddressNetworkBox_FieldChanged);
            this.IpAddressNetworkBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressNetworkBox_KeyDown);
            this.IpAddressNetworkBox.Validated += new System.EventHandler(this.IpAddressNetworkBox_Validated);
            // 
            // TargetSystemComboBox
            // 
            this.TargetSystemComboBox.DropDownHeight = 144;
            this.TargetSystemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetSystemComboBox.FormattingEnabled = true;
            this.TargetSystemComboBox.IntegralHeight = false;
            this.TargetSystemComboBox.ItemHeight = 12;
            this.TargetSystemComboBox.Location = new System.Drawing.Point(156, 8);
            this.TargetSystemComboBox.Name = "TargetSystemComboBox";
            this.TargetSystemComboBox.Size = new System.Drawing.Size(260, 20);
            this.TargetSystemComboBox.TabIndex = 1;
            // 
            // IpAddressLabel
            // 
            this.IpAddressLabel.AutoSize = true;
            customFormatter2.FormatPattern = "";
            this.IpAddressLabel.CustomFormatter = customFormatter2;
            this.IpAddressLabel.Location = new System.Drawing.Point(12, 73);
            this.IpAddressLabel.Name = "IpAddressLabel";
            this.IpAddressLabel.Size = new System.Drawing.Size(36, 12);
            this.IpAddressLabel.TabIndex = 4;
            this.IpAddressLabel.Text = "ip add";
            this.IpAddressLabel.Value = "ip add";
            // 
            // GatewayNetworkBox
            // 
            this.GatewayNetworkBox.AllowInternalTab = false;
            this.GatewayNetworkBox.AutoHeight = true;
            this.GatewayNetworkBox.BackColor = System.Drawing.SystemColors.Window;
            this.GatewayNetworkBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.GatewayNetworkBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.GatewayNetworkBox.Enabled = false;
            this.GatewayNetworkBox.Location = new System.Drawing.Point(156, 132);
            this.GatewayNetworkBox.MinimumSize = new System.Drawing.Size(90, 19);
            this.GatewayNetworkBox.Name = "GatewayNetworkBox";
            this.GatewayNetworkBox.ReadOnly = false;
            this.GatewayNetworkBox.Size = new System.Drawing.Size(128, 19);
            this.GatewayNetworkBox.TabIndex = 22;
            this.GatewayNetworkBox.Text = "...";
            // 
            // SubnetLabel
            // 
            this.SubnetLabel.AutoSize = true;
            customFormatter3.FormatPattern = "";
            this.SubnetLabel.CustomFormatter = customFormatter3;
            this.SubnetLabel.Location = new System.Drawing.Point(12, 105);
            this.SubnetLabel.Name = "SubnetLabel";
            this.SubnetLabel.Size = new System.Drawing.Size(39, 12);
            this.SubnetLabel.TabIndex = 19;
            this.SubnetLabel.Text = "subnet";
            this.SubnetLabel.Value = "subnet";
            // 
            // TargetSystemModelLabel
            // 
            this.TargetSystemModelLabel.AutoSize = true;
            customFormatter4.FormatPattern = "";
            this.TargetSystemModelLabel.CustomFormatter = customFormatter4;
            this.TargetSystemModelLabel.Location = new System.Drawing.Point(12, 43);
            this.TargetSystemModelLabel.Name = "TargetSystemModelLabel";
            this.TargetSystemModelLabel.Size = new System.Drawing.Size(35, 12);
            this.TargetSystemModelLabel.TabIndex = 2;
            this.TargetSystemModelLabel.Text = "model";
            this.TargetSystemModelLabel.Value = "model";
            // 
            // TargetSystemModelComboBox
            // 
            this.TargetSystemModelComboBox.DropDownHeight = 144;
            this.TargetSystemModelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetSystemModelComboBox.FormattingEnabled = true;
            this.TargetSystemModelComboBox.IntegralHeight = false;
            this.TargetSystemModelComboBox.ItemHeight = 12;
            this.TargetSystemModelComboBox.Location = new System.Drawing.Point(156, 39);
            this.TargetSystemModelComboBox.Name = "TargetSystemModelComboBox";
            this.TargetSystemModelComboBox.Size = new System.Drawing.Size(260, 20);
            this.TargetSystemModelComboBox.TabIndex = 3;
            // 
            // SubnetNetworkBox
            // 
            this.SubnetNetworkBox.AllowInternalTab = false;
            this.SubnetNetworkBox.AutoHeight = true;
            this.SubnetNetworkBox.BackColor = System.Drawing.SystemColors.Window;
            this.SubnetNetworkBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SubnetNetworkBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.SubnetNetworkBox.Enabled = false;
            this.SubnetNetworkBox.Location = new System.Drawing.Point(156, 102);
            this.SubnetNetworkBox.MinimumSize = new System.Drawing.Size(90, 19);
            this.SubnetNetworkBox.Name = "SubnetNetworkBox";
            this.SubnetNetworkBox.ReadOnly = false;
            this.SubnetNetworkBox.Size = new System.Drawing.Size(128, 19);
            this.SubnetNetworkBox.TabIndex = 20;
            this.SubnetNetworkBox.Text = "...";
            // 
            // GatewayLabel
            // 
            this.GatewayLabel.AutoSize = true;
            customFormatter5.FormatPattern = "";
            this.GatewayLabel.CustomFormatter = customFormatter5;
            this.GatewayLabel.Location = new System.Drawing.Point(12, 135);
            this.GatewayLabel.Name = "GatewayLabel";
            this.GatewayLabel.Size = new System.Drawing.Size(59, 12);
            this.GatewayLabel.TabIndex = 21;
            this.GatewayLabel.Text = "d-gateway";
            this.GatewayLabel.Value = "d-gateway";
            // 
            // SheetPanel
            // 
            this.SheetPanel.Controls.Add(this.PulseCheckGridView);
            this.SheetPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SheetPanel.Location = new System.Drawing.Point(0, 151);
            this.SheetPanel.Name = "SheetPanel";
            this.SheetPanel.Padding = new System.Windows.Forms.Padding(3);
            this.SheetPanel.Size = new System.Drawing.Size(784, 209);
            this.SheetPanel.TabIndex = 3;
            // 
            // PulseCheckGridView
            // 
            this.PulseCheckGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PulseCheckGridView.Location = new System.Drawing.Point(3, 3);
            this.PulseCheckGridView.Name = "PulseCheckGridView";
            this.PulseCheckGridView.Size = new System.Drawing.Size(778, 203);
            this.PulseCheckGridView.TabIndex = 3;
            // 
            // StatusBarLabel
            // 
            this.StatusBarLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StatusBarLabel.AutoSize = true;
            this.StatusBarLabel.BackColor = System.Drawing.Color.Transparent;
            this.StatusBarLabel.Location = new System.Drawing.Point(2, 362);
            this.StatusBarLabel.Name = "StatusBarLabel";
            this.StatusBarLabel.Size = new System.Drawing.Size(0, 12);
            this.StatusBarLabel.TabIndex = 4;
            this.StatusBarLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GetDataTimer
            // 
            this.GetDataTimer.Tick += new System.EventHandler(this.GetDataTimer_Tick);
            // 
            // PulseMenuStrip
            // 
            this.PulseMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.OperationToolStripMenuItem});
            this.PulseMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.PulseMenuStrip.Name = "PulseMenuStrip";
            this.PulseMenuStrip.Size = new System.Drawing.Size(784, 24);
            this.PulseMenuStrip.TabIndex = 5;
            this.PulseMenuStrip.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.FileToolStripMenuItem.Text = "file";
            // 
            // FileExitToolStripMenuItem
            // 
            this.FileExitToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources._Exit;
            this.FileExitToolStripMenuItem.Name = "FileExitToolStripMenuItem";
            this.FileExitToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.FileExitToolStripMenuItem.Text = "close";
            // 
            // OperationToolStripMenuItem
            // 
            this.OperationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationStartToolStripMenuItem,
            this.OperationStopToolStripMenuItem});
            this.OperationToolStripMenuItem.Name = "OperationToolStripMenuItem";
            this.OperationToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.OperationToolStripMenuItem.Text = "ope";
            // 
            // OperationStartToolStripMenuItem
            // 
            this.OperationStartToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.PlayHS;
            this.OperationStartToolStripMenuItem.Name = "OperationStartToolStripMenuItem";
            this.OperationStartToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.OperationStartToolStripMenuItem.Text = "start";
            // 
            // OperationStopToolStripMenuItem
            // 
            this.OperationStopToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.StopHS;
            this.OperationStopToolStripMenuItem.Name = "OperationStopToolStripMenuItem";
            this.OperationStopToolStripMenuItem.Size = new System.Drawing.Size(97, 22);
            this.OperationStopToolStripMenuItem.Text = "stop";
            // 
            // PulseToolStrip
            // 
            this.PulseToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StartToolStripButton,
            this.StopToolStripButton,
            this.PulseToolStripSeparator,
            this.TimeSpanToolStripLabel,
            this.TimeSpanToolStripComboBox});
            this.PulseToolStrip.Location = new System.Drawing.Point(0, 24);
            this.PulseToolStrip.Name = "PulseToolStrip";
            this.PulseToolStrip.Size = new System.Drawing.Size(784, 27);
            this.PulseToolStrip.TabIndex = 6;
            this.PulseToolStrip.Text = "ToolStrip1";
            // 
            // StartToolStripButton
            // 
            this.StartToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StartToolStripButton.Image = global::Midarel.SFC.Properties.Resources.PlayHS;
            this.StartToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StartToolStripButton.Name = "StartToolStripButton";
            this.StartToolStripButton.Size = new System.Drawing.Size(23, 24);
            this.StartToolStripButton.Text = "start";
            // 
            // StopToolStripButton
            // 
            this.StopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.StopToolStripButton.Image = global::Midarel.SFC.Properties.Resources.StopHS;
            this.StopToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StopToolStripButton.Name = "StopToolStripButton";
            this.StopToolStripButton.Size = new System.Drawing.Size(23, 24);
            this.StopToolStripButton.Text = "stop";
            // 
            // PulseToolStripSeparator
            // 
            this.PulseToolStripSeparator.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.PulseToolStripSeparator.Name = "PulseToolStripSeparator";
            this.PulseToolStripSeparator.Size = new System.Drawing.Size(6, 27);
            // 
            // TimeSpanToolStripLabel
            // 
            this.TimeSpanToolStripLabel.Name = "TimeSpanToolStripLabel";
            this.TimeSpanToolStripLabel.Size = new System.Drawing.Size(55, 24);
            this.TimeSpanToolStripLabel.Text = "timespan";
            // 
            // TimeSpanToolStripComboBox
            // 
            this.TimeSpanToolStripComboBox.AutoSize = false;
            this.TimeSpanToolStripComboBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeSpanToolStripComboBox.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.TimeSpanToolStripComboBox.MaxLength = 2;
            this.TimeSpanToolStripComboBox.Name = "TimeSpanToolStripComboBox";
            this.TimeSpanToolStripComboBox.Size = new System.Drawing.Size(40, 23);
            this.TimeSpanToolStripComboBox.Text = "00";
            this.TimeSpanToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.TimeSpanToolStripComboBox_SelectedIndexChanged);
            this.TimeSpanToolStripComboBox.TextUpdate += new System.EventHandler(this.TimeSpanToolStripComboBox_TextUpdate);
            this.TimeSpanToolStripComboBox.Leave += new System.EventHandler(this.TimeSpanToolStripComboBox_Leave);
            this.TimeSpanToolStripComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimeSpanToolStripComboBox_KeyPress);
            // 
            // StatusBarTimer
            // 
            this.StatusBarTimer.Tick += new System.EventHandler(this.StatusBarTimer_Tick);
            // 
            // PulseCheckWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(784, 382);
            this.Controls.Add(this.SheetPanel);
            this.Controls.Add(this.SettingPanel);
            this.Controls.Add(this.PulseToolStrip);
            this.Controls.Add(this.StatusBarLabel);
            this.Controls.Add(this.PulseMenuStrip);
            this.MainMenuStrip = this.PulseMenuStrip;
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "PulseCheckWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PulseCheckWindow";
            this.Controls.SetChildIndex(this.PulseMenuStrip, 0);
            this.Controls.SetChildIndex(this.StatusBarLabel, 0);
            this.Controls.SetChildIndex(this.PulseToolStrip, 0);
            this.Controls.SetChildIndex(this.SettingPanel, 0);
            this.Controls.SetChildIndex(this.SheetPanel, 0);
            this.SettingPanel.ResumeLayout(false);
            this.SettingPanel.PerformLayout();
            this.SheetPanel.ResumeLayout(false);
            this.PulseMenuStrip.ResumeLayout(false);
            this.PulseMenuStrip.PerformLayout();
            this.PulseToolStrip.ResumeLayout(false);
            this.PulseToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Panel SettingPanel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicComboBox TargetSystemModelComboBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel TargetSystemModelLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicComboBox TargetSystemComboBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel TargetSystemLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.NetworkBox GatewayNetworkBox;
        internal VALRIVIA.Framework.UI.Forms.Control.NetworkBox SubnetNetworkBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel GatewayLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel SubnetLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.NetworkBox IpAddressNetworkBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel IpAddressLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton PingButton;
        internal System.Windows.Forms.Panel SheetPanel;
        internal System.Windows.Forms.Label StatusBarLabel;
        internal System.Windows.Forms.Timer GetDataTimer;
        internal System.Windows.Forms.MenuStrip PulseMenuStrip;
        internal Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem FileToolStripMenuItem;
        internal Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem FileExitToolStripMenuItem;
        internal Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem OperationToolStripMenuItem;
        internal Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem OperationStartToolStripMenuItem;
        internal Midarel.SFC.UI.Forms.Control.BindableToolStripMenuItem OperationStopToolStripMenuItem;
        internal System.Windows.Forms.ToolStrip PulseToolStrip;
        internal VALRIVIA.Framework.UI.Forms.Control.BindableToolStripButton StartToolStripButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BindableToolStripButton StopToolStripButton;
        internal System.Windows.Forms.ToolStripSeparator PulseToolStripSeparator;
        internal System.Windows.Forms.ToolStripLabel TimeSpanToolStripLabel;
        internal System.Windows.Forms.ToolStripComboBox TimeSpanToolStripComboBox;
        internal System.Windows.Forms.ToolTip StatusBarToolTip;
        internal System.Windows.Forms.Timer StatusBarTimer;
        private Midarel.SFC.UI.Forms.Control.PulseCheckGridView PulseCheckGridView;
    }
}
