using VALRIVIA.Framework.Globalization;
using VALRIVIA.Framework.Globalization.Formatter;
using System;

namespace Midarel.SFC
{
    /// ********************************************
    /// <summary>初期化ツール画面クラス</summary>
    /// <remarks></remarks>
    /// ********************************************
    public partial class InitializerWindow : BaseWindow
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースを解放する。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード 

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var customFormatter1 = new CustomFormatter();
            this.ToolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.TargetSystemModelComboBox = new System.Windows.Forms.ComboBox();
            this.TargetSystemModelLabel = new System.Windows.Forms.Label();
            this.IpAddressLabel = new System.Windows.Forms.Label();
            this.PingButton = new System.Windows.Forms.Button();
            this.IpAddressNetworkBox = new VALRIVIA.Framework.UI.Forms.Control.NetworkBox();
            this.BackupFolderGroupBox = new System.Windows.Forms.GroupBox();
            this.BackupBrowseButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.BackupFolderTextBox = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.BackupFolderCheckBox = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.TargetSystemComboBox = new System.Windows.Forms.ComboBox();
            this.TrendGroupBox = new System.Windows.Forms.GroupBox();
            this.TrendCheckBox = new System.Windows.Forms.CheckBox();
            this.TargetSystemLabel = new System.Windows.Forms.Label();
            this.InitializeGroupBox = new System.Windows.Forms.GroupBox();
            this.SettingRadioButton = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
            this.DeleteRadioButton = new System.Windows.Forms.RadioButton();
            this.DeleteGroupBox = new System.Windows.Forms.GroupBox();
            this.DeleteFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.ScheduleCheckBox = new System.Windows.Forms.CheckBox();
            this.AlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.ReportCheckBox = new System.Windows.Forms.CheckBox();
            this.IconCheckBox = new System.Windows.Forms.CheckBox();
            this.LayoutCheckBox = new System.Windows.Forms.CheckBox();
            this.PositionCheckBox = new System.Windows.Forms.CheckBox();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationExecuteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFullBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolInitializeSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolForceInitializeSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolUpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolParentOSUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolChildOSUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolOSUpdateResultFileDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolRebootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBACnetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolDeleteControllerBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolSearchObjectLogDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolDeleteLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolShowSoftwareVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolParentDataManagementStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolDataManagementBackupStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolDataManagementRestoreStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ExecuteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripContainer1.ContentPanel.SuspendLayout();
            this.ToolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.ToolStripContainer1.SuspendLayout();
            this.BackupFolderGroupBox.SuspendLayout();
            this.TrendGroupBox.SuspendLayout();
            this.InitializeGroupBox.SuspendLayout();
            this.DeleteGroupBox.SuspendLayout();
            this.DeleteFlowLayoutPanel.SuspendLayout();
            this.MenuStrip1.SuspendLayout();
            this.ToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStripContainer1
            // 
            this.ToolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // ToolStripContainer1.ContentPanel
            // 
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.TargetSystemModelComboBox);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.TargetSystemModelLabel);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.IpAddressLabel);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.PingButton);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.IpAddressNetworkBox);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.BackupFolderGroupBox);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.TargetSystemComboBox);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.TrendGroupBox);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.TargetSystemLabel);
            this.ToolStripContainer1.ContentPanel.Controls.Add(this.InitializeGroupBox);
            this.ToolStripContainer1.ContentPanel.Size = new System.Drawing.Size(514, 395);
            this.ToolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripContainer1.LeftToolStripPanelVisible = false;
            this.ToolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.ToolStripContainer1.Name = "ToolStripContainer1";
            this.ToolStripContainer1.RightToolStripPanelVisible = false;
            this.ToolStripContainer1.Size = new System.Drawing.Size(514, 444);
            this.ToolStripContainer1.TabIndex = 0;
            this.ToolStripContainer1.Text = "ToolStripContainer1";
            // 
            // ToolStripContainer1.TopToolStripPanel
            // 
            this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.MenuStrip1);
            this.ToolStripContainer1.TopToolStripPanel.Controls.Add(this.ToolStrip1);
            // 
            // TargetSystemModelComboBox
            // 
            this.TargetSystemModelComboBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.TargetSystemModelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetSystemModelComboBox.FormattingEnabled = true;
            this.TargetSystemModelComboBox.Location = new System.Drawing.Point(110, 65);
            this.TargetSystemModelComboBox.Name = "TargetSystemModelComboBox";
            this.TargetSystemModelComboBox.Size = new System.Drawing.Size(260, 20);
            this.TargetSystemModelComboBox.TabIndex = 10;
            this.TargetSystemModelComboBox.SelectedIndexChanged += new System.EventHandler(this.TargetSystemModelComboBox_SelectedIndexChanged);
            // 
            // TargetSystemModelLabel
            // 
            this.TargetSystemModelLabel.AutoSize = true;
            this.TargetSystemModelLabel.Location = new System.Drawing.Point(12, 69);
            this.TargetSystemModelLabel.Name = "TargetSystemModelLabel";
            this.TargetSystemModelLabel.Size = new System.Drawing.Size(35, 12);
            this.TargetSystemModelLabel.TabIndex = 9;
            this.TargetSystemModelLabel.Text = "model";
            // 
            // IpAddressLabel
            // 
            this.IpAddressLabel.AutoSize = true;
            this.IpAddressLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.IpAddressLabel.Location = new System.Drawing.Point(12, 13);
            this.IpAddressLabel.Name = "IpAddressLabel";
            this.IpAddressLabel.Size = new System.Drawing.Size(61, 12);
            this.IpAddressLabel.TabIndex = 0;
            this.IpAddressLabel.Text = "IP Address";
            // 
            // PingButton
            // 
            this.PingButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PingButton.Location = new System.Drawing.Point(237, 8);
            this.PingButton.Name = "PingButton";
            this.PingButton.Size = new System.Drawing.Size(75, 23);
            this.PingButton.TabIndex = 2;
            this.PingButton.Text = "PING";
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
            this.IpAddressNetworkBox.Location = new System.Drawing.Point(110, 10);
            this.IpAddressNetworkBox.MinimumSize = new System.Drawing.Size(90, 19);
            this.IpAddressNetworkBox.Name = "IpAddressNetworkBox";
            this.IpAddressNetworkBox.ReadOnly = false;
            this.IpAddressNetworkBox.Size = new System.Drawing.Size(121, 19);
            this.IpAddressNetworkBox.TabIndex = 1;
            this.IpAddressNetworkBox.Text = "...";
            this.IpAddressNetworkBox.FieldChanged += new VALRIVIA.Framework.UI.Forms.Control.NetworkBoxFieldChangedEventHandler(this.IpAddressNetworkBox_FieldChanged);
            this.IpAddressNetworkBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IpAddressNetworkBox_KeyDown);
            this.IpAddressNetworkBox.Validated += new System.EventHandler(this.IpAddressNetworkBox_Validated);
            // 
            // BackupFolderGroupBox
            // 
            this.BackupFolderGroupBox.Controls.Add(this.BackupBrowseButton);
            this.BackupFolderGroupBox.Controls.Add(this.BackupFolderTextBox);
            this.BackupFolderGroupBox.Controls.Add(this.BackupFolderCheckBox);
            this.BackupFolderGroupBox.Location = new System.Drawing.Point(12, 303);
            this.BackupFolderGroupBox.Name = "BackupFolderGroupBox";
            this.BackupFolderGroupBox.Size = new System.Drawing.Size(491, 76);
            this.BackupFolderGroupBox.TabIndex = 8;
            this.BackupFolderGroupBox.TabStop = false;
            this.BackupFolderGroupBox.Text = "Folder Name";
            // 
            // BackupBrowseButton
            // 
            this.BackupBrowseButton.Location = new System.Drawing.Point(394, 40);
            this.BackupBrowseButton.Name = "BackupBrowseButton";
            this.BackupBrowseButton.Size = new System.Drawing.Size(88, 26);
            this.BackupBrowseButton.TabIndex = 2;
            this.BackupBrowseButton.Text = "Browse";
            this.BackupBrowseButton.UseVisualStyleBackColor = true;
            this.BackupBrowseButton.Click += new System.EventHandler(this.BackupBrowseButton_Click);
            // 
            // BackupFolderTextBox
            // 
            this.BackupFolderTextBox.BackColor = System.Drawing.SystemColors.Window;
            customFormatter1.FormatPattern = "";
            this.BackupFolderTextBox.CustomFormatter = customFormatter1;
            this.BackupFolderTextBox.DefaultValue = "";
            this.BackupFolderTextBox.DisabledForeColor = System.Drawing.SystemColors.ControlDark;
            this.BackupFolderTextBox.Location = new System.Drawing.Point(27, 44);
            this.BackupFolderTextBox.Name = "BackupFolderTextBox";
            this.BackupFolderTextBox.ReadOnly = true;
            this.BackupFolderTextBox.Size = new System.Drawing.Size(361, 19);
            this.BackupFolderTextBox.TabIndex = 1;
            // 
            // BackupFolderCheckBox
            // 
            this.BackupFolderCheckBox.AutoSize = true;
            this.BackupFolderCheckBox.Location = new System.Drawing.Point(27, 22);
            this.BackupFolderCheckBox.Name = "BackupFolderCheckBox";
            this.BackupFolderCheckBox.Size = new System.Drawing.Size(131, 16);
            this.BackupFolderCheckBox.TabIndex = 0;
            this.BackupFolderCheckBox.Text = "Specify Folder Name";
            this.BackupFolderCheckBox.UseVisualStyleBackColor = true;
            this.BackupFolderCheckBox.CheckedChanged += new System.EventHandler(this.BackupFolderCheckBox_CheckedChanged);
            // 
            // TargetSystemComboBox
            // 
            this.TargetSystemComboBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.TargetSystemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetSystemComboBox.FormattingEnabled = true;
            this.TargetSystemComboBox.Location = new System.Drawing.Point(110, 37);
            this.TargetSystemComboBox.Name = "TargetSystemComboBox";
            this.TargetSystemComboBox.Size = new System.Drawing.Size(260, 20);
            this.TargetSystemComboBox.TabIndex = 4;
            this.TargetSystemComboBox.SelectedIndexChanged += new System.EventHandler(this.TargetSystemComboBox_SelectedIndexChanged);
            // 
            // TrendGroupBox
            // 
            this.TrendGroupBox.Controls.Add(this.TrendCheckBox);
            this.TrendGroupBox.Location = new System.Drawing.Point(12, 243);
            this.TrendGroupBox.Name = "TrendGroupBox";
            this.TrendGroupBox.Size = new System.Drawing.Size(491, 52);
            this.TrendGroupBox.TabIndex = 7;
            this.TrendGroupBox.TabStop = false;
            this.TrendGroupBox.Text = "省エネシーマス";
            // 
            // TrendCheckBox
            // 
            this.TrendCheckBox.AutoSize = true;
            this.TrendCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TrendCheckBox.Location = new System.Drawing.Point(27, 22);
            this.TrendCheckBox.Name = "TrendCheckBox";
            this.TrendCheckBox.Size = new System.Drawing.Size(139, 16);
            this.TrendCheckBox.TabIndex = 0;
            this.TrendCheckBox.Text = "トレンドファイルの初期化";
            this.TrendCheckBox.UseVisualStyleBackColor = true;
            this.TrendCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
            // 
            // TargetSystemLabel
            // 
            this.TargetSystemLabel.AutoSize = true;
            this.TargetSystemLabel.Location = new System.Drawing.Point(12, 41);
            this.TargetSystemLabel.Name = "TargetSystemLabel";
            this.TargetSystemLabel.Size = new System.Drawing.Size(42, 12);
            this.TargetSystemLabel.TabIndex = 3;
            this.TargetSystemLabel.Text = "system";
            // 
            // InitializeGroupBox
            // 
            this.InitializeGroupBox.Controls.Add(this.SettingRadioButton);
            this.InitializeGroupBox.Controls.Add(this.DeleteRadioButton);
            this.InitializeGroupBox.Controls.Add(this.DeleteGroupBox);
            this.InitializeGroupBox.Location = new System.Drawing.Point(12, 97);
            this.InitializeGroupBox.Name = "InitializeGroupBox";
            this.InitializeGroupBox.Size = new System.Drawing.Size(491, 138);
            this.InitializeGroupBox.TabIndex = 6;
            this.InitializeGroupBox.TabStop = false;
            this.InitializeGroupBox.Text = "Processing";
            // 
            // SettingRadioButton
            // 
            this.SettingRadioButton.AutoSize = true;
            this.SettingRadioButton.Location = new System.Drawing.Point(19, 18);
            this.SettingRadioButton.Name = "SettingRadioButton";
            this.SettingRadioButton.Size = new System.Drawing.Size(150, 16);
            this.SettingRadioButton.TabIndex = 0;
            this.SettingRadioButton.TabStop = true;
            this.SettingRadioButton.Text = "Delete only Setting Files";
            this.SettingRadioButton.UseVisualStyleBackColor = true;
            this.SettingRadioButton.CheckedChanged += new System.EventHandler(this.ProcessingRadioButton_CheckedChanged);
            // 
            // DeleteRadioButton
            // 
            this.DeleteRadioButton.AutoSize = true;
            this.DeleteRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DeleteRadioButton.Location = new System.Drawing.Point(19, 50);
            this.DeleteRadioButton.Name = "DeleteRadioButton";
            this.DeleteRadioButton.Size = new System.Drawing.Size(126, 16);
            this.DeleteRadioButton.TabIndex = 1;
            this.DeleteRadioButton.Text = "Delete specific data";
            this.DeleteRadioButton.UseVisualStyleBackColor = true;
            this.DeleteRadioButton.CheckedChanged += new System.EventHandler(this.ProcessingRadioButton_CheckedChanged);
            // 
            // DeleteGroupBox
            // 
            this.DeleteGroupBox.Controls.Add(this.DeleteFlowLayoutPanel);
            this.DeleteGroupBox.Location = new System.Drawing.Point(9, 52);
            this.DeleteGroupBox.Name = "DeleteGroupBox";
            this.DeleteGroupBox.Size = new System.Drawing.Size(473, 78);
            this.DeleteGroupBox.TabIndex = 2;
            this.DeleteGroupBox.TabStop = false;
            // 
            // DeleteFlowLayoutPanel
            // 
            this.DeleteFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.DeleteFlowLayoutPanel.Controls.Add(this.ScheduleCheckBox);
            this.DeleteFlowLayoutPanel.Controls.Add(this.AlarmCheckBox);
            this.DeleteFlowLayoutPanel.Controls.Add(this.ReportCheckBox);
            this.DeleteFlowLayoutPanel.Controls.Add(this.IconCheckBox);
            this.DeleteFlowLayoutPanel.Controls.Add(this.LayoutCheckBox);
            this.DeleteFlowLayoutPanel.Controls.Add(this.PositionCheckBox);
            this.DeleteFlowLayoutPanel.Location = new System.Drawing.Point(15, 15);
            this.DeleteFlowLayoutPanel.Name = "DeleteFlowLayoutPanel";
            this.DeleteFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.DeleteFlowLayoutPanel.Size = new System.Drawing.Size(456, 60);
            this.DeleteFlowLayoutPanel.TabIndex = 11;
            // 
            // ScheduleCheckBox
            // 
            this.ScheduleCheckBox.AutoSize = true;
            this.ScheduleCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ScheduleCheckBox.Location = new System.Drawing.Point(3, 6);
            this.ScheduleCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.ScheduleCheckBox.Name = "ScheduleCheckBox";
            this.ScheduleCheckBox.Size = new System.Drawing.Size(70, 16);
            this.ScheduleCheckBox.TabIndex = 0;
            this.ScheduleCheckBox.Text = "Schedule";
            this.ScheduleCheckBox.UseVisualStyleBackColor = true;
            this.ScheduleCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
            // 
            // AlarmCheckBox
            // 
            this.AlarmCheckBox.AutoSize = true;
            this.AlarmCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AlarmCheckBox.Location = new System.Drawing.Point(88, 6);
            this.AlarmCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.AlarmCheckBox.Name = "AlarmCheckBox";
            this.AlarmCheckBox.Size = new System.Drawing.Size(95, 16);
            this.AlarmCheckBox.TabIndex = 1;
            this.AlarmCheckBox.Text = "Alarm History";
            this.AlarmCheckBox.UseVisualStyleBackColor = true;
            this.AlarmCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
            // 
            // ReportCheckBox
            // 
            this.ReportCheckBox.AutoSize = true;
            this.ReportCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ReportCheckBox.Location = new System.Drawing.Point(198, 6);
            this.ReportCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.ReportCheckBox.Name = "ReportCheckBox";
            this.ReportCheckBox.Size = new System.Drawing.Size(119, 16);
            this.ReportCheckBox.TabIndex = 2;
            this.ReportCheckBox.Text = "Report information";
            this.ReportCheckBox.UseVisualStyleBackColor = true;
            this.ReportCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
            // 
            // IconCheckBox
            // 
            this.IconCheckBox.AutoSize = true;
            this.IconCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.IconCheckBox.Location = new System.Drawing.Point(332, 6);
            this.IconCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.IconCheckBox.Name = "IconCheckBox";
            this.IconCheckBox.Size = new System.Drawing.Size(85, 16);
            this.IconCheckBox.TabIndex = 3;
            this.IconCheckBox.Text = "icon display";
            this.IconCheckBox.UseVisualStyleBackColor = true;
            this.IconCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
            // 
            // LayoutCheckBox
            // 
            this.LayoutCheckBox.AutoSize = true;
            this.LayoutCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LayoutCheckBox.Location = new System.Drawing.Point(3, 28);
            this.LayoutCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.LayoutCheckBox.Name = "LayoutCheckBox";
            this.LayoutCheckBox.Size = new System.Drawing.Size(58, 16);
            this.LayoutCheckBox.TabIndex = 3;
            this.LayoutCheckBox.Text = "Layout";
            this.LayoutCheckBox.UseVisualStyleBackColor = true;
            this.LayoutCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
            // 
            // PositionCheckBox
            // 
            this.PositionCheckBox.AutoSize = true;
            this.PositionCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PositionCheckBox.Location = new System.Drawing.Point(76, 28);
            this.PositionCheckBox.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.PositionCheckBox.Name = "PositionCheckBox";
            this.PositionCheckBox.Size = new System.Drawing.Size(65, 16);
            this.PositionCheckBox.TabIndex = 3;
            this.PositionCheckBox.Text = "Position";
            this.PositionCheckBox.UseVisualStyleBackColor = true;
            this.PositionCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.OperationToolStripMenuItem,
            this.ToolToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(514, 24);
            this.MenuStrip1.TabIndex = 0;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileToolStripMenuItem.Text = "&File";
            // 
            // FileExitToolStripMenuItem
            // 
            this.FileExitToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources._Exit;
            this.FileExitToolStripMenuItem.Name = "FileExitToolStripMenuItem";
            this.FileExitToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
            this.FileExitToolStripMenuItem.Text = "&Exit";
            this.FileExitToolStripMenuItem.Click += new System.EventHandler(this.FileExitToolStripMenuItem_Click);
            // 
            // OperationToolStripMenuItem
            // 
            this.OperationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationExecuteToolStripMenuItem});
            this.OperationToolStripMenuItem.Name = "OperationToolStripMenuItem";
            this.OperationToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.OperationToolStripMenuItem.Text = "&Operation";
            // 
            // OperationExecuteToolStripMenuItem
            // 
            this.OperationExecuteToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.PlayHS;
            this.OperationExecuteToolStripMenuItem.Name = "OperationExecuteToolStripMenuItem";
            this.OperationExecuteToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.OperationExecuteToolStripMenuItem.Text = "&Execute";
            this.OperationExecuteToolStripMenuItem.Click += new System.EventHandler(this.OperationExecuteToolStripMenuItem_Click);
            // 
            // ToolToolStripMenuItem
            // 
            this.ToolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolFullBackupToolStripMenuItem,
            this.ToolInitializeSystemToolStripMenuItem,
            this.ToolForceInitializeSystemToolStripMenuItem,
            this.ToolRestoreToolStripMenuItem,
            this.ToolUpgradeToolStripMenuItem,
            this.ToolParentOSUpdateToolStripMenuItem,
            this.ToolDownloadToolStripMenuItem,
            this.ToolBACnetToolStripMenuItem,
            this.ToolParentDataManagementStripMenuItem});
            this.ToolToolStripMenuItem.Name = "ToolToolStripMenuItem";
            this.ToolToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.ToolToolStripMenuItem.Text = "&Tool";
            // 
            // ToolFullBackupToolStripMenuItem
            // 
            this.ToolFullBackupToolStripMenuItem.Enabled = false;
            this.ToolFullBackupToolStripMenuItem.Name = "ToolFullBackupToolStripMenuItem";
            this.ToolFullBackupToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolFullBackupToolStripMenuItem.Text = "&Full Backup";
            this.ToolFullBackupToolStripMenuItem.Click += new System.EventHandler(this.ToolFullBackupToolStripMenuItem_Click);
            // 
            // ToolInitializeSystemToolStripMenuItem
            // 
            this.ToolInitializeSystemToolStripMenuItem.Name = "ToolInitializeSystemToolStripMenuItem";
            this.ToolInitializeSystemToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolInitializeSystemToolStripMenuItem.Text = "&Initialize System";
            this.ToolInitializeSystemToolStripMenuItem.Click += new System.EventHandler(this.ToolInitializeSystemToolStripMenuItem_Click);
            // 
            // ToolForceInitializeSystemToolStripMenuItem
            // 
            this.ToolForceInitializeSystemToolStripMenuItem.Name = "ToolForceInitializeSystemToolStripMenuItem";
            this.ToolForceInitializeSystemToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolForceInitializeSystemToolStripMenuItem.Text = "force init";
            this.ToolForceInitializeSystemToolStripMenuItem.Click += new System.EventHandler(this.ToolForceInitializeSystemToolStripMenuItem_Click);
            // 
            // ToolRestoreToolStripMenuItem
            // 
            this.ToolRestoreToolStripMenuItem.Name = "ToolRestoreToolStripMenuItem";
            this.ToolRestoreToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolRestoreToolStripMenuItem.Text = "&Restore";
            this.ToolRestoreToolStripMenuItem.Click += new System.EventHandler(this.ToolRestoreToolStripMenuItem_Click);
            // 
            // ToolUpgradeToolStripMenuItem
            // 
            this.ToolUpgradeToolStripMenuItem.Name = "ToolUpgradeToolStripMenuItem";
            this.ToolUpgradeToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolUpgradeToolStripMenuItem.Text = "&Upgrade";
            this.ToolUpgradeToolStripMenuItem.Click += new System.EventHandler(this.ToolUpgradeToolStripMenuItem_Click);
            // 
            // ToolParentOSUpdateToolStripMenuItem
            // 
            this.ToolParentOSUpdateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolChildOSUpdateToolStripMenuItem,
            this.ToolOSUpdateResultFileDownloadToolStripMenuItem,
            this.ToolRebootToolStripMenuItem});
            this.ToolParentOSUpdateToolStripMenuItem.Name = "ToolParentOSUpdateToolStripMenuItem";
            this.ToolParentOSUpdateToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolParentOSUpdateToolStripMenuItem.Text = "ToolParentOSUpdateToolStripMenuItem";
            // 
            // ToolChildOSUpdateToolStripMenuItem
            // 
            this.ToolChildOSUpdateToolStripMenuItem.Name = "ToolChildOSUpdateToolStripMenuItem";
            this.ToolChildOSUpdateToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.ToolChildOSUpdateToolStripMenuItem.Text = "OSUpdate";
            this.ToolChildOSUpdateToolStripMenuItem.Click += new System.EventHandler(this.ToolChildOSUpdateToolStripMenuItem_Click);
            // 
            // ToolOSUpdateResultFileDownloadToolStripMenuItem
            // 
            this.ToolOSUpdateResultFileDownloadToolStripMenuItem.Name = "ToolOSUpdateResultFileDownloadToolStripMenuItem";
            this.ToolOSUpdateResultFileDownloadToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.ToolOSUpdateResultFileDownloadToolStripMenuItem.Text = "osUpdateResultFileDownload";
            this.ToolOSUpdateResultFileDownloadToolStripMenuItem.Click += new System.EventHandler(this.ToolOSUpdateResultFileDownloadToolStripMenuItem_Click);
            // 
            // ToolRebootToolStripMenuItem
            // 
            this.ToolRebootToolStripMenuItem.Name = "ToolRebootToolStripMenuItem";
            this.ToolRebootToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.ToolRebootToolStripMenuItem.Text = "Reboot";
            this.ToolRebootToolStripMenuItem.Click += new System.EventHandler(this.ToolRebootToolStripMenuItem_Click);
            // 
            // ToolDownloadToolStripMenuItem
            // 
            this.ToolDownloadToolStripMenuItem.Enabled = false;
            this.ToolDownloadToolStripMenuItem.Name = "ToolDownloadToolStripMenuItem";
            this.ToolDownloadToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolDownloadToolStripMenuItem.Text = "download";
            this.ToolDownloadToolStripMenuItem.Click += new System.EventHandler(this.ToolDownloadToolStripMenuItem_Click);
            // 
            // ToolBACnetToolStripMenuItem
            // 
            this.ToolBACnetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolDeleteControllerBackupToolStripMenuItem,
            this.ToolSearchObjectLogDownloadToolStripMenuItem,
            this.ToolDeleteLogFileToolStripMenuItem,
            this.ToolShowSoftwareVersionToolStripMenuItem});
            this.ToolBACnetToolStripMenuItem.Name = "ToolBACnetToolStripMenuItem";
            this.ToolBACnetToolStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolBACnetToolStripMenuItem.Text = "bacNetTool";
            // 
            // ToolDeleteControllerBackupToolStripMenuItem
            // 
            this.ToolDeleteControllerBackupToolStripMenuItem.Name = "ToolDeleteControllerBackupToolStripMenuItem";
            this.ToolDeleteControllerBackupToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ToolDeleteControllerBackupToolStripMenuItem.Text = "deletecontrollerbackup";
            this.ToolDeleteControllerBackupToolStripMenuItem.Click += new System.EventHandler(this.ToolDeleteControllerBackupToolStripMenuItem_Click);
            // 
            // ToolSearchObjectLogDownloadToolStripMenuItem
            // 
            this.ToolSearchObjectLogDownloadToolStripMenuItem.Name = "ToolSearchObjectLogDownloadToolStripMenuItem";
            this.ToolSearchObjectLogDownloadToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ToolSearchObjectLogDownloadToolStripMenuItem.Text = "searchObjectLog Download";
            this.ToolSearchObjectLogDownloadToolStripMenuItem.Click += new System.EventHandler(this.ToolToolSearchObjectLogDownloadToolStripMenuItem_Click);
            // 
            // ToolDeleteLogFileToolStripMenuItem
            // 
            this.ToolDeleteLogFileToolStripMenuItem.Name = "ToolDeleteLogFileToolStripMenuItem";
            this.ToolDeleteLogFileToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ToolDeleteLogFileToolStripMenuItem.Text = "deleteLogFile";
            this.ToolDeleteLogFileToolStripMenuItem.Click += new System.EventHandler(this.ToolDeleteLogFileToolStripMenuItem_Click);
            // 
            // ToolShowSoftwareVersionToolStripMenuItem
            // 
            this.ToolShowSoftwareVersionToolStripMenuItem.Name = "ToolShowSoftwareVersionToolStripMenuItem";
            this.ToolShowSoftwareVersionToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ToolShowSoftwareVersionToolStripMenuItem.Text = "showSoftwareVersion";
            this.ToolShowSoftwareVersionToolStripMenuItem.Click += new System.EventHandler(this.ToolShowSoftwareVersionToolStripMenuItem_Click);
            // 
            // ToolParentDataManagementStripMenuItem
            // 
            this.ToolParentDataManagementStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolDataManagementBackupStripMenuItem,
            this.ToolDataManagementRestoreStripMenuItem});
            this.ToolParentDataManagementStripMenuItem.Name = "ToolParentDataManagementStripMenuItem";
            this.ToolParentDataManagementStripMenuItem.Size = new System.Drawing.Size(283, 22);
            this.ToolParentDataManagementStripMenuItem.Text = "ToolParentDataManagementStrip";
            // 
            // ToolDataManagementBackupStripMenuItem
            // 
            this.ToolDataManagementBackupStripMenuItem.Name = "ToolDataManagementBackupStripMenuItem";
            this.ToolDataManagementBackupStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.ToolDataManagementBackupStripMenuItem.Text = "data backup";
            this.ToolDataManagementBackupStripMenuItem.Click += new System.EventHandler(this.ToolDataManagementBackupStripMenuItem_Click);
            // 
            // ToolDataManagementRestoreStripMenuItem
            // 
            this.ToolDataManagementRestoreStripMenuItem.Name = "ToolDataManagementRestoreStripMenuItem";
            this.ToolDataManagementRestoreStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.ToolDataManagementRestoreStripMenuItem.Text = "data restore";
            this.ToolDataManagementRestoreStripMenuItem.Click += new System.EventHandler(this.ToolDataManagementRestoreStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpAboutToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.HelpToolStripMenuItem.Text = "&Help";
            // 
            // HelpAboutToolStripMenuItem
            // 
            this.HelpAboutToolStripMenuItem.Name = "HelpAboutToolStripMenuItem";
            this.HelpAboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.HelpAboutToolStripMenuItem.Text = "&About";
            this.HelpAboutToolStripMenuItem.Click += new System.EventHandler(this.HelpAboutToolStripMenuItem_Click);
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.ToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExecuteToolStripButton,
            this.ToolStripSeparator1,
            this.ExitToolStripButton});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.ToolStrip1.Size = new System.Drawing.Size(514, 25);
            this.ToolStrip1.Stretch = true;
            this.ToolStrip1.TabIndex = 1;
            // 
            // ExecuteToolStripButton
            // 
            this.ExecuteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExecuteToolStripButton.Image = global::Midarel.SFC.Properties.Resources.PlayHS;
            this.ExecuteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExecuteToolStripButton.Name = "ExecuteToolStripButton";
            this.ExecuteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ExecuteToolStripButton.Text = "ToolStripButton1";
            this.ExecuteToolStripButton.Click += new System.EventHandler(this.ExecuteToolStripButton_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ExitToolStripButton
            // 
            this.ExitToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExitToolStripButton.Image = global::Midarel.SFC.Properties.Resources._Exit;
            this.ExitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExitToolStripButton.Name = "ExitToolStripButton";
            this.ExitToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ExitToolStripButton.Text = "ToolStripButton2";
            this.ExitToolStripButton.Click += new System.EventHandler(this.ExitToolStripButton_Click);
            // 
            // InitializerWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(514, 466);
            this.Controls.Add(this.ToolStripContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitializerWindow";
            this.SavePosition = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Initialization Tool for Compliant Manager";
            this.Controls.SetChildIndex(this.ToolStripContainer1, 0);
            this.ToolStripContainer1.ContentPanel.ResumeLayout(false);
            this.ToolStripContainer1.ContentPanel.PerformLayout();
            this.ToolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.ToolStripContainer1.TopToolStripPanel.PerformLayout();
            this.ToolStripContainer1.ResumeLayout(false);
            this.ToolStripContainer1.PerformLayout();
            this.BackupFolderGroupBox.ResumeLayout(false);
            this.BackupFolderGroupBox.PerformLayout();
            this.TrendGroupBox.ResumeLayout(false);
            this.TrendGroupBox.PerformLayout();
            this.InitializeGroupBox.ResumeLayout(false);
            this.InitializeGroupBox.PerformLayout();
            this.DeleteGroupBox.ResumeLayout(false);
            this.DeleteFlowLayoutPanel.ResumeLayout(false);
            this.DeleteFlowLayoutPanel.PerformLayout();
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.ToolStripButton ExecuteToolStripButton;
        private System.Windows.Forms.RadioButton DeleteRadioButton;
        private System.Windows.Forms.Label IpAddressLabel;
        private System.Windows.Forms.Button PingButton;
        private System.Windows.Forms.GroupBox DeleteGroupBox;
        private System.Windows.Forms.CheckBox ReportCheckBox;
        private System.Windows.Forms.CheckBox AlarmCheckBox;
        private System.Windows.Forms.CheckBox ScheduleCheckBox;
        private System.Windows.Forms.GroupBox InitializeGroupBox;
        internal System.Windows.Forms.ToolStripContainer ToolStripContainer1;
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem FileExitToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem HelpAboutToolStripMenuItem;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripButton ExitToolStripButton;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal VALRIVIA.Framework.UI.Forms.Control.NetworkBox IpAddressNetworkBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton SettingRadioButton;
        internal System.Windows.Forms.ToolStripMenuItem OperationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem OperationExecuteToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolInitializeSystemToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolUpgradeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolParentOSUpdateToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolChildOSUpdateToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolRebootToolStripMenuItem;
        internal System.Windows.Forms.Label TargetSystemLabel;
        internal System.Windows.Forms.ComboBox TargetSystemComboBox;
        internal System.Windows.Forms.ToolStripMenuItem ToolFullBackupToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolRestoreToolStripMenuItem;
        private System.Windows.Forms.GroupBox TrendGroupBox;
        private System.Windows.Forms.CheckBox TrendCheckBox;
        private System.Windows.Forms.GroupBox BackupFolderGroupBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox BackupFolderTextBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox BackupFolderCheckBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton BackupBrowseButton;
        internal System.Windows.Forms.ToolStripMenuItem ToolDownloadToolStripMenuItem;
        internal System.Windows.Forms.ComboBox TargetSystemModelComboBox;
        internal System.Windows.Forms.Label TargetSystemModelLabel;
        internal System.Windows.Forms.FlowLayoutPanel DeleteFlowLayoutPanel;
        private System.Windows.Forms.CheckBox IconCheckBox;
        private System.Windows.Forms.CheckBox LayoutCheckBox;
        private System.Windows.Forms.CheckBox PositionCheckBox;
        private System.Windows.Forms.ToolStripMenuItem ToolBACnetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolDeleteControllerBackupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolSearchObjectLogDownloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolDeleteLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolOSUpdateResultFileDownloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolShowSoftwareVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolParentDataManagementStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolDataManagementBackupStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolDataManagementRestoreStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolForceInitializeSystemToolStripMenuItem;
    }
}
