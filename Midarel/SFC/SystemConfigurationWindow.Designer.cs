using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Midarel.SFC.UI.Forms;
using Midarel.SFC.UI.Forms.Control;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;

namespace Midarel.SFC {
    public partial class SystemConfigurationWindow : BaseWindow {
        /// <summary>
        /// Designer-built layout. Each grid docks into a tab page that hangs from a tab control,
        /// and page order in Tabs.AddRange sets tab order. Keys are matched as strings; the "atw"
        /// tab has no key.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab15 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab16 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab17 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab18 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab19 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab20 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab21 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab22 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab23 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab24 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab25 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab26 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab27 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab28 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab29 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab30 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab31 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab32 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab33 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab34 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab35 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab36 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ServerSettingTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ServerGridView = new Midarel.SFC.UI.Forms.Control.ServerGridView();
            this.InterfaceAddressTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.AddressGridView = new Midarel.SFC.UI.Forms.Control.AddressGridView();
            this.InterfaceSettingTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.FlowLayoutPanel3 = new System.Windows.Forms.Panel();
            this.InterfaceSettingSplitContainer1 = new System.Windows.Forms.SplitContainer();
            this.PulseGridView = new Midarel.SFC.UI.Forms.Control.PulseGridView();
            this.DigitalIOGridView = new Midarel.SFC.UI.Forms.Control.DigitalIOGridView();
            this.ControlLinkTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlLinkGridView = new Midarel.SFC.UI.Forms.Control.ControlLinkGridView();
            this.ControlObjectTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlObjectGridView = new Midarel.SFC.UI.Forms.Control.ControlObjectGridView();
            this.ControlPriorityTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlPriorityGridView = new Midarel.SFC.UI.Forms.Control.ControlPriorityGridView();
            this.ControlPartnerTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlPartnerGridView = new Midarel.SFC.UI.Forms.Control.ControlPartnerGridView();
            this.ControlForeignDeviceTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlForeignDeviceGridView = new Midarel.SFC.UI.Forms.Control.ControlForeignDeviceGridView();
            this.ControlSingleTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlDemandTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlDemandGridView = new Midarel.SFC.UI.Forms.Control.ControlIndoorGridView();
            this.ControlFireAlarmTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlFireAlarmGridView = new Midarel.SFC.UI.Forms.Control.ControlIndoorGridView();
            this.ControlPowerOutageTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlPowerOutageGridView = new Midarel.SFC.UI.Forms.Control.ControlIndoorGridView();
            this.ControlSecurityTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlSecurityGridView = new Midarel.SFC.UI.Forms.Control.ControlIndoorGridView();
            this.ControlPrivatePowerGenerationTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlPrivatePowerGenerationGridView = new Midarel.SFC.UI.Forms.Control.ControlIndoorGridView();
            this.ControlGeneralTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlGeneralGridView = new Midarel.SFC.UI.Forms.Control.ControlIndoorGridView();
            this.ControlModeTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlModeGridView = new Midarel.SFC.UI.Forms.Control.ControlModeGridView();
            this.AtwControlModeTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.AtwControlModeGridView = new Midarel.SFC.UI.Forms.Control.AtwControlModeGridView();
            this.DemandControlSettingTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.DemandControlSettingGridView = new Midarel.SFC.UI.Forms.Control.DemandControlSettingGridView();
            this.DemandControlInterfaceTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.DemandControlInterfaceSplitContainer = new System.Windows.Forms.SplitContainer();
            this.DemandControlInterfacePulseGridView = new Midarel.SFC.UI.Forms.Control.DemandControlInterfacePulseGridView();
            this.DemandControlInterfaceDioGridView = new Midarel.SFC.UI.Forms.Control.DemandControlInterfaceDioGridView();
            this.DemandControlIndoorTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.DemandControlIndoorGridView = new Midarel.SFC.UI.Forms.Control.DemandControlIndoorGridView();
            this.DemandIndoorTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.DemandIndoorGridView = new Midarel.SFC.UI.Forms.Control.DemandIndoorGridView();
            this.DemandOutdoorTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.DemandOutdoorGridView = new Midarel.SFC.UI.Forms.Control.DemandOutdoorGridView();
            this.PeakcutSettingTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.PeakcutSettingGridView = new Midarel.SFC.UI.Forms.Control.PeakcutSettingGridView();
            this.PeakcutOutdoorTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.PeakcutOutdoorGridView = new Midarel.SFC.UI.Forms.Control.PeakcutOutdoorGridView();
            this.SystemTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.SystemGridView = new Midarel.SFC.UI.Forms.Control.SystemGridView();
            this.ServerTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ServerTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.OutdoorTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.OutdoorGridView = new Midarel.SFC.UI.Forms.Control.OutdoorGridView();
            this.ZoneTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ZoneNameGridView = new Midarel.SFC.UI.Forms.Control.ZoneNameGridView();
            this.IndoorTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.IndoorGridView = new Midarel.SFC.UI.Forms.Control.IndoorGridView();
            this.OtherTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.CustomGridView = new Midarel.SFC.UI.Forms.Control.CustomGridView();
            this.ControlCommunicationTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlCommunicationTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ControlSingleTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage8 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ControlIndoorTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ControlIndoorTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.DigitalIOEquipmentTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.DigitalIOEquipmentGridView = new Midarel.SFC.UI.Forms.Control.DigitalIOEquipmentGridView();
            this.DemandControlTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.DemandControlTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage5 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.DemandTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.DemandTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage6 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.PeakcutTabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.PeakcutTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage7 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileUploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileDefOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileUsbOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileAllFileOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FileSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileNewSaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FileCloseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationTreeDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameMultiCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameInsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameNumberingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationZoneNameSetTenantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.OperationOutdoorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationOutdoorNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationOutdoorCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationOutdoorMultiCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationOutdoorDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationOutdoorInsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorMultiCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorInsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationIndoorClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationDigitalIOEquipmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationDigitalIOEquipmentNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.OperationMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OperationLantaliaLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolCentralAddressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolBACnetSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbUpload = new System.Windows.Forms.ToolStripButton();
            this.tsbOutput = new System.Windows.Forms.ToolStripButton();
            this.UsbOutputToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CheckInputToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TreeDisplayToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbZoneNameNew = new System.Windows.Forms.ToolStripButton();
            this.tsbZoneNameCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbZoneNameMultiCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbZoneNameDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbZoneNameInsert = new System.Windows.Forms.ToolStripButton();
            this.tsbZoneNameNumbering = new System.Windows.Forms.ToolStripButton();
            this.ZoneNameUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ZoneNameDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ZoneNameSetTenantToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbIndoorNew = new System.Windows.Forms.ToolStripButton();
            this.tsbIndoorCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbIndoorMultiCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbIndoorDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbIndoorInsert = new System.Windows.Forms.ToolStripButton();
            this.IndoorUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.IndoorDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.IndoorClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOutdoorNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOutdoorCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbOutdoorMultiCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbOutdoorDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbOutdoorInsert = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDigitalIOEquipmentNew = new System.Windows.Forms.ToolStripButton();
            this.tsbDigitalIOEquipmentCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbDigitalIOEquipmentMultiCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbDigitalIOEquipmentDelete = new System.Windows.Forms.ToolStripButton();
            this.ZoneContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ZoneAppendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoneChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoneToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.ZoneDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SystemModelLabel = new System.Windows.Forms.Label();
            this.SettingTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ServerSettingTabPage.SuspendLayout();
            this.InterfaceAddressTabPage.SuspendLayout();
            this.InterfaceSettingTabPage.SuspendLayout();
            this.FlowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InterfaceSettingSplitContainer1)).BeginInit();
            this.InterfaceSettingSplitContainer1.Panel1.SuspendLayout();
            this.InterfaceSettingSplitContainer1.Panel2.SuspendLayout();
            this.InterfaceSettingSplitContainer1.SuspendLayout();
            this.ControlLinkTabPage.SuspendLayout();
            this.ControlObjectTabPage.SuspendLayout();
            this.ControlPriorityTabPage.SuspendLayout();
            this.ControlPartnerTabPage.SuspendLayout();
            this.ControlForeignDeviceTabPage.SuspendLayout();
            this.ControlDemandTabPage.SuspendLayout();
            this.ControlFireAlarmTabPage.SuspendLayout();
            this.ControlPowerOutageTabPage.SuspendLayout();
            this.ControlSecurityTabPage.SuspendLayout();
            this.ControlPrivatePowerGenerationTabPage.SuspendLayout();
            this.ControlGeneralTabPage.SuspendLayout();
            this.ControlModeTabPage.SuspendLayout();
            this.AtwControlModeTabPage.SuspendLayout();
            this.DemandControlSettingTabPage.SuspendLayout();
            this.DemandControlInterfaceTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DemandControlInterfaceSplitContainer)).BeginInit();
            this.DemandControlInterfaceSplitContainer.Panel1.SuspendLayout();
            this.DemandControlInterfaceSplitContainer.Panel2.SuspendLayout();
            this.DemandControlInterfaceSplitContainer.SuspendLayout();
            this.DemandControlIndoorTabPage.SuspendLayout();
            this.DemandIndoorTabPage.SuspendLayout();
            this.DemandOutdoorTabPage.SuspendLayout();
            this.PeakcutSettingTabPage.SuspendLayout();
            this.PeakcutOutdoorTabPage.SuspendLayout();
            this.SystemTabPage.SuspendLayout();
            this.ServerTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerTabControl)).BeginInit();
            this.ServerTabControl.SuspendLayout();
            this.OutdoorTabPage.SuspendLayout();
            this.ZoneTabPage.SuspendLayout();
            this.IndoorTabPage.SuspendLayout();
            this.OtherTabPage.SuspendLayout();
            this.ControlCommunicationTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ControlCommunicationTabControl)).BeginInit();
            this.ControlCommunicationTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ControlSingleTabControl)).BeginInit();
            this.ControlSingleTabControl.SuspendLayout();
            this.ControlIndoorTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ControlIndoorTabControl)).BeginInit();
            this.ControlIndoorTabControl.SuspendLayout();
            this.DigitalIOEquipmentTabPage.SuspendLayout();
            this.DemandControlTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DemandControlTabControl)).BeginInit();
            this.DemandControlTabControl.SuspendLayout();
            this.DemandTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DemandTabControl)).BeginInit();
            this.DemandTabControl.SuspendLayout();
            this.PeakcutTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeakcutTabControl)).BeginInit();
            this.PeakcutTabControl.SuspendLayout();
            this.MenuStrip1.SuspendLayout();
            this.ToolStrip1.SuspendLayout();
            this.ZoneContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SettingTabControl)).BeginInit();
            this.SettingTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ServerSettingTabPage
            // 
            this.ServerSettingTabPage.Controls.Add(this.ServerGridView);
            this.ServerSettingTabPage.Location = new System.Drawing.Point(2, 24);
            this.ServerSettingTabPage.Name = "ServerSettingTabPage";
            this.ServerSettingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ServerSettingTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ServerGridView
            // 
            this.ServerGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ServerGridView.Location = new System.Drawing.Point(3, 3);
            this.ServerGridView.Name = "ServerGridView";
            this.ServerGridView.Size = new System.Drawing.Size(764, 318);
            this.ServerGridView.TabIndex = 3;
            // 
            // InterfaceAddressTabPage
            // 
            this.InterfaceAddressTabPage.Controls.Add(this.AddressGridView);
            this.InterfaceAddressTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.InterfaceAddressTabPage.Name = "InterfaceAddressTabPage";
            this.InterfaceAddressTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.InterfaceAddressTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // AddressGridView
            // 
            this.AddressGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddressGridView.Location = new System.Drawing.Point(3, 3);
            this.AddressGridView.Name = "AddressGridView";
            this.AddressGridView.Size = new System.Drawing.Size(764, 318);
            this.AddressGridView.TabIndex = 1;
            // 
            // InterfaceSettingTabPage
            // 
            this.InterfaceSettingTabPage.Controls.Add(this.FlowLayoutPanel3);
            this.InterfaceSettingTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.InterfaceSettingTabPage.Name = "InterfaceSettingTabPage";
            this.InterfaceSettingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.InterfaceSettingTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // FlowLayoutPanel3
            // 
            this.FlowLayoutPanel3.Controls.Add(this.InterfaceSettingSplitContainer1);
            this.FlowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.FlowLayoutPanel3.Name = "FlowLayoutPanel3";
            this.FlowLayoutPanel3.Size = new System.Drawing.Size(764, 318);
            this.FlowLayoutPanel3.TabIndex = 9;
            // 
            // InterfaceSettingSplitContainer1
            // 
            this.InterfaceSettingSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InterfaceSettingSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.InterfaceSettingSplitContainer1.Name = "InterfaceSettingSplitContainer1";
            this.InterfaceSettingSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // InterfaceSettingSplitContainer1.Panel1
            // 
            this.InterfaceSettingSplitContainer1.Panel1.Controls.Add(this.PulseGridView);
            // 
            // InterfaceSettingSplitContainer1.Panel2
            // 
            this.InterfaceSettingSplitContainer1.Panel2.Controls.Add(this.DigitalIOGridView);
            this.InterfaceSettingSplitContainer1.Size = new System.Drawing.Size(764, 318);
            this.InterfaceSettingSplitContainer1.SplitterDistance = 159;
            this.InterfaceSettingSplitContainer1.TabIndex = 0;
            // 
            // PulseGridView
            // 
            this.PulseGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PulseGridView.Location = new System.Drawing.Point(0, 0);
            this.PulseGridView.Name = "PulseGridView";
            this.PulseGridView.Size = new System.Drawing.Size(764, 159);
            this.PulseGridView.TabIndex = 3;
            // 
            // DigitalIOGridView
            // 
            this.DigitalIOGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DigitalIOGridView.Location = new System.Drawing.Point(0, 0);
            this.DigitalIOGridView.Name = "DigitalIOGridView";
            this.DigitalIOGridView.Size = new System.Drawing.Size(764, 155);
            this.DigitalIOGridView.TabIndex = 10;
            // 
            // ControlLinkTabPage
            // 
            this.ControlLinkTabPage.Controls.Add(this.ControlLinkGridView);
            this.ControlLinkTabPage.Location = new System.Drawing.Point(2, 24);
            this.ControlLinkTabPage.Name = "ControlLinkTabPage";
            this.ControlLinkTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlLinkTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlLinkGridView
            // 
            this.ControlLinkGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlLinkGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlLinkGridView.Name = "ControlLinkGridView";
            this.ControlLinkGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlLinkGridView.TabIndex = 2;
            // 
            // ControlObjectTabPage
            // 
            this.ControlObjectTabPage.Controls.Add(this.ControlObjectGridView);
            this.ControlObjectTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlObjectTabPage.Name = "ControlObjectTabPage";
            this.ControlObjectTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlObjectTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlObjectGridView
            // 
            this.ControlObjectGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlObjectGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlObjectGridView.Name = "ControlObjectGridView";
            this.ControlObjectGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlObjectGridView.TabIndex = 3;
            // 
            // ControlPriorityTabPage
            // 
            this.ControlPriorityTabPage.Controls.Add(this.ControlPriorityGridView);
            this.ControlPriorityTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlPriorityTabPage.Name = "ControlPriorityTabPage";
            this.ControlPriorityTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlPriorityTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlPriorityGridView
            // 
            this.ControlPriorityGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlPriorityGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlPriorityGridView.Name = "ControlPriorityGridView";
            this.ControlPriorityGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlPriorityGridView.TabIndex = 4;
            // 
            // ControlPartnerTabPage
            // 
            this.ControlPartnerTabPage.Controls.Add(this.ControlPartnerGridView);
            this.ControlPartnerTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlPartnerTabPage.Name = "ControlPartnerTabPage";
            this.ControlPartnerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlPartnerTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlPartnerGridView
            // 
            this.ControlPartnerGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlPartnerGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlPartnerGridView.Name = "ControlPartnerGridView";
            this.ControlPartnerGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlPartnerGridView.TabIndex = 3;
            // 
            // ControlForeignDeviceTabPage
            // 
            this.ControlForeignDeviceTabPage.Controls.Add(this.ControlForeignDeviceGridView);
            this.ControlForeignDeviceTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlForeignDeviceTabPage.Name = "ControlForeignDeviceTabPage";
            this.ControlForeignDeviceTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlForeignDeviceTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlForeignDeviceGridView
            // 
            this.ControlForeignDeviceGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlForeignDeviceGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlForeignDeviceGridView.Name = "ControlForeignDeviceGridView";
            this.ControlForeignDeviceGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlForeignDeviceGridView.TabIndex = 4;
            // 
            // ControlSingleTabPage
            // 
            this.ControlSingleTabPage.Location = new System.Drawing.Point(2, 24);
            this.ControlSingleTabPage.Name = "ControlSingleTabPage";
            this.ControlSingleTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlDemandTabPage
            // 
            this.ControlDemandTabPage.Controls.Add(this.ControlDemandGridView);
            this.ControlDemandTabPage.Location = new System.Drawing.Point(2, 24);
            this.ControlDemandTabPage.Name = "ControlDemandTabPage";
            this.ControlDemandTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlDemandTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlDemandGridView
            // 
            this.ControlDemandGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlDemandGridView.InitializeFunction = Midarel.IOFunctions.Demand;
            this.ControlDemandGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlDemandGridView.Name = "ControlDemandGridView";
            this.ControlDemandGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlDemandGridView.TabIndex = 9;
            // 
            // ControlFireAlarmTabPage
            // 
            this.ControlFireAlarmTabPage.Controls.Add(this.ControlFireAlarmGridView);
            this.ControlFireAlarmTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlFireAlarmTabPage.Name = "ControlFireAlarmTabPage";
            this.ControlFireAlarmTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlFireAlarmTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlFireAlarmGridView
            // 
            this.ControlFireAlarmGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlFireAlarmGridView.InitializeFunction = Midarel.IOFunctions.FireAlarm;
            this.ControlFireAlarmGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlFireAlarmGridView.Name = "ControlFireAlarmGridView";
            this.ControlFireAlarmGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlFireAlarmGridView.TabIndex = 10;
            // 
            // ControlPowerOutageTabPage
            // 
            this.ControlPowerOutageTabPage.Controls.Add(this.ControlPowerOutageGridView);
            this.ControlPowerOutageTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlPowerOutageTabPage.Name = "ControlPowerOutageTabPage";
            this.ControlPowerOutageTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlPowerOutageTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlPowerOutageGridView
            // 
            this.ControlPowerOutageGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlPowerOutageGridView.InitializeFunction = Midarel.IOFunctions.PowerOutage;
            this.ControlPowerOutageGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlPowerOutageGridView.Name = "ControlPowerOutageGridView";
            this.ControlPowerOutageGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlPowerOutageGridView.TabIndex = 11;
            // 
            // ControlSecurityTabPage
            // 
            this.ControlSecurityTabPage.Controls.Add(this.ControlSecurityGridView);
            this.ControlSecurityTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlSecurityTabPage.Name = "ControlSecurityTabPage";
            this.ControlSecurityTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlSecurityTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlSecurityGridView
            // 
            this.ControlSecurityGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlSecurityGridView.InitializeFunction = Midarel.IOFunctions.Security;
            this.ControlSecurityGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlSecurityGridView.Name = "ControlSecurityGridView";
            this.ControlSecurityGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlSecurityGridView.TabIndex = 12;
            // 
            // ControlPrivatePowerGenerationTabPage
            // 
            this.ControlPrivatePowerGenerationTabPage.Controls.Add(this.ControlPrivatePowerGenerationGridView);
            this.ControlPrivatePowerGenerationTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlPrivatePowerGenerationTabPage.Name = "ControlPrivatePowerGenerationTabPage";
            this.ControlPrivatePowerGenerationTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlPrivatePowerGenerationTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlPrivatePowerGenerationGridView
            // 
            this.ControlPrivatePowerGenerationGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlPrivatePowerGenerationGridView.InitializeFunction = Midarel.IOFunctions.PrivatePowerGeneration;
            this.ControlPrivatePowerGenerationGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlPrivatePowerGenerationGridView.Name = "ControlPrivatePowerGenerationGridView";
            this.ControlPrivatePowerGenerationGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlPrivatePowerGenerationGridView.TabIndex = 12;
            // 
            // ControlGeneralTabPage
            // 
            this.ControlGeneralTabPage.Controls.Add(this.ControlGeneralGridView);
            this.ControlGeneralTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlGeneralTabPage.Name = "ControlGeneralTabPage";
            this.ControlGeneralTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlGeneralTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlGeneralGridView
            // 
            this.ControlGeneralGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlGeneralGridView.InitializeFunction = Midarel.IOFunctions.General;
            this.ControlGeneralGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlGeneralGridView.Name = "ControlGeneralGridView";
            this.ControlGeneralGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlGeneralGridView.TabIndex = 12;
            // 
            // ControlModeTabPage
            // 
            this.ControlModeTabPage.Controls.Add(this.ControlModeGridView);
            this.ControlModeTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlModeTabPage.Name = "ControlModeTabPage";
            this.ControlModeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlModeTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlModeGridView
            // 
            this.ControlModeGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlModeGridView.Location = new System.Drawing.Point(3, 3);
            this.ControlModeGridView.Name = "ControlModeGridView";
            this.ControlModeGridView.Size = new System.Drawing.Size(764, 318);
            this.ControlModeGridView.TabIndex = 13;
            // 
            // AtwControlModeTabPage
            // 
            this.AtwControlModeTabPage.Controls.Add(this.AtwControlModeGridView);
            this.AtwControlModeTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.AtwControlModeTabPage.Name = "AtwControlModeTabPage";
            this.AtwControlModeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.AtwControlModeTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // AtwControlModeGridView
            // 
            this.AtwControlModeGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AtwControlModeGridView.Location = new System.Drawing.Point(3, 3);
            this.AtwControlModeGridView.Name = "AtwControlModeGridView";
            this.AtwControlModeGridView.Size = new System.Drawing.Size(764, 318);
            this.AtwControlModeGridView.TabIndex = 0;
            // 
            // DemandControlSettingTabPage
            // 
            this.DemandControlSettingTabPage.Controls.Add(this.DemandControlSettingGridView);
            this.DemandControlSettingTabPage.Location = new System.Drawing.Point(2, 24);
            this.DemandControlSettingTabPage.Name = "DemandControlSettingTabPage";
            this.DemandControlSettingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DemandControlSettingTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // DemandControlSettingGridView
            // 
            this.DemandControlSettingGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandControlSettingGridView.Location = new System.Drawing.Point(3, 3);
            this.DemandControlSettingGridView.Name = "DemandControlSettingGridView";
            this.DemandControlSettingGridView.Size = new System.Drawing.Size(764, 318);
            this.DemandControlSettingGridView.TabIndex = 2;
            // 
            // DemandControlInterfaceTabPage
            // 
            this.DemandControlInterfaceTabPage.Controls.Add(this.DemandControlInterfaceSplitContainer);
            this.DemandControlInterfaceTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.DemandControlInterfaceTabPage.Name = "DemandControlInterfaceTabPage";
            this.DemandControlInterfaceTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DemandControlInterfaceTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // DemandControlInterfaceSplitContainer
            // 
            this.DemandControlInterfaceSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandControlInterfaceSplitContainer.Location = new System.Drawing.Point(3, 3);
            this.DemandControlInterfaceSplitContainer.Name = "DemandControlInterfaceSplitContainer";
            this.DemandControlInterfaceSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // DemandControlInterfaceSplitContainer.Panel1
            // 
            this.DemandControlInterfaceSplitContainer.Panel1.Controls.Add(this.DemandControlInterfacePulseGridView);
            // 
            // DemandControlInterfaceSplitContainer.Panel2
            // 
            this.DemandControlInterfaceSplitContainer.Panel2.Controls.Add(this.DemandControlInterfaceDioGridView);
            this.DemandControlInterfaceSplitContainer.Size = new System.Drawing.Size(764, 318);
            this.DemandControlInterfaceSplitContainer.SplitterDistance = 158;
            this.DemandControlInterfaceSplitContainer.TabIndex = 0;
            // 
            // DemandControlInterfacePulseGridView
            // 
            this.DemandControlInterfacePulseGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandControlInterfacePulseGridView.Location = new System.Drawing.Point(0, 0);
            this.DemandControlInterfacePulseGridView.Name = "DemandControlInterfacePulseGridView";
            this.DemandControlInterfacePulseGridView.Size = new System.Drawing.Size(764, 158);
            this.DemandControlInterfacePulseGridView.TabIndex = 1;
            // 
            // DemandControlInterfaceDioGridView
            // 
            this.DemandControlInterfaceDioGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandControlInterfaceDioGridView.Location = new System.Drawing.Point(0, 0);
            this.DemandControlInterfaceDioGridView.Name = "DemandControlInterfaceDioGridView";
            this.DemandControlInterfaceDioGridView.Size = new System.Drawing.Size(764, 156);
            this.DemandControlInterfaceDioGridView.TabIndex = 1;
            // 
            // DemandControlIndoorTabPage
            // 
            this.DemandControlIndoorTabPage.Controls.Add(this.DemandControlIndoorGridView);
            this.DemandControlIndoorTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.DemandControlIndoorTabPage.Name = "DemandControlIndoorTabPage";
            this.DemandControlIndoorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DemandControlIndoorTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // DemandControlIndoorGridView
            // 
            this.DemandControlIndoorGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandControlIndoorGridView.Location = new System.Drawing.Point(3, 3);
            this.DemandControlIndoorGridView.Name = "DemandControlIndoorGridView";
            this.DemandControlIndoorGridView.Size = new System.Drawing.Size(764, 318);
            this.DemandControlIndoorGridView.TabIndex = 11;
            // 
            // DemandIndoorTabPage
            // 
            this.DemandIndoorTabPage.Controls.Add(this.DemandIndoorGridView);
            this.DemandIndoorTabPage.Location = new System.Drawing.Point(2, 24);
            this.DemandIndoorTabPage.Name = "DemandIndoorTabPage";
            this.DemandIndoorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DemandIndoorTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // DemandIndoorGridView
            // 
            this.DemandIndoorGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandIndoorGridView.Location = new System.Drawing.Point(3, 3);
            this.DemandIndoorGridView.Name = "DemandIndoorGridView";
            this.DemandIndoorGridView.Size = new System.Drawing.Size(764, 318);
            this.DemandIndoorGridView.TabIndex = 8;
            // 
            // DemandOutdoorTabPage
            // 
            this.DemandOutdoorTabPage.Controls.Add(this.DemandOutdoorGridView);
            this.DemandOutdoorTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.DemandOutdoorTabPage.Name = "DemandOutdoorTabPage";
            this.DemandOutdoorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DemandOutdoorTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // DemandOutdoorGridView
            // 
            this.DemandOutdoorGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandOutdoorGridView.Location = new System.Drawing.Point(3, 3);
            this.DemandOutdoorGridView.Name = "DemandOutdoorGridView";
            this.DemandOutdoorGridView.Size = new System.Drawing.Size(764, 318);
            this.DemandOutdoorGridView.TabIndex = 9;
            // 
            // PeakcutSettingTabPage
            // 
            this.PeakcutSettingTabPage.Controls.Add(this.PeakcutSettingGridView);
            this.PeakcutSettingTabPage.Location = new System.Drawing.Point(2, 24);
            this.PeakcutSettingTabPage.Name = "PeakcutSettingTabPage";
            this.PeakcutSettingTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.PeakcutSettingTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // PeakcutSettingGridView
            // 
            this.PeakcutSettingGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PeakcutSettingGridView.Location = new System.Drawing.Point(3, 3);
            this.PeakcutSettingGridView.Name = "PeakcutSettingGridView";
            this.PeakcutSettingGridView.Size = new System.Drawing.Size(764, 318);
            this.PeakcutSettingGridView.TabIndex = 0;
            // 
            // PeakcutOutdoorTabPage
            // 
            this.PeakcutOutdoorTabPage.Controls.Add(this.PeakcutOutdoorGridView);
            this.PeakcutOutdoorTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.PeakcutOutdoorTabPage.Name = "PeakcutOutdoorTabPage";
            this.PeakcutOutdoorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.PeakcutOutdoorTabPage.Size = new System.Drawing.Size(770, 324);
            // 
            // PeakcutOutdoorGridView
            // 
            this.PeakcutOutdoorGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PeakcutOutdoorGridView.Location = new System.Drawing.Point(3, 3);
            this.PeakcutOutdoorGridView.Name = "PeakcutOutdoorGridView";
            this.PeakcutOutdoorGridView.Size = new System.Drawing.Size(764, 318);
            this.PeakcutOutdoorGridView.TabIndex = 0;
            // 
            // SystemTabPage
            // 
            this.SystemTabPage.Controls.Add(this.SystemGridView);
            this.SystemTabPage.Location = new System.Drawing.Point(2, 24);
            this.SystemTabPage.Name = "SystemTabPage";
            this.SystemTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.SystemTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // SystemGridView
            // 
            this.SystemGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SystemGridView.Location = new System.Drawing.Point(3, 3);
            this.SystemGridView.Name = "SystemGridView";
            this.SystemGridView.Size = new System.Drawing.Size(774, 350);
            this.SystemGridView.TabIndex = 1;
            // 
            // ServerTabPage
            // 
            this.ServerTabPage.Controls.Add(this.ServerTabControl);
            this.ServerTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ServerTabPage.Name = "ServerTabPage";
            this.ServerTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ServerTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // ServerTabControl
            // 
            this.ServerTabControl.AllowTabClosing = false;
            this.ServerTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.ServerTabControl.Controls.Add(this.ultraTabSharedControlsPage2);
            this.ServerTabControl.Controls.Add(this.ServerSettingTabPage);
            this.ServerTabControl.Controls.Add(this.InterfaceAddressTabPage);
            this.ServerTabControl.Controls.Add(this.InterfaceSettingTabPage);
            this.ServerTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ServerTabControl.Location = new System.Drawing.Point(3, 3);
            this.ServerTabControl.MaxVisibleTabRows = 1;
            this.ServerTabControl.Name = "ServerTabControl";
            this.ServerTabControl.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.ServerTabControl.Size = new System.Drawing.Size(774, 350);
            this.ServerTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.ServerTabControl.TabIndex = 1;
            this.ServerTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab1.Key = "Server Setting";
            ultraTab1.TabPage = this.ServerSettingTabPage;
            ultraTab1.Text = "Server Setting";
            ultraTab2.Key = "Interface Address";
            ultraTab2.TabPage = this.InterfaceAddressTabPage;
            ultraTab2.Text = "Interface Address";
            ultraTab3.Key = "Interface Setting";
            ultraTab3.TabPage = this.InterfaceSettingTabPage;
            ultraTab3.Text = "Interface Setting";
            this.ServerTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.ServerTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.ServerTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(770, 324);
            // 
            // OutdoorTabPage
            // 
            this.OutdoorTabPage.Controls.Add(this.OutdoorGridView);
            this.OutdoorTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.OutdoorTabPage.Name = "OutdoorTabPage";
            this.OutdoorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.OutdoorTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // OutdoorGridView
            // 
            this.OutdoorGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutdoorGridView.Location = new System.Drawing.Point(3, 3);
            this.OutdoorGridView.Name = "OutdoorGridView";
            this.OutdoorGridView.Size = new System.Drawing.Size(774, 350);
            this.OutdoorGridView.TabIndex = 1;
            // 
            // ZoneTabPage
            // 
            this.ZoneTabPage.Controls.Add(this.ZoneNameGridView);
            this.ZoneTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ZoneTabPage.Name = "ZoneTabPage";
            this.ZoneTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ZoneTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // ZoneNameGridView
            // 
            this.ZoneNameGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZoneNameGridView.Location = new System.Drawing.Point(3, 3);
            this.ZoneNameGridView.Name = "ZoneNameGridView";
            this.ZoneNameGridView.Size = new System.Drawing.Size(774, 350);
            this.ZoneNameGridView.TabIndex = 11;
            this.ZoneNameGridView.Type = Midarel.SFC.ZoneNameItems.Floor;
            // 
            // IndoorTabPage
            // 
            this.IndoorTabPage.Controls.Add(this.IndoorGridView);
            this.IndoorTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.IndoorTabPage.Name = "IndoorTabPage";
            this.IndoorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.IndoorTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // IndoorGridView
            // 
            this.IndoorGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IndoorGridView.Location = new System.Drawing.Point(3, 3);
            this.IndoorGridView.Name = "IndoorGridView";
            this.IndoorGridView.Size = new System.Drawing.Size(774, 350);
            this.IndoorGridView.TabIndex = 5;
            // 
            // OtherTabPage
            // 
            this.OtherTabPage.Controls.Add(this.CustomGridView);
            this.OtherTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.OtherTabPage.Name = "OtherTabPage";
            this.OtherTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.OtherTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // CustomGridView
            // 
            this.CustomGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomGridView.Location = new System.Drawing.Point(3, 3);
            this.CustomGridView.Name = "CustomGridView";
            this.CustomGridView.Size = new System.Drawing.Size(774, 350);
            this.CustomGridView.TabIndex = 1;
            // 
            // ControlCommunicationTabPage
            // 
            this.ControlCommunicationTabPage.Controls.Add(this.ControlCommunicationTabControl);
            this.ControlCommunicationTabPage.Controls.Add(this.ControlSingleTabControl);
            this.ControlCommunicationTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlCommunicationTabPage.Name = "ControlCommunicationTabPage";
            this.ControlCommunicationTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlCommunicationTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // ControlCommunicationTabControl
            // 
            this.ControlCommunicationTabControl.AllowTabClosing = false;
            this.ControlCommunicationTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.ControlCommunicationTabControl.Controls.Add(this.ultraTabSharedControlsPage3);
            this.ControlCommunicationTabControl.Controls.Add(this.ControlLinkTabPage);
            this.ControlCommunicationTabControl.Controls.Add(this.ControlObjectTabPage);
            this.ControlCommunicationTabControl.Controls.Add(this.ControlPriorityTabPage);
            this.ControlCommunicationTabControl.Controls.Add(this.ControlPartnerTabPage);
            this.ControlCommunicationTabControl.Controls.Add(this.ControlForeignDeviceTabPage);
            this.ControlCommunicationTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlCommunicationTabControl.Location = new System.Drawing.Point(3, 3);
            this.ControlCommunicationTabControl.MaxVisibleTabRows = 1;
            this.ControlCommunicationTabControl.Name = "ControlCommunicationTabControl";
            this.ControlCommunicationTabControl.SharedControlsPage = this.ultraTabSharedControlsPage3;
            this.ControlCommunicationTabControl.Size = new System.Drawing.Size(774, 350);
            this.ControlCommunicationTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.ControlCommunicationTabControl.TabIndex = 1;
            this.ControlCommunicationTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab4.Key = "link";
            ultraTab4.TabPage = this.ControlLinkTabPage;
            ultraTab4.Text = "link";
            ultraTab5.Key = "object";
            ultraTab5.TabPage = this.ControlObjectTabPage;
            ultraTab5.Text = "object";
            ultraTab6.Key = "priority";
            ultraTab6.TabPage = this.ControlPriorityTabPage;
            ultraTab6.Text = "priority";
            ultraTab7.Key = "partner";
            ultraTab7.TabPage = this.ControlPartnerTabPage;
            ultraTab7.Text = "partner";
            ultraTab8.Key = "foreign device";
            ultraTab8.TabPage = this.ControlForeignDeviceTabPage;
            ultraTab8.Text = "foreign device";
            this.ControlCommunicationTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8});
            this.ControlCommunicationTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.ControlCommunicationTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlSingleTabControl
            // 
            this.ControlSingleTabControl.AllowTabClosing = false;
            this.ControlSingleTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.ControlSingleTabControl.Controls.Add(this.ultraTabSharedControlsPage8);
            this.ControlSingleTabControl.Controls.Add(this.ControlSingleTabPage);
            this.ControlSingleTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlSingleTabControl.Location = new System.Drawing.Point(3, 3);
            this.ControlSingleTabControl.MaxVisibleTabRows = 1;
            this.ControlSingleTabControl.Name = "ControlSingleTabControl";
            this.ControlSingleTabControl.SharedControlsPage = this.ultraTabSharedControlsPage8;
            this.ControlSingleTabControl.Size = new System.Drawing.Size(774, 350);
            this.ControlSingleTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.ControlSingleTabControl.TabIndex = 2;
            this.ControlSingleTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab9.Key = "single";
            ultraTab9.TabPage = this.ControlSingleTabPage;
            ultraTab9.Text = "";
            this.ControlSingleTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab9});
            this.ControlSingleTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.ControlSingleTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage8
            // 
            this.ultraTabSharedControlsPage8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage8.Name = "ultraTabSharedControlsPage8";
            this.ultraTabSharedControlsPage8.Size = new System.Drawing.Size(770, 324);
            // 
            // ControlIndoorTabPage
            // 
            this.ControlIndoorTabPage.Controls.Add(this.ControlIndoorTabControl);
            this.ControlIndoorTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ControlIndoorTabPage.Name = "ControlIndoorTabPage";
            this.ControlIndoorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ControlIndoorTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // ControlIndoorTabControl
            // 
            this.ControlIndoorTabControl.AllowTabClosing = false;
            this.ControlIndoorTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.ControlIndoorTabControl.Controls.Add(this.ultraTabSharedControlsPage4);
            this.ControlIndoorTabControl.Controls.Add(this.ControlDemandTabPage);
            this.ControlIndoorTabControl.Controls.Add(this.ControlFireAlarmTabPage);
            this.ControlIndoorTabControl.Controls.Add(this.ControlPowerOutageTabPage);
            this.ControlIndoorTabControl.Controls.Add(this.ControlSecurityTabPage);
            this.ControlIndoorTabControl.Controls.Add(this.ControlPrivatePowerGenerationTabPage);
            this.ControlIndoorTabControl.Controls.Add(this.ControlGeneralTabPage);
            this.ControlIndoorTabControl.Controls.Add(this.ControlModeTabPage);
            this.ControlIndoorTabControl.Controls.Add(this.AtwControlModeTabPage);
            this.ControlIndoorTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlIndoorTabControl.Location = new System.Drawing.Point(3, 3);
            this.ControlIndoorTabControl.MaxVisibleTabRows = 1;
            this.ControlIndoorTabControl.Name = "ControlIndoorTabControl";
            this.ControlIndoorTabControl.SharedControlsPage = this.ultraTabSharedControlsPage4;
            this.ControlIndoorTabControl.Size = new System.Drawing.Size(774, 350);
            this.ControlIndoorTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.ControlIndoorTabControl.TabIndex = 1;
            this.ControlIndoorTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab10.Key = "demand";
            ultraTab10.TabPage = this.ControlDemandTabPage;
            ultraTab10.Text = "demand";
            ultraTab11.Key = "fireAlarm";
            ultraTab11.TabPage = this.ControlFireAlarmTabPage;
            ultraTab11.Text = "fireAlarm";
            ultraTab12.Key = "powerOutage";
            ultraTab12.TabPage = this.ControlPowerOutageTabPage;
            ultraTab12.Text = "powerOutage";
            ultraTab13.Key = "security";
            ultraTab13.TabPage = this.ControlSecurityTabPage;
            ultraTab13.Text = "security";
            ultraTab14.Key = "privatePowerGeneration";
            ultraTab14.TabPage = this.ControlPrivatePowerGenerationTabPage;
            ultraTab14.Text = "privatePowerGeneration";
            ultraTab15.Key = "general";
            ultraTab15.TabPage = this.ControlGeneralTabPage;
            ultraTab15.Text = "general";
            ultraTab16.Key = "mode";
            ultraTab16.TabPage = this.ControlModeTabPage;
            ultraTab16.Text = "mode";
            ultraTab17.TabPage = this.AtwControlModeTabPage;
            ultraTab17.Text = "atw";
            this.ControlIndoorTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab10,
            ultraTab11,
            ultraTab12,
            ultraTab13,
            ultraTab14,
            ultraTab15,
            ultraTab16,
            ultraTab17});
            this.ControlIndoorTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.ControlIndoorTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage4
            // 
            this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
            this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(770, 324);
            // 
            // DigitalIOEquipmentTabPage
            // 
            this.DigitalIOEquipmentTabPage.Controls.Add(this.DigitalIOEquipmentGridView);
            this.DigitalIOEquipmentTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.DigitalIOEquipmentTabPage.Name = "DigitalIOEquipmentTabPage";
            this.DigitalIOEquipmentTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DigitalIOEquipmentTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // DigitalIOEquipmentGridView
            // 
            this.DigitalIOEquipmentGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DigitalIOEquipmentGridView.Location = new System.Drawing.Point(3, 3);
            this.DigitalIOEquipmentGridView.Name = "DigitalIOEquipmentGridView";
            this.DigitalIOEquipmentGridView.Size = new System.Drawing.Size(774, 350);
            this.DigitalIOEquipmentGridView.TabIndex = 2;
            // 
            // DemandControlTabPage
            // 
            this.DemandControlTabPage.Controls.Add(this.DemandControlTabControl);
            this.DemandControlTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.DemandControlTabPage.Name = "DemandControlTabPage";
            this.DemandControlTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DemandControlTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // DemandControlTabControl
            // 
            this.DemandControlTabControl.AllowTabClosing = false;
            this.DemandControlTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.DemandControlTabControl.Controls.Add(this.ultraTabSharedControlsPage5);
            this.DemandControlTabControl.Controls.Add(this.DemandControlSettingTabPage);
            this.DemandControlTabControl.Controls.Add(this.DemandControlInterfaceTabPage);
            this.DemandControlTabControl.Controls.Add(this.DemandControlIndoorTabPage);
            this.DemandControlTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandControlTabControl.Location = new System.Drawing.Point(3, 3);
            this.DemandControlTabControl.MaxVisibleTabRows = 1;
            this.DemandControlTabControl.Name = "DemandControlTabControl";
            this.DemandControlTabControl.SharedControlsPage = this.ultraTabSharedControlsPage5;
            this.DemandControlTabControl.Size = new System.Drawing.Size(774, 350);
            this.DemandControlTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.DemandControlTabControl.TabIndex = 1;
            this.DemandControlTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab18.Key = "dc setting";
            ultraTab18.TabPage = this.DemandControlSettingTabPage;
            ultraTab18.Text = "dc setting";
            ultraTab19.Key = "dc IF";
            ultraTab19.TabPage = this.DemandControlInterfaceTabPage;
            ultraTab19.Text = "dc IF";
            ultraTab20.Key = "dc Indoor";
            ultraTab20.TabPage = this.DemandControlIndoorTabPage;
            ultraTab20.Text = "dc Indoor";
            this.DemandControlTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab18,
            ultraTab19,
            ultraTab20});
            this.DemandControlTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.DemandControlTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage5
            // 
            this.ultraTabSharedControlsPage5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage5.Name = "ultraTabSharedControlsPage5";
            this.ultraTabSharedControlsPage5.Size = new System.Drawing.Size(770, 324);
            // 
            // DemandTabPage
            // 
            this.DemandTabPage.Controls.Add(this.DemandTabControl);
            this.DemandTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.DemandTabPage.Name = "DemandTabPage";
            this.DemandTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DemandTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // DemandTabControl
            // 
            this.DemandTabControl.AllowTabClosing = false;
            this.DemandTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.DemandTabControl.Controls.Add(this.ultraTabSharedControlsPage6);
            this.DemandTabControl.Controls.Add(this.DemandIndoorTabPage);
            this.DemandTabControl.Controls.Add(this.DemandOutdoorTabPage);
            this.DemandTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DemandTabControl.Location = new System.Drawing.Point(3, 3);
            this.DemandTabControl.MaxVisibleTabRows = 1;
            this.DemandTabControl.Name = "DemandTabControl";
            this.DemandTabControl.SharedControlsPage = this.ultraTabSharedControlsPage6;
            this.DemandTabControl.Size = new System.Drawing.Size(774, 350);
            this.DemandTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.DemandTabControl.TabIndex = 9;
            this.DemandTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab21.Key = "室内機";
            ultraTab21.TabPage = this.DemandIndoorTabPage;
            ultraTab21.Text = "室内機";
            ultraTab22.Key = "室外機";
            ultraTab22.TabPage = this.DemandOutdoorTabPage;
            ultraTab22.Text = "室外機";
            this.DemandTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab21,
            ultraTab22});
            this.DemandTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.DemandTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage6
            // 
            this.ultraTabSharedControlsPage6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage6.Name = "ultraTabSharedControlsPage6";
            this.ultraTabSharedControlsPage6.Size = new System.Drawing.Size(770, 324);
            // 
            // PeakcutTabPage
            // 
            this.PeakcutTabPage.Controls.Add(this.PeakcutTabControl);
            this.PeakcutTabPage.Location = new System.Drawing.Point(-10000, -10000);
            this.PeakcutTabPage.Name = "PeakcutTabPage";
            this.PeakcutTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.PeakcutTabPage.Size = new System.Drawing.Size(780, 356);
            // 
            // PeakcutTabControl
            // 
            this.PeakcutTabControl.AllowTabClosing = false;
            this.PeakcutTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.PeakcutTabControl.Controls.Add(this.ultraTabSharedControlsPage7);
            this.PeakcutTabControl.Controls.Add(this.PeakcutSettingTabPage);
            this.PeakcutTabControl.Controls.Add(this.PeakcutOutdoorTabPage);
            this.PeakcutTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PeakcutTabControl.Location = new System.Drawing.Point(3, 3);
            this.PeakcutTabControl.MaxVisibleTabRows = 1;
            this.PeakcutTabControl.Name = "PeakcutTabControl";
            this.PeakcutTabControl.SharedControlsPage = this.ultraTabSharedControlsPage7;
            this.PeakcutTabControl.Size = new System.Drawing.Size(774, 350);
            this.PeakcutTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.PeakcutTabControl.TabIndex = 1;
            this.PeakcutTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab23.Key = "pk setting";
            ultraTab23.TabPage = this.PeakcutSettingTabPage;
            ultraTab23.Text = "pk setting";
            ultraTab24.Key = "pk outdoor";
            ultraTab24.TabPage = this.PeakcutOutdoorTabPage;
            ultraTab24.Text = "pk outdoor";
            this.PeakcutTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab23,
            ultraTab24});
            this.PeakcutTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.PeakcutTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage7
            // 
            this.ultraTabSharedControlsPage7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage7.Name = "ultraTabSharedControlsPage7";
            this.ultraTabSharedControlsPage7.Size = new System.Drawing.Size(770, 324);
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.OperationToolStripMenuItem,
            this.ToolToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(784, 24);
            this.MenuStrip1.TabIndex = 0;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileUploadToolStripMenuItem,
            this.FileDefOutputToolStripMenuItem,
            this.FileUsbOutputToolStripMenuItem,
            this.FileAllFileOutputToolStripMenuItem,
            this.FileToolStripSeparator1,
            this.FileSaveToolStripMenuItem,
            this.FileNewSaveToolStripMenuItem,
            this.FileToolStripSeparator2,
            this.FileCloseToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(36, 20);
            this.FileToolStripMenuItem.Text = "&File";
            // 
            // FileUploadToolStripMenuItem
            // 
            this.FileUploadToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.UploadFile16;
            this.FileUploadToolStripMenuItem.Name = "FileUploadToolStripMenuItem";
            this.FileUploadToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.FileUploadToolStripMenuItem.Text = "アップロード";
            this.FileUploadToolStripMenuItem.Click += new System.EventHandler(this.FileUploadToolStripMenuItem_Click);
            this.FileUploadToolStripMenuItem.EnabledChanged += new System.EventHandler(this.FileUploadToolStripMenuItem_EnabledChanged);
            // 
            // FileDefOutputToolStripMenuItem
            // 
            this.FileDefOutputToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Download16;
            this.FileDefOutputToolStripMenuItem.Name = "FileDefOutputToolStripMenuItem";
            this.FileDefOutputToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.FileDefOutputToolStripMenuItem.Text = "DEFファイル出力";
            this.FileDefOutputToolStripMenuItem.Click += new System.EventHandler(this.FileDefOutputToolStripMenuItem_Click);
            // 
            // FileUsbOutputToolStripMenuItem
            // 
            this.FileUsbOutputToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.UsbDriveDownArrow16;
            this.FileUsbOutputToolStripMenuItem.Name = "FileUsbOutputToolStripMenuItem";
            this.FileUsbOutputToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.FileUsbOutputToolStripMenuItem.Text = "usb output";
            this.FileUsbOutputToolStripMenuItem.Visible = false;
            this.FileUsbOutputToolStripMenuItem.Click += new System.EventHandler(this.FileUsbOutputToolStripMenuItem_Click);
            // 
            // FileAllFileOutputToolStripMenuItem
            // 
            this.FileAllFileOutputToolStripMenuItem.Name = "FileAllFileOutputToolStripMenuItem";
            this.FileAllFileOutputToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.FileAllFileOutputToolStripMenuItem.Text = "all output";
            this.FileAllFileOutputToolStripMenuItem.Visible = false;
            this.FileAllFileOutputToolStripMenuItem.Click += new System.EventHandler(this.FileAllFileOutputToolStripMenuItem_Click);
            // 
            // FileToolStripSeparator1
            // 
            this.FileToolStripSeparator1.Name = "FileToolStripSeparator1";
            this.FileToolStripSeparator1.Size = new System.Drawing.Size(223, 6);
            // 
            // FileSaveToolStripMenuItem
            // 
            this.FileSaveToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Save16;
            this.FileSaveToolStripMenuItem.Name = "FileSaveToolStripMenuItem";
            this.FileSaveToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.FileSaveToolStripMenuItem.Text = "設定ファイルを保存";
            this.FileSaveToolStripMenuItem.Click += new System.EventHandler(this.FileSaveToolStripMenuItem_Click);
            // 
            // FileNewSaveToolStripMenuItem
            // 
            this.FileNewSaveToolStripMenuItem.Name = "FileNewSaveToolStripMenuItem";
            this.FileNewSaveToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.FileNewSaveToolStripMenuItem.Text = "名前をつけて設定ファイルを保存";
            this.FileNewSaveToolStripMenuItem.Click += new System.EventHandler(this.FileNewSaveToolStripMenuItem_Click);
            // 
            // FileToolStripSeparator2
            // 
            this.FileToolStripSeparator2.Name = "FileToolStripSeparator2";
            this.FileToolStripSeparator2.Size = new System.Drawing.Size(223, 6);
            // 
            // FileCloseToolStripMenuItem
            // 
            this.FileCloseToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources._Exit;
            this.FileCloseToolStripMenuItem.Name = "FileCloseToolStripMenuItem";
            this.FileCloseToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.FileCloseToolStripMenuItem.Text = "閉じる";
            this.FileCloseToolStripMenuItem.Click += new System.EventHandler(this.FileCloseToolStripMenuItem_Click);
            // 
            // OperationToolStripMenuItem
            // 
            this.OperationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationLevelToolStripMenuItem,
            this.OperationTreeDisplayToolStripMenuItem,
            this.OperationZoneNameToolStripMenuItem,
            this.OperationToolStripSeparator1,
            this.OperationOutdoorToolStripMenuItem,
            this.OperationIndoorToolStripMenuItem,
            this.OperationDigitalIOEquipmentToolStripMenuItem,
            this.OperationToolStripSeparator2,
            this.OperationMailToolStripMenuItem,
            this.OperationLantaliaLinkToolStripMenuItem});
            this.OperationToolStripMenuItem.Name = "OperationToolStripMenuItem";
            this.OperationToolStripMenuItem.Size = new System.Drawing.Size(73, 20);
            this.OperationToolStripMenuItem.Text = "&Operation";
            // 
            // OperationLevelToolStripMenuItem
            // 
            this.OperationLevelToolStripMenuItem.Name = "OperationLevelToolStripMenuItem";
            this.OperationLevelToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.OperationLevelToolStripMenuItem.Text = "階層名称設定";
            this.OperationLevelToolStripMenuItem.Click += new System.EventHandler(this.OperationLevelToolStripMenuItem_Click);
            // 
            // OperationTreeDisplayToolStripMenuItem
            // 
            this.OperationTreeDisplayToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Level;
            this.OperationTreeDisplayToolStripMenuItem.Name = "OperationTreeDisplayToolStripMenuItem";
            this.OperationTreeDisplayToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.OperationTreeDisplayToolStripMenuItem.Text = "ツリー表示";
            this.OperationTreeDisplayToolStripMenuItem.Click += new System.EventHandler(this.OperationTreeDisplayToolStripMenuItem_Click);
            // 
            // OperationZoneNameToolStripMenuItem
            // 
            this.OperationZoneNameToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationZoneNameNewToolStripMenuItem,
            this.OperationZoneNameCopyToolStripMenuItem,
            this.OperationZoneNameMultiCopyToolStripMenuItem,
            this.OperationZoneNameDeleteToolStripMenuItem,
            this.OperationZoneNameInsertToolStripMenuItem,
            this.OperationZoneNameNumberingToolStripMenuItem,
            this.OperationZoneNameUpToolStripMenuItem,
            this.OperationZoneNameDownToolStripMenuItem,
            this.OperationZoneNameSetTenantToolStripMenuItem});
            this.OperationZoneNameToolStripMenuItem.Name = "OperationZoneNameToolStripMenuItem";
            this.OperationZoneNameToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.OperationZoneNameToolStripMenuItem.Text = "階層";
            // 
            // OperationZoneNameNewToolStripMenuItem
            // 
            this.OperationZoneNameNewToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.New16;
            this.OperationZoneNameNewToolStripMenuItem.Name = "OperationZoneNameNewToolStripMenuItem";
            this.OperationZoneNameNewToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameNewToolStripMenuItem.Text = "新規作成";
            this.OperationZoneNameNewToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameNewToolStripMenuItem_Click);
            this.OperationZoneNameNewToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameNewToolStripMenuItem_EnabledChanged);
            // 
            // OperationZoneNameCopyToolStripMenuItem
            // 
            this.OperationZoneNameCopyToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Copy16;
            this.OperationZoneNameCopyToolStripMenuItem.Name = "OperationZoneNameCopyToolStripMenuItem";
            this.OperationZoneNameCopyToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameCopyToolStripMenuItem.Text = "コピー";
            this.OperationZoneNameCopyToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameCopyToolStripMenuItem_Click);
            this.OperationZoneNameCopyToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameCopyToolStripMenuItem_EnabledChanged);
            // 
            // OperationZoneNameMultiCopyToolStripMenuItem
            // 
            this.OperationZoneNameMultiCopyToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MultiCopy16;
            this.OperationZoneNameMultiCopyToolStripMenuItem.Name = "OperationZoneNameMultiCopyToolStripMenuItem";
            this.OperationZoneNameMultiCopyToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameMultiCopyToolStripMenuItem.Text = "マルチコピー";
            this.OperationZoneNameMultiCopyToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameMultiCopyToolStripMenuItem_Click);
            this.OperationZoneNameMultiCopyToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameMultiCopyToolStripMenuItem_EnabledChanged);
            // 
            // OperationZoneNameDeleteToolStripMenuItem
            // 
            this.OperationZoneNameDeleteToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Delete16;
            this.OperationZoneNameDeleteToolStripMenuItem.Name = "OperationZoneNameDeleteToolStripMenuItem";
            this.OperationZoneNameDeleteToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameDeleteToolStripMenuItem.Text = "削除";
            this.OperationZoneNameDeleteToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameDeleteToolStripMenuItem_Click);
            this.OperationZoneNameDeleteToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameDeleteToolStripMenuItem_EnabledChanged);
            // 
            // OperationZoneNameInsertToolStripMenuItem
            // 
            this.OperationZoneNameInsertToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Edit16;
            this.OperationZoneNameInsertToolStripMenuItem.Name = "OperationZoneNameInsertToolStripMenuItem";
            this.OperationZoneNameInsertToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameInsertToolStripMenuItem.Text = "挿入";
            this.OperationZoneNameInsertToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameInsertToolStripMenuItem_Click);
            this.OperationZoneNameInsertToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameInsertToolStripMenuItem_EnabledChanged);
            // 
            // OperationZoneNameNumberingToolStripMenuItem
            // 
            this.OperationZoneNameNumberingToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MonthlyTenant;
            this.OperationZoneNameNumberingToolStripMenuItem.Name = "OperationZoneNameNumberingToolStripMenuItem";
            this.OperationZoneNameNumberingToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameNumberingToolStripMenuItem.Text = "再発番";
            this.OperationZoneNameNumberingToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameNumberingToolStripMenuItem_Click);
            this.OperationZoneNameNumberingToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameNumberingToolStripMenuItem_EnabledChanged);
            // 
            // OperationZoneNameUpToolStripMenuItem
            // 
            this.OperationZoneNameUpToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MoveUpArrowBlack16;
            this.OperationZoneNameUpToolStripMenuItem.Name = "OperationZoneNameUpToolStripMenuItem";
            this.OperationZoneNameUpToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameUpToolStripMenuItem.Text = "上へ";
            this.OperationZoneNameUpToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameUpToolStripMenuItem_Click);
            this.OperationZoneNameUpToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameUpToolStripMenuItem_EnabledChanged);
            // 
            // OperationZoneNameDownToolStripMenuItem
            // 
            this.OperationZoneNameDownToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MoveDownArrowBlack16;
            this.OperationZoneNameDownToolStripMenuItem.Name = "OperationZoneNameDownToolStripMenuItem";
            this.OperationZoneNameDownToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameDownToolStripMenuItem.Text = "下へ";
            this.OperationZoneNameDownToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameDownToolStripMenuItem_Click);
            this.OperationZoneNameDownToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameDownToolStripMenuItem_EnabledChanged);
            // 
            // OperationZoneNameSetTenantToolStripMenuItem
            // 
            this.OperationZoneNameSetTenantToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.RubberStampAdd16;
            this.OperationZoneNameSetTenantToolStripMenuItem.Name = "OperationZoneNameSetTenantToolStripMenuItem";
            this.OperationZoneNameSetTenantToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationZoneNameSetTenantToolStripMenuItem.Text = "テナント自動設定";
            this.OperationZoneNameSetTenantToolStripMenuItem.Click += new System.EventHandler(this.OperationZoneNameSetTenantToolStripMenuItem_Click);
            this.OperationZoneNameSetTenantToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationZoneNameSetTenantToolStripMenuItem_EnabledChanged);
            // 
            // OperationToolStripSeparator1
            // 
            this.OperationToolStripSeparator1.Name = "OperationToolStripSeparator1";
            this.OperationToolStripSeparator1.Size = new System.Drawing.Size(190, 6);
            this.OperationToolStripSeparator1.Visible = false;
            // 
            // OperationOutdoorToolStripMenuItem
            // 
            this.OperationOutdoorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationOutdoorNewToolStripMenuItem,
            this.OperationOutdoorCopyToolStripMenuItem,
            this.OperationOutdoorMultiCopyToolStripMenuItem,
            this.OperationOutdoorDeleteToolStripMenuItem,
            this.OperationOutdoorInsertToolStripMenuItem});
            this.OperationOutdoorToolStripMenuItem.Name = "OperationOutdoorToolStripMenuItem";
            this.OperationOutdoorToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.OperationOutdoorToolStripMenuItem.Text = "室外機";
            // 
            // OperationOutdoorNewToolStripMenuItem
            // 
            this.OperationOutdoorNewToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.New16;
            this.OperationOutdoorNewToolStripMenuItem.Name = "OperationOutdoorNewToolStripMenuItem";
            this.OperationOutdoorNewToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationOutdoorNewToolStripMenuItem.Text = "新規作成";
            this.OperationOutdoorNewToolStripMenuItem.Click += new System.EventHandler(this.OperationOutdoorNewToolStripMenuItem_Click);
            this.OperationOutdoorNewToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationOutdoorNewToolStripMenuItem_EnabledChanged);
            // 
            // OperationOutdoorCopyToolStripMenuItem
            // 
            this.OperationOutdoorCopyToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Copy16;
            this.OperationOutdoorCopyToolStripMenuItem.Name = "OperationOutdoorCopyToolStripMenuItem";
            this.OperationOutdoorCopyToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationOutdoorCopyToolStripMenuItem.Text = "コピー";
            this.OperationOutdoorCopyToolStripMenuItem.Click += new System.EventHandler(this.OperationOutdoorCopyToolStripMenuItem_Click);
            this.OperationOutdoorCopyToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationOutdoorCopyToolStripMenuItem_EnabledChanged);
            // 
            // OperationOutdoorMultiCopyToolStripMenuItem
            // 
            this.OperationOutdoorMultiCopyToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MultiCopy16;
            this.OperationOutdoorMultiCopyToolStripMenuItem.Name = "OperationOutdoorMultiCopyToolStripMenuItem";
            this.OperationOutdoorMultiCopyToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationOutdoorMultiCopyToolStripMenuItem.Text = "マルチコピー";
            this.OperationOutdoorMultiCopyToolStripMenuItem.Click += new System.EventHandler(this.OperationOutdoorMultiCopyToolStripMenuItem_Click);
            this.OperationOutdoorMultiCopyToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationOutdoorMultiCopyToolStripMenuItem_EnabledChanged);
            // 
            // OperationOutdoorDeleteToolStripMenuItem
            // 
            this.OperationOutdoorDeleteToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Delete16;
            this.OperationOutdoorDeleteToolStripMenuItem.Name = "OperationOutdoorDeleteToolStripMenuItem";
            this.OperationOutdoorDeleteToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationOutdoorDeleteToolStripMenuItem.Text = "削除";
            this.OperationOutdoorDeleteToolStripMenuItem.Click += new System.EventHandler(this.OperationOutdoorDeleteToolStripMenuItem_Click);
            this.OperationOutdoorDeleteToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationOutdoorDeleteToolStripMenuItem_EnabledChanged);
            // 
            // OperationOutdoorInsertToolStripMenuItem
            // 
            this.OperationOutdoorInsertToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Edit16;
            this.OperationOutdoorInsertToolStripMenuItem.Name = "OperationOutdoorInsertToolStripMenuItem";
            this.OperationOutdoorInsertToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationOutdoorInsertToolStripMenuItem.Text = "挿入";
            this.OperationOutdoorInsertToolStripMenuItem.Click += new System.EventHandler(this.OperationOutdoorInsertToolStripMenuItem_Click);
            this.OperationOutdoorInsertToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationOutdoorInsertToolStripMenuItem_EnabledChanged);
            // 
            // OperationIndoorToolStripMenuItem
            // 
            this.OperationIndoorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationIndoorNewToolStripMenuItem,
            this.OperationIndoorCopyToolStripMenuItem,
            this.OperationIndoorMultiCopyToolStripMenuItem,
            this.OperationIndoorDeleteToolStripMenuItem,
            this.OperationIndoorInsertToolStripMenuItem,
            this.OperationIndoorUpToolStripMenuItem,
            this.OperationIndoorDownToolStripMenuItem,
            this.OperationIndoorClearToolStripMenuItem});
            this.OperationIndoorToolStripMenuItem.Name = "OperationIndoorToolStripMenuItem";
            this.OperationIndoorToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.OperationIndoorToolStripMenuItem.Text = "室内機";
            // 
            // OperationIndoorNewToolStripMenuItem
            // 
            this.OperationIndoorNewToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.New16;
            this.OperationIndoorNewToolStripMenuItem.Name = "OperationIndoorNewToolStripMenuItem";
            this.OperationIndoorNewToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationIndoorNewToolStripMenuItem.Text = "新規作成";
            this.OperationIndoorNewToolStripMenuItem.Click += new System.EventHandler(this.OperationIndoorNewToolStripMenuItem_Click);
            this.OperationIndoorNewToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationIndoorNewToolStripMenuItem_EnabledChanged);
            // 
            // OperationIndoorCopyToolStripMenuItem
            // 
            this.OperationIndoorCopyToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Copy16;
            this.OperationIndoorCopyToolStripMenuItem.Name = "OperationIndoorCopyToolStripMenuItem";
            this.OperationIndoorCopyToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationIndoorCopyToolStripMenuItem.Text = "コピー";
            this.OperationIndoorCopyToolStripMenuItem.Click += new System.EventHandler(this.OperationIndoorCopyToolStripMenuItem_Click);
            this.OperationIndoorCopyToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationIndoorCopyToolStripMenuItem_EnabledChanged);
            // 
            // OperationIndoorMultiCopyToolStripMenuItem
            // 
            this.OperationIndoorMultiCopyToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MultiCopy16;
            this.OperationIndoorMultiCopyToolStripMenuItem.Name = "OperationIndoorMultiCopyToolStripMenuItem";
            this.OperationIndoorMultiCopyToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationIndoorMultiCopyToolStripMenuItem.Text = "マルチコピー";
            this.OperationIndoorMultiCopyToolStripMenuItem.Click += new System.EventHandler(this.OperationIndoorMultiCopyToolStripMenuItem_Click);
            this.OperationIndoorMultiCopyToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationIndoorMultiCopyToolStripMenuItem_EnabledChanged);
            // 
            // OperationIndoorDeleteToolStripMenuItem
            // 
            this.OperationIndoorDeleteToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Delete16;
            this.OperationIndoorDeleteToolStripMenuItem.Name = "OperationIndoorDeleteToolStripMenuItem";
            this.OperationIndoorDeleteToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationIndoorDeleteToolStripMenuItem.Text = "削除";
            this.OperationIndoorDeleteToolStripMenuItem.Click += new System.EventHandler(this.OperationIndoorDeleteToolStripMenuItem_Click);
            this.OperationIndoorDeleteToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationIndoorDeleteToolStripMenuItem_EnabledChanged);
            // 
            // OperationIndoorInsertToolStripMenuItem
            // 
            this.OperationIndoorInsertToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Edit16;
            this.OperationIndoorInsertToolStripMenuItem.Name = "OperationIndoorInsertToolStripMenuItem";
            this.OperationIndoorInsertToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationIndoorInsertToolStripMenuItem.Text = "挿入";
            this.OperationIndoorInsertToolStripMenuItem.Click += new System.EventHandler(this.OperationIndoorInsertToolStripMenuItem_Click);
            this.OperationIndoorInsertToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationIndoorInsertToolStripMenuItem_EnabledChanged);
            // 
            // OperationIndoorUpToolStripMenuItem
            // 
            this.OperationIndoorUpToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MoveUpArrowBlack16;
            this.OperationIndoorUpToolStripMenuItem.Name = "OperationIndoorUpToolStripMenuItem";
            this.OperationIndoorUpToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationIndoorUpToolStripMenuItem.Text = "上へ";
            this.OperationIndoorUpToolStripMenuItem.Click += new System.EventHandler(this.OperationIndoorUpToolStripMenuItem_Click);
            this.OperationIndoorUpToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationIndoorUpToolStripMenuItem_EnabledChanged);
            // 
            // OperationIndoorDownToolStripMenuItem
            // 
            this.OperationIndoorDownToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MoveDownArrowBlack16;
            this.OperationIndoorDownToolStripMenuItem.Name = "OperationIndoorDownToolStripMenuItem";
            this.OperationIndoorDownToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationIndoorDownToolStripMenuItem.Text = "下へ";
            this.OperationIndoorDownToolStripMenuItem.Click += new System.EventHandler(this.OperationIndoorDownToolStripMenuItem_Click);
            this.OperationIndoorDownToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationIndoorDownToolStripMenuItem_EnabledChanged);
            // 
            // OperationIndoorClearToolStripMenuItem
            // 
            this.OperationIndoorClearToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Refresh16;
            this.OperationIndoorClearToolStripMenuItem.Name = "OperationIndoorClearToolStripMenuItem";
            this.OperationIndoorClearToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OperationIndoorClearToolStripMenuItem.Text = "空調機番号クリア";
            this.OperationIndoorClearToolStripMenuItem.Click += new System.EventHandler(this.OperationIndoorClearToolStripMenuItem_Click);
            this.OperationIndoorClearToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationIndoorClearToolStripMenuItem_EnabledChanged);
            // 
            // OperationDigitalIOEquipmentToolStripMenuItem
            // 
            this.OperationDigitalIOEquipmentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OperationDigitalIOEquipmentNewToolStripMenuItem,
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem,
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem,
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem});
            this.OperationDigitalIOEquipmentToolStripMenuItem.Name = "OperationDigitalIOEquipmentToolStripMenuItem";
            this.OperationDigitalIOEquipmentToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.OperationDigitalIOEquipmentToolStripMenuItem.Text = "外部機器";
            // 
            // OperationDigitalIOEquipmentNewToolStripMenuItem
            // 
            this.OperationDigitalIOEquipmentNewToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.New16;
            this.OperationDigitalIOEquipmentNewToolStripMenuItem.Name = "OperationDigitalIOEquipmentNewToolStripMenuItem";
            this.OperationDigitalIOEquipmentNewToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationDigitalIOEquipmentNewToolStripMenuItem.Text = "新規作成";
            this.OperationDigitalIOEquipmentNewToolStripMenuItem.Click += new System.EventHandler(this.OperationDigitalIOEquipmentNewToolStripMenuItem_Click);
            this.OperationDigitalIOEquipmentNewToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationDigitalIOEquipmentNewToolStripMenuItem_EnabledChanged);
            // 
            // OperationDigitalIOEquipmentCopyToolStripMenuItem
            // 
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Copy16;
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem.Name = "OperationDigitalIOEquipmentCopyToolStripMenuItem";
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem.Text = "コピー";
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem.Click += new System.EventHandler(this.OperationDigitalIOEquipmentCopyToolStripMenuItem_Click);
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationDigitalIOEquipmentCopyToolStripMenuItem_EnabledChanged);
            // 
            // OperationDigitalIOEquipmentMultiCopyToolStripMenuItem
            // 
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.MultiCopy16;
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.Name = "OperationDigitalIOEquipmentMultiCopyToolStripMenuItem";
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.Text = "マルチコピー";
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.Click += new System.EventHandler(this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem_Click);
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem_EnabledChanged);
            // 
            // OperationDigitalIOEquipmentDeleteToolStripMenuItem
            // 
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.Delete16;
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.Name = "OperationDigitalIOEquipmentDeleteToolStripMenuItem";
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.Text = "削除";
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.Click += new System.EventHandler(this.OperationDigitalIOEquipmentDeleteToolStripMenuItem_Click);
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.EnabledChanged += new System.EventHandler(this.OperationDigitalIOEquipmentDeleteToolStripMenuItem_EnabledChanged);
            // 
            // OperationToolStripSeparator2
            // 
            this.OperationToolStripSeparator2.Name = "OperationToolStripSeparator2";
            this.OperationToolStripSeparator2.Size = new System.Drawing.Size(190, 6);
            // 
            // OperationMailToolStripMenuItem
            // 
            this.OperationMailToolStripMenuItem.Name = "OperationMailToolStripMenuItem";
            this.OperationMailToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.OperationMailToolStripMenuItem.Text = "メール設定";
            this.OperationMailToolStripMenuItem.Click += new System.EventHandler(this.OperationMailToolStripMenuItem_Click);
            // 
            // OperationLantaliaLinkToolStripMenuItem
            // 
            this.OperationLantaliaLinkToolStripMenuItem.Name = "OperationLantaliaLinkToolStripMenuItem";
            this.OperationLantaliaLinkToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.OperationLantaliaLinkToolStripMenuItem.Text = "LANTALIA-LINKパラメータ設定";
            this.OperationLantaliaLinkToolStripMenuItem.Visible = false;
            this.OperationLantaliaLinkToolStripMenuItem.Click += new System.EventHandler(this.OperationLantaliaLinkToolStripMenuItem_Click);
            // 
            // ToolToolStripMenuItem
            // 
            this.ToolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolCentralAddressToolStripMenuItem,
            this.ToolBACnetSettingToolStripMenuItem});
            this.ToolToolStripMenuItem.Name = "ToolToolStripMenuItem";
            this.ToolToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.ToolToolStripMenuItem.Text = "&Tool";
            // 
            // ToolCentralAddressToolStripMenuItem
            // 
            this.ToolCentralAddressToolStripMenuItem.CheckOnClick = true;
            this.ToolCentralAddressToolStripMenuItem.Name = "ToolCentralAddressToolStripMenuItem";
            this.ToolCentralAddressToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ToolCentralAddressToolStripMenuItem.Text = "集中アドレス設定";
            this.ToolCentralAddressToolStripMenuItem.CheckedChanged += new System.EventHandler(this.ToolCentralAddressToolStripMenuItem_CheckedChanged);
            // 
            // ToolBACnetSettingToolStripMenuItem
            // 
            this.ToolBACnetSettingToolStripMenuItem.Name = "ToolBACnetSettingToolStripMenuItem";
            this.ToolBACnetSettingToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ToolBACnetSettingToolStripMenuItem.Text = "bacnet setting";
            this.ToolBACnetSettingToolStripMenuItem.Click += new System.EventHandler(this.ToolBACnetSettingToolStripMenuItem_Click);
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
            this.HelpVersionToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HelpVersionToolStripMenuItem.Text = "バージョン情報";
            this.HelpVersionToolStripMenuItem.Click += new System.EventHandler(this.HelpVersionToolStripMenuItem_Click);
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbUpload,
            this.tsbOutput,
            this.UsbOutputToolStripButton,
            this.CheckInputToolStripButton,
            this.ToolStripSeparator1,
            this.tsbSave,
            this.ToolStripSeparator2,
            this.TreeDisplayToolStripButton,
            this.ToolStripSeparator6,
            this.tsbZoneNameNew,
            this.tsbZoneNameCopy,
            this.tsbZoneNameMultiCopy,
            this.tsbZoneNameDelete,
            this.tsbZoneNameInsert,
            this.tsbZoneNameNumbering,
            this.ZoneNameUpToolStripButton,
            this.ZoneNameDownToolStripButton,
            this.ZoneNameSetTenantToolStripButton,
            this.ToolStripSeparator4,
            this.tsbIndoorNew,
            this.tsbIndoorCopy,
            this.tsbIndoorMultiCopy,
            this.tsbIndoorDelete,
            this.tsbIndoorInsert,
            this.IndoorUpToolStripButton,
            this.IndoorDownToolStripButton,
            this.IndoorClearToolStripButton,
            this.ToolStripSeparator5,
            this.tsbOutdoorNew,
            this.tsbOutdoorCopy,
            this.tsbOutdoorMultiCopy,
            this.tsbOutdoorDelete,
            this.tsbOutdoorInsert,
            this.ToolStripSeparator7,
            this.tsbDigitalIOEquipmentNew,
            this.tsbDigitalIOEquipmentCopy,
            this.tsbDigitalIOEquipmentMultiCopy,
            this.tsbDigitalIOEquipmentDelete});
            this.ToolStrip1.Location = new System.Drawing.Point(0, 24);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(784, 25);
            this.ToolStrip1.TabIndex = 1;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // tsbUpload
            // 
            this.tsbUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUpload.Image = global::Midarel.SFC.Properties.Resources.UploadFile16;
            this.tsbUpload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUpload.Name = "tsbUpload";
            this.tsbUpload.Size = new System.Drawing.Size(23, 22);
            this.tsbUpload.Text = "アップロード";
            this.tsbUpload.Click += new System.EventHandler(this.tsbUpload_Click);
            // 
            // tsbOutput
            // 
            this.tsbOutput.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOutput.Image = global::Midarel.SFC.Properties.Resources.Download16;
            this.tsbOutput.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOutput.Name = "tsbOutput";
            this.tsbOutput.Size = new System.Drawing.Size(23, 22);
            this.tsbOutput.Text = "DEFファイル出力";
            this.tsbOutput.Click += new System.EventHandler(this.tsbOutput_Click);
            // 
            // UsbOutputToolStripButton
            // 
            this.UsbOutputToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UsbOutputToolStripButton.Image = global::Midarel.SFC.Properties.Resources.UsbDriveDownArrow16;
            this.UsbOutputToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UsbOutputToolStripButton.Name = "UsbOutputToolStripButton";
            this.UsbOutputToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.UsbOutputToolStripButton.Text = "usb output";
            this.UsbOutputToolStripButton.Visible = false;
            this.UsbOutputToolStripButton.Click += new System.EventHandler(this.UsbOutputToolStripButton_Click);
            // 
            // CheckInputToolStripButton
            // 
            this.CheckInputToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CheckInputToolStripButton.Image = global::Midarel.SFC.Properties.Resources.OK16;
            this.CheckInputToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CheckInputToolStripButton.Name = "CheckInputToolStripButton";
            this.CheckInputToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.CheckInputToolStripButton.Text = "入力チェック実行 (Debug用)";
            this.CheckInputToolStripButton.Visible = false;
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::Midarel.SFC.Properties.Resources.Save16;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "設定ファイル保存";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.ToolStripSeparator2.Visible = false;
            // 
            // TreeDisplayToolStripButton
            // 
            this.TreeDisplayToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TreeDisplayToolStripButton.Image = global::Midarel.SFC.Properties.Resources.Level;
            this.TreeDisplayToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TreeDisplayToolStripButton.Name = "TreeDisplayToolStripButton";
            this.TreeDisplayToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.TreeDisplayToolStripButton.Text = "ツリー表示";
            this.TreeDisplayToolStripButton.Visible = false;
            this.TreeDisplayToolStripButton.Click += new System.EventHandler(this.TreeDisplayToolStripButton_Click);
            // 
            // ToolStripSeparator6
            // 
            this.ToolStripSeparator6.Name = "ToolStripSeparator6";
            this.ToolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            this.ToolStripSeparator6.Visible = false;
            // 
            // tsbZoneNameNew
            // 
            this.tsbZoneNameNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoneNameNew.Image = global::Midarel.SFC.Properties.Resources.New16;
            this.tsbZoneNameNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoneNameNew.Name = "tsbZoneNameNew";
            this.tsbZoneNameNew.Size = new System.Drawing.Size(23, 22);
            this.tsbZoneNameNew.Text = "階層追加";
            this.tsbZoneNameNew.Visible = false;
            this.tsbZoneNameNew.Click += new System.EventHandler(this.tsbZoneNameNew_Click);
            // 
            // tsbZoneNameCopy
            // 
            this.tsbZoneNameCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoneNameCopy.Image = global::Midarel.SFC.Properties.Resources.Copy16;
            this.tsbZoneNameCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoneNameCopy.Name = "tsbZoneNameCopy";
            this.tsbZoneNameCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbZoneNameCopy.Text = "階層コピー";
            this.tsbZoneNameCopy.Visible = false;
            this.tsbZoneNameCopy.Click += new System.EventHandler(this.tsbZoneNameCopy_Click);
            // 
            // tsbZoneNameMultiCopy
            // 
            this.tsbZoneNameMultiCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoneNameMultiCopy.Image = global::Midarel.SFC.Properties.Resources.MultiCopy16;
            this.tsbZoneNameMultiCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoneNameMultiCopy.Name = "tsbZoneNameMultiCopy";
            this.tsbZoneNameMultiCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbZoneNameMultiCopy.Text = "階層マルチコピー";
            this.tsbZoneNameMultiCopy.Visible = false;
            this.tsbZoneNameMultiCopy.Click += new System.EventHandler(this.tsbZoneNameMultiCopy_Click);
            // 
            // tsbZoneNameDelete
            // 
            this.tsbZoneNameDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoneNameDelete.Image = global::Midarel.SFC.Properties.Resources.Delete16;
            this.tsbZoneNameDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoneNameDelete.Name = "tsbZoneNameDelete";
            this.tsbZoneNameDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbZoneNameDelete.Text = "階層削除";
            this.tsbZoneNameDelete.Visible = false;
            this.tsbZoneNameDelete.Click += new System.EventHandler(this.tsbZoneNameDelete_Click);
            // 
            // tsbZoneNameInsert
            // 
            this.tsbZoneNameInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoneNameInsert.Image = global::Midarel.SFC.Properties.Resources.Edit16;
            this.tsbZoneNameInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoneNameInsert.Name = "tsbZoneNameInsert";
            this.tsbZoneNameInsert.Size = new System.Drawing.Size(23, 22);
            this.tsbZoneNameInsert.Text = "挿入";
            this.tsbZoneNameInsert.Visible = false;
            this.tsbZoneNameInsert.Click += new System.EventHandler(this.tsbZoneNameInsert_Click);
            // 
            // tsbZoneNameNumbering
            // 
            this.tsbZoneNameNumbering.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoneNameNumbering.Image = global::Midarel.SFC.Properties.Resources.MonthlyTenant;
            this.tsbZoneNameNumbering.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoneNameNumbering.Name = "tsbZoneNameNumbering";
            this.tsbZoneNameNumbering.Size = new System.Drawing.Size(23, 22);
            this.tsbZoneNameNumbering.Text = "再発番";
            this.tsbZoneNameNumbering.Visible = false;
            this.tsbZoneNameNumbering.Click += new System.EventHandler(this.tsbZoneNameNumbering_Click);
            // 
            // ZoneNameUpToolStripButton
            // 
            this.ZoneNameUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ZoneNameUpToolStripButton.Image = global::Midarel.SFC.Properties.Resources.MoveUpArrowBlack16;
            this.ZoneNameUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoneNameUpToolStripButton.Name = "ZoneNameUpToolStripButton";
            this.ZoneNameUpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ZoneNameUpToolStripButton.Text = "Up";
            this.ZoneNameUpToolStripButton.Visible = false;
            this.ZoneNameUpToolStripButton.Click += new System.EventHandler(this.ZoneNameUpToolStripButton_Click);
            // 
            // ZoneNameDownToolStripButton
            // 
            this.ZoneNameDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ZoneNameDownToolStripButton.Image = global::Midarel.SFC.Properties.Resources.MoveDownArrowBlack16;
            this.ZoneNameDownToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoneNameDownToolStripButton.Name = "ZoneNameDownToolStripButton";
            this.ZoneNameDownToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ZoneNameDownToolStripButton.Text = "Down";
            this.ZoneNameDownToolStripButton.Visible = false;
            this.ZoneNameDownToolStripButton.Click += new System.EventHandler(this.ZoneNameDownToolStripButton_Click);
            // 
            // ZoneNameSetTenantToolStripButton
            // 
            this.ZoneNameSetTenantToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ZoneNameSetTenantToolStripButton.Image = global::Midarel.SFC.Properties.Resources.RubberStampAdd16;
            this.ZoneNameSetTenantToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoneNameSetTenantToolStripButton.Name = "ZoneNameSetTenantToolStripButton";
            this.ZoneNameSetTenantToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.ZoneNameSetTenantToolStripButton.Text = "SetTenant";
            this.ZoneNameSetTenantToolStripButton.Visible = false;
            this.ZoneNameSetTenantToolStripButton.Click += new System.EventHandler(this.ZoneNameSetTenantToolStripButton_Click);
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            this.ToolStripSeparator4.Visible = false;
            // 
            // tsbIndoorNew
            // 
            this.tsbIndoorNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbIndoorNew.Image = global::Midarel.SFC.Properties.Resources.New16;
            this.tsbIndoorNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbIndoorNew.Name = "tsbIndoorNew";
            this.tsbIndoorNew.Size = new System.Drawing.Size(23, 22);
            this.tsbIndoorNew.Text = "室内機追加";
            this.tsbIndoorNew.Visible = false;
            this.tsbIndoorNew.Click += new System.EventHandler(this.tsbIndoorNew_Click);
            // 
            // tsbIndoorCopy
            // 
            this.tsbIndoorCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbIndoorCopy.Image = global::Midarel.SFC.Properties.Resources.Copy16;
            this.tsbIndoorCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbIndoorCopy.Name = "tsbIndoorCopy";
            this.tsbIndoorCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbIndoorCopy.Text = "室内機コピー";
            this.tsbIndoorCopy.Visible = false;
            this.tsbIndoorCopy.Click += new System.EventHandler(this.tsbIndoorCopy_Click);
            // 
            // tsbIndoorMultiCopy
            // 
            this.tsbIndoorMultiCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbIndoorMultiCopy.Image = global::Midarel.SFC.Properties.Resources.MultiCopy16;
            this.tsbIndoorMultiCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbIndoorMultiCopy.Name = "tsbIndoorMultiCopy";
            this.tsbIndoorMultiCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbIndoorMultiCopy.Text = "室内機マルチコピー";
            this.tsbIndoorMultiCopy.Visible = false;
            this.tsbIndoorMultiCopy.Click += new System.EventHandler(this.tsbIndoorMultiCopy_Click);
            // 
            // tsbIndoorDelete
            // 
            this.tsbIndoorDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbIndoorDelete.Image = global::Midarel.SFC.Properties.Resources.Delete16;
            this.tsbIndoorDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbIndoorDelete.Name = "tsbIndoorDelete";
            this.tsbIndoorDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbIndoorDelete.Text = "室内機削除";
            this.tsbIndoorDelete.Visible = false;
            this.tsbIndoorDelete.Click += new System.EventHandler(this.tsbIndoorDelete_Click);
            // 
            // tsbIndoorInsert
            // 
            this.tsbIndoorInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbIndoorInsert.Image = global::Midarel.SFC.Properties.Resources.Edit16;
            this.tsbIndoorInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbIndoorInsert.Name = "tsbIndoorInsert";
            this.tsbIndoorInsert.Size = new System.Drawing.Size(23, 22);
            this.tsbIndoorInsert.Text = "挿入";
            this.tsbIndoorInsert.Visible = false;
            this.tsbIndoorInsert.Click += new System.EventHandler(this.tsbIndoorInsert_Click);
            // 
            // IndoorUpToolStripButton
            // 
            this.IndoorUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IndoorUpToolStripButton.Image = global::Midarel.SFC.Properties.Resources.MoveUpArrowBlack16;
            this.IndoorUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IndoorUpToolStripButton.Name = "IndoorUpToolStripButton";
            this.IndoorUpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.IndoorUpToolStripButton.Text = "Up";
            this.IndoorUpToolStripButton.Visible = false;
            this.IndoorUpToolStripButton.Click += new System.EventHandler(this.IndoorUpToolStripButton_Click);
            // 
            // IndoorDownToolStripButton
            // 
            this.IndoorDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IndoorDownToolStripButton.Image = global::Midarel.SFC.Properties.Resources.MoveDownArrowBlack16;
            this.IndoorDownToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IndoorDownToolStripButton.Name = "IndoorDownToolStripButton";
            this.IndoorDownToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.IndoorDownToolStripButton.Text = "Down";
            this.IndoorDownToolStripButton.Visible = false;
            this.IndoorDownToolStripButton.Click += new System.EventHandler(this.IndoorDownToolStripButton_Click);
            // 
            // IndoorClearToolStripButton
            // 
            this.IndoorClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.IndoorClearToolStripButton.Image = global::Midarel.SFC.Properties.Resources.Refresh16;
            this.IndoorClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.IndoorClearToolStripButton.Name = "IndoorClearToolStripButton";
            this.IndoorClearToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.IndoorClearToolStripButton.Text = "Refresh";
            this.IndoorClearToolStripButton.Visible = false;
            this.IndoorClearToolStripButton.Click += new System.EventHandler(this.IndoorClearToolStripButton_Click);
            // 
            // ToolStripSeparator5
            // 
            this.ToolStripSeparator5.Name = "ToolStripSeparator5";
            this.ToolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            this.ToolStripSeparator5.Visible = false;
            // 
            // tsbOutdoorNew
            // 
            this.tsbOutdoorNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOutdoorNew.Image = global::Midarel.SFC.Properties.Resources.New16;
            this.tsbOutdoorNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOutdoorNew.Name = "tsbOutdoorNew";
            this.tsbOutdoorNew.Size = new System.Drawing.Size(23, 22);
            this.tsbOutdoorNew.Text = "室外機追加";
            this.tsbOutdoorNew.Visible = false;
            this.tsbOutdoorNew.Click += new System.EventHandler(this.tsbOutdoorNew_Click);
            // 
            // tsbOutdoorCopy
            // 
            this.tsbOutdoorCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOutdoorCopy.Image = global::Midarel.SFC.Properties.Resources.Copy16;
            this.tsbOutdoorCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOutdoorCopy.Name = "tsbOutdoorCopy";
            this.tsbOutdoorCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbOutdoorCopy.Text = "室外機コピー";
            this.tsbOutdoorCopy.Visible = false;
            this.tsbOutdoorCopy.Click += new System.EventHandler(this.tsbOutdoorCopy_Click);
            // 
            // tsbOutdoorMultiCopy
            // 
            this.tsbOutdoorMultiCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOutdoorMultiCopy.Image = global::Midarel.SFC.Properties.Resources.MultiCopy16;
            this.tsbOutdoorMultiCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOutdoorMultiCopy.Name = "tsbOutdoorMultiCopy";
            this.tsbOutdoorMultiCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbOutdoorMultiCopy.Text = "室外機マルチコピー";
            this.tsbOutdoorMultiCopy.Visible = false;
            this.tsbOutdoorMultiCopy.Click += new System.EventHandler(this.tsbOutdoorMultiCopy_Click);
            // 
            // tsbOutdoorDelete
            // 
            this.tsbOutdoorDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOutdoorDelete.Image = global::Midarel.SFC.Properties.Resources.Delete16;
            this.tsbOutdoorDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOutdoorDelete.Name = "tsbOutdoorDelete";
            this.tsbOutdoorDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbOutdoorDelete.Text = "室外機削除";
            this.tsbOutdoorDelete.Visible = false;
            this.tsbOutdoorDelete.Click += new System.EventHandler(this.tsbOutdoorDelete_Click);
            // 
            // tsbOutdoorInsert
            // 
            this.tsbOutdoorInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOutdoorInsert.Image = global::Midarel.SFC.Properties.Resources.Edit16;
            this.tsbOutdoorInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOutdoorInsert.Name = "tsbOutdoorInsert";
            this.tsbOutdoorInsert.Size = new System.Drawing.Size(23, 22);
            this.tsbOutdoorInsert.Text = "挿入";
            this.tsbOutdoorInsert.Visible = false;
            this.tsbOutdoorInsert.Click += new System.EventHandler(this.tsbOutdoorInsert_Click);
            // 
            // ToolStripSeparator7
            // 
            this.ToolStripSeparator7.Name = "ToolStripSeparator7";
            this.ToolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            this.ToolStripSeparator7.Visible = false;
            // 
            // tsbDigitalIOEquipmentNew
            // 
            this.tsbDigitalIOEquipmentNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDigitalIOEquipmentNew.Image = global::Midarel.SFC.Properties.Resources.New16;
            this.tsbDigitalIOEquipmentNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDigitalIOEquipmentNew.Name = "tsbDigitalIOEquipmentNew";
            this.tsbDigitalIOEquipmentNew.Size = new System.Drawing.Size(23, 22);
            this.tsbDigitalIOEquipmentNew.Text = "デジタル入出力機器追加";
            this.tsbDigitalIOEquipmentNew.Visible = false;
            this.tsbDigitalIOEquipmentNew.Click += new System.EventHandler(this.tsbDigitalIOEquipmentNew_Click);
            // 
            // tsbDigitalIOEquipmentCopy
            // 
            this.tsbDigitalIOEquipmentCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDigitalIOEquipmentCopy.Image = global::Midarel.SFC.Properties.Resources.Copy16;
            this.tsbDigitalIOEquipmentCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDigitalIOEquipmentCopy.Name = "tsbDigitalIOEquipmentCopy";
            this.tsbDigitalIOEquipmentCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbDigitalIOEquipmentCopy.Text = "デジタル入出力機器コピー";
            this.tsbDigitalIOEquipmentCopy.Visible = false;
            this.tsbDigitalIOEquipmentCopy.Click += new System.EventHandler(this.tsbDigitalIOEquipmentCopy_Click);
            // 
            // tsbDigitalIOEquipmentMultiCopy
            // 
            this.tsbDigitalIOEquipmentMultiCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDigitalIOEquipmentMultiCopy.Image = global::Midarel.SFC.Properties.Resources.MultiCopy16;
            this.tsbDigitalIOEquipmentMultiCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDigitalIOEquipmentMultiCopy.Name = "tsbDigitalIOEquipmentMultiCopy";
            this.tsbDigitalIOEquipmentMultiCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbDigitalIOEquipmentMultiCopy.Text = "デジタル入出力機器マルチコピー";
            this.tsbDigitalIOEquipmentMultiCopy.Visible = false;
            this.tsbDigitalIOEquipmentMultiCopy.Click += new System.EventHandler(this.tsbDigitalIOEquipmentMultiCopy_Click);
            // 
            // tsbDigitalIOEquipmentDelete
            // 
            this.tsbDigitalIOEquipmentDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDigitalIOEquipmentDelete.Image = global::Midarel.SFC.Properties.Resources.Delete16;
            this.tsbDigitalIOEquipmentDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDigitalIOEquipmentDelete.Name = "tsbDigitalIOEquipmentDelete";
            this.tsbDigitalIOEquipmentDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbDigitalIOEquipmentDelete.Text = "デジタル入出力機器削除";
            this.tsbDigitalIOEquipmentDelete.Visible = false;
            this.tsbDigitalIOEquipmentDelete.Click += new System.EventHandler(this.tsbDigitalIOEquipmentDelete_Click);
            // 
            // ZoneContextMenuStrip
            // 
            this.ZoneContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ZoneAppendToolStripMenuItem,
            this.ZoneChangeToolStripMenuItem,
            this.ZoneToolStripMenuItem,
            this.ZoneDeleteToolStripMenuItem});
            this.ZoneContextMenuStrip.Name = "ContextMenuStrip1";
            this.ZoneContextMenuStrip.Size = new System.Drawing.Size(164, 76);
            // 
            // ZoneAppendToolStripMenuItem
            // 
            this.ZoneAppendToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.ZoneAdd;
            this.ZoneAppendToolStripMenuItem.Name = "ZoneAppendToolStripMenuItem";
            this.ZoneAppendToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.ZoneAppendToolStripMenuItem.Text = "子階層の追加(&W)";
            // 
            // ZoneChangeToolStripMenuItem
            // 
            this.ZoneChangeToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.ZoneEdit;
            this.ZoneChangeToolStripMenuItem.Name = "ZoneChangeToolStripMenuItem";
            this.ZoneChangeToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.ZoneChangeToolStripMenuItem.Text = "名前の変更(&M)";
            // 
            // ZoneToolStripMenuItem
            // 
            this.ZoneToolStripMenuItem.Name = "ZoneToolStripMenuItem";
            this.ZoneToolStripMenuItem.Size = new System.Drawing.Size(160, 6);
            // 
            // ZoneDeleteToolStripMenuItem
            // 
            this.ZoneDeleteToolStripMenuItem.Image = global::Midarel.SFC.Properties.Resources.ZoneDelete;
            this.ZoneDeleteToolStripMenuItem.Name = "ZoneDeleteToolStripMenuItem";
            this.ZoneDeleteToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.ZoneDeleteToolStripMenuItem.Text = "削除(&D)";
            // 
            // SystemModelLabel
            // 
            this.SystemModelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SystemModelLabel.AutoSize = true;
            this.SystemModelLabel.BackColor = System.Drawing.Color.Transparent;
            this.SystemModelLabel.Location = new System.Drawing.Point(2, 435);
            this.SystemModelLabel.Name = "SystemModelLabel";
            this.SystemModelLabel.Size = new System.Drawing.Size(86, 12);
            this.SystemModelLabel.TabIndex = 3;
            this.SystemModelLabel.Text = "system - model";
            // 
            // SettingTabControl
            // 
            this.SettingTabControl.AllowTabClosing = false;
            this.SettingTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.None;
            this.SettingTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.SettingTabControl.Controls.Add(this.SystemTabPage);
            this.SettingTabControl.Controls.Add(this.ServerTabPage);
            this.SettingTabControl.Controls.Add(this.OutdoorTabPage);
            this.SettingTabControl.Controls.Add(this.ZoneTabPage);
            this.SettingTabControl.Controls.Add(this.IndoorTabPage);
            this.SettingTabControl.Controls.Add(this.OtherTabPage);
            this.SettingTabControl.Controls.Add(this.DemandTabPage);
            this.SettingTabControl.Controls.Add(this.ControlCommunicationTabPage);
            this.SettingTabControl.Controls.Add(this.ControlIndoorTabPage);
            this.SettingTabControl.Controls.Add(this.DigitalIOEquipmentTabPage);
            this.SettingTabControl.Controls.Add(this.DemandControlTabPage);
            this.SettingTabControl.Controls.Add(this.PeakcutTabPage);
            this.SettingTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SettingTabControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SettingTabControl.Location = new System.Drawing.Point(0, 49);
            this.SettingTabControl.MaxVisibleTabRows = 1;
            this.SettingTabControl.Name = "SettingTabControl";
            this.SettingTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.SettingTabControl.Size = new System.Drawing.Size(784, 382);
            this.SettingTabControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
            this.SettingTabControl.TabIndex = 4;
            this.SettingTabControl.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab25.Key = "System";
            ultraTab25.TabPage = this.SystemTabPage;
            ultraTab25.Text = "System";
            ultraTab26.Key = "Server / Interface";
            ultraTab26.TabPage = this.ServerTabPage;
            ultraTab26.Text = "Server / Interface";
            ultraTab27.Key = "Outdoor";
            ultraTab27.TabPage = this.OutdoorTabPage;
            ultraTab27.Text = "Outdoor";
            ultraTab28.Key = "Zone";
            ultraTab28.TabPage = this.ZoneTabPage;
            ultraTab28.Text = "Zone";
            ultraTab29.Key = "Indoor";
            ultraTab29.TabPage = this.IndoorTabPage;
            ultraTab29.Text = "Indoor";
            ultraTab30.Key = "Other";
            ultraTab30.TabPage = this.OtherTabPage;
            ultraTab30.Text = "Other";
            ultraTab31.Key = "ControlCommunication";
            ultraTab31.TabPage = this.ControlCommunicationTabPage;
            ultraTab31.Text = "ControlCommunication";
            ultraTab32.Key = "ControlIndoor";
            ultraTab32.TabPage = this.ControlIndoorTabPage;
            ultraTab32.Text = "ControlIndoor";
            ultraTab33.Key = "DIO equip";
            ultraTab33.TabPage = this.DigitalIOEquipmentTabPage;
            ultraTab33.Text = "DIO equip";
            ultraTab34.Key = "DemandControl";
            ultraTab34.TabPage = this.DemandControlTabPage;
            ultraTab34.Text = "DemandControl";
            ultraTab35.Key = "Demand";
            ultraTab35.TabPage = this.DemandTabPage;
            ultraTab35.Text = "Demand";
            ultraTab36.Key = "peakcut";
            ultraTab36.TabPage = this.PeakcutTabPage;
            ultraTab36.Text = "peakcut";
            this.SettingTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab25,
            ultraTab26,
            ultraTab27,
            ultraTab28,
            ultraTab29,
            ultraTab30,
            ultraTab31,
            ultraTab32,
            ultraTab33,
            ultraTab34,
            ultraTab35,
            ultraTab36});
            this.SettingTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
            this.SettingTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(780, 356);
            // 
            // SystemConfigurationWindow
            // 
            this.ClientSize = new System.Drawing.Size(784, 453);
            this.Controls.Add(this.SettingTabControl);
            this.Controls.Add(this.SystemModelLabel);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.MenuStrip1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.MainMenuStrip = this.MenuStrip1;
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "SystemConfigurationWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Input Main";
            this.Controls.SetChildIndex(this.MenuStrip1, 0);
            this.Controls.SetChildIndex(this.ToolStrip1, 0);
            this.Controls.SetChildIndex(this.SystemModelLabel, 0);
            this.Controls.SetChildIndex(this.SettingTabControl, 0);
            this.ServerSettingTabPage.ResumeLayout(false);
            this.InterfaceAddressTabPage.ResumeLayout(false);
            this.InterfaceSettingTabPage.ResumeLayout(false);
            this.FlowLayoutPanel3.ResumeLayout(false);
            this.InterfaceSettingSplitContainer1.Panel1.ResumeLayout(false);
            this.InterfaceSettingSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InterfaceSettingSplitContainer1)).EndInit();
            this.InterfaceSettingSplitContainer1.ResumeLayout(false);
            this.ControlLinkTabPage.ResumeLayout(false);
            this.ControlObjectTabPage.ResumeLayout(false);
            this.ControlPriorityTabPage.ResumeLayout(false);
            this.ControlPartnerTabPage.ResumeLayout(false);
            this.ControlForeignDeviceTabPage.ResumeLayout(false);
            this.ControlDemandTabPage.ResumeLayout(false);
            this.ControlFireAlarmTabPage.ResumeLayout(false);
            this.ControlPowerOutageTabPage.ResumeLayout(false);
            this.ControlSecurityTabPage.ResumeLayout(false);
            this.ControlPrivatePowerGenerationTabPage.ResumeLayout(false);
            this.ControlGeneralTabPage.ResumeLayout(false);
            this.ControlModeTabPage.ResumeLayout(false);
            this.AtwControlModeTabPage.ResumeLayout(false);
            this.DemandControlSettingTabPage.ResumeLayout(false);
            this.DemandControlInterfaceTabPage.ResumeLayout(false);
            this.DemandControlInterfaceSplitContainer.Panel1.ResumeLayout(false);
            this.DemandControlInterfaceSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DemandControlInterfaceSplitContainer)).EndInit();
            this.DemandControlInterfaceSplitContainer.ResumeLayout(false);
            this.DemandControlIndoorTabPage.ResumeLayout(false);
            this.DemandIndoorTabPage.ResumeLayout(false);
            this.DemandOutdoorTabPage.ResumeLayout(false);
            this.PeakcutSettingTabPage.ResumeLayout(false);
            this.PeakcutOutdoorTabPage.ResumeLayout(false);
            this.SystemTabPage.ResumeLayout(false);
            this.ServerTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ServerTabControl)).EndInit();
            this.ServerTabControl.ResumeLayout(false);
            this.OutdoorTabPage.ResumeLayout(false);
            this.ZoneTabPage.ResumeLayout(false);
            this.IndoorTabPage.ResumeLayout(false);
            this.OtherTabPage.ResumeLayout(false);
            this.ControlCommunicationTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ControlCommunicationTabControl)).EndInit();
            this.ControlCommunicationTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ControlSingleTabControl)).EndInit();
            this.ControlSingleTabControl.ResumeLayout(false);
            this.ControlIndoorTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ControlIndoorTabControl)).EndInit();
            this.ControlIndoorTabControl.ResumeLayout(false);
            this.DigitalIOEquipmentTabPage.ResumeLayout(false);
            this.DemandControlTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DemandControlTabControl)).EndInit();
            this.DemandControlTabControl.ResumeLayout(false);
            this.DemandTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DemandTabControl)).EndInit();
            this.DemandTabControl.ResumeLayout(false);
            this.PeakcutTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PeakcutTabControl)).EndInit();
            this.PeakcutTabControl.ResumeLayout(false);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ZoneContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SettingTabControl)).EndInit();
            this.SettingTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
