namespace Midarel.SFC
{
    partial class MainWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter1 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter2 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            this.CreateButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.TopMenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FileUploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.FileDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FileRecentUseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.FileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolUpdateModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolModelEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTemplateToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.ToolTemplateModelListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTemplateModelListLegacyCarrierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTemplateCapacityModelListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolHistoryDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolHistoryDeleteSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolHistoryDeleteAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolEngineerFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolAddressSearchStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolUsbDownloadStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolFrequencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency50HzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency50HzEuropeModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency50HzAsiaModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency50HzNormalModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency50HzChinaModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency50HzJapanModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency50HzTurkeyModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency50HzGlobalModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency60HzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency60HzNormalModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency60Hz220vModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency60HzKoreaModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency60HzJapanModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolFrequency60HzNorthAmericaModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolPulseCheckStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolInitializationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolDataConvertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolLanguageEnglishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolLanguageJapaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolChangeCountryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TopToolStrip = new System.Windows.Forms.ToolStrip();
            this.NewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OpenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.UploadToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CreateLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.ChangeLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.ChangeButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.HistoryGroupBox = new VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox();
            this.HistoryGridView = new Midarel.SFC.UI.Forms.Control.HistoryGridView();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.TopMenuStrip.SuspendLayout();
            this.TopToolStrip.SuspendLayout();
            this.HistoryGroupBox.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CreateButton
            // 
            this.CreateButton.Location = new System.Drawing.Point(15, 9);
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Size = new System.Drawing.Size(85, 34);
            this.CreateButton.TabIndex = 0;
            this.CreateButton.Text = "新規作成";
            this.CreateButton.UseVisualStyleBackColor = true;
            this.CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
            // 
            // TopMenuStrip
            // 
            this.TopMenuStrip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.OperationToolStripMenuItem,
            this.ToolToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.TopMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.TopMenuStrip.Name = "TopMenuStrip";
            this.TopMenuStrip.Size = new System.Drawing.Size(632, 24);
            this.TopMenuStrip.TabIndex = 0;
            this.TopMenuStrip.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileNewToolStripMenuItem,
            this.FileOpenToolStripMenuItem,
            this.ToolStripSeparator1,
            this.FileUploadToolStripMenuItem,
            this.ToolStripSeparator10,
            this.FileDownloadToolStripMenuItem,
            this.ToolStripSeparator2,
            this.FileRecentUseToolStripMenuItem,
            this.ToolStripSeparator6,
            this.FileExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(36, 20);
            this.FileToolStripMenuItem.Text = "&File";
            // 
            // FileNewToolStripMenuItem
            // 
            this.FileNewToolStripMenuItem.Image = Midarel.SFC.Properties.Resources.New16;
            this.FileNewToolStripMenuItem.Name = "FileNewToolStripMenuItem";
            this.FileNewToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.FileNewToolStripMenuItem.Text = "新規作成";
            this.FileNewToolStripMenuItem.Click += new System.EventHandler(this.FileNewToolStripMenuItem_Click);
            // 
            // FileOpenToolStripMenuItem
            // 
            this.FileOpenToolStripMenuItem.Image = Midarel.SFC.Properties.Resources.Open16;
            this.FileOpenToolStripMenuItem.Name = "FileOpenToolStripMenuItem";
            this.FileOpenToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.FileOpenToolStripMenuItem.Text = "開く";
            this.FileOpenToolStripMenuItem.Click += new System.EventHandler(this.FileOpenToolStripMenuItem_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(158, 6);
            // 
            // FileUploadToolStripMenuItem
            // 
            this.FileUploadToolStripMenuItem.Image = Midarel.SFC.Properties.Resources.UploadFile16;
            this.FileUploadToolStripMenuItem.Name = "FileUploadToolStripMenuItem";
            this.FileUploadToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.FileUploadToolStripMenuItem.Text = "アップロード";
            this.FileUploadToolStripMenuItem.Click += new System.EventHandler(this.FileUploadToolStripMenuItem_Click);
            // 
            // ToolStripSeparator10
            // 
            this.ToolStripSeparator10.Name = "ToolStripSeparator10";
            this.ToolStripSeparator10.Size = new System.Drawing.Size(158, 6);
            // 
            // FileDownloadToolStripMenuItem
            // 
            this.FileDownloadToolStripMenuItem.Name = "FileDownloadToolStripMenuItem";
            this.FileDownloadToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.FileDownloadToolStripMenuItem.Text = "download";
            this.FileDownloadToolStripMenuItem.Click += new System.EventHandler(this.FileDownloadToolStripMenuItem_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(158, 6);
            // 
            // FileRecentUseToolStripMenuItem
            // 
            this.FileRecentUseToolStripMenuItem.Name = "FileRecentUseToolStripMenuItem";
            this.FileRecentUseToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.FileRecentUseToolStripMenuItem.Text = "最近使ったファイル";
            // 
            // ToolStripSeparator6
            // 
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStripSeparator6.Size = new System.Drawing.Size(158, 6);
            // 
            // FileExitToolStripMenuItem
            // 
            this.FileExitToolStripMenuItem.Image = Midarel.SFC.Properties.Resources._Exit;
            this.FileExitToolStripMenuItem.Name = "FileExitToolStripMenuItem";
            this.FileExitToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.FileExitToolStripMenuItem.Text = "終了";
            this.FileExitToolStripMenuItem.Click += new System.EventHandler(this.FileExitToolStripMenuItem_Click);
            // 
            // OperationToolStripMenuItem
            // 
            this.OperationToolStripMenuItem.Enabled = false;
            this.OperationToolStripMenuItem.Name = "OperationToolStripMenuItem";
            this.OperationToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.OperationToolStripMenuItem.Text = "&Operation";
            // 
            // ToolToolStripMenuItem
            // 
            this.ToolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolUpdateModelToolStripMenuItem,
            this.ToolModelEditorToolStripMenuItem,
            this.ToolTemplateToolStripMenuItem,
            this.ToolImportToolStripMenuItem,
            this.ToolHistoryDeleteToolStripMenuItem,
            this.ToolEngineerFileToolStripMenuItem,
            this.ToolStripSeparator11,
            this.ToolAddressSearchStripMenuItem,
            this.ToolUsbDownloadStripMenuItem,
            this.ToolStripSeparator3,
            this.ToolFrequencyToolStripMenuItem,
            this.ToolStripSeparator7,
            this.ToolPulseCheckStripMenuItem,
            this.ToolStripSeparator9,
            this.ToolInitializationToolStripMenuItem,
            this.ToolStripSeparator8,
            this.ToolDataConvertToolStripMenuItem,
            this.ToolLanguageToolStripMenuItem,
            this.ToolChangeCountryToolStripMenuItem});
            this.ToolToolStripMenuItem.Name = "ToolToolStripMenuItem";
            this.ToolToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.ToolToolStripMenuItem.Text = "&Tool";
            // 
            // ToolUpdateModelToolStripMenuItem
            // 
            this.ToolUpdateModelToolStripMenuItem.Name = "ToolUpdateModelToolStripMenuItem";
            this.ToolUpdateModelToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolUpdateModelToolStripMenuItem.Text = "update model xml";
            this.ToolUpdateModelToolStripMenuItem.Click += new System.EventHandler(this.ToolUpdateModelToolStripMenuItem_Click);
            // 
            // ToolModelEditorToolStripMenuItem
            // 
            this.ToolModelEditorToolStripMenuItem.Name = "ToolModelEditorToolStripMenuItem";
            this.ToolModelEditorToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolModelEditorToolStripMenuItem.Text = "model editor";
            this.ToolModelEditorToolStripMenuItem.Click += new System.EventHandler(this.ToolModelEditorToolStripMenuItem_Click);
            // 
            // ToolTemplateToolStripMenuItem
            // 
            this.ToolTemplateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolTemplateToolStripSeparator,
            this.ToolTemplateModelListLegacyCarrierToolStripMenuItem,
            this.ToolTemplateModelListToolStripMenuItem,
            this.ToolTemplateCapacityModelListToolStripMenuItem});
            this.ToolTemplateToolStripMenuItem.Name = "ToolTemplateToolStripMenuItem";
            this.ToolTemplateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolTemplateToolStripMenuItem.Text = "template";
            // 
            // ToolTemplateToolStripSeparator
            // 
            this.ToolTemplateToolStripSeparator.Name = "ToolTemplateToolStripSeparator";
            this.ToolTemplateToolStripSeparator.Size = new System.Drawing.Size(190, 6);
            // 
            // ToolTemplateModelListToolStripMenuItem
            // 
            this.ToolTemplateModelListToolStripMenuItem.Name = "ToolTemplateModelListToolStripMenuItem";
            this.ToolTemplateModelListToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.ToolTemplateModelListToolStripMenuItem.Text = "model list";
            // 
            // ToolTemplateModelListLegacyCarrierToolStripMenuItem
            // 
            this.ToolTemplateModelListLegacyCarrierToolStripMenuItem.Name = "ToolTemplateModelListLegacyCarrierToolStripMenuItem";
            this.ToolTemplateModelListLegacyCarrierToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.ToolTemplateModelListLegacyCarrierToolStripMenuItem.Text = "model list 4 old carrier";
            // 
            // ToolTemplateCapacityModelListToolStripMenuItem
            // 
            this.ToolTemplateCapacityModelListToolStripMenuItem.Name = "ToolTemplateCapacityModelListToolStripMenuItem";
            this.ToolTemplateCapacityModelListToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.ToolTemplateCapacityModelListToolStripMenuItem.Text = "capacity list";
            // 
            // ToolImportToolStripMenuItem
            // 
            this.ToolImportToolStripMenuItem.Name = "ToolImportToolStripMenuItem";
            this.ToolImportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolImportToolStripMenuItem.Text = "import";
            // 
            // ToolHistoryDeleteToolStripMenuItem
            // 
            this.ToolHistoryDeleteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolHistoryDeleteSelectToolStripMenuItem,
            this.ToolHistoryDeleteAllToolStripMenuItem});
            this.ToolHistoryDeleteToolStripMenuItem.Name = "ToolHistoryDeleteToolStripMenuItem";
            this.ToolHistoryDeleteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolHistoryDeleteToolStripMenuItem.Text = "履歴削除";
            this.ToolHistoryDeleteToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ToolHistoryDeleteToolStripMenuItem_DropDownOpening);
            // 
            // ToolHistoryDeleteSelectToolStripMenuItem
            // 
            this.ToolHistoryDeleteSelectToolStripMenuItem.Name = "ToolHistoryDeleteSelectToolStripMenuItem";
            this.ToolHistoryDeleteSelectToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.ToolHistoryDeleteSelectToolStripMenuItem.Text = "選択している履歴を削除";
            this.ToolHistoryDeleteSelectToolStripMenuItem.Click += new System.EventHandler(this.ToolHistoryDeleteSelectToolStripMenuItem_Click);
            // 
            // ToolHistoryDeleteAllToolStripMenuItem
            // 
            this.ToolHistoryDeleteAllToolStripMenuItem.Name = "ToolHistoryDeleteAllToolStripMenuItem";
            this.ToolHistoryDeleteAllToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.ToolHistoryDeleteAllToolStripMenuItem.Text = "すべて削除";
            this.ToolHistoryDeleteAllToolStripMenuItem.Click += new System.EventHandler(this.ToolHistoryDeleteAllToolStripMenuItem_Click);
            // 
            // ToolEngineerFileToolStripMenuItem
            // 
            this.ToolEngineerFileToolStripMenuItem.Name = "ToolEngineerFileToolStripMenuItem";
            this.ToolEngineerFileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolEngineerFileToolStripMenuItem.Text = "engineer file";
            this.ToolEngineerFileToolStripMenuItem.Click += new System.EventHandler(this.ToolEngineerFileToolStripMenuItem_Click);
            // 
            // ToolStripSeparator11
            // 
            this.ToolStripSeparator11.Name = "ToolStripSeparator11";
            this.ToolStripSeparator11.Size = new System.Drawing.Size(177, 6);
            // 
            // ToolAddressSearchStripMenuItem
            // 
            this.ToolAddressSearchStripMenuItem.Name = "ToolAddressSearchStripMenuItem";
            this.ToolAddressSearchStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolAddressSearchStripMenuItem.Text = "address search";
            // 
            // ToolUsbDownloadStripMenuItem
            // 
            this.ToolUsbDownloadStripMenuItem.Name = "ToolUsbDownloadStripMenuItem";
            this.ToolUsbDownloadStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolUsbDownloadStripMenuItem.Text = "usb download";
            this.ToolUsbDownloadStripMenuItem.Click += new System.EventHandler(this.ToolUsbDownloadStripMenuItem_Click);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(177, 6);
            // 
            // ToolFrequencyToolStripMenuItem
            // 
            this.ToolFrequencyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolFrequency50HzToolStripMenuItem,
            this.ToolFrequency60HzToolStripMenuItem});
            this.ToolFrequencyToolStripMenuItem.Name = "ToolFrequencyToolStripMenuItem";
            this.ToolFrequencyToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolFrequencyToolStripMenuItem.Text = "周波数設定";
            // 
            // ToolFrequency50HzToolStripMenuItem
            // 
            this.ToolFrequency50HzToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolFrequency50HzEuropeModelToolStripMenuItem,
            this.ToolFrequency50HzAsiaModelToolStripMenuItem,
            this.ToolFrequency50HzNormalModelToolStripMenuItem,
            this.ToolFrequency50HzChinaModelToolStripMenuItem,
            this.ToolFrequency50HzJapanModelToolStripMenuItem,
            this.ToolFrequency50HzTurkeyModelToolStripMenuItem,
            this.ToolFrequency50HzGlobalModelToolStripMenuItem});
            this.ToolFrequency50HzToolStripMenuItem.Name = "ToolFrequency50HzToolStripMenuItem";
            this.ToolFrequency50HzToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.ToolFrequency50HzToolStripMenuItem.Text = "50Hz";
            // 
            // ToolFrequency50HzEuropeModelToolStripMenuItem
            // 
            this.ToolFrequency50HzEuropeModelToolStripMenuItem.Checked = true;
            this.ToolFrequency50HzEuropeModelToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolFrequency50HzEuropeModelToolStripMenuItem.Name = "ToolFrequency50HzEuropeModelToolStripMenuItem";
            this.ToolFrequency50HzEuropeModelToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.ToolFrequency50HzEuropeModelToolStripMenuItem.Tag = "Europe";
            this.ToolFrequency50HzEuropeModelToolStripMenuItem.Text = "&Europe Model";
            // 
            // ToolFrequency50HzAsiaModelToolStripMenuItem
            // 
            this.ToolFrequency50HzAsiaModelToolStripMenuItem.Name = "ToolFrequency50HzAsiaModelToolStripMenuItem";
            this.ToolFrequency50HzAsiaModelToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.ToolFrequency50HzAsiaModelToolStripMenuItem.Tag = "Asia";
            this.ToolFrequency50HzAsiaModelToolStripMenuItem.Text = "&Asia Model";
            // 
            // ToolFrequency50HzNormalModelToolStripMenuItem
            // 
            this.ToolFrequency50HzNormalModelToolStripMenuItem.Name = "ToolFrequency50HzNormalModelToolStripMenuItem";
            this.ToolFrequency50HzNormalModelToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.ToolFrequency50HzNormalModelToolStripMenuItem.Tag = "Normal";
            this.ToolFrequency50HzNormalModelToolStripMenuItem.Text = "&Normal Model";
            // 
            // ToolFrequency50HzChinaModelToolStripMenuItem
            // 
            this.ToolFrequency50HzChinaModelToolStripMenuItem.Name = "ToolFrequency50HzChinaModelToolStripMenuItem";
            this.ToolFrequency50HzChinaModelToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.ToolFrequency50HzChinaModelToolStripMenuItem.Tag = "China";
            this.ToolFrequency50HzChinaModelToolStripMenuItem.Text = "&China Model";
            // 
            // ToolFrequency50HzJapanModelToolStripMenuItem
            // 
            this.ToolFrequency50HzJapanModelToolStripMenuItem.Name = "ToolFrequency50HzJapanModelToolStripMenuItem";
            this.ToolFrequency50HzJapanModelToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.ToolFrequency50HzJapanModelToolStripMenuItem.Tag = "Japan";
            this.ToolFrequency50HzJapanModelToolStripMenuItem.Text = "&Japan Model";
            // 
            // ToolFrequency50HzTurkeyModelToolStripMenuItem
            // 
            this.ToolFrequency50HzTurkeyModelToolStripMenuItem.Name = "ToolFrequency50HzTurkeyModelToolStripMenuItem";
            this.ToolFrequency50HzTurkeyModelToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.ToolFrequency50HzTurkeyModelToolStripMenuItem.Tag = "Turkey";
            this.ToolFrequency50HzTurkeyModelToolStripMenuItem.Text = "Turkey Model";
            // 
            // ToolFrequency50HzGlobalModelToolStripMenuItem
            // 
            this.ToolFrequency50HzGlobalModelToolStripMenuItem.Name = "ToolFrequency50HzGlobalModelToolStripMenuItem";
            this.ToolFrequency50HzGlobalModelToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.ToolFrequency50HzGlobalModelToolStripMenuItem.Tag = "Global";
            this.ToolFrequency50HzGlobalModelToolStripMenuItem.Text = "global";
            // 
            // ToolFrequency60HzToolStripMenuItem
            // 
            this.ToolFrequency60HzToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolFrequency60HzNormalModelToolStripMenuItem,
            this.ToolFrequency60Hz220vModelToolStripMenuItem,
            this.ToolFrequency60HzKoreaModelToolStripMenuItem,
            this.ToolFrequency60HzJapanModelToolStripMenuItem,
            this.ToolFrequency60HzNorthAmericaModelToolStripMenuItem});
            this.ToolFrequency60HzToolStripMenuItem.Name = "ToolFrequency60HzToolStripMenuItem";
            this.ToolFrequency60HzToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
            this.ToolFrequency60HzToolStripMenuItem.Text = "60Hz";
            // 
            // ToolFrequency60HzNormalModelToolStripMenuItem
            // 
            this.ToolFrequency60HzNormalModelToolStripMenuItem.Name = "ToolFrequency60HzNormalModelToolStripMenuItem";
            this.ToolFrequency60HzNormalModelToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.ToolFrequency60HzNormalModelToolStripMenuItem.Tag = "Normal";
            this.ToolFrequency60HzNormalModelToolStripMenuItem.Text = "&Normal Model";
            // 
            // ToolFrequency60Hz220vModelToolStripMenuItem
            // 
            this.ToolFrequency60Hz220vModelToolStripMenuItem.Name = "ToolFrequency60Hz220vModelToolStripMenuItem";
            this.ToolFrequency60Hz220vModelToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.ToolFrequency60Hz220vModelToolStripMenuItem.Tag = "220V";
            this.ToolFrequency60Hz220vModelToolStripMenuItem.Text = "&220V Model";
            // 
            // ToolFrequency60HzKoreaModelToolStripMenuItem
            // 
            this.ToolFrequency60HzKoreaModelToolStripMenuItem.Name = "ToolFrequency60HzKoreaModelToolStripMenuItem";
            this.ToolFrequency60HzKoreaModelToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.ToolFrequency60HzKoreaModelToolStripMenuItem.Tag = "Korea";
            this.ToolFrequency60HzKoreaModelToolStripMenuItem.Text = "&Koria Model";
            // 
            // ToolFrequency60HzJapanModelToolStripMenuItem
            // 
            this.ToolFrequency60HzJapanModelToolStripMenuItem.Name = "ToolFrequency60HzJapanModelToolStripMenuItem";
            this.ToolFrequency60HzJapanModelToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.ToolFrequency60HzJapanModelToolStripMenuItem.Tag = "Japan";
            this.ToolFrequency60HzJapanModelToolStripMenuItem.Text = "&Japan Model";
            // 
            // ToolFrequency60HzNorthAmericaModelToolStripMenuItem
            // 
            this.ToolFrequency60HzNorthAmericaModelToolStripMenuItem.Name = "ToolFrequency60HzNorthAmericaModelToolStripMenuItem";
            this.ToolFrequency60HzNorthAmericaModelToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.ToolFrequency60HzNorthAmericaModelToolStripMenuItem.Tag = "NorthAmerica";
            this.ToolFrequency60HzNorthAmericaModelToolStripMenuItem.Text = "&North America Model";
            // 
            // ToolStripSeparator7
            // 
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            this.ToolStripSeparator7.Size = new System.Drawing.Size(177, 6);
            // 
            // ToolPulseCheckStripMenuItem
            // 
            this.ToolPulseCheckStripMenuItem.Name = "ToolPulseCheckStripMenuItem";
            this.ToolPulseCheckStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolPulseCheckStripMenuItem.Text = "pulse check";
            this.ToolPulseCheckStripMenuItem.Click += new System.EventHandler(this.ToolPulseCheckStripMenuItem_Click);
            // 
            // ToolStripSeparator9
            // 
            this.ToolStripSeparator9.Name = "ToolStripSeparator9";
            this.ToolStripSeparator9.Size = new System.Drawing.Size(177, 6);
            // 
            // ToolInitializationToolStripMenuItem
            // 
            this.ToolInitializationToolStripMenuItem.Name = "ToolInitializationToolStripMenuItem";
            this.ToolInitializationToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolInitializationToolStripMenuItem.Text = "初期化ツール";
            this.ToolInitializationToolStripMenuItem.Click += new System.EventHandler(this.ToolInitializationToolStripMenuItem_Click);
            // 
            // ToolStripSeparator8
            // 
            this.ToolStripSeparator8.Name = "ToolStripSeparator8";
            this.ToolStripSeparator8.Size = new System.Drawing.Size(177, 6);
            // 
            // ToolDataConvertToolStripMenuItem
            // 
            this.ToolDataConvertToolStripMenuItem.Name = "ToolDataConvertToolStripMenuItem";
            this.ToolDataConvertToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolDataConvertToolStripMenuItem.Text = "data convert";
            this.ToolDataConvertToolStripMenuItem.Click += new System.EventHandler(this.ToolDataConvertToolStripMenuItem_Click);
            // 
            // ToolLanguageToolStripMenuItem
            // 
            this.ToolLanguageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolLanguageEnglishToolStripMenuItem,
            this.ToolLanguageJapaneseToolStripMenuItem});
            this.ToolLanguageToolStripMenuItem.Name = "ToolLanguageToolStripMenuItem";
            this.ToolLanguageToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolLanguageToolStripMenuItem.Text = "Language";
            // 
            // ToolLanguageEnglishToolStripMenuItem
            // 
            this.ToolLanguageEnglishToolStripMenuItem.Name = "ToolLanguageEnglishToolStripMenuItem";
            this.ToolLanguageEnglishToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ToolLanguageEnglishToolStripMenuItem.Tag = "en";
            this.ToolLanguageEnglishToolStripMenuItem.Text = "English";
            // 
            // ToolLanguageJapaneseToolStripMenuItem
            // 
            this.ToolLanguageJapaneseToolStripMenuItem.Name = "ToolLanguageJapaneseToolStripMenuItem";
            this.ToolLanguageJapaneseToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ToolLanguageJapaneseToolStripMenuItem.Tag = "ja";
            this.ToolLanguageJapaneseToolStripMenuItem.Text = "Japanese";
            // 
            // ToolChangeCountryToolStripMenuItem
            // 
            this.ToolChangeCountryToolStripMenuItem.Name = "ToolChangeCountryToolStripMenuItem";
            this.ToolChangeCountryToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ToolChangeCountryToolStripMenuItem.Text = "仕向地の変更";
            this.ToolChangeCountryToolStripMenuItem.Visible = false;
            this.ToolChangeCountryToolStripMenuItem.Click += new System.EventHandler(this.ToolChangeCountryToolStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpVersionToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.HelpToolStripMenuItem.Text = "&Help";
            // 
            // HelpVersionToolStripMenuItem
            // 
            this.HelpVersionToolStripMenuItem.Name = "HelpVersionToolStripMenuItem";
            this.HelpVersionToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.HelpVersionToolStripMenuItem.Text = "バージョン情報...";
            this.HelpVersionToolStripMenuItem.Click += new System.EventHandler(this.HelpVersionToolStripMenuItem_Click);
            // 
            // TopToolStrip
            // 
            this.TopToolStrip.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TopToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewToolStripButton,
            this.OpenToolStripButton,
            this.ToolStripSeparator4,
            this.UploadToolStripButton,
            this.ToolStripSeparator5,
            this.ExitToolStripButton});
            this.TopToolStrip.Location = new System.Drawing.Point(0, 24);
            this.TopToolStrip.Name = "TopToolStrip";
            this.TopToolStrip.Size = new System.Drawing.Size(632, 25);
            this.TopToolStrip.TabIndex = 1;
            this.TopToolStrip.Text = "ToolStrip1";
            // 
            // NewToolStripButton
            // 
            this.NewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewToolStripButton.Image = Midarel.SFC.Properties.Resources.New16;
            this.NewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewToolStripButton.Name = "NewToolStripButton";
            this.NewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.NewToolStripButton.Text = "新規作成";
            this.NewToolStripButton.Click += new System.EventHandler(this.NewToolStripButton_Click);
            // 
            // OpenToolStripButton
            // 
            this.OpenToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenToolStripButton.Image = Midarel.SFC.Properties.Resources.Open16;
            this.OpenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenToolStripButton.Name = "OpenToolStripButton";
            this.OpenToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.OpenToolStripButton.Text = "ファイル選択";
            this.OpenToolStripButton.Click += new System.EventHandler(this.OpenToolStripButton_Click);
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // UploadToolStripButton
            // 
            this.UploadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UploadToolStripButton.Image = Midarel.SFC.Properties.Resources.UploadFile16;
            this.UploadToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UploadToolStripButton.Name = "UploadToolStripButton";
            this.UploadToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.UploadToolStripButton.Text = "アップロード";
            this.UploadToolStripButton.Click += new System.EventHandler(this.UploadToolStripButton_Click);
            // 
            // ToolStripSeparator5
            // 
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // ExitToolStripButton
            // 
            this.ExitToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ExitToolStripButton.Image = Midarel.SFC.Properties.Resources._Exit;
            this.ExitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExitToolStripButton.Name = "ExitToolStripButton";
            this.ExitToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ExitToolStripButton.Text = "終了";
            this.ExitToolStripButton.Click += new System.EventHandler(this.ExitToolStripButton_Click);
            // 
            // CreateLabel
            // 
            this.CreateLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.CreateLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            customFormatter1.FormatPattern = "";
            this.CreateLabel.CustomFormatter = customFormatter1;
            this.CreateLabel.Location = new System.Drawing.Point(106, 9);
            this.CreateLabel.Name = "CreateLabel";
            this.CreateLabel.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.CreateLabel.Size = new System.Drawing.Size(511, 34);
            this.CreateLabel.TabIndex = 1;
            this.CreateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CreateLabel.Value = "";
            // 
            // ChangeLabel
            // 
            this.ChangeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ChangeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            customFormatter2.FormatPattern = "";
            this.ChangeLabel.CustomFormatter = customFormatter2;
            this.ChangeLabel.Location = new System.Drawing.Point(106, 49);
            this.ChangeLabel.Name = "ChangeLabel";
            this.ChangeLabel.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.ChangeLabel.Size = new System.Drawing.Size(511, 34);
            this.ChangeLabel.TabIndex = 3;
            this.ChangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ChangeLabel.Value = "";
            // 
            // ChangeButton
            // 
            this.ChangeButton.Location = new System.Drawing.Point(15, 49);
            this.ChangeButton.Name = "ChangeButton";
            this.ChangeButton.Size = new System.Drawing.Size(85, 34);
            this.ChangeButton.TabIndex = 2;
            this.ChangeButton.Text = "ファイル選択";
            this.ChangeButton.UseVisualStyleBackColor = true;
            this.ChangeButton.Click += new System.EventHandler(this.ChangeButton_Click);
            // 
            // HistoryGroupBox
            // 
            this.HistoryGroupBox.Controls.Add(this.HistoryGridView);
            this.HistoryGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoryGroupBox.Location = new System.Drawing.Point(6, 6);
            this.HistoryGroupBox.Name = "HistoryGroupBox";
            this.HistoryGroupBox.Padding = new System.Windows.Forms.Padding(9);
            this.HistoryGroupBox.Size = new System.Drawing.Size(620, 280);
            this.HistoryGroupBox.TabIndex = 0;
            this.HistoryGroupBox.TabStop = false;
            this.HistoryGroupBox.Text = "履歴一覧";
            // 
            // HistoryGridView
            // 
            this.HistoryGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HistoryGridView.Location = new System.Drawing.Point(9, 21);
            this.HistoryGridView.Name = "HistoryGridView";
            this.HistoryGridView.Size = new System.Drawing.Size(602, 250);
            this.HistoryGridView.TabIndex = 1;
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.CreateLabel);
            this.Panel1.Controls.Add(this.ChangeLabel);
            this.Panel1.Controls.Add(this.ChangeButton);
            this.Panel1.Controls.Add(this.CreateButton);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel1.Location = new System.Drawing.Point(0, 49);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(632, 90);
            this.Panel1.TabIndex = 2;
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.HistoryGroupBox);
            this.Panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel2.Location = new System.Drawing.Point(0, 139);
            this.Panel2.Name = "Panel2";
            this.Panel2.Padding = new System.Windows.Forms.Padding(6);
            this.Panel2.Size = new System.Drawing.Size(632, 292);
            this.Panel2.TabIndex = 3;
            // 
            // MainWindow
            // 
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.TopToolStrip);
            this.Controls.Add(this.TopMenuStrip);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Main Menu";
            this.Controls.SetChildIndex(this.TopMenuStrip, 0);
            this.Controls.SetChildIndex(this.TopToolStrip, 0);
            this.Controls.SetChildIndex(this.Panel1, 0);
            this.Controls.SetChildIndex(this.Panel2, 0);
            this.TopMenuStrip.ResumeLayout(false);
            this.TopMenuStrip.PerformLayout();
            this.TopToolStrip.ResumeLayout(false);
            this.TopToolStrip.PerformLayout();
            this.HistoryGroupBox.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.Panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CreateButton;
        internal System.Windows.Forms.MenuStrip TopMenuStrip;
        internal System.Windows.Forms.ToolStrip TopToolStrip;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel CreateLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel ChangeLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton ChangeButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox HistoryGroupBox;
        internal System.Windows.Forms.ToolStripButton NewToolStripButton;
        internal System.Windows.Forms.ToolStripButton OpenToolStripButton;
        internal System.Windows.Forms.ToolStripButton ExitToolStripButton;
        internal System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem OperationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem FileNewToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem FileOpenToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem FileRecentUseToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator2;
        internal System.Windows.Forms.ToolStripMenuItem FileExitToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator3;
        internal System.Windows.Forms.ToolStripMenuItem ToolHistoryDeleteToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequencyToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency50HzToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency60HzToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem HelpVersionToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolHistoryDeleteSelectToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolHistoryDeleteAllToolStripMenuItem;
        internal System.Windows.Forms.ToolStripButton UploadToolStripButton;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator5;
        internal System.Windows.Forms.ToolStripMenuItem FileUploadToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator6;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator8;
        internal System.Windows.Forms.ToolStripMenuItem ToolInitializationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency50HzEuropeModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency50HzJapanModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency60HzNormalModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency60HzJapanModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency50HzAsiaModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency50HzChinaModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency60HzKoreaModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency50HzNormalModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency60Hz220vModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency60HzNorthAmericaModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator7;
        internal System.Windows.Forms.ToolStripMenuItem ToolLanguageToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolLanguageEnglishToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolLanguageJapaneseToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolChangeCountryToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency50HzTurkeyModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolPulseCheckStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator9;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator10;
        internal System.Windows.Forms.ToolStripMenuItem FileDownloadToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolUsbDownloadStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator11;
        internal System.Windows.Forms.ToolStripMenuItem ToolDataConvertToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolUpdateModelToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolModelEditorToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolAddressSearchStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolEngineerFileToolStripMenuItem;
        private Midarel.SFC.UI.Forms.Control.HistoryGridView HistoryGridView;
        private System.Windows.Forms.ToolStripMenuItem ToolTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolTemplateToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem ToolTemplateModelListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolTemplateCapacityModelListToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem ToolFrequency50HzGlobalModelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolTemplateModelListLegacyCarrierToolStripMenuItem;
    }
}
