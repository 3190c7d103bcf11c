/*
 * Runs the system settings editor window: it keeps an edited flag shown as a trailing "*" in the
 * title bar, hides its owner window the first time it is activated, and asks whether to save when
 * it is closed with unsaved edits. The Events region is made of menu item handlers. Click handlers
 * either call the matching toolbar button handler directly or raise the button's click with
 * PerformClick, and EnabledChanged handlers copy the menu item's Enabled state onto that button.
 * The GridViews and TabControls properties gather the grid views and tab controls into arrays. The
 * USB output handlers first validate grid editing, then require a saved file, then pick an output
 * type.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.UI.Forms.Control;

namespace Midarel.SFC
{
    /// <summary>
    /// システム設定WinForm画面
    /// 
    /// システム設定画面
    /// </summary>
    public  partial class SystemConfigurationWindow : BaseWindow
    {
        #region Fields

        /// <summary>
        /// 制御室内機の更新要否
        /// </summary>
        private bool _needUpdateControlIndoor;

        /// <summary>
        /// ツリー表示ダイアログ
        /// </summary>
        private ZoneNameDialog _treeDialog;

        /// <summary>
        /// オーナー画面を非表示にしたか
        /// </summary>
        private bool _hideOwner;

        /// <summary>
        /// These control fields are created by InitializeComponent, which the constructor calls
        /// first. The constructor uses SettingTabControl and the TabControls array straight after
        /// that call, so those fields must be assigned by then or a NullReferenceException follows.
        /// </summary>
        private IContainer components;
        internal MenuStrip MenuStrip1;
        internal ToolStripMenuItem FileToolStripMenuItem;
        internal ToolStripMenuItem OperationToolStripMenuItem;
        internal ToolStripMenuItem ToolToolStripMenuItem;
        internal ToolStripMenuItem HelpToolStripMenuItem;
        internal ToolStrip ToolStrip1;
        /// <summary>
        /// The Click handlers of the tsb buttons, such as tsbOutput_Click and tsbSave_Click, are
        /// what the File and Operation menu handlers call directly with their own sender and event
        /// arguments.
        /// </summary>
        internal ToolStripButton tsbOutput;
        internal ToolStripButton tsbSave;
        internal SplitContainer InterfaceSettingSplitContainer1;
        internal ContextMenuStrip ZoneContextMenuStrip;
        internal ToolStripMenuItem ZoneDeleteToolStripMenuItem;
        internal ToolStripMenuItem ZoneChangeToolStripMenuItem;
        internal ToolStripMenuItem ZoneAppendToolStripMenuItem;
        internal ToolStripSeparator ZoneToolStripMenuItem;
        internal ToolStripMenuItem FileDefOutputToolStripMenuItem;
        internal ToolStripSeparator FileToolStripSeparator1;
        internal ToolStripMenuItem FileSaveToolStripMenuItem;
        internal ToolStripMenuItem FileNewSaveToolStripMenuItem;
        internal ToolStripSeparator FileToolStripSeparator2;
        internal ToolStripMenuItem FileCloseToolStripMenuItem;
        internal ToolStripSeparator OperationToolStripSeparator1;
        internal ToolStripMenuItem HelpVersionToolStripMenuItem;
        internal ToolStripSeparator ToolStripSeparator1;
        internal ToolStripSeparator ToolStripSeparator2;
        internal ToolStripButton tsbIndoorCopy;
        internal ToolStripButton tsbIndoorMultiCopy;
        internal ToolStripButton tsbIndoorDelete;
        internal ToolStripButton tsbOutdoorCopy;
        internal ToolStripButton tsbOutdoorMultiCopy;
        internal ToolStripButton tsbOutdoorDelete;
        internal ToolStripSeparator ToolStripSeparator4;
        internal ToolStripSeparator ToolStripSeparator5;
        internal ToolStripButton tsbIndoorNew;
        internal ToolStripButton tsbOutdoorNew;
        internal ToolStripMenuItem OperationLevelToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorToolStripMenuItem;
        internal ToolStripMenuItem OperationOutdoorToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorNewToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorCopyToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorMultiCopyToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorDeleteToolStripMenuItem;
        internal ToolStripMenuItem OperationOutdoorNewToolStripMenuItem;
        internal ToolStripMenuItem OperationOutdoorCopyToolStripMenuItem;
        internal ToolStripMenuItem OperationOutdoorMultiCopyToolStripMenuItem;
        internal ToolStripMenuItem OperationOutdoorDeleteToolStripMenuItem;
        /// <summary>
        /// Its EnabledChanged handler copies the state onto tsbUpload, so code should enable or
        /// disable this menu item rather than the button, or the two will drift apart.
        /// </summary>
        internal ToolStripMenuItem FileUploadToolStripMenuItem;
        internal ToolStripButton tsbUpload;
        internal ToolStripMenuItem OperationZoneNameToolStripMenuItem;
        internal ToolStripMenuItem OperationZoneNameNewToolStripMenuItem;
        internal ToolStripMenuItem OperationZoneNameMultiCopyToolStripMenuItem;
        internal ToolStripMenuItem OperationZoneNameCopyToolStripMenuItem;
        internal ToolStripMenuItem OperationZoneNameDeleteToolStripMenuItem;
        internal ToolStripSeparator ToolStripSeparator6;
        internal ToolStripButton tsbZoneNameNew;
        internal ToolStripButton tsbZoneNameCopy;
        internal ToolStripButton tsbZoneNameMultiCopy;
        internal ToolStripButton tsbZoneNameDelete;
        internal ToolStripSeparator OperationToolStripSeparator2;
        internal ToolStripMenuItem OperationMailToolStripMenuItem;
        internal Panel FlowLayoutPanel3;
        internal ToolStripMenuItem ToolCentralAddressToolStripMenuItem;
        internal ToolStripMenuItem OperationZoneNameInsertToolStripMenuItem;
        internal ToolStripMenuItem OperationZoneNameNumberingToolStripMenuItem;
        internal ToolStripMenuItem OperationOutdoorInsertToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorInsertToolStripMenuItem;
        internal ToolStripButton tsbZoneNameInsert;
        internal ToolStripButton tsbZoneNameNumbering;
        internal ToolStripButton tsbIndoorInsert;
        internal ToolStripButton tsbOutdoorInsert;
        /// <summary>
        /// These move, clear and tenant buttons are reached from the menu through PerformClick,
        /// which raises their Click event and runs whatever handlers are attached to it.
        /// </summary>
        internal ToolStripButton ZoneNameUpToolStripButton;
        internal ToolStripButton ZoneNameDownToolStripButton;
        internal ToolStripButton IndoorUpToolStripButton;
        internal ToolStripButton IndoorDownToolStripButton;
        internal ToolStripButton IndoorClearToolStripButton;
        internal ToolStripMenuItem OperationZoneNameUpToolStripMenuItem;
        internal ToolStripMenuItem OperationZoneNameDownToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorUpToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorDownToolStripMenuItem;
        internal ToolStripMenuItem OperationIndoorClearToolStripMenuItem;
        internal ToolStripMenuItem OperationZoneNameSetTenantToolStripMenuItem;
        internal ToolStripButton ZoneNameSetTenantToolStripButton;
        internal ToolStripMenuItem OperationTreeDisplayToolStripMenuItem;
        internal ToolStripButton TreeDisplayToolStripButton;
        internal ToolStripMenuItem ToolBACnetSettingToolStripMenuItem;
        internal Label SystemModelLabel;
        internal ToolStripMenuItem FileUsbOutputToolStripMenuItem;
        internal ToolStripButton UsbOutputToolStripButton;
        internal ToolStripMenuItem FileAllFileOutputToolStripMenuItem;
        internal ToolStripSeparator ToolStripSeparator7;
        internal ToolStripButton tsbDigitalIOEquipmentNew;
        internal ToolStripButton tsbDigitalIOEquipmentCopy;
        internal ToolStripButton tsbDigitalIOEquipmentMultiCopy;
        internal ToolStripButton tsbDigitalIOEquipmentDelete;
        internal ToolStripMenuItem OperationDigitalIOEquipmentToolStripMenuItem;
        internal ToolStripMenuItem OperationDigitalIOEquipmentNewToolStripMenuItem;
        internal ToolStripMenuItem OperationDigitalIOEquipmentCopyToolStripMenuItem;
        internal ToolStripMenuItem OperationDigitalIOEquipmentMultiCopyToolStripMenuItem;
        internal ToolStripMenuItem OperationDigitalIOEquipmentDeleteToolStripMenuItem;
        internal ToolStripMenuItem OperationLantaliaLinkToolStripMenuItem;
        internal SplitContainer DemandControlInterfaceSplitContainer;
        /// <summary>
        /// Every grid view field declared here, together with AtwControlModeGridView further down,
        /// is listed in the GridViews array, for 31 entries in all.
        /// </summary>
        private SystemGridView SystemGridView;
        private ServerGridView ServerGridView;
        private AddressGridView AddressGridView;
        private PulseGridView PulseGridView;
        private DigitalIOGridView DigitalIOGridView;
        private CustomGridView CustomGridView;
        private OutdoorGridView OutdoorGridView;
        private IndoorGridView IndoorGridView;
        private ZoneNameGridView ZoneNameGridView;
        private ControlPriorityGridView ControlPriorityGridView;
        private ControlPartnerGridView ControlPartnerGridView;
        private ControlForeignDeviceGridView ControlForeignDeviceGridView;
        private ControlLinkGridView ControlLinkGridView;
        private ControlObjectGridView ControlObjectGridView;
        private DemandIndoorGridView DemandIndoorGridView;
        private DemandOutdoorGridView DemandOutdoorGridView;
        /// <summary>
        /// Six fields share the ControlIndoorGridView type and differ only in which field and tab
        /// page hold them, so each must be referred to by its own field.
        /// </summary>
        private ControlIndoorGridView ControlDemandGridView;
        private ControlIndoorGridView ControlFireAlarmGridView;
        private ControlIndoorGridView ControlPowerOutageGridView;
        private ControlIndoorGridView ControlSecurityGridView;
        private ControlIndoorGridView ControlPrivatePowerGenerationGridView;
        private ControlIndoorGridView ControlGeneralGridView;
        private ControlModeGridView ControlModeGridView;
        private DigitalIOEquipmentGridView DigitalIOEquipmentGridView;
        private DemandControlSettingGridView DemandControlSettingGridView;
        private DemandControlInterfacePulseGridView DemandControlInterfacePulseGridView;
        private DemandControlInterfaceDioGridView DemandControlInterfaceDioGridView;
        private DemandControlIndoorGridView DemandControlIndoorGridView;
        private PeakcutSettingGridView PeakcutSettingGridView;
        private PeakcutOutdoorGridView PeakcutOutdoorGridView;
        /// <summary>
        /// SettingTabControl is the only tab control whose SelectedTabChanged event the constructor
        /// subscribes to. It is also the first of the seven controls in TabControls that get the
        /// SelectedTabChanging handler.
        /// </summary>
        private UltraTabControl SettingTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl SystemTabPage;
        private UltraTabPageControl ServerTabPage;
        private UltraTabPageControl OutdoorTabPage;
        private UltraTabPageControl ZoneTabPage;
        private UltraTabPageControl IndoorTabPage;
        private UltraTabPageControl OtherTabPage;
        private UltraTabPageControl DemandTabPage;
        private UltraTabPageControl ControlCommunicationTabPage;
        private UltraTabPageControl ControlIndoorTabPage;
        private UltraTabPageControl DigitalIOEquipmentTabPage;
        private UltraTabPageControl DemandControlTabPage;
        private UltraTabPageControl PeakcutTabPage;
        private UltraTabControl ServerTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ServerSettingTabPage;
        private UltraTabPageControl InterfaceAddressTabPage;
        private UltraTabPageControl InterfaceSettingTabPage;
        private UltraTabControl ControlCommunicationTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private UltraTabPageControl ControlLinkTabPage;
        private UltraTabPageControl ControlObjectTabPage;
        private UltraTabPageControl ControlPriorityTabPage;
        private UltraTabPageControl ControlPartnerTabPage;
        private UltraTabPageControl ControlForeignDeviceTabPage;
        private UltraTabControl ControlIndoorTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        private UltraTabPageControl ControlDemandTabPage;
        private UltraTabPageControl ControlFireAlarmTabPage;
        private UltraTabPageControl ControlPowerOutageTabPage;
        private UltraTabPageControl ControlSecurityTabPage;
        private UltraTabPageControl ControlPrivatePowerGenerationTabPage;
        private UltraTabPageControl ControlGeneralTabPage;
        private UltraTabPageControl ControlModeTabPage;
        private UltraTabControl DemandControlTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage5;
        private UltraTabPageControl DemandControlSettingTabPage;
        private UltraTabPageControl DemandControlInterfaceTabPage;
        private UltraTabPageControl DemandControlIndoorTabPage;
        private UltraTabControl DemandTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage6;
        private UltraTabPageControl DemandIndoorTabPage;
        private UltraTabPageControl DemandOutdoorTabPage;
        private UltraTabControl PeakcutTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage7;
        private UltraTabPageControl PeakcutSettingTabPage;
        private UltraTabPageControl PeakcutOutdoorTabPage;
        private ToolStripButton CheckInputToolStripButton;
        /// <summary>
        /// ControlSingleTabControl is not in the TabControls array, so the constructor does not
        /// attach TabSetting_SelectedTabChanging to it.
        /// </summary>
        private UltraTabControl ControlSingleTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage8;
        private UltraTabPageControl ControlSingleTabPage;
        private UltraTabPageControl AtwControlModeTabPage;
        private AtwControlModeGridView AtwControlModeGridView;

        #endregion

        #region Properties

        /// <summary>
        /// システム定義インスタンス
        /// </summary>
        public SystemModelDefault SystemDefault { get; set; }

        /// <summary>
        /// 設定項目インスタンス
        /// </summary>
        [Browsable(false)]
        public Settings Settings { get; set; }

        /// <summary>
        /// 編集状態を保持
        /// </summary>
        private bool _isEdited;

        /// <summary>
        /// 編集状態
        /// </summary>
        private bool IsEdited
        {
            // Returns the stored flag, which keeps its old value for any write made while IsRun
            // was true.
            get => _isEdited;
            set
            {
                // While IsRun is true the write is dropped completely: the flag is unchanged and
                // the title is not touched.
                if (IsRun)
                    return;

                // The flag is stored before the new-file check, so an unsaved new file still
                // counts as edited and FormClosing will still ask about it.
                _isEdited = value;

                // A new file has an empty FilePath and so no file name to show, which means the
                // title is left as it is.
                if (IsNewFile)
                    return;

                // The star goes straight after the file name and disappears when the flag is set
                // to false.
                var editmark = _isEdited ? "*" : string.Empty;

                // An ordinal search for the last " - " separates the file part of the title from
                // the product part, so a hyphen inside a file name is not mistaken for the
                // separator unless it is followed by the last such separator.
                var index = Text.LastIndexOf(" - ", StringComparison.Ordinal);
                // Example: for the title "plant.cfg* - Tool", index is 10 and productTitle is
                // "Tool". If the title has no separator, or the separator is at position 0, the
                // whole current title is treated as the product title.
                var productTitle = index > 0 ? Text.Substring(index + 3) : Text;

                // Continuing the example with value false, the title becomes "plant.cfg - Tool".
                // The title is rebuilt on every accepted write, even when the value has not
                // changed.
                Text = FileName + editmark + " - " + productTitle;
            }
        }

        /// <summary>
        /// プロセス実行状態
        /// </summary>
        private bool IsRun
        {
            // Running state lives in Parameter.IsRunning, not in this window, so reading or
            // setting IsRun reads or changes that outside property.
            get => Parameter.IsRunning;
            // Setting IsRun writes through to Parameter.IsRunning, and IsEdited ignores writes for
            // as long as it is true.
            set => Parameter.IsRunning = value;
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        private string FileName => Path.GetFileName(FilePath);

        /// <summary>
        /// ファイルパス
        /// </summary>
        [Browsable(false)]
        public string FilePath { get; set; } = string.Empty;

        /// <summary>
        ///　新規ファイルかを判定する
        /// </summary>
        private bool IsNewFile => string.IsNullOrEmpty(FilePath);

        /// <summary>
        /// 表示中のタブのグリッドビュー
        /// </summary>
        private AbstractGridView[] GridViews => new AbstractGridView[]
            {
                this.SystemGridView, this.ServerGridView, this.AddressGridView, this.PulseGridView, this.DigitalIOGridView,
                this.OutdoorGridView, this.ZoneNameGridView, this.IndoorGridView, this.CustomGridView,
                this.DemandIndoorGridView, this.DemandOutdoorGridView,this.DigitalIOEquipmentGridView,
                this.ControlLinkGridView,this.ControlObjectGridView,
                this.ControlPriorityGridView, this.ControlPartnerGridView, this.ControlForeignDeviceGridView,
                this.ControlDemandGridView,this.ControlFireAlarmGridView,this.ControlPowerOutageGridView,
                this.ControlSecurityGridView,this.ControlPrivatePowerGenerationGridView,this.ControlGeneralGridView,this.ControlModeGridView,this.AtwControlModeGridView,
                this.DemandControlSettingGridView,this.DemandControlInterfacePulseGridView,
                this.DemandControlInterfaceDioGridView,this.DemandControlIndoorGridView,this.PeakcutSettingGridView,this.PeakcutOutdoorGridView
            };

        /// <summary>
        /// タブコントロール
        /// </summary>
        private UltraTabControl[] TabControls => new[]
        {
            this.SettingTabControl, this.ServerTabControl,this.ControlCommunicationTabControl,this.ControlIndoorTabControl,this.DemandControlTabControl,this.DemandTabControl,this.PeakcutTabControl
        };
        
        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemConfigurationWindow()
        {
            // コンポーネントを初期化
            this.InitializeComponent();
            // FormClosing runs the save prompt whether the window is closed from the menu, with
            // the title bar button, or by any other call to Close.
            this.FormClosing += SystemConfigurationWindow_FormClosing;
            // Activated fires every time the window regains focus. The handler uses the _hideOwner
            // flag so that its work is done only once.
            this.Activated += SystemConfigurationWindow_Activated;

            // Only the top-level settings tab control reports a completed tab change to this
            // handler.
            this.SettingTabControl.SelectedTabChanged += TabSetting_SelectedTabChanged;

            // Every tab control in TabControls, nested ones included, routes its tab-changing
            // event to the same handler. Iterate is an extension method that applies the lambda to
            // each element of the array.
            TabControls.Iterate(c => { c.SelectedTabChanging += this.TabSetting_SelectedTabChanging; });
        }

        /// <summary>
        /// システム設定ウィンドウがアクティブ化された時
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void SystemConfigurationWindow_Activated(object sender, EventArgs e)
        {
            // After the first activation the flag is true, so later focus changes do nothing here.
            if (this._hideOwner)
                return;

            // Handles pending window messages before the tab control is enabled and the owner
            // window is hidden.
            Application.DoEvents();
            // The settings tabs can be used only from this point on.
            this.SettingTabControl.Enabled = true;
            // The null-conditional call covers a window shown without an owner. In that case
            // nothing is hidden, but the flag below is still set.
            this.Owner?.Hide();
            // Set after the owner is hidden, so focus returning to this window later does not run
            // the steps above again.
            this._hideOwner = true;
            // Resets the edited state once setup is done, which also strips any star from the
            // title of a saved file. The write is ignored while IsRun is true.
            this.IsEdited = false;
        }

        /// <summary>
        /// システム設定ウィンドウが閉じられるとき
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void SystemConfigurationWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any failure while asking or saving is shown to the user; the close is then
            // cancelled so the edits are kept.
            try
            {
                // 編集状態
                if (!this._isEdited)
                {
                    // With no unsaved edits the window closes without a prompt. SavePosition is
                    // set to false only when the window is minimized.
                    SavePosition = this.WindowState != FormWindowState.Minimized;
                    // Returning without touching e.Cancel lets the close go ahead.
                    return;
                }

                // 確認メッセージ
                var result = MessageBox.Show(GetMessage(MessageID.Question_CancelEdit, FileName), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // キャンセル
                if (result == DialogResult.Cancel)
                {
                    // ウィンドウを閉じない
                    e.Cancel = true;
                }
                // はい
                else if (result == DialogResult.Yes)
                {
                    // A new file uses the parameterless SaveFile, while a file that already exists
                    // is overwritten at FilePath. Answering No skips both branches, so the window
                    // closes without saving and this handler does not assign SavePosition.
                    if ((this.IsNewFile ? this.SaveFile() : this.SaveFile(this.FilePath)) == false)
                    {
                        // A save that returns false keeps the window open with the edits still in
                        // memory.
                        e.Cancel = true;
                    }
                    else
                    {
                        // SavePosition is set only after a save succeeds, and it is false when the
                        // window is minimized.
                        SavePosition = this.WindowState != FormWindowState.Minimized;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The user sees the exception, and setting e.Cancel keeps the form open instead of
                // letting the exception escape the closing event.
                ShowException(ex);
                e.Cancel = true;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// ファイル/アップロードメニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void FileUploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item runs the same code as the upload button by calling its handler
            // directly with the menu's sender and arguments.
            this.tsbUpload_Click(sender, e);
        }

        /// <summary>
        /// ファイル/アップロードメニュー 有効化状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void FileUploadToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // The toolbar button follows the menu item, so the menu item's Enabled property is the
            // one to change.
            this.tsbUpload.Enabled = this.FileUploadToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// ファイル/ファイル出力メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void FileDefOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Definition file output from the menu goes through the toolbar output button's
            // handler.
            this.tsbOutput_Click(sender, e);
        }

        /// <summary>
        /// ファイル/上書き保存メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void FileSaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Overwrite save shares the save button's handler, so any path or validation logic
            // lives in one place.
            this.tsbSave_Click(sender, e);
        }

        /// <summary>
        /// ファイル/新規保存メニュー/名前を付けて保存 クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void FileNewSaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike overwrite save, this always calls the parameterless SaveFile, even when
            // FilePath is already set.
            try
            {
                // Grid edit mode is checked before saving. If this call throws, SaveFile is not
                // reached and the exception is handled below.
                this.ValidateGridEditMode();
                // The return value is ignored here. A false result just leaves the window as it
                // was.
                this.SaveFile();
            }
            catch (OperationCanceledException)
            {
            }
            catch (System.Exception ex)
            {
                // OperationCanceledException is caught and ignored above, so a cancellation ends
                // quietly while any other exception is shown.
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// ファイル/USB経由出力メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void FileUsbOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The order of steps matters: grid edit mode is validated, then the file must be
            // saved, and only then is output written.
            try
            {
                // できればここで保存確認
                this.ValidateGridEditMode();

                // ファイルを保存しているか
                if (this.CheckSaveFile() == false)
                    return;

                // Simple detail mode writes the Usually output set, and every other mode writes
                // AllFile. Settings and SystemSetting must not be null here, or the general catch
                // below reports the NullReferenceException.
                var types = this.Settings.SystemSetting.DetailSettingMode == SettingModeType.Simple
                    ? UsbOutputTypes.Usually
                    : UsbOutputTypes.AllFile;

                // The output type chosen above is the only thing that differs from the all-file
                // handler below.
                this.OutputToUsb(types);
            }
            catch (InadequateInputGridException ex)
            {
                // Catch clauses are tested in the order written, so these specific handlers must
                // stay ahead of the general Exception clause or they would never be reached.
                this.ShowInadequateInputGridException(ex);
            }
            catch (OperationCanceledException)
            {
            }
            catch (ApplicationException ex)
            {
                // ApplicationException gets its own display method, separate from the one for
                // other exceptions.
                ShowApplicationException(ex);
            }
            catch (System.Exception ex)
            {
                // Anything not matched above is shown through the general exception display.
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// ファイル/全ファイル出力メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void FileAllFileOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same sequence as USB output, except that the output type does not depend on the
            // detail setting mode.
            try
            {
                // できればここで保存確認
                this.ValidateGridEditMode();

                // ファイルを保存しているか
                if (this.CheckSaveFile() == false)
                    return;


                // AllFile is always used here, even when DetailSettingMode is Simple.
                this.OutputToUsb(UsbOutputTypes.AllFile);
            }
            catch (InadequateInputGridException ex)
            {
                // Input grid errors found during output are shown through the dedicated display
                // method.
                this.ShowInadequateInputGridException(ex);
            }
            catch (OperationCanceledException)
            {
            }
            catch (ApplicationException ex)
            {
                // Cancellation is swallowed above, while ApplicationException is reported here.
                ShowApplicationException(ex);
            }
            catch (System.Exception ex)
            {
                // Any other failure is shown and the window stays open.
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// ファイル/アプリケーション終了メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void FileCloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so unsaved edits still trigger the save question and can
            // cancel the exit.
            this.Close();
        }

        /// <summary>
        /// 操作/レベル設定メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any exception from building or showing the dialog is shown to the user instead of
            // being passed up.
            try
            {
                // The using block disposes the dialog whenever the method leaves it, including
                // when an exception is thrown.
                using (var dialog = new LevelSettingDialog())
                {
                    // The dialog receives this window's own SystemDefault and Settings references,
                    // not copies made here.
                    dialog.SystemDefault = this.SystemDefault;
                    // Changes made through the Settings reference can affect this window's
                    // settings whether the dialog ends with OK or not. Only the OK result marks
                    // the window as edited.
                    dialog.Settings = this.Settings;

                    // OK
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The flag is set only when it is false, because the setter rebuilds the
                        // title on every accepted write.
                        if (this.IsEdited == false)
                            this.IsEdited = true;

                        // Called after OK so the zone name caption reflects the level settings
                        // just confirmed.
                        this.ChangeZoneNameTagCaption();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures are shown here, and the edited flag stays as it was if the failure
                // happened before OK was handled.
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// 操作/ツリー表示メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationTreeDisplayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tree display from the menu reuses the toolbar button's handler. The _treeDialog
            // field holds the tree display dialog.
            this.TreeDisplayToolStripButton_Click(sender, e);
        }

        /// <summary>
        /// 操作/ゾーン名/新規入力メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // New zone name entry is handled by the toolbar button's handler.
            this.tsbZoneNameNew_Click(sender, e);
        }

        /// <summary>
        /// 操作/ゾーン名/新規入力 有効化状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameNewToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the button matching the menu item's enabled state.
            this.tsbZoneNameNew.Enabled = this.OperationZoneNameNewToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/ゾーン名/コピーメニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Zone name copy shares the button handler.
            this.tsbZoneNameCopy_Click(sender, e);
        }

        /// <summary>
        /// 操作/ゾーン名/コピー 有効化状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameCopyToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // Mirrors the menu item's Enabled value onto tsbZoneNameCopy.
            this.tsbZoneNameCopy.Enabled = this.OperationZoneNameCopyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/ゾーン名/枝番コピーメニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameMultiCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The multi-copy action runs through the button's handler with the menu's arguments.
            this.tsbZoneNameMultiCopy_Click(sender, e);
        }

        /// <summary>
        /// 操作/ゾーン名/枝番コピー 有効化状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameMultiCopyToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // The button becomes enabled or disabled together with its menu item.
            this.tsbZoneNameMultiCopy.Enabled = this.OperationZoneNameMultiCopyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/ゾーン名/削除メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Zone name delete is handled by the button handler.
            this.tsbZoneNameDelete_Click(sender, e);
        }

        /// <summary>
        /// 操作/ゾーン名/削除 有効化状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameDeleteToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // Mirrors the delete menu item's state onto the delete button.
            this.tsbZoneNameDelete.Enabled = this.OperationZoneNameDeleteToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/ゾーン名/行挿入メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameInsertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // PerformClick raises the button's own Click event instead of calling a named handler,
            // so any handler attached to tsbZoneNameInsert runs.
            this.tsbZoneNameInsert.PerformClick();
        }

        /// <summary>
        /// 操作/ゾーン名/行挿入 有効タイミング
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameInsertToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // The insert button follows this menu item's Enabled value.
            this.tsbZoneNameInsert.Enabled = this.OperationZoneNameInsertToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/ゾーン名/連番挿入メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameNumberingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sequential numbering is started by raising the numbering button's click.
            this.tsbZoneNameNumbering.PerformClick();
        }

        /// <summary>
        /// 操作/ゾーン名/連番挿入 有効タイミング
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameNumberingToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // Mirrors the menu item's state onto the numbering button.
            this.tsbZoneNameNumbering.Enabled = this.OperationZoneNameNumberingToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/ゾーン名/上に移動メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Moving up is triggered through the button's click event.
            this.ZoneNameUpToolStripButton.PerformClick();
        }

        /// <summary>
        /// 操作/ゾーン名/上に移動 有効タイミング
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameUpToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // The up button follows the menu item's Enabled value.
            this.ZoneNameUpToolStripButton.Enabled = this.OperationZoneNameUpToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/ゾーン名/下に移動メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Moving down is triggered through the button's click event.
            this.ZoneNameDownToolStripButton.PerformClick();
        }

        /// <summary>
        /// 操作/ゾーン名/下に移動 有効タイミング
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameDownToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // The down button follows the menu item's Enabled value.
            this.ZoneNameDownToolStripButton.Enabled = this.OperationZoneNameDownToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/ゾーン名/テナント種設定メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameSetTenantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tenant type setting runs through the button's click event.
            this.ZoneNameSetTenantToolStripButton.PerformClick();
        }

        /// <summary>
        /// 操作/ゾーン名/テナント種設定 有効タイミング
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationZoneNameSetTenantToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // The tenant button's Enabled value tracks this menu item.
            this.ZoneNameSetTenantToolStripButton.Enabled = this.OperationZoneNameSetTenantToolStripMenuItem.Enabled;
        }



        /// <summary>
        /// 操作/屋外機/新規入力メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationOutdoorNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // New outdoor unit entry calls the button handler directly.
            this.tsbOutdoorNew_Click(sender, e);
        }

        /// <summary>
        /// 操作/屋外機/新規入力 有効化状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationOutdoorNewToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // Mirrors the menu item's Enabled value onto tsbOutdoorNew.
            this.tsbOutdoorNew.Enabled = this.OperationOutdoorNewToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/屋外機/コピーメニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationOutdoorCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Outdoor unit copy shares the button handler.
            this.tsbOutdoorCopy_Click(sender, e);
        }

        /// <summary>
        /// 操作/屋外機/コピー 有効化状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationOutdoorCopyToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // The copy button becomes enabled or disabled together with the menu item.
            this.tsbOutdoorCopy.Enabled = this.OperationOutdoorCopyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/屋外機/枝番コピーメニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationOutdoorMultiCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Outdoor multi-copy runs through the button's handler.
            this.tsbOutdoorMultiCopy_Click(sender, e);
        }

        /// <summary>
        /// 操作/屋外機/枝番コピー 有効化状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationOutdoorMultiCopyToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // Mirrors the menu item's state onto the multi-copy button.
            this.tsbOutdoorMultiCopy.Enabled = this.OperationOutdoorMultiCopyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// 操作/屋外機/削除メニュー クリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントのパラメータ</param>
        private void OperationOutdoorDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Outdoor unit delete calls the delete button's handler with the menu's sender and
            // arguments.
            this.tsbOutdoorDelete_Click(sender, e);
        }
        #endregion
    }
}
