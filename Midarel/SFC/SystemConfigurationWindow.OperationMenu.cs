/*
 * Connects the system configuration window's menu items and toolbar buttons to the actions they
 * perform. Each menu item's EnabledChanged handler copies its Enabled value onto a matching
 * toolbar button. Each menu item's Click handler either calls that button's handler directly or
 * raises the button's click through PerformClick. The toolbar handlers edit the indoor, outdoor,
 * zone name and digital I/O grids, open setting dialogs, and save, output or upload the
 * configuration. The handlers that add, copy, remove or insert rows, and the mail, LANTALIA-LINK
 * and BACnet dialogs when accepted, set the shared IsEdited flag; the indoor grid handlers also
 * set _needUpdateControlIndoor. Grid edits show a wait cursor and restore the earlier cursor in a
 * finally block, and errors are shown through ShowException or a more specific variant so they do
 * not escape the event handler.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using VALRIVIA.Framework.Net;
using VALRIVIA.Framework.UI.Forms;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel;
using Midarel.SFC.Connects;
using Midarel.SFC.UI.Forms.Control;

namespace Midarel.SFC
{
	/// <summary>
	/// システム構成画面を制御します。
	/// </summary>
	public partial class SystemConfigurationWindow : BaseWindow
    {
        /// <summary>
        /// [Out][削除]ツールストリップメニュー項目の使用可能状態を変更した場合は [Out][削除]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationOutdoorDeleteToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            // The value is copied on every change, so disabling the menu item also disables the
            // button. Nothing here copies the value from the button back to the menu item.
            tsbOutdoorDelete.Enabled = OperationOutdoorDeleteToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [Out][挿入]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationOutdoorInsertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // PerformClick raises the button's Click event only when the button is enabled and
            // available. This menu item therefore runs whatever handler is attached to the button
            // and follows the button's state, instead of calling a handler directly.
            this.tsbOutdoorInsert.PerformClick();
        }

        /// <summary>
        /// [Out][挿入]ツールストリップメニュー項目の使用可能状態を変更した場合は [Out][挿入]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationOutdoorInsertToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbOutdoorInsert.Enabled = OperationOutdoorInsertToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][新規]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationIndoorNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Calls the button's handler directly, so unlike the PerformClick items it runs
            // whatever the button's Enabled state is. The menu item's sender and event args are
            // passed through as they are.
            this.tsbIndoorNew_Click(sender, e);
        }

        /// <summary>
        /// [室内機][新規]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][新規]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationIndoorNewToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbIndoorNew.Enabled = OperationIndoorNewToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][コピー]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationIndoorCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tsbIndoorCopy_Click(sender, e);
        }

        /// <summary>
        /// [室内機][コピー]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][コピー]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationIndoorCopyToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbIndoorCopy.Enabled = OperationIndoorCopyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][大量コピー]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationIndoorMultiCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tsbIndoorMultiCopy_Click(sender, e);
        }

        /// <summary>
        /// [室内機][大量コピー]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][大量コピー]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationIndoorMultiCopyToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbIndoorMultiCopy.Enabled = OperationIndoorMultiCopyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][削除]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationIndoorDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbIndoorDelete_Click(sender, e);
        }

        /// <summary>
        /// [室内機][削除]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][削除]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationIndoorDeleteToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbIndoorDelete.Enabled = OperationIndoorDeleteToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][挿入]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationIndoorInsertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tsbIndoorInsert.PerformClick();
        }

        /// <summary>
        /// [室内機][挿入]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][挿入]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationIndoorInsertToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbIndoorInsert.Enabled = OperationIndoorInsertToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][上へ]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationIndoorUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IndoorUpToolStripButton.PerformClick();
        }

        /// <summary>
        /// [室内機][上へ]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][上へ]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationIndoorUpToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.IndoorUpToolStripButton.Enabled = OperationIndoorUpToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][下へ]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationIndoorDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IndoorDownToolStripButton.PerformClick();
        }

        /// <summary>
        /// [室内機][下へ]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][下へ]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationIndoorDownToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.IndoorDownToolStripButton.Enabled = OperationIndoorDownToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][クリア]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationIndoorClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IndoorClearToolStripButton.PerformClick();
        }

        /// <summary>
        /// [室内機][クリア]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][クリア]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationIndoorClearToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.IndoorClearToolStripButton.Enabled = OperationIndoorClearToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][デジタルI/O][新規]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationDigitalIOEquipmentNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tsbDigitalIOEquipmentNew_Click(sender, e);
        }

        /// <summary>
        /// [室内機][デジタルI/O][新規]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][デジタルI/O][新規]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationDigitalIOEquipmentNewToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbDigitalIOEquipmentNew.Enabled = OperationDigitalIOEquipmentNewToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][デジタルI/O][コピー]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationDigitalIOEquipmentCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tsbDigitalIOEquipmentCopy_Click(sender, e);
        }

        /// <summary>
        /// [室内機][デジタルI/O][コピー]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][デジタルI/O][コピー]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationDigitalIOEquipmentCopyToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbDigitalIOEquipmentCopy.Enabled = OperationDigitalIOEquipmentCopyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][デジタルI/O][大量コピー]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationDigitalIOEquipmentMultiCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tsbDigitalIOEquipmentMultiCopy_Click(sender, e);
        }

        /// <summary>
        /// [室内機][デジタルI/O][大量コピー]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][デジタルI/O][大量コピー]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationDigitalIOEquipmentMultiCopyToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbDigitalIOEquipmentMultiCopy.Enabled = OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [室内機][デジタルI/O][削除]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationDigitalIOEquipmentDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsbDigitalIOEquipmentDelete_Click(sender, e);
        }

        /// <summary>
        /// [室内機][デジタルI/O][削除]ツールストリップメニュー項目の使用可能状態を変更した場合は [室内機][デジタルI/O][削除]ツール ストリップ ボタンの同値へ反映します。
        /// </summary>
        private void OperationDigitalIOEquipmentDeleteToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            this.tsbDigitalIOEquipmentDelete.Enabled = OperationDigitalIOEquipmentDeleteToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// [メール]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationMailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is given the window's own Parameter, SystemDefault and Settings
                // objects. The using block disposes the dialog when it closes, whether it returns
                // normally or throws.
                using (var dialog = new MailSettingDialog())
                {
                    dialog.Parameter = Parameter;
                    dialog.SystemDefault = SystemDefault;
                    dialog.Settings = Settings;

                    // Only an OK result marks the configuration edited. The !IsEdited test only
                    // skips a redundant write: if IsEdited is already true it stays true, and if
                    // it is false an OK sets it. Cancel leaves IsEdited untouched.
                    if (dialog.ShowDialog(this) == DialogResult.OK && !IsEdited)
                    {
                        IsEdited = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown while the dialog is being built or filled, is
                // shown to the user instead of leaving the click handler.
                ShowException(ex);
            }
        }

        /// <summary>
        /// LANTALIA-LINK接続情報ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void OperationLantaliaLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the mail dialog, this dialog receives only Parameter and Settings, not
                // SystemDefault. An OK result sets IsEdited unconditionally, which gives the same
                // end state as the guarded write in the mail handler.
                using (var dialog = new LantaliaLinkSettingDialog())
                {
                    dialog.Parameter = Parameter;
                    dialog.Settings = Settings;

                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        IsEdited = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [集中アドレス]ツールストリップメニュー項目のチェック状態を変更した場合は [集中アドレスを表示する] のチェック状態へ反映します。
        /// </summary>
        private void ToolCentralAddressToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The check state is stored in the option settings first, and the indoor grid's
                // hidden columns are recomputed afterwards. This handler does not set IsEdited, so
                // toggling the item alone does not mark the configuration as changed.
                Settings.OptionSetting.CentralAddresCheck = ToolCentralAddressToolStripMenuItem.Checked;

                IndoorGridView.SetHiddenColumns();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [BACnet設定]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void ToolBACnetSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new BACnetSettingDialog())
                {
                    dialog.Settings = Settings;
                    dialog.Parameter = Parameter;

                    // Any result other than OK returns before the control object grid is touched,
                    // so its hidden rows and IsEdited stay as they were.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    // After OK, the control object grid's hidden rows are recomputed first, and
                    // only then is the configuration marked edited.
                    ControlObjectGridView.SetHiddenRows();
                    IsEdited = true;
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [バージョン]ツールストリップメニュー項目がクリックされたときの処理を記述します。
        /// </summary>
        private void HelpVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new SplashWindow())
                {
                    // Only when IsSecretMaxLavel is false does the splash window get a clickable
                    // range and a PasswordDialog that allows a role change. Otherwise it is shown
                    // without them.
                    if (!IsSecretMaxLavel)
                    {
                        dialog.CanRollChange = true;
                        dialog.SetClickableRange();
                        dialog.RollDialog = new PasswordDialog() { Parameter = Parameter };
                    }
                    // An OK result refreshes secret mode visibility through
                    // ChangeSecretModeVisible; any other result leaves it as it is.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        ChangeSecretModeVisible();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [アップロード]ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // The upload window receives the current system type, server type, model number
                // and file path. Its dialog result is ignored and IsEdited is not changed.
                using (var dialog = new UploadWindow())
                {
                    dialog.Parameter = Parameter;
                    dialog.SelectedSystem = Settings.SystemType;
                    dialog.SelectedServer = Settings.ServerType;
                    dialog.SelectedModelNo = Settings.SystemModelNo;
                    dialog.SelectedFile = FilePath;
                    dialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [出力]ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbOutput_Click(object sender, EventArgs e)
        {
            // The steps run in order: commit the grid being edited, optionally confirm the save
            // and review the connected device list, save the file, and call Output only after a
            // successful save. A cancel at any of these points returns before both saving and
            // output.
            try
            {
                // 表示中のグリッドのデータが Setting に反映されない問題に対処する。
                ValidateGridEditMode();

                // 自動接続のシステムだった場合
                if (SystemDefault.AllowConnectedDeviceList)
                {
                    // For systems that allow a connected device list, one dialog both confirms the
                    // save and offers to open the device list first. Its message differs between a
                    // new file and overwriting the existing FileName.
                    using (var confirm = new WithCheckBoxComfirmDialog())
                    {
                        // 表示文言を変更
                        confirm.NotificationMessage = IsNewFile ? GetMessage(MessageID.ConfirmConnectedDeviceListByNewFileSave) : GetMessage(MessageID.ConfirmSaveExistFile, FileName);
                        confirm.ProcessMessage = GetMessage(MessageID.ConfirmTouchConnectedDeviceList);
                        confirm.MessageIcon = MessageBoxIcon.Asterisk;

                        // Cancelling here stops before anything is saved.
                        if (confirm.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }
                        
                        // When IsExecute is false, the device list dialog is skipped and the save
                        // goes ahead. When it is true, cancelling the device list dialog returns
                        // before saving.
                        if (confirm.IsExecute)
                        {
                            using (var dialog = new ConnectedDeviceListDialog())
                            {
                                dialog.Settings = Settings;
                                dialog.SystemDefault = SystemDefault;

                                if (dialog.ShowDialog(this) != DialogResult.OK)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }

                // saved stays false unless a SaveFile call returns true, and that value alone
                // decides whether Output runs.
                bool saved = false;

                if (IsNewFile)
                {
                    // A new file is saved with the parameterless SaveFile; an existing file is
                    // saved with FilePath.
                    saved = SaveFile();
                }
                else
                {
                    // When AllowConnectedDeviceList is true, the overwrite question was already
                    // asked in the confirm dialog, so the short-circuit skips ShowConfirmMessage.
                    // Otherwise the user must answer OK to the confirmation, and any other answer
                    // leaves saved false.
                    if (SystemDefault.AllowConnectedDeviceList || ShowConfirmMessage(MessageID.ConfirmSaveExistFile, MessageBoxIcon.Question, FileName) == DialogResult.OK)
                    {
                        saved = SaveFile(FilePath);
                    }
                }

                if (!saved)
                {
                    return;
                }

                // Output is reached only after a save that returned true.
                Output();
            }
            catch (InadequateInputGridException inex)
            {
                // Catch clauses are tried in order. Grid input errors get their own display,
                // OperationCanceledException is swallowed so a cancelled step ends silently, and
                // any other ApplicationException or Exception falls to the remaining handlers.
                ShowInadequateInputGridException(inex);
            }
            catch (OperationCanceledException)
            {
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [保存]ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                // 表示中のグリッドのデータが Setting に反映されない問題に対処する。
                ValidateGridEditMode();

                // A new file goes through the parameterless SaveFile, and its return value is not
                // used here.
                if (IsNewFile)
                {
                    SaveFile();
                }
                else
                {
                    // An existing file that has not been edited is saved without a prompt. The
                    // overwrite confirmation appears only when IsEdited is true, and any answer
                    // other than OK skips the save. Example: with IsEdited false, the first
                    // operand is true, the MessageBox is not shown, and SaveFile(FilePath) runs.
                    if (!IsEdited || MessageBox.Show(GetMessage(MessageID.ConfirmSaveExistFile, FileName), Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        SaveFile(FilePath);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [エクスポート]ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void UsbOutputToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Reuses the menu item's export handler. Any exception that escapes it is shown
                // here.
                FileUsbOutputToolStripMenuItem_Click(sender, e);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [ツリー表示]ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void TreeDisplayToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A check specific to the system type runs before the tree is shown. The four
                // system types in the first group share CheckCompliant, the two StatiCool types
                // use CheckTouchScreen, BNIF2 uses CheckBACnet, and PACSystem uses
                // CheckChillerRemote. Any other system type runs no check and goes straight to the
                // dialog.
                switch (Settings.SystemType)
                {
                    case SystemTypes.MultiSimpleSystem:
                    case SystemTypes.MiniSystem:
                    case SystemTypes.SmallPackageSystem:
                    case SystemTypes.StandardSystem:
                        CheckCompliant();
                        break;
                    case SystemTypes.StatiCoolSystem:
                    case SystemTypes.LargeStatiCoolSystem:
                        CheckTouchScreen();
                        break;
                    case SystemTypes.BNIF2:
                        CheckBACnet();
                        break;
                    case SystemTypes.PACSystem:
                        CheckChillerRemote();
                        break;
                }
                // _treeDialog is a field shown modally on each click and is not disposed here. If
                // a check throws, ShowDialog is never reached and the exception is shown instead.
                _treeDialog.ShowDialog(this);
            }
            catch (InadequateInputGridException inex)
            {
                ShowInadequateInputGridException(inex);
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [室内機用ツール](新規)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbIndoorNew_Click(object sender, EventArgs e)
        {
            // The cursor in effect before the click is saved so the finally block can restore it,
            // whether the handler returns normally or throws.
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                IndoorGridView.Add();
                // Each indoor grid handler here sets _needUpdateControlIndoor, while none of the
                // outdoor, zone name or digital I/O handlers do.
                _needUpdateControlIndoor = true;
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室内機用ツール](コピー)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbIndoorCopy_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Copy is given a count of 1, whereas the multi-copy handler passes the count
                // chosen in UnitCopyDialog.
                IndoorGridView.Copy(1);
                _needUpdateControlIndoor = true;
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室内機用ツール](大量コピー)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbIndoorMultiCopy_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Validation runs before the dialog opens, so if it throws, the error is shown and
                // the dialog never appears.
                IndoorGridView.ValidateBeforeMultiCopy();

                using (var dialog = new UnitCopyDialog())
                {
                    // The dialog receives two counts taken from the active row's link connections:
                    // the current count as NowUnitCount and the remaining count as MaxUnitCount.
                    dialog.NowUnitCount = IndoorGridView.LinkNowConnectsFromActiveRow;
                    dialog.MaxUnitCount = IndoorGridView.LinkRemainConnectsFromActiveRow;

                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    // A count of 0 returns without copying, so IsEdited and
                    // _needUpdateControlIndoor keep their earlier values. Example: OK with 3 calls
                    // MultiCopy(3) and sets both flags, while OK with 0 changes nothing.
                    if (dialog.CopyUnitCount == 0)
                    {
                        return;
                    }

                    // The wait cursor is set again after the modal dialog has closed so that it is
                    // in effect during MultiCopy. The finally block still restores the cursor
                    // saved at entry.
                    Cursor.Current = Cursors.WaitCursor;
                    IndoorGridView.MultiCopy(dialog.CopyUnitCount);
                    _needUpdateControlIndoor = true;
                    IsEdited = true;
                }
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室内機用ツール](削除)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbIndoorDelete_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Only a general Exception handler follows, so an ApplicationException from Remove
                // is shown through ShowException rather than ShowApplicationException.
                IndoorGridView.Remove();
                _needUpdateControlIndoor = true;
                IsEdited = true;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室内機用ツール](挿入)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbIndoorInsert_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                IndoorGridView.Insert();
                _needUpdateControlIndoor = true;
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室内機用ツール](上へ)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void IndoorUpToolStripButton_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                IndoorGridView.Up();
                _needUpdateControlIndoor = true;
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室内機用ツール](下へ)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void IndoorDownToolStripButton_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                IndoorGridView.Down();
                _needUpdateControlIndoor = true;
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室内機用ツール](クリア)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void IndoorClearToolStripButton_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // ClearSerialNo is called on the indoor grid. As with Remove, every error is shown
                // through ShowException.
                IndoorGridView.ClearSerialNo();
                _needUpdateControlIndoor = true;
                IsEdited = true;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室外機用ツール](新規)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbOutdoorNew_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Changes to the outdoor grid set IsEdited only; _needUpdateControlIndoor is left
                // as it is.
                OutdoorGridView.Add();
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室外機用ツール](コピー)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbOutdoorCopy_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // If Copy throws OperationCanceledException, it is caught and ignored. The cursor
                // is still restored, but IsEdited is not set.
                OutdoorGridView.Copy(1);
                IsEdited = true;
            }
            catch (OperationCanceledException)
            {
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室外機用ツール](大量コピー)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbOutdoorMultiCopy_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                // Unlike the indoor version, validation and the dialog run under the original
                // cursor, and the wait cursor is set only just before MultiCopy.
                OutdoorGridView.ValidateBeforeMultiCopy();

                using (var dialog = new UnitCopyDialog())
                {
                    dialog.NowUnitCount = OutdoorGridView.LinkNowConnectsFromActiveRow;
                    dialog.MaxUnitCount = OutdoorGridView.LinkRemainConnectsFromActiveRow;

                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    // A zero count returns before MultiCopy and leaves IsEdited unchanged. An
                    // OperationCanceledException from any step is swallowed.
                    if (dialog.CopyUnitCount == 0)
                    {
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    OutdoorGridView.MultiCopy(dialog.CopyUnitCount);
                    IsEdited = true;
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室外機用ツール](削除)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbOutdoorDelete_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                OutdoorGridView.Remove();
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室外機用ツール](挿入)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbOutdoorInsert_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                OutdoorGridView.Insert();
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](新規)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbZoneNameNew_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ZoneNameGridView.Add();
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](コピー)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbZoneNameCopy_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ZoneNameGridView.Copy(1);
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](大量コピー)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbZoneNameMultiCopy_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                // Here the dialog is created before ValidateBeforeMultiCopy, and the using block
                // disposes it if validation throws. The counts come from the grid's NowUnitCount
                // and MaxUnitCount, not from the active row's link counts.
                using (var dialog = new UnitCopyDialog())
                {
                    ZoneNameGridView.ValidateBeforeMultiCopy();

                    dialog.NowUnitCount = ZoneNameGridView.NowUnitCount;
                    dialog.MaxUnitCount = ZoneNameGridView.MaxUnitCount;

                    // This handler never sets the wait cursor. After OK, CopyUnitCount is passed
                    // to MultiCopy as returned and IsEdited is set.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    ZoneNameGridView.MultiCopy(dialog.CopyUnitCount);
                    IsEdited = true;
                }
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](削除)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbZoneNameDelete_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ZoneNameGridView.Remove();
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](挿入)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbZoneNameInsert_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ZoneNameGridView.Insert();
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](連番)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbZoneNameNumbering_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Renumbering does not set IsEdited here, and neither do the zone Up, Down and
                // tenant name actions.
                ZoneNameGridView.RefreshNumberingNo();
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](上へ)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void ZoneNameUpToolStripButton_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ZoneNameGridView.Up();
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](下へ)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void ZoneNameDownToolStripButton_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ZoneNameGridView.Down();
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [グループ用ツール](テナント名)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void ZoneNameSetTenantToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The cursor is not changed here. SetAutoTenantName runs directly, and its errors
                // are split between ShowApplicationException and ShowException.
                ZoneNameGridView.SetAutoTenantName();
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [室内機用ツール][デジタルI/O](新規)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbDigitalIOEquipmentNew_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Changes to the digital I/O grid set IsEdited but not _needUpdateControlIndoor.
                DigitalIOEquipmentGridView.Add();
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// [室内機用ツール][デジタルI/O](コピー)ツールストリップ ボタンがクリックされたときの処理を記述します。
        /// </summary>
        private void tsbDigitalIOEquipmentCopy_Click(object sender, EventArgs e)
        {
            var current = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // As with the other grids, a single copy passes a count of 1.
                DigitalIOEquipmentGridView.Copy(1);
                IsEdited = true;
            }
            catch (ApplicationException apex)
            {
                ShowApplicationException(apex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Cursor.Current = current;
            }
        }
    }
}
