/*
 * Keeps the system configuration window's tabs, menu items, toolbar buttons and grid layouts in
 * step with the loaded Settings, the SystemDefault switches, the selected tab and the window mode
 * (normal, secret, running). Most methods read Settings and then show, hide, enable or refill
 * controls, and several only act for certain system types, BACnet, SeemasII or the 128 touch
 * screen. Tab visibility changes are bracketed by BeginUpdate and EndUpdate inside try/finally, so
 * EndUpdate still runs after an early return or an exception. ChangeControlMode sets
 * _needUpdateControlIndoor, and ChangeControlIndoorGrids reloads the control indoor grids only
 * while that flag is set and clears it afterwards. ControlForeignDeviceGridView is moved between
 * the multi-tab and single-tab control hosts depending on secret mode and detail setting mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.UI.Forms;

namespace Midarel.SFC
{
    /// <summary>
    /// システム構成画面クラスです。
    /// </summary>
    public partial class SystemConfigurationWindow : BaseWindow
    {
        #region メニューの表示状態を変更する

        /// <summary>
        /// メニューの表示状態を変更します。
        /// </summary>
        private void ChangeMenuItemVisible()
        {
            // Each of the four blocks below keys on whether its tab is the selected one, so
            // switching tabs leaves only one family of operation menu items and toolbar buttons
            // shown; the parent menu of each family is disabled rather than hidden, so it stays in
            // the menu bar.
            var selectedOutdoor = OutdoorTabPage.Selected();
            this.OperationOutdoorToolStripMenuItem.Enabled = selectedOutdoor;
            this.OperationOutdoorNewToolStripMenuItem.Available = selectedOutdoor;
            this.OperationOutdoorCopyToolStripMenuItem.Available = selectedOutdoor;
            this.OperationOutdoorMultiCopyToolStripMenuItem.Available = selectedOutdoor;
            this.OperationOutdoorDeleteToolStripMenuItem.Available = selectedOutdoor;
            this.OperationOutdoorInsertToolStripMenuItem.Available = selectedOutdoor;
            this.ToolStripSeparator5.Available = selectedOutdoor;

            this.tsbOutdoorNew.Available = selectedOutdoor;
            this.tsbOutdoorCopy.Available = selectedOutdoor;
            this.tsbOutdoorMultiCopy.Available = selectedOutdoor;
            this.tsbOutdoorDelete.Available = selectedOutdoor;
            this.tsbOutdoorInsert.Available = selectedOutdoor;

            var selectedIndoor = IndoorTabPage.Selected();
            this.OperationIndoorToolStripMenuItem.Enabled = selectedIndoor;
            this.OperationIndoorNewToolStripMenuItem.Available = selectedIndoor;
            this.OperationIndoorCopyToolStripMenuItem.Available = selectedIndoor;
            this.OperationIndoorMultiCopyToolStripMenuItem.Available = selectedIndoor;
            this.OperationIndoorDeleteToolStripMenuItem.Available = selectedIndoor;
            this.OperationIndoorInsertToolStripMenuItem.Available = selectedIndoor;
            this.OperationIndoorUpToolStripMenuItem.Available = selectedIndoor;
            this.OperationIndoorDownToolStripMenuItem.Available = selectedIndoor;
            this.OperationIndoorClearToolStripMenuItem.Available = selectedIndoor;
            this.ToolStripSeparator4.Visible = selectedIndoor;

            this.tsbIndoorNew.Visible = selectedIndoor;
            this.tsbIndoorCopy.Visible = selectedIndoor;
            this.tsbIndoorMultiCopy.Visible = selectedIndoor;
            this.tsbIndoorDelete.Visible = selectedIndoor;
            this.tsbIndoorInsert.Visible = selectedIndoor;
            this.IndoorUpToolStripButton.Visible = selectedIndoor;
            this.IndoorDownToolStripButton.Visible = selectedIndoor;
            this.IndoorClearToolStripButton.Visible = selectedIndoor;

            // The central address tool is offered only on the indoor tab and only when the system
            // default does not disable it; this must be set before the Tool menu scan below so
            // that scan sees the new state.
            this.ToolCentralAddressToolStripMenuItem.Available = selectedIndoor && !SystemDefault.DisableCentralAddress;

            this.OperationTreeDisplayToolStripMenuItem.Enabled = selectedIndoor;

            // The tree dialog is created elsewhere and may not exist yet; when it does, leaving
            // the indoor tab hides it, but selecting the indoor tab never shows it again here, so
            // a dialog the user closed stays closed.
            if (_treeDialog != null)
            {
                _treeDialog.Visible = _treeDialog.Visible && selectedIndoor;
            }

            var selectedZoneName = ZoneTabPage.Selected();
            this.OperationZoneNameToolStripMenuItem.Enabled = selectedZoneName;
            this.OperationZoneNameNewToolStripMenuItem.Available = selectedZoneName;
            this.OperationZoneNameCopyToolStripMenuItem.Available = selectedZoneName;
            this.OperationZoneNameMultiCopyToolStripMenuItem.Available = selectedZoneName;
            this.OperationZoneNameDeleteToolStripMenuItem.Available = selectedZoneName;
            this.OperationZoneNameInsertToolStripMenuItem.Available = selectedZoneName;
            this.OperationZoneNameNumberingToolStripMenuItem.Available = selectedZoneName;
            this.OperationZoneNameUpToolStripMenuItem.Available = selectedZoneName;
            this.OperationZoneNameDownToolStripMenuItem.Available = selectedZoneName;
            this.OperationZoneNameSetTenantToolStripMenuItem.Available = selectedZoneName;
            this.ToolStripSeparator6.Visible = selectedZoneName;

            this.tsbZoneNameNew.Visible = selectedZoneName;
            this.tsbZoneNameCopy.Visible = selectedZoneName;
            this.tsbZoneNameMultiCopy.Visible = selectedZoneName;
            this.tsbZoneNameDelete.Visible = selectedZoneName;
            this.tsbZoneNameInsert.Visible = selectedZoneName;
            this.tsbZoneNameNumbering.Visible = selectedZoneName;
            this.ZoneNameUpToolStripButton.Visible = selectedZoneName;
            this.ZoneNameDownToolStripButton.Visible = selectedZoneName;
            this.ZoneNameSetTenantToolStripButton.Available = selectedZoneName;

            var selectedDigitalIOEquipment = DigitalIOEquipmentTabPage.Selected();
            this.OperationDigitalIOEquipmentToolStripMenuItem.Enabled = selectedDigitalIOEquipment;
            this.OperationDigitalIOEquipmentNewToolStripMenuItem.Available = selectedDigitalIOEquipment;
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem.Available = selectedDigitalIOEquipment;
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.Available = selectedDigitalIOEquipment;
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.Available = selectedDigitalIOEquipment;
            this.ToolStripSeparator7.Visible = selectedDigitalIOEquipment;

            this.tsbDigitalIOEquipmentNew.Visible = selectedDigitalIOEquipment;
            this.tsbDigitalIOEquipmentCopy.Visible = selectedDigitalIOEquipment;
            this.tsbDigitalIOEquipmentMultiCopy.Visible = selectedDigitalIOEquipment;
            this.tsbDigitalIOEquipmentDelete.Visible = selectedDigitalIOEquipment;

            // The Tool menu is enabled when at least one of its drop-down items is Available, e.g.
            // if the central address item was just hidden and no other tool item is available, the
            // whole Tool menu becomes disabled.
            bool isAvailable = false;
            foreach (var item in this.ToolToolStripMenuItem.DropDownItems)
            {
                if (((ToolStripMenuItem)item).Available)
                {
                    isAvailable = true;
                }
            }
            this.ToolToolStripMenuItem.Enabled = isAvailable;
        }

        #endregion

        #region メニューの初期化処理

        /// <summary>
        /// 起動時のメニューの初期化処理を行います。
        /// </summary>
        private void InitializeMenuItemStartup()
        {
            // ツール
            this.ToolCentralAddressToolStripMenuItem.Checked = Settings.OptionSetting.CentralAddresCheck;
            // When the system default requires a central address, the stored option is overridden:
            // the item is forced to checked and disabled so the user cannot untick it.
            if (SystemDefault.RequiredCentralAddress)
            {
                this.ToolCentralAddressToolStripMenuItem.Enabled = false;
                this.ToolCentralAddressToolStripMenuItem.Checked = true;
            }

            // 操作
            // 操作_室外機
            this.OperationOutdoorCopyToolStripMenuItem.Tag       = EnabledOperationType.Copy;
            // Each Tag stores an EnabledOperationType: Copy and Delete share the Copy value, while
            // MultiCopy and Insert share WithoutCopy; the New items get no Tag here.
            this.OperationOutdoorDeleteToolStripMenuItem.Tag     = EnabledOperationType.Copy;
            this.OperationOutdoorMultiCopyToolStripMenuItem.Tag  = EnabledOperationType.WithoutCopy;
            this.OperationOutdoorInsertToolStripMenuItem.Tag     = EnabledOperationType.WithoutCopy;

            // 操作_室内機
            this.OperationIndoorCopyToolStripMenuItem.Tag        = EnabledOperationType.Copy;
            this.OperationIndoorDeleteToolStripMenuItem.Tag      = EnabledOperationType.Copy;
            this.OperationIndoorMultiCopyToolStripMenuItem.Tag   = EnabledOperationType.WithoutCopy;
            this.OperationIndoorInsertToolStripMenuItem.Tag      = EnabledOperationType.WithoutCopy;
            // Only the indoor and zone name families have Up and Down items, tagged with
            // progressively narrower values (WithoutCopyAndInsert, then
            // WithoutCopyAndInsertAndUp).
            this.OperationIndoorUpToolStripMenuItem.Tag          = EnabledOperationType.WithoutCopyAndInsert;
            this.OperationIndoorDownToolStripMenuItem.Tag        = EnabledOperationType.WithoutCopyAndInsertAndUp;

            // 操作_ゾーン名称
            this.OperationZoneNameCopyToolStripMenuItem.Tag      = EnabledOperationType.Copy;
            this.OperationZoneNameDeleteToolStripMenuItem.Tag    = EnabledOperationType.Copy;
            this.OperationZoneNameMultiCopyToolStripMenuItem.Tag = EnabledOperationType.WithoutCopy;
            this.OperationZoneNameInsertToolStripMenuItem.Tag    = EnabledOperationType.WithoutCopy;
            this.OperationZoneNameUpToolStripMenuItem.Tag        = EnabledOperationType.WithoutCopyAndInsert;
            this.OperationZoneNameDownToolStripMenuItem.Tag      = EnabledOperationType.WithoutCopyAndInsertAndUp;

            // 操作_ディジタルIO機器
            this.OperationDigitalIOEquipmentCopyToolStripMenuItem.Tag      = EnabledOperationType.Copy;
            this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.Tag    = EnabledOperationType.Copy;
            // The digital IO equipment family has no Insert, Up or Down items, so only these three
            // Tags are set for it.
            this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.Tag = EnabledOperationType.WithoutCopy;
        }

        #endregion

        #region 各画面の表示切り替え

        /// <summary>
        /// 各画面の表示切り替えをします。
        /// </summary>
        private void ChangeTabPageVisible()
        {
            try
            {
                // BeginUpdate is inside the try so the finally's EndUpdate balances it on every
                // one of the early returns below.
                SettingTabControl.BeginUpdate();

                // 128m 以外なら ディジタルIO機器 を非表示にする
                if (!Settings.Is128TouchScreen())
                {
                    // Outside the 128 touch screen the digital IO equipment tab and its whole
                    // operation menu are hidden; this happens before the system type filter, so it
                    // applies to every system type.
                    DigitalIOEquipmentTabPage.HideTab();

                    this.OperationDigitalIOEquipmentToolStripMenuItem.Visible = false;
                }

                // 対象のシステム種別以外は以降の処理を行わない
                var systemType = Settings.SystemType;
                // Only the listed system types continue to peak cut and demand handling;
                // MppdBcAppCommon continues only when the country is Japan, e.g. MppdBcAppCommon
                // for a non-Japan country returns here and leaves the peak cut and demand tabs
                // untouched.
                if (systemType != SystemTypes.Ppd &&
                    systemType != SystemTypes.BrCommon &&
                    (systemType != SystemTypes.MppdBcAppCommon || !Settings.CountryType.IsJapan()) &&
                    systemType != SystemTypes.HarmoLink &&
                    systemType != SystemTypes.CommercialR2Link &&
                    systemType != SystemTypes.CommercialR3Adapter)
                {
                    return;
                }

                if (Settings.SystemSetting.UsePeakCutSettings())
                {
                    // ピークカットタブ を表示する
                    PeakcutTabPage.VisibleTab(true);
                }
                else
                {
                    // ピークカットタブ を非表示にする
                    PeakcutTabPage.VisibleTab(false);
                }
                // The peak cut grid refreshes its enabled columns whether or not its tab was just
                // shown.
                PeakcutSettingGridView.RefreshEnabledColumns();

                // 室外 デマンド設定 と 外部入出力 のデマンド設定を確認する
                // デマンドタブ を非表示にする
                DemandTabPage.HideTab();

                // The demand tab starts hidden and is shown as soon as any server's digital IO
                // interface has a Demand channel, e.g. a server with DigitalIOCount 2 whose second
                // interface has a demand channel shows the tab and returns, skipping the built-in
                // IO check.
                foreach (var serverSetting in Settings.ServerSettings)
                {
                    // Only the first DigitalIOCount entries of each server's interface array are
                    // examined.
                    for (int i = 0; i < serverSetting.DigitalIOCount; i++)
                    {
                        // いずれかがデマンドの場合
                        if (serverSetting.DigitalIOInterface[i].GetChannelList(IOFunctions.Demand).Length != 0)
                        {
                            // デマンドタブ を表示する
                            DemandTabPage.ShowTab();
                            return;
                        }
                    }
                }

                // TYPE-701と128mの場合
                if (Settings.IsTouchScreenSeries())
                {
                    // TYPE701が許可されていないかつ128mではない場合は処理を行わない
                    if (Settings.SystemSetting.ControllerBuiltInIO.IsNotAllow() && !Settings.Is128TouchScreen())
                    {
                        // For touch screen series the built-in IO is checked only when it is
                        // allowed or the device is the 128 touch screen; otherwise the demand tab
                        // stays hidden.
                        return;
                    }

                    // The built-in IO interfaces are the last source checked; if none has a Demand
                    // channel the demand tab remains hidden from the HideTab call above.
                    foreach (var ioInterface in Settings.ControllerBuildInSetting.IOInterface)
                    {
                        // 本体内蔵入出力 がデマンドの場合
                        if (ioInterface.GetChannelList(IOFunctions.Demand).Length != 0)
                        {
                            // デマンドタブ を表示する
                            DemandTabPage.ShowTab();
                            return;
                        }
                    }
                }
            }
            finally
            {
                // Ends the tab control update started at the top, also after the returns above.
                SettingTabControl.EndUpdate();
            }
        }

        #endregion

        #region 各画面の表示切り替え(インターフェース)

        /// <summary>
        /// 各画面の表示切り替え(インターフェース)をします。
        /// </summary>
        private void ChangeInterfaceVisible()
        {
            // Reapplies the hidden relay state of the address, digital IO and pulse interface
            // grids after interface settings change.
            AddressGridView.SetHiddenRelays();
            DigitalIOGridView.SetHiddenRelays();
            PulseGridView.SetHiddenRelays();
        }

        #endregion

        #region 各画面のコンボボックスアイテム更新処理(インターフェース)

        /// <summary>
        /// 各画面のインターフェースのコンボボックスのアイテムを更新します。
        /// </summary>
        private void ChangeInterfaceItem()
        {
            // Rebuilds the interface combo box items of the outdoor and indoor grids so they list
            // the current interfaces.
            OutdoorGridView.UpdateInterfaceList();
            IndoorGridView.UpdateInterfaceList();
        }

        #endregion

        #region 各画面のコンボボックスアイテム更新処理(室内機)

        /// <summary>
        /// 各画面の室内機のチャンネルのコンボボックスのアイテムを更新します。
        /// </summary>
        private void ChangeChannelItem()
        {
            // The digital IO equipment grid is refreshed only on the 128 touch screen, the same
            // condition under which ChangeTabPageVisible keeps its tab.
            OutdoorGridView.UpdateChannelList();
            IndoorGridView.UpdateChannelList();
            if (Settings.Is128TouchScreen())
            {
                DigitalIOEquipmentGridView.UpdateChannelList();
            }
        }

        #endregion

        #region 各画面のコンボボックスアイテム更新処理(ゾーン名称)

        /// <summary>
        /// 各画面の室内機のゾーン名称のコンボボックスのアイテムを更新します。
        /// </summary>
        private void ChangeZoneNameItem()
        {
            // Refreshes the zone name combo items in the indoor grid and, on the 128 touch screen
            // only, in the digital IO equipment grid.
            IndoorGridView.UpdateZoneNameList();
            if (Settings.Is128TouchScreen())
            {
                DigitalIOEquipmentGridView.UpdateZoneNameList();
            }
        }

        /// <summary>
        /// 各画面の室内機のゾーン名称のコンボボックスのアイテムを更新します。
        /// </summary>
        /// <param name="type">ゾーン名称</param>
        /// <param name="changeNos">変更前後のゾーン名称の対応辞書</param>
        private void ChangeZoneNameItem(ZoneNameItems type, Dictionary<int, int> changeNos)
        {
            // Passes the mapping to the grids so cells already holding a zone number of this type
            // are rewritten to the changed number, again touching the digital IO equipment grid
            // only on the 128 touch screen.
            IndoorGridView.UpdateZoneNameValue(type, changeNos);
            if (Settings.Is128TouchScreen())
            {
                DigitalIOEquipmentGridView.UpdateZoneNameValue(type, changeNos);
            }
        }

        #endregion

        #region 各画面を機密モードの状態で変更する

        /// <summary>
        /// 各画面を機密モードの状態で変更します。
        /// </summary>
        private void ChangeSecretModeVisible()
        {
            // Normal mode returns before the try, so no BeginUpdate is issued and the finally's
            // EndUpdate calls never run unpaired.
            if (IsNormalMode)
            {
                return;
            }
            try
            {
                // その他設定の表示
                SettingTabControl.BeginUpdate();
                // Both tab controls are updated below, so both are suspended and both are resumed
                // in the finally.
                ControlCommunicationTabControl.BeginUpdate();

                // Secret mode always reveals the other settings tab and, via SetHiddenColumns, the
                // columns normally hidden in the system, outdoor and indoor grids.
                OtherTabPage.ShowTab();

                // 全列表示及び表示条件により非表示の列を表示
                SystemGridView.SetHiddenColumns();
                OutdoorGridView.SetHiddenColumns();
                IndoorGridView.SetHiddenColumns();

                // 機密モードの場合、制御通信系を表示
                if (Settings.IsBACnet())
                {
                    // ツールの有効化
                    ToolToolStripMenuItem.Enabled = true;

                    // For BACnet, the Tool menu is force-enabled because the BACnet setting item
                    // is made available inside it, independent of the tab-based scan in
                    // ChangeMenuItemVisible.
                    ToolBACnetSettingToolStripMenuItem.Available = true;

                    // 制御オブジェクト設定の表示
                    ControlObjectGridView.SetHiddenRows();

                    // 空空制御モードのタブの表示
                    AtwControlModeTabPage.VisibleTab(SystemDefault.AllowConnectAirToWater);

                    // BNIF設定の表示
                    if (Settings.IsBNIF())
                    {
                        // For BNIF the multi-tab control communication host is shown and the
                        // single-tab host hidden, matching the visible branch of
                        // ChangeVisibleControlObjectTabPage.
                        ControlIndoorTabPage.ShowTab();

                        ControlObjectTabPage.ShowTab();

                        ControlCommunicationTabControl.Show();

                        ControlSingleTabControl.Hide();

                        // Adding the grid to this tab page moves it out of ControlSingleTabPage if
                        // it was placed there, because a WinForms control has only one parent.
                        ControlForeignDeviceTabPage.Controls.Add(ControlForeignDeviceGridView);

                        // 室外機設定タブの表示
                        if (!OutdoorTabPage.Visibled())
                        {
                            // The outdoor tab may have been hidden by simple setting mode or
                            // detail setting mode; its operation menu is made visible and put back
                            // into the Operation drop-down if absent.
                            OutdoorTabPage.ShowTab();
                            this.OperationOutdoorToolStripMenuItem.Visible = true;
                            if (!this.OperationToolStripMenuItem.DropDownItems.Contains(this.OperationOutdoorToolStripMenuItem))
                            {
                                this.OperationToolStripMenuItem.DropDownItems.Add(this.OperationOutdoorToolStripMenuItem);
                                // Count is at least one right after the Add, so this always
                                // enables the Operation menu.
                                this.OperationToolStripMenuItem.Enabled = this.OperationToolStripMenuItem.DropDownItems.Count > 0;
                            }
                        }
                        // 室内機設定タブの表示
                        if (!IndoorTabPage.Visibled())
                        {
                            // Same restoration as for the outdoor tab, applied to the indoor tab
                            // and its operation menu.
                            IndoorTabPage.ShowTab();
                            this.OperationIndoorToolStripMenuItem.Visible = true;
                            if (!this.OperationToolStripMenuItem.DropDownItems.Contains(this.OperationIndoorToolStripMenuItem))
                            {
                                this.OperationToolStripMenuItem.DropDownItems.Add(this.OperationIndoorToolStripMenuItem);
                                this.OperationToolStripMenuItem.Enabled = this.OperationToolStripMenuItem.DropDownItems.Count > 0;
                            }
                        }

                        // 通信条件設定で変更
                        ServerGridView.SetHiddenColumns();

                        // BNIF設定で変更
                        AddressGridView.SetHiddenRelays();

                        // 全ファイル出力メニューの表示
                        FileAllFileOutputToolStripMenuItem.Visible = true;
                    }
                }

                // LantaliaLink設定の表示
                if (SystemDefault.LantaliaLinkSettingAvailable)
                {
                    // Each item is added at most once, so repeated calls leave a single LantaliaLink
                    // entry and a single separator.
                    if (!this.OperationToolStripMenuItem.DropDownItems.Contains(this.OperationLantaliaLinkToolStripMenuItem))
                        this.OperationToolStripMenuItem.DropDownItems.Add(this.OperationLantaliaLinkToolStripMenuItem);

                    // The separator is checked separately from the LantaliaLink item, so either
                    // one missing is added on its own.
                    if (!this.OperationToolStripMenuItem.DropDownItems.Contains(this.OperationToolStripSeparator2))
                        this.OperationToolStripMenuItem.DropDownItems.Add(this.OperationToolStripSeparator2);

                    // The Operation menu is enabled unconditionally here because at least the
                    // LantaliaLink item is now in it.
                    this.OperationToolStripMenuItem.Enabled = true;

                    this.OperationLantaliaLinkToolStripMenuItem.Available = true;
                    this.OperationToolStripSeparator2.Available = true;
                }
            }
            finally
            {
                // Resumes both tab controls suspended at the start of the try.
                SettingTabControl.EndUpdate();
                ControlCommunicationTabControl.EndUpdate();
            }
        }

        #endregion

        #region 制御設定画面の順位更新処理

        /// <summary>
        /// 制御設定画面の順位を更新します。
        /// </summary>
        private void ChangeControlMode(Midarel.Entity.OutdoorSetting outdoorSetting)
        {
            // While IsRun is set no control mode change is applied and the flag stays as it was.
            if (IsRun)
            {
                return;
            }
            Utilities.SettingUtility.ChangeControlMode(Settings, outdoorSetting);
            // Marks the control indoor grids stale; ChangeControlIndoorGrids reloads them and
            // clears this flag.
            _needUpdateControlIndoor = true;
        }

        #endregion

        #region ゾーン名称

        /// <summary>
        /// ゾーン名称を設定します。
        /// </summary>
        private void SetGroupName()
        {
            // ゾーン名称を設定
            var manager = new Manager.DefineManager();
            // Zone names are set into Settings first, then the grids' combo boxes and column
            // headers are refreshed from them; the reverse order would show the old names.
            manager.SetZoneName(Settings, true);
            // 各グリッドへのゾーン名称の反映
            ChangeZoneNameTagCaption();
        }

        #endregion

        #region 室外ユニット管理番号

        /// <summary>
        /// 室外ユニット管理番号設定を行います。
        /// </summary>
        private void SetOutdoorUnitNo()
        {
            // In simple setting mode every indoor unit's outdoor unit number is reset to 0, since
            // SetSimpleSettingMode removes all outdoor settings in that mode.
            if (Settings.SystemSetting.SimpleSettingMode.IsAllow())
            {
                Settings.GetIndoors().Iterate(s => s.OutdoorUnitNo = 0);
            }
            else
            {
                // 室外機群をシリアルNo順に並べ替える
                Settings.ZoneSetting.SetOutdoorLocalSerialNo(Settings.OutdoorSettings, base.Parameter.EquipmentEntity);
                // SetOutdoorLocalSerialNo must run first, because multi indoor units copy
                // LocalSerialNo from their connected outdoor setting.
                foreach (var indoo in Settings.GetIndoors())
                {
                    if (indoo.IsMulti)
                    {
                        var outdoor = Settings.OutdoorSettings.GetConnectedOutdoorSetting(indoo);
                        // A multi indoor unit takes its connected outdoor unit's local serial
                        // number, e.g. connected to the outdoor unit ranked 3 by serial order
                        // gives OutdoorUnitNo 3.
                        indoo.OutdoorUnitNo = outdoor.LocalSerialNo;
                    }
                    else if (Settings.IsCompliantSeries())
                    {
                        // Among non-multi indoors, only custom or generic units in a compliant
                        // series get a number from the model type; all other non-multi indoors
                        // keep their current OutdoorUnitNo.
                        if (indoo.IsCustom || indoo.IsGeneric)
                        {
                            indoo.OutdoorUnitNo = Utilities.ConstUtility.GetCustomOutdoorNo(Settings, indoo.ModelType);
                        }
                    }
                }
            }
        }

        #endregion

        #region シンプル設定モード

        /// <summary>
        /// シンプル設定モードの設定を行います。
        /// </summary>
        private void SetSimpleSettingMode()
        {
            // Allowing simple setting mode hides the outdoor tab and empties the outdoor settings;
            // the grid is reloaded only when there was something to remove.
            if (Settings.SystemSetting.SimpleSettingMode == Permissions.Allowed)
            {
                OutdoorTabPage.HideTab();

                if (Settings.OutdoorSettings.Any())
                {
                    // RemoveRange from 0 with the full count clears the whole outdoor list in one
                    // call.
                    Settings.OutdoorSettings.RemoveRange(0, Settings.OutdoorSettings.Count);
                    OutdoorGridView.SetValue();
                }
            }
            else
            {
                OutdoorTabPage.ShowTab();
            }

            // When IsRun is not set, switching the mode either way also clears the model data of
            // every indoor unit below.
            if (IsRun)
            {
                return;
            }
            // Resets unit type, model type, capacity number, model name and LantaliaLink decision
            // of each indoor unit, so they must be chosen again after the mode change.
            Settings.GetIndoors().Iterate(s =>
            {
                s.UnitType = UnitTypes.None;
                s.ModelType = ModelTypes.None;
                s.CapacityNo = 0;
                s.ModelName = string.Empty;
                s.LantaliaLinkDecisionType = LantaliaLinkDecisionType.None;
            });
        }

        #endregion

        #region 電力計チャンネル

        /// <summary>
        /// 電力計番号が同じオブジェクトを取得します。
        /// </summary>
        /// <param name="powerMeterChannel">電力計チャンネル</param>
        /// <returns>装置No</returns>
        private int GetPowerMeterIoNo(int powerMeterChannel)
        {
            // Channel 0 yields 0 without a lookup; 0 is also returned when no power meter
            // interface matches, so callers cannot tell these two cases apart.
            if (powerMeterChannel == 0)
            {
                return 0;
            }

            // Scans the power meter interfaces for the first one whose UniqueNo equals the channel
            // and returns its channel's SerialNo, e.g. channel 5 matching an interface whose
            // channel has SerialNo 2 returns 2.
            var interfaces = this.Settings.TargetInterfaces(IOFunctions.PowerMeter, false);
            foreach (var location in interfaces)
            {
                if (location.UniqueNo == powerMeterChannel)
                {
                    return location.Channel.SerialNo;
                }
            }

            return 0;
        }

        #endregion

        #region デマンド

        /// <summary>
        /// デマンドグリッドの内部コードの変更を行います。
        /// </summary>
        private void ChangeDemandGrids()
        {
            // Reloads both demand grids from the current Settings.
            DemandIndoorGridView.SetValue();
            DemandOutdoorGridView.SetValue();
        }

        #endregion

        #region コントロール通信グリッド

        /// <summary>
        /// 制御通信系の設定を表示する処理を行います。
        /// </summary>
        private void InitializeControlCommunicationGrids()
        {
            // The control communication grids apply only to BACnet systems; other systems leave
            // them unloaded.
            if (!Settings.IsBACnet())
            {
                return;
            }

            ControlLinkGridView.SetValue();
            ControlObjectGridView.SetValue();
            ControlPriorityGridView.SetValue();
            ControlPartnerGridView.SetValue();
            ControlForeignDeviceGridView.SetValue();
        }

        /// <summary>
        /// 室内機設定の変更処理を行います。
        /// </summary>
        private void ChangeControlIndoorGrids()
        {
            // Reloads happen only for BACnet and only after ChangeControlMode marked the grids
            // stale.
            if (!Settings.IsBACnet())
            {
                return;
            }

            if (!_needUpdateControlIndoor)
            {
                return;
            }

            // デマンド制御設定
            ControlDemandGridView.SetValue();

            // 火災報知設定
            ControlFireAlarmGridView.SetValue();

            // 停電監視設定
            ControlPowerOutageGridView.SetValue();

            // セキュリティ設定
            ControlSecurityGridView.SetValue();

            // 太陽光発電設定
            ControlPrivatePowerGenerationGridView.SetValue();

            // 一般設定
            ControlGeneralGridView.SetValue();

            // 制御設定
            ControlModeGridView.SetValue();

            // 空空制御設定
            AtwControlModeGridView.SetValue();

            // コントロール設定タブを表示する
            ChangeControlModeTab();

            // The flag is cleared only after every grid loaded and the tab state was updated, so
            // if a load throws the next call tries again.
            _needUpdateControlIndoor = false;
        }

        /// <summary>
        /// コントロール設定タブを表示する処理を行います。
        /// </summary>
        private void ChangeControlModeTab()
        {
            // Secret mode leaves the control tabs as ChangeSecretModeVisible set them.
            if (IsSecretMode)
            {
                return;
            }

            try
            {
                // EndUpdate in the finally balances this BeginUpdate in both branches.
                ControlCommunicationTabControl.BeginUpdate();

                // With detail setting mode supported, the indoor group tab follows the mode;
                // otherwise only the air-to-water control mode tab is toggled, shown when at least
                // one indoor unit is an air-to-water heat pump.
                if (SystemDefault.DetailSettingMode)
                {
                    // 詳細設定モードを確認する
                    bool mode = Settings.SystemSetting.DetailSettingMode.ToBool();

                    // 室内機グループ設定タブの表示状態を変更する
                    ChangeVisibleControlIndoorTabPage(mode);
                }
                else
                {
                    bool hasAtw = Settings.GetIndoors().Any(x => x.IsAirToWaterHeatPump());

                    // 空空の室内機がある場合、空空制御モードタブを表示する
                    AtwControlModeTabPage.VisibleTab(hasAtw);
                }
            }
            finally
            {
                ControlCommunicationTabControl.EndUpdate();
            }
        }

        #endregion

        #region 需要制御システムグリッドの設定処理

        /// <summary>
        /// 需要制御システムグリッドの設定処理を行います。
        /// </summary>
        private void ChangeDemandControlTabGrids()
        {
            // These grids exist only for SeemasII systems; other systems return without loading
            // them.
            if (!Settings.IsSeemasII())
            {
                return;
            }

            DemandControlSettingGridView.SetValue();
            DemandControlInterfacePulseGridView.SetValue();
            DemandControlInterfaceDioGridView.SetValue();
            DemandControlIndoorGridView.SetValue();
            // Must run after the interface grids are loaded, because it places them according to
            // whether they have visible rows.
            ChangeDemandControlInterfaceGridsVisible();
        }

        #endregion

        #region ピークカットタブの設定処理

        /// <summary>
        /// ピークカットタブの設定処理を行います。
        /// </summary>
        private void UpdatePeakcutTabGrids()
        {
            // Mirrors the peak cut tab visibility from ChangeTabPageVisible, so the outdoor peak
            // cut grid is loaded only when that tab is shown.
            if (!Settings.SystemSetting.UsePeakCutSettings())
            {
                return;
            }

            PeakcutOutdoorGridView.SetValue();
        }

        #endregion

        #region インターフェースの表示設定

        /// <summary>
        /// インターフェースグリッドの表示を設定します。
        /// </summary>
        private void ChangeInterfaceGridsVisible()
        {
            // Collects the interface grids that have visible rows, pulse first, so the pulse grid
            // takes the first slot when both are present.
            List<Control> grids = new List<Control>();

            if (PulseGridView.HasVisibleRow)
            {
                grids.Add(PulseGridView);
            }
            if (DigitalIOGridView.HasVisibleRow)
            {
                grids.Add(DigitalIOGridView);
            }

            // The panel is emptied and the split container hidden before the IsRun check, so while
            // running the panel stays empty.
            FlowLayoutPanel3.Controls.Clear();
            InterfaceSettingSplitContainer1.Visible = false;

            if (IsRun)
            {
                return;
            }

            // Zero grids leave the panel empty; one grid goes straight into the panel; two grids
            // go into the split container, e.g. pulse and digital IO both with rows puts pulse in
            // Panel1 and digital IO in Panel2.
            switch (grids.Count)
            {
                case 1:
                    FlowLayoutPanel3.Controls.Add(grids[0]);
                    break;
                case 2:
                    InterfaceSettingSplitContainer1.Visible = true;
                    FlowLayoutPanel3.Controls.Add(InterfaceSettingSplitContainer1);
                    InterfaceSettingSplitContainer1.Panel1.Controls.Clear();
                    InterfaceSettingSplitContainer1.Panel1.Controls.Add(grids[0]);
                    InterfaceSettingSplitContainer1.Panel2.Controls.Clear();
                    InterfaceSettingSplitContainer1.Panel2.Controls.Add(grids[1]);
                    break;
            }
        }

        #endregion

        #region インターフェースの表示設定（需要制御システム）

        /// <summary>
        /// インターフェースグリッドの表示を設定します。
        /// </summary>
        private void ChangeDemandControlInterfaceGridsVisible()
        {
            // Same layout rule as ChangeInterfaceGridsVisible, applied to the demand control
            // interface tab and only for SeemasII.
            if (!Settings.IsSeemasII())
            {
                return;
            }

            List<Control> grids = new List<Control>();

            if (DemandControlInterfacePulseGridView.HasVisibleRow)
            {
                grids.Add(DemandControlInterfacePulseGridView);
            }
            if (DemandControlInterfaceDioGridView.HasVisibleRow)
            {
                grids.Add(DemandControlInterfaceDioGridView);
            }

            // Clearing the tab page also removes the split container, which is added back only in
            // the two-grid case.
            DemandControlInterfaceTabPage.Controls.Clear();
            DemandControlInterfaceSplitContainer.Visible = false;

            if (IsRun)
            {
                return;
            }

            // One grid is placed directly on the tab page; two are split pulse left and digital IO
            // right; none leaves the page empty.
            switch (grids.Count)
            {
                case 1:
                    DemandControlInterfaceTabPage.Controls.Add(grids[0]);
                    break;
                case 2:
                    DemandControlInterfaceSplitContainer.Visible = true;
                    DemandControlInterfaceTabPage.Controls.Add(DemandControlInterfaceSplitContainer);
                    DemandControlInterfaceSplitContainer.Panel1.Controls.Clear();
                    DemandControlInterfaceSplitContainer.Panel1.Controls.Add(grids[0]);
                    DemandControlInterfaceSplitContainer.Panel2.Controls.Clear();
                    DemandControlInterfaceSplitContainer.Panel2.Controls.Add(grids[1]);
                    break;
            }
        }

        #endregion

        #region メニューのゾーン名称の各TAG情報を登録する

        /// <summary>
        /// メニューのゾーン名称の各TAG情報を登録します。
        /// </summary>
        private void ChangeZoneNameTagCaption()
        {
            // Refreshes the zone name combo box and the zone name column headers of three grids;
            // the digital IO equipment grid is updated here regardless of the 128 touch screen
            // check used elsewhere.
            ZoneNameGridView.UpdateZoneNameComboBox();
            IndoorGridView.UpdateZoneNameColumnHeaders();
            DigitalIOEquipmentGridView.UpdateZoneNameColumnHeaders();
            DemandIndoorGridView.UpdateZoneNameColumnHeaders();
        }

        #endregion

        #region 詳細設定モード機能の制御

        /// <summary>
        /// 詳細設定モード機能の制御を行います。
        /// </summary>
        private void ChangeVisibleDetailSettings()
        {
            // 機密モード時は詳細設定の制御を行わない。(すべて表示されるため）
            if (base.IsSecretMode)
            {
                return;
            }

            // 詳細設定モード非対応の場合処理を行わない
            if (!SystemDefault.DetailSettingMode)
            {
                return;
            }

            // Both tab controls are suspended because the four calls below change tabs in each of
            // them.
            try
            {
                SettingTabControl.BeginUpdate();
                ControlCommunicationTabControl.BeginUpdate();
                // One detail setting mode value drives all four tab groups, so they are shown or
                // hidden together.
                bool mode = Settings.SystemSetting.DetailSettingMode.ToBool();

                ChangeVisibleControlObjectTabPage(mode);
                ChangeVisibleControlIndoorTabPage(mode);
                ChangeVisibleOutdoorTabPage(mode);
                ChangeVisibleIndoorTabPage(mode);
            }
            finally
            {
                SettingTabControl.EndUpdate();
                ControlCommunicationTabControl.EndUpdate();
            }
        }

        /// <summary>
        /// コントロールオブジェクト設定タブの表示状態を変更します。
        /// </summary>
        /// <param name="visible">表示可能か</param>
        private void ChangeVisibleControlObjectTabPage(bool visible)
        {
            // When visible, the multi-tab host is rebuilt only if the object tab or the host
            // itself is hidden, so repeated calls in that state do nothing.
            if (visible)
            {
                if (!ControlObjectTabPage.Visibled() ||
                    !ControlCommunicationTabControl.Visible)
                {
                    // Shows just the control object and foreign device tabs, hiding any other tab
                    // of the host, then moves the foreign device grid back into its own tab from
                    // the single-tab host.
                    ControlCommunicationTabControl.ShowOnlyTab(new UltraTabPageControl[] { ControlObjectTabPage,
                                                               ControlForeignDeviceTabPage });
                    ControlCommunicationTabControl.Show();
                    ControlSingleTabControl.Hide();

                    ControlForeignDeviceTabPage.Controls.Add(ControlForeignDeviceGridView);
                }
            }
            else
            {
                // When not visible, the foreign device grid is moved into the single-tab host and
                // that tab takes the foreign device tab's caption, so the user sees the same title
                // with only one tab.
                ControlCommunicationTabControl.Hide();
                ControlSingleTabControl.Show();
                ControlSingleTabPage.Controls.Add(ControlForeignDeviceGridView);
                ControlSingleTabPage.Tab.Text = ControlForeignDeviceTabPage.Tab.Text;
            }
        }

        /// <summary>
        /// 室内機グループ設定タブの表示状態を変更します。
        /// </summary>
        /// <param name="visible">表示可能か</param>
        private void ChangeVisibleControlIndoorTabPage(bool visible)
        {
            // The indoor group tab follows the flag either way; the inner tab set is only reshaped
            // when it is visible.
            ControlIndoorTabPage.VisibleTab(visible);

            if (visible)
            {
                // 制御設定が表示されていない OR タブが複数ある場合
                if (!ControlModeTabPage.Visibled()
                    || ControlIndoorTabControl.Tabs.Count > 1)
                {
                    if (Settings.GetIndoors().Any(x => x.IsAirToWaterHeatPump()))
                    {
                        ControlIndoorTabControl.ShowOnlyTab(new UltraTabPageControl[] { ControlModeTabPage, AtwControlModeTabPage });
                    }
                    else
                    {
                        ControlIndoorTabControl.ShowOnlyTab(ControlModeTabPage);
                    }
                }
            }
        }

        /// <summary>
        /// 室外機設定タブの表示状態を変更します。
        /// </summary>
        /// <param name="visible">表示可能か</param>
        private void ChangeVisibleOutdoorTabPage(bool visible)
        {
            if (visible)
            {
                // Showing restores the outdoor tab and its operation menu only if the tab is
                // hidden, re-adding the menu item to the Operation drop-down when missing.
                if (!OutdoorTabPage.Visibled())
                {
                    OutdoorTabPage.ShowTab();
                    this.OperationOutdoorToolStripMenuItem.Visible = true;
                    if (!this.OperationToolStripMenuItem.DropDownItems.Contains(this.OperationOutdoorToolStripMenuItem))
                    {
                        this.OperationToolStripMenuItem.DropDownItems.Add(this.OperationOutdoorToolStripMenuItem);
                        this.OperationToolStripMenuItem.Enabled = this.OperationToolStripMenuItem.DropDownItems.Count > 0;
                    }
                }
            }
            else
            {
                // Hiding leaves the outdoor menu item in the Operation drop-down but makes it
                // invisible, so a later show only needs to make it visible again.
                OutdoorTabPage.HideTab();
                this.OperationOutdoorToolStripMenuItem.Visible = false;
            }
        }

        #endregion
    }
}
