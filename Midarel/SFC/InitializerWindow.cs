/*
 * Each command starts in a menu or toolbar handler, which checks the input, asks for confirmation
 * through one or two dialogs, and builds a ServerEntity from the IP address box with an operation
 * and a set of truncate groups. Every such entity then goes through Execute(ServerEntity), which
 * adds the backup folder, system and server type, language, a message table and the model
 * defaults, then starts an OperationController and shows a modal progress dialog. Initialize fills
 * the system combo and reads the model list once into _systemModelList. Choosing a system refills
 * the model combo through ChangeModelName, and choosing a model reads its SystemModelDefault to
 * enable or disable menu items, check boxes and the address box. ChangeControlEnable is re-run
 * after most control changes and keeps the Execute menu item and toolbar button enabled or
 * disabled together. State shared across handlers lives in _targetSystem, _targetServer,
 * _systemModelList, _debug and the _isInitialize flag.
 */
using VALRIVIA.Framework.Collections;
using VALRIVIA.Framework.UI.Forms.Control;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Controllers;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.Properties;
using Midarel.SFC.Utilities;

namespace Midarel.SFC
{
    /// ********************************************
    /// <summary>初期化ツール画面クラス</summary>
    /// <remarks></remarks>
    /// ********************************************
    public partial class InitializerWindow 
        : BaseWindow
    {
        #region field

        /// <summary>
        /// Stays true until the end of Initialize. While it is true,
        /// TargetSystemComboBox_SelectedIndexChanged returns early, so binding the system list does
        /// not reach ChangeModelName before _systemModelList has been read; ChangeModelName
        /// dereferences that field and would throw on null.
        /// </summary>
        private bool _isInitialize = true;

        /// <summary>
        /// Created by ShowDebugWindow and disposed when the form closes. When it is non-null,
        /// Execute(ServerEntity) also routes the controller's ActionExecution event to it and calls
        /// OutputLog after the progress dialog closes.
        /// </summary>
        private DebugWindow _debug;

        /// <summary>
        /// Set from the selected model's ServerType in the model combo handler and copied into
        /// every ServerEntity by Execute(ServerEntity); it keeps the enum default until a model has
        /// been selected.
        /// </summary>
        private ServerTypes _targetServer = default;

        /// <summary>
        /// Holds the selected system. ChangeModelName uses it to list models, ChangeControlEnable
        /// uses it to block the AhuController365 systems, and Execute(ServerEntity) copies it into
        /// server.SystemType.
        /// </summary>
        private SystemTypes _targetSystem = SystemTypes.None;

        /// <summary>
        /// Read once in Initialize and kept for the life of the window; it supplies the model list
        /// for each system and decides which Tool menu items are available at all.
        /// </summary>
        private SystemModelNameEntity _systemModelList;

        #endregion

        #region constractor

        /// ********************************************
        /// <summary>コンストラクタ</summary>
        /// <remarks></remarks>
        /// ********************************************
        public InitializerWindow()
        {
            // These handlers belong to the form's own events. Neither Shown nor FormClosed can
            // fire during construction, so they may be attached before the controls exist.
            FormClosed += InitializerWindow_FormClosed;
            Shown += MainWindow_Shown;

            // Builds the controls in the designer part and attaches all control event handlers,
            // including the check box and combo handlers below.
            InitializeComponent();
        }

        /// ********************************************
        /// <summary>ウィンドウが表示された時のイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void MainWindow_Shown(
            object sender
           ,EventArgs e)
        {
            // A failure while raising the window is reported through ShowException, so it does not
            // escape the Shown event.
            try
            {
                this.BringToForeground();
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>ウィンドウが閉じられた時のイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void InitializerWindow_FormClosed(
            object sender
           ,FormClosedEventArgs e)
        {
            try
            {
                // Skips the dispose call when the debug window has never been created or is
                // already disposed.
                if ((_debug != null) && (_debug.IsDisposed == false))
                {
                    _debug.Dispose();
                }
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        #endregion

        #region menu event

        /// ********************************************
        /// <summary>終了のイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void FileExitToolStripMenuItem_Click(
            object sender
           ,EventArgs e)
        {
            // The File > Exit item reuses the toolbar button's Click path, so closing has one code
            // path.
            this.ExitToolStripButton.PerformClick();
        }

        /// ********************************************
        /// <summary>実行のイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void OperationExecuteToolStripMenuItem_Click(
            object sender
           ,EventArgs e)
        {
            // The menu item only forwards to the toolbar button. ChangeControlEnable sets both
            // Enabled flags together, so the two stay in step.
            this.ExecuteToolStripButton.PerformClick();
        }

        /// ********************************************
        /// <summary>full backup処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolFullBackupToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Every Tool handler follows this pattern. Check throws ApplicationException when a
            // backup folder is required but empty, and that is shown by ShowApplicationException.
            // Any other exception goes to ShowException.
            try
            {
                //入力チェック
                this.Check();

                // Cancelling the warning returns before any ServerEntity is built, so nothing is
                // sent to the controller.
                using (var dialog = new WarningDialog())
                {
                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、
                        // バックアップ処理を実行しない
                        return;
                    }
                }

                // The address is passed to the constructor and also assigned to Address just
                // after; every handler in this window does both.
                var server = new ServerEntity(IpAddressNetworkBox.Text);

                server.Address = IpAddressNetworkBox.Text;

                // A full backup sets only the operation and no truncate groups. The backup folder,
                // if any, is added later by Execute(ServerEntity).
                server.SetOperation(OperationSFC.FullBackup);

                // Execute(ServerEntity) completes the entity with shared settings and blocks on
                // the modal progress dialog until the operation window is closed.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>工場出荷時状態　初期化処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolInitializeSystemToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Goes to the factory-state initialize that ExecuteCommonInitialize shares with the
            // forced variant; this path passes false for the force flag.
            try
            {
                //入力チェック
                this.Check();

                // 選択されているタブのシステムデフォルト値取得
                var systemDefault = this.GetSystemDefaultOfSelectedModel();

                // Declared outside the using block so the dialog's answer can still be used after
                // the dialog is disposed.
                var isDelete = false;

                // The model default decides whether the warning dialog offers the extra delete
                // check box; its state comes back as IsDelete.
                using (var dialog = new WarningDialog())
                {
                    dialog.UseDeleteCheckBox = systemDefault.UseWarningDialogDeleteCheckBox;

                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、
                        // 初期化処理を実行しない
                        return;
                    }

                    // Read inside the using block, before the dialog is disposed.
                    isDelete = dialog.IsDelete;
                }


                //初期化処理（強制初期化フラグ＝false）
                this.ExecuteCommonInitialize(systemDefault, isDelete, false);
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>工場出荷時状態　初期化処理（強制初期化）</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolForceInitializeSystemToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Same flow as the normal initialize, except for the password prompt and the force
            // flag passed to ExecuteCommonInitialize.
            try
            {
                //入力チェック
                this.Check();

                // 選択されているタブのシステムデフォルト値取得
                var systemDefault = this.GetSystemDefaultOfSelectedModel();

                // Holds the dialog's delete choice past the end of the using block.
                var isDelete = false;

                // The menu item for this path is enabled only when the model default has
                // AllowForceInitialize, as set in the model combo handler.
                using (var dialog = new WarningDialog())
                {
                    // The delete check box is offered only when the model default asks for it.
                    dialog.UseDeleteCheckBox = systemDefault.UseWarningDialogDeleteCheckBox;
                    // This is the only dialog setting that differs from the normal initialize: the
                    // forced path also asks for a password.
                    dialog.UsePassword = true;

                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、
                        // 初期化処理を実行しない
                        return;
                    }

                    // Copied before the dialog is disposed.
                    isDelete = dialog.IsDelete;
                }


                //初期化処理（強制初期化フラグ＝true）
                this.ExecuteCommonInitialize(systemDefault, isDelete, true);
            }
            catch (ApplicationException ex)
            {
                // Input errors from Check and other ApplicationExceptions are shown as application
                // messages.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // All other failures go to the general exception display.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>リストア処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolRestoreToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Restore asks for confirmation twice. RestoreConfirmDialog picks the source directory
            // and the trend option, then WarningDialog confirms, and cancelling either one aborts.
            try
            {
                //入力チェック
                this.Check();

                // These two locals carry the first dialog's answers out of its using block.
                var isTrend = false;
                var directory = string.Empty;

                // The dialog gets the shared Parameter and the selected system so it can offer
                // matching restore sources.
                using (var dialog = new RestoreConfirmDialog())
                {
                    dialog.Parameter = this.Parameter;
                    // The system combo's SelectedValue is a boxed int, as the system combo handler
                    // checks, and it unboxes directly to SystemTypes.
                    dialog.SystemType = (SystemTypes)this.TargetSystemComboBox.SelectedValue;

                    //リストア確認画面を表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、リストア処理を実行しない
                        return;
                    }

                    // Both answers are read before the dialog is disposed.
                    isTrend = dialog.RestoreTrend;
                    directory = dialog.RestoreDirectory;
                }

                // Second confirmation; cancelling it also discards the directory chosen above.
                using (var dialog = new WarningDialog())
                {
                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、
                        // リストア処理を実行しない
                        return;
                    }
                }

                // The server entity is built only after both dialogs have been accepted.
                var server = new ServerEntity(IpAddressNetworkBox.Text);

                server.Address = IpAddressNetworkBox.Text;

                // Restore starts its truncate set from RestoreSet, and the trend group is added
                // only on request.
                server.SetOperation(OperationSFC.Restore);

                // リストアしない設定を解除
                server.SetNewTruncate(TruncateGroup.RestoreSet);

                // Example: with the trend option ticked, the set is RestoreSet plus Trend; without
                // it, only RestoreSet.
                if (isTrend == true)
                {
                    // Trendフォルダの削除の場合　Trend設定フォルダ・Trendデータ格納先両方を削除
                    server.AddTruncate(TruncateGroup.Trend);
                }

                //リストア元ディレクトリ名
                server.RestoreDirectory = directory;

                // The chosen restore directory is already set on the entity when
                // Execute(ServerEntity) adds the shared settings.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>OSアップグレード処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolUpgradeToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // An OS upgrade also takes two confirmations: UpgradeConfirmDialog picks the directory
            // and pattern, then WarningDialog shows the upgrade warning.
            try
            {
                //入力チェック
                this.Check();

                // These locals carry the upgrade dialog's answers past its disposal.
                string updateDirectory = string.Empty;
                bool other = false;

                // アップロード確認画面を表示
                using (var dialog = new UpgradeConfirmDialog())
                {
                    dialog.Parameter = this.Parameter;
                    // Reads the model default again here, so the "other pattern" option follows
                    // the model selected at the moment of the click.
                    dialog.CanUpgradeOther = this.GetSystemDefaultOfSelectedModel().AllowUpgradeOtherPattern;

                    // Cancelling leaves the server untouched.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、アップグレード処理を実行しない
                        return;
                    }

                    // When the model default does not allow it, the dialog is given
                    // CanUpgradeOther false, but ExecuteOtherPattern is still read from the dialog
                    // as it returns.
                    updateDirectory = dialog.UpgradeDirectory;
                    other = dialog.ExecuteOtherPattern;
                }

                // OSアップグレード実行確認
                using (var dialog = new WarningDialog())
                {
                    // Replaces the warning dialog's default text with the upgrade warning.
                    dialog.MessageNo = MessageID.UpgradeWarning;

                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、アップグレード処理を実行しない
                        return;
                    }
                }

                // The upgrade directory travels in RestoreDirectory; there is no separate field
                // for it here.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);
                server.Address = this.IpAddressNetworkBox.Text;
                // Same RestoreDirectory field that the restore handlers use for their source
                // folder.
                server.RestoreDirectory = updateDirectory;

                // The flag picks the operation and the truncate group as a pair. For example, true
                // gives AdvantechOSUpgrade with OSUpgradeAsAdvantech, and false gives OSUpgrade
                // with OSUpgrade.
                server.SetOperation(other ? OperationSFC.AdvantechOSUpgrade : OperationSFC.OSUpgrade);

                server.SetNewTruncate(other ? TruncateGroup.OSUpgradeAsAdvantech : TruncateGroup.OSUpgrade);

                // The truncate group is set before the call, so Execute(ServerEntity) sees the
                // full set.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>子機OS更新処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolChildOSUpdateToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Unlike the main upgrade, this path never offers the other pattern and sets no
            // truncate group.
            try
            {
                //入力チェック
                this.Check();

                // Carries the chosen directory past the dialog's disposal.
                string updateDirectory = string.Empty;

                // アップロード確認画面を表示
                using (var dialog = new UpgradeConfirmDialog())
                {
                    // Puts the shared upgrade dialog in its OS update mode; CanUpgradeOther is not
                    // set here.
                    dialog.EnableOsUpgrade = true;
                    dialog.Parameter = this.Parameter;

                    // Cancelling the folder choice ends the handler.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、OS更新処理を実行しない
                        return;
                    }

                    // Read before the dialog is disposed.
                    updateDirectory = dialog.UpgradeDirectory;
                }

                // OSアップグレード実行確認
                using (var dialog = new WarningDialog())
                {
                    // Uses the common upgrade warning text instead of UpgradeWarning.
                    dialog.MessageNo = MessageID.CommonUpgradeWarning;

                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、OS更新処理を実行しない
                        return;
                    }
                }

                // The update directory is carried in RestoreDirectory, as in the main upgrade.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);
                server.Address = this.IpAddressNetworkBox.Text;
                server.RestoreDirectory = updateDirectory;

                // Only the operation is set; no truncate group is added.
                server.SetOperation(OperationSFC.OSUpdate);

                // Runs through the same progress dialog as every other command.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>OSアップデート結果ファイルダウンロード処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolOSUpdateResultFileDownloadToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Downloading the result file changes nothing on the target, and this handler asks for
            // no confirmation.
            try
            {
                // Still validated, because Execute(ServerEntity) reads the backup folder settings.
                this.Check();

                // The entity carries only address and operation before the shared settings are
                // added.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);

                server.Address = this.IpAddressNetworkBox.Text;

                // Run through the common path like the other commands.
                server.SetOperation(OperationSFC.DownloadOSUpdateResultFile);

                // Blocks until the progress dialog closes.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Shows the missing backup folder message raised by Check.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Reports any other failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>子機リブート処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolRebootToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Reboot asks for confirmation with a plain OK/Cancel message box instead of
            // WarningDialog.
            try
            {
                // Input check comes first, so the reboot question is never asked when the backup
                // folder is invalid.
                this.Check();

                // Only OK goes on; IsCancel on the box's result stops the reboot.
                if (this.ShowConfirmMessage(MessageID.RebootWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk).IsCancel())
                {
                    // 確認メッセージダイアログがキャンセルで終了した場合
                    // リブート処理を実行しない
                    return;
                }

                // Built only after confirmation.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);

                server.Address = this.IpAddressNetworkBox.Text;

                // Reboot sets no truncate group.
                server.SetOperation(OperationSFC.Reboot);

                // Runs through the common progress path.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Application messages, including the backup folder check.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>ダウンロード処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolDownloadToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // The designer creates this item disabled; the model combo handler enables it only
            // when the model's DownloadEnabled is set. No confirmation is asked.
            try
            {
                //入力チェック
                this.Check();

                // Address goes into both the constructor and Address, as elsewhere.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);

                server.Address = this.IpAddressNetworkBox.Text;

                // Download sets no truncate group.
                server.SetOperation(OperationSFC.Download);

                // Shared execution path.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Check failures and other application errors.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>change controller・BACnet R1.5以上用システム バックアップ削除</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolDeleteControllerBackupToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Uses the Initialize operation but truncates only the controller backup, so none of
            // the setting or data groups are touched.
            try
            {
                //入力チェック
                this.Check();

                // Confirmation before deleting; cancelling returns.
                using (var dialog = new WarningDialog())
                {
                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、
                        // 初期化処理を実行しない
                        return;
                    }
                }

                // Built after confirmation.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);
                server.Address = this.IpAddressNetworkBox.Text;

                //処理
                server.SetOperation(OperationSFC.Initialize);
                // SetNewTruncate with ControllerBackup alone; nothing else is added.
                server.SetNewTruncate(TruncateGroup.ControllerBackup);

                // Shared execution path.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Application messages.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>change controller・BACnet R1.5以上用ダウンロード処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolToolSearchObjectLogDownloadToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Read-only download with no confirmation; the item is hidden in Initialize unless
            // some model enables it.
            try
            {
                // Validates the backup folder that Execute(ServerEntity) will read.
                this.Check();

                // Address and operation only.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);

                server.Address = this.IpAddressNetworkBox.Text;

                // No truncate group for this operation.
                server.SetOperation(OperationSFC.Searchobjectlogdownload);

                // Shared execution path.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Application messages.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>change controller・BACnet R1.5以上用InitLog削除</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolDeleteLogFileToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Like the controller backup delete, this runs Initialize with a single truncate
            // group, here ControllerLog.
            try
            {
                //入力チェック
                this.Check();

                // Confirmation first; cancelling returns.
                using (var dialog = new WarningDialog())
                {
                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、
                        // 初期化処理を実行しない
                        return;
                    }
                }

                // Built after confirmation.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);
                server.Address = this.IpAddressNetworkBox.Text;

                //処理
                server.SetOperation(OperationSFC.Initialize);
                // ControllerLog is the only group in the set.
                server.SetNewTruncate(TruncateGroup.ControllerLog);

                // Shared execution path.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Application messages.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>change controller・BACnet R1.5以上用times.csv確認</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolShowSoftwareVersionToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Runs without confirmation; the item is made available in Initialize only when a
            // model enables it.
            try
            {
                // Input check.
                this.Check();

                // Address and operation only.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);

                server.Address = this.IpAddressNetworkBox.Text;

                // Sets no truncate group.
                server.SetOperation(OperationSFC.ShowSoftwareVersion);

                // Shared execution path.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Application messages.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }


        /// ********************************************
        /// <summary>データ管理 バックアップ処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolDataManagementBackupStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Data-management backup runs without a confirmation dialog.
            try
            {
                //入力チェック
                this.Check();

                // Address and operation only.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);

                server.Address = this.IpAddressNetworkBox.Text;

                // No truncate group is set; the backup folder comes from Execute(ServerEntity).
                server.SetOperation(OperationSFC.DataManagementBackup);

                // Shared execution path.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Application messages.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>データ管理 リストア処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ToolDataManagementRestoreStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Mirrors the full restore: the same two dialogs and the same trend option, but with
            // the data-management operation and truncate set.
            try
            {
                //入力チェック
                this.Check();

                // Locals for the first dialog's answers.
                var isTrend = false;
                var directory = string.Empty;

                // Same restore confirmation dialog as the full restore.
                using (var dialog = new RestoreConfirmDialog())
                {
                    // Gets the shared Parameter and the selected system.
                    dialog.Parameter = this.Parameter;
                    // Boxed int unboxed to SystemTypes, as in the full restore.
                    dialog.SystemType = (SystemTypes)this.TargetSystemComboBox.SelectedValue;

                    //リストア確認画面を表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、リストア処理を実行しない
                        return;
                    }

                    // Read before disposal.
                    isTrend = dialog.RestoreTrend;
                    directory = dialog.RestoreDirectory;
                }

                // Second confirmation.
                using (var dialog = new WarningDialog())
                {
                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、
                        // リストア処理を実行しない
                        return;
                    }
                }

                // Built after both confirmations.
                var server = new ServerEntity(this.IpAddressNetworkBox.Text);

                server.Address = this.IpAddressNetworkBox.Text;

                // The truncate set starts from DataManagementSet rather than RestoreSet.
                server.SetOperation(OperationSFC.DataManagementRestore);

                // データ管理のデータ（スケジュール、警報、報表、操作記録）だけを戻す
                server.SetNewTruncate(TruncateGroup.DataManagementSet);

                // Example: with the trend option, the set is DataManagementSet plus Trend.
                if (isTrend == true)
                {
                    server.AddTruncate(TruncateGroup.Trend);
                }

                //リストア元ディレクトリ名
                server.RestoreDirectory = directory;

                // Restore directory is set before the call.
                this.Execute(server);
            }
            catch (ApplicationException ex)
            {
                // Application messages.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>ヘルプ バージョン情報のイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void HelpAboutToolStripMenuItem_Click(
            object sender,
            EventArgs e)
        {
            // Shows the about window. Below the maximum secret level, the window can also switch
            // role through a password dialog, and an OK result refreshes the secret-mode controls.
            try
            {
                // The splash window is disposed when the handler ends.
                using (var dialog = new SplashWindow())
                {
                    // At the maximum level there is nothing to switch to, so the role-change setup
                    // is skipped.
                    if (this.IsSecretMaxLavel == false)
                    {
                        dialog.CanRollChange = true;
                        dialog.SetClickableRange();
                        // The password dialog shares this window's Parameter.
                        dialog.RollDialog = new PasswordDialog() { Parameter = this.Parameter };
                    }

                    // Only OK triggers the refresh; ChangeSecretModeVisible itself does nothing
                    // unless secret mode is now on.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // May reveal the debug window and rebuild the model list for secret mode.
                        this.ChangeSecretModeVisible();
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler runs no Check, so only the general catch is needed.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>実行イベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ExecuteToolStripButton_Click(
            object sender,
            EventArgs e)
        {
            // The Execute button runs the on-screen initialize, whose contents come from the radio
            // buttons and check boxes.
            try
            {
                //入力チェック
                this.Check();

                // The extra trend warning appears only when the trend box is both enabled and
                // checked; because of short-circuit evaluation the message box is not shown
                // otherwise.
                if (this.TrendCheckBox.Enabled == true &&
                    this.TrendCheckBox.Checked == true &&
                    this.MessageManager.Show(MessageID.TrendFolderWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    // トレンドモジュールを初期化する場合は再度確認メッセージを表示する
                    return;
                }

                // The general confirmation always follows, including after the trend warning has
                // been accepted.
                using (var dialog = new WarningDialog())
                {
                    //確認メッセージダイアログを表示
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // 確認メッセージダイアログがキャンセルで終了した場合、
                        // 処理を実行しない
                        return;
                    }
                }

                // The parameterless overload reads the current control states to build the
                // truncate set.
                this.Execute();
            }
            catch (ApplicationException ex)
            {
                // Application messages, including Check failures.
                this.ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure.
                this.ShowException(ex);
            }
        }

        #endregion

        #region other event

        /// ********************************************
        /// <summary>終了イベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ExitToolStripButton_Click(
            object sender
           ,EventArgs e)
        {
            // Closing raises FormClosed, where the debug window is disposed.
            try
            {
                // Close is reached from both the toolbar button and the File > Exit menu item.
                this.Close();
            }
            catch (Exception ex)
            {
                // Reports any failure raised while closing.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>システムのコンボボックス値変更イベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void TargetSystemComboBox_SelectedIndexChanged(
            object sender
           ,EventArgs e)
        {
            // Refreshes the model list for the newly selected system.
            try
            {
                // Returns when SelectedValue is not a boxed int, which also covers null, and while
                // Initialize is still running; Initialize assigns _targetSystem and calls
                // ChangeModelName itself.
                if (this.TargetSystemComboBox.SelectedValue is int == false ||
                    this._isInitialize == true)
                {
                    // No state is changed in this early exit.
                    return;
                }

                // Stored before ChangeModelName, which reads the field instead of the combo.
                this._targetSystem = (SystemTypes)this.TargetSystemComboBox.SelectedValue;

                // Rebinds the model combo; that can raise the model combo handler, which applies
                // the defaults of the new model.
                this.ChangeModelName();
            }
            catch (Exception ex)
            {
                // Reports failures from rebinding.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>コンボボックス値変更イベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void TargetSystemModelComboBox_SelectedIndexChanged(
            object sender
           ,EventArgs e)
        {
            // Applies the selected model's defaults to the address box, the menu items and the
            // check boxes.
            try
            {
                // With no ValueMember set, SelectedValue is the selected CorrespondenceModel
                // itself. Null or any other value ends the handler here, and there is no
                // _isInitialize guard.
                if (TargetSystemModelComboBox.SelectedValue is CorrespondenceModel == false)
                {
                    // Nothing is applied when no model is selected.
                    return;
                }

                // The same lookup is made again by each command that needs the defaults.
                var systemDefault = this.GetSystemDefaultOfSelectedModel();

                // Kept for Execute(ServerEntity).
                _targetServer = systemDefault.ServerType;

                // Replaces whatever address the user typed with the model's default each time the
                // model changes.
                IpAddressNetworkBox.Text = systemDefault.DefaultIpAddress;
                // Example: in secret mode the box is always enabled; otherwise it is disabled when
                // the model sets IpAddressNetworkBoxDisabled.
                IpAddressNetworkBox.Enabled = this.IsSecretMode || systemDefault.IpAddressNetworkBoxDisabled == false;

                // Full backup also depends on secret mode through IsFullBackupEnabled.
                ToolFullBackupToolStripMenuItem.Enabled = systemDefault.IsFullBackupEnabled(this.IsSecretMode);
                // Force initialize is offered only for models that allow it.
                ToolForceInitializeSystemToolStripMenuItem.Enabled = systemDefault.AllowForceInitialize;
                // Two of these flags are negative (UpgradeDisabled, RestoreDisabled) and are
                // inverted here, while the others are used as they are.
                ToolUpgradeToolStripMenuItem.Enabled = systemDefault.UpgradeDisabled == false;
                // RestoreDisabled true disables Restore.
                ToolRestoreToolStripMenuItem.Enabled = systemDefault.RestoreDisabled == false;
                // Enables the download item, which the designer creates disabled.
                ToolDownloadToolStripMenuItem.Enabled = systemDefault.DownloadEnabled;
                // Disabling the parent item also blocks its four submenu items.
                ToolBACnetToolStripMenuItem.Enabled = systemDefault.BACnetToolStripMenuEnabled;
                // Enabled per model, while Available was set once in Initialize across all models.
                ToolSearchObjectLogDownloadToolStripMenuItem.Enabled = systemDefault.SearchObjectLogDownloadEnabled;
                // Same per-model enable for the software version item.
                ToolShowSoftwareVersionToolStripMenuItem.Enabled = systemDefault.ShowSoftwareVersionEnabled;
                // Parent of the OS update, result download and reboot items.
                ToolParentOSUpdateToolStripMenuItem.Enabled = systemDefault.OSUpdateEnabled;
                // Parent of the data-management backup and restore items.
                ToolParentDataManagementStripMenuItem.Enabled = systemDefault.AllowDataManagementTool;

                // Disables both radio buttons and the delete group for models that set
                // InitializeGroupBoxDisabled.
                InitializeGroupBox.Enabled = systemDefault.InitializeGroupBoxDisabled == false;

                // Report deletion is blocked when the model sets ReportFileDisabled.
                ReportCheckBox.Enabled = systemDefault.ReportFileDisabled == false;

                // These three boxes use positive enable flags from the model.
                IconCheckBox.Enabled = systemDefault.IconCheckBoxEnabled;
                // Layout deletion is enabled per model.
                LayoutCheckBox.Enabled = systemDefault.LayoutFileEnabled;
                // Position deletion is enabled per model.
                PositionCheckBox.Enabled = systemDefault.PositionFileEnabled;


                // Models without trend files disable the whole trend group, including its check
                // box.
                TrendGroupBox.Enabled = systemDefault.TrendFileEnabled;

                // The Execute state is recomputed because the enabled check boxes and the address
                // may have changed above.
                this.DeleteCheckBox_CheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                // Reports failures while applying defaults.
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// Reacts to every field edit in the address box, not only when focus leaves it, by reusing
        /// the Validated logic.
        /// </summary>
        private void IpAddressNetworkBox_FieldChanged(object sender, NetworkBoxFieldChangedEventArgs e)
        {
            // Refreshes the ping button and Execute state on each field edit.
            this.IpAddressNetworkBox_Validated(sender, e);
        }

        /// ********************************************
        /// <summary>IPアドレスのキーダウンイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void IpAddressNetworkBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the address box acts as a shortcut for PING.
            try
            {
                // The enabled check means Enter only pings an address that parsed.
                if (e.KeyCode == Keys.Enter && this.PingButton.Enabled == true)
                {
                    // Goes through PingButton_Click with its disable/enable handling.
                    this.PingButton.PerformClick();
                }
            }
            catch (Exception ex)
            {
                // Reports any failure from the ping shortcut.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>IPアドレスの変更有効化イベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void IpAddressNetworkBox_Validated(object sender, EventArgs e)
        {
            // PingButton.Enabled doubles as the "address is valid" flag that ChangeControlEnable
            // tests.
            try
            {
                this.PingButton.Enabled = IPAddress.TryParse(this.IpAddressNetworkBox.Text, out _);

                // Refreshes the delete group and the Execute state through the radio handler.
                this.ProcessingRadioButton_CheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                // Reports any failure while refreshing.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>PINGコマンドのイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private async void PingButton_Click(object sender, EventArgs e)
        {
            // Async void event handler: exceptions after the await are caught here, not by the
            // caller.
            try
            {
                // Disables the whole window so no command can start while the ping runs.
                this.Enabled = false;

                // Assigned inside the worker lambda and read after the await.
                StringBuilder result = null;

                // The ping runs on a thread-pool thread so the window stays responsive.
                await Task.Run(()
                    => result = NetworkUtility.CheckPing(this.IpAddressNetworkBox.Text, this.MessageManager));

                // A null result shows no message box.
                if (result != null)
                {
                    // Shows the ping output in a plain message box.
                    MessageBox.Show(this, result?.ToString(), "ping");
                }
            }
            catch (Exception ex)
            {
                // Reports any failure from the ping.
                this.ShowException(ex);
            }
            finally
            {
                // Re-enables the window on every path, including exceptions.
                this.Enabled = true;
            }
        }

        /// ********************************************
        /// <summary>処理内容イベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ProcessingRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by both radio buttons, so it runs for the one being unchecked as well as the
            // one being checked.
            try
            {
                // Individual deletions can be chosen only in "delete specific data" mode.
                this.DeleteGroupBox.Enabled = this.DeleteRadioButton.Checked;

                // Recomputes the Execute state for the new mode.
                this.ChangeControlEnable();
            }
            catch (Exception ex)
            {
                // Reports any failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>処理内容イベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void DeleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all six delete boxes and the trend box.
            try
            {
                // Any tick change can change whether there is something to execute.
                this.ChangeControlEnable();
            }
            catch (Exception ex)
            {
                // Reports any failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>バックアップ先フォルダ参照ボタンのイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void BackupBrowseButton_Click(object sender, EventArgs e)
        {
            // Lets the user pick the backup folder instead of typing it; the text box is
            // read-only.
            try
            {
                // The folder dialog is disposed when the handler ends.
                using (var dialog = new FolderBrowserDialog())
                {
                    // Starts browsing from the current folder text.
                    dialog.SelectedPath = BackupFolderTextBox.Text;

                    // Cancelling keeps the previous folder.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The chosen path is later copied into server.BackupDirectory when the
                        // check box is ticked.
                        this.BackupFolderTextBox.Text = dialog.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports any failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>バックアップ先フォルダ指定のイベント処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void BackupFolderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The folder controls follow the check box; Check then requires a non-empty folder
            // when it is ticked.
            try
            {
                // One value drives both controls.
                var use = this.BackupFolderCheckBox.Checked;
                // The text box is enabled only while the check box is ticked.
                this.BackupFolderTextBox.Enabled = use;
                // The browse button follows the same state.
                this.BackupBrowseButton.Enabled = use;
            }
            catch (Exception ex)
            {
                // Reports any failure.
                this.ShowException(ex);
            }
        }

        /// ********************************************
        /// <summary>初期化処理</summary>
        /// <remarks></remarks>
        /// ********************************************
        protected override void Initialize()
        {
            // The base initialization runs first, before any control here is filled.
            base.Initialize();

            // システム 選択
            var countrySettingManager = new CountrySettingManager();

            // Only systems listed for the Initialize function are offered.
            var systemNameNResourceCollection = countrySettingManager.GetSystemListResource(FunctionTypes.Initialize);

            // Binding the list may raise the system combo handler, which is skipped while
            // _isInitialize is true.
            TargetSystemComboBox.DataSource = systemNameNResourceCollection;

            //モデル名リストの作成
            var correspondenceModelManager = new CorrespondenceModelManager();

            // The model list is read once. The three Available settings that follow hide the
            // search-object-log, OS update and software-version items unless at least one model in
            // the list enables them; per-model Enabled is applied later in the model combo
            // handler.
            _systemModelList = correspondenceModelManager.Read().GetSystemModelNameEntity();

            //searchobjectlog・ダウンロードがボタン表示のチェック
            this.ToolSearchObjectLogDownloadToolStripMenuItem.Available =
                _systemModelList.CorrespondenceModels.Any((x) => x.DefaultSetting.SearchObjectLogDownloadEnabled);

            //BACネット　OSアップデート ボタン表示のチェック
            this.ToolParentOSUpdateToolStripMenuItem.Available =
                this._systemModelList.CorrespondenceModels.Any((x) => x.DefaultSetting.OSUpdateEnabled);

            //BACネット　SoftwareVersion確認 ボタン表示のチェック
            this.ToolShowSoftwareVersionToolStripMenuItem.Available =
                this._systemModelList.CorrespondenceModels.Any((x) => x.DefaultSetting.ShowSoftwareVersionEnabled);

            // 処理内容のラジオボタン デフォルトON
            SettingRadioButton.Checked = true;
            // 初期化ファイル群 デフォルトは全部チェックON
            DeleteFlowLayoutPanel.GetControls<CheckBox>().Iterate((c) => c.Checked = true);
            // トレンドファイル デフォルトはチェックON
            TrendCheckBox.Checked = true;

            // バックアップ先フォルダ名は利用しない
            BackupFolderCheckBox.Checked = false;
            // Set directly because unticking a box that is already unticked raises no
            // CheckedChanged, so the check box handler would not run.
            BackupFolderTextBox.Enabled = false;
            // Disabled for the same reason as the text box.
            BackupBrowseButton.Enabled = false;

            // システムのコンボボックス変更に紐付く処理を行う
            _targetSystem = (SystemTypes)this.TargetSystemComboBox.SelectedValue;
            // Applies the system selection by hand, since the combo handler was skipped during
            // binding; this fills the model combo and through it the model defaults.
            this.ChangeModelName();

            // Does nothing unless secret mode is on; otherwise it shows the debug window and
            // rebuilds the model list.
            this.ChangeSecretModeVisible();

            // Always creates the debug window and shows it only under its own conditions.
            ShowDebugWindow();

            // From here on, system combo changes are handled normally.
            _isInitialize = false;

        }

        /// ********************************************
        /// <summary>実行ボタンの活性非活性を設定する。</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ChangeControlEnable()
        {
            // Example: a valid address with "Setting Files" selected gives true; a valid address
            // in delete mode with no valid ticked box and no trend gives false; an address that
            // does not parse always gives false.
            var enable = this.PingButton.Enabled == true &&
                (this.SettingRadioButton.Checked == true ||
                this.DeleteFlowLayoutPanel.GetControls<CheckBox>().Any((c) => c.ValidChecked()) == true ||
                this.TrendCheckBox.ValidChecked() == true);

            // 物理システム別による、実行ボタンの活性非活性について
            if (_targetSystem == SystemTypes.AhuController365A ||
                _targetSystem == SystemTypes.AhuController365B ||
                _targetSystem == SystemTypes.AhuController365C)
            {
                // The three AhuController365 systems never enable Execute, whatever the boxes
                // show.
                enable = false;
            }

            // Both entry points share one state.
            this.OperationExecuteToolStripMenuItem.Enabled = enable;
            // Toolbar button matches the menu item.
            this.ExecuteToolStripButton.Enabled = enable;
        }

        /// ********************************************
        /// <summary>入力チェックを行う。</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void Check()
        {
            // Only the backup folder is checked: ticked with empty text fails, and unticked always
            // passes.
            if (this.BackupFolderCheckBox.Checked &&
               string.IsNullOrEmpty(this.BackupFolderTextBox.Text))
            {
                // The ApplicationException is caught by each handler and shown as a message.
                throw new ApplicationException(GetMessage(MessageID.NoInputBackupDirectoryName));
            }
        }

        /// ********************************************
        /// <summary>初期化処理を実行する。</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void Execute()
        {
            // Builds the Initialize command from the screen state chosen with the radio buttons
            // and check boxes.
            var server = new ServerEntity(IpAddressNetworkBox.Text);

            server.Address = IpAddressNetworkBox.Text;

            // Every branch below uses the Initialize operation.
            server.SetOperation(OperationSFC.Initialize);

            // 処理指定
            if (SettingRadioButton.Checked == true)
            {
                // デフォルト設定の場合
                server.SetNewTruncate(TruncateGroup.InitializeSet);

                // 各システムのデフォルト設定を取得
                var systemDefault = GetSystemDefaultOfSelectedModel();

                // In settings mode, layout and trend are added by the model's defaults rather than
                // by the boxes.
                if (systemDefault.ShouldDeleteLayoutFile == true)
                {
                    // レイアウトファイル削除
                    server.AddTruncate(TruncateGroup.Layout);
                }

                if (systemDefault.ShouldDeleteTrendFile == true)
                {
                    // トレンドファイル削除
                    server.AddTruncate(TruncateGroup.Trend);
                }
            }
            else if (DeleteRadioButton.Checked == true)
            {
                // 個別指定の場合 – ファイル種類別に指定
                // スケジュールファイル削除
                if (this.ScheduleCheckBox.ValidChecked() == true)
                {
                    // Each ticked box adds its own group; when none is ticked, the set holds only
                    // what follows.
                    server.AddTruncate(TruncateGroup.Schedule);
                }

                // アラーム履歴ファイル削除
                if (this.AlarmCheckBox.ValidChecked() == true)
                {
                    // Alarm history group.
                    server.AddTruncate(TruncateGroup.Alarm);
                }

                // レポート情報ファイル削除
                if (ReportCheckBox.ValidChecked() == true)
                {
                    // Report group, whose box may be disabled by the model.
                    server.AddTruncate(TruncateGroup.Report);
                }

                // アイコン配置ファイル削除
                if (this.IconCheckBox.ValidChecked() == true)
                {
                    // Icon group.
                    server.AddTruncate(TruncateGroup.Icon);
                }

                // レイアウトファイル削除
                if (this.LayoutCheckBox.ValidChecked() == true)
                {
                    // Layout group.
                    server.AddTruncate(TruncateGroup.Layout);
                }

                // 位置情報ファイル削除
                if (this.PositionCheckBox.ValidChecked() == true)
                {
                    // Position group.
                    server.AddTruncate(TruncateGroup.Position);
                }
            }

            // Applies in both modes. In settings mode Trend can therefore come both from the model
            // default and from this box.
            if (TrendCheckBox.ValidChecked() == true)
            {
                // トレンドファイル
                server.AddTruncate(TruncateGroup.Trend);
            }

            // Hands the entity to the shared execution path.
            Execute(server);
        }

        /// ********************************************
        /// <summary>工場出荷時状態への初期化を実行する。</summary>
        /// <param name="systemDefault">選択されている機種のシステムデフォルト</param>
        /// <param name="isDelete">コントローラ内のバックアップも削除するか</param>
        /// <param name="isForce">強制初期化（強制設定バージョンに合わせる）か</param>
        /// <remarks>設定ファイルと利用者のデータをすべて削除する。トレンドはトレンドファイルを持つ機種だけ削除する。</remarks>
        /// ********************************************
        private void ExecuteCommonInitialize(SystemModelDefault systemDefault, bool isDelete, bool isForce)
        {
            // Factory-state initialize shared by the normal and forced menu items.
            var server = new ServerEntity(this.IpAddressNetworkBox.Text);

            // Same address handling as the other commands.
            server.Address = this.IpAddressNetworkBox.Text;

            // Uses the Initialize operation with a combined truncate set.
            server.SetOperation(OperationSFC.Initialize);

            // TruncateGroup is combined as flags: both the initialize and restore groups start the
            // set.
            server.SetNewTruncate(TruncateGroup.InitializeSet | TruncateGroup.RestoreSet);

            // Trend is included only for models whose defaults have trend files.
            if (systemDefault.TrendFileEnabled == true)
            {
                // Adds Trend to the combined set.
                server.AddTruncate(TruncateGroup.Trend);
            }

            // The answer from the warning dialog's delete check box adds the controller backup.
            if (isDelete == true)
            {
                // コントローラ内のバックアップも削除
                server.AddTruncate(TruncateGroup.ControllerBackup);
            }

            // 強制初期化は強制設定バージョンに、通常はコントローラのバージョンに合わせる
            server.SetUseVersion(isForce);

            // The version flag has already been set above according to isForce.
            this.Execute(server);
        }

        /// ********************************************
        /// <summary>指定された処理を実行する。</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void Execute(ServerEntity server)
        {
            // バックアップ先フォルダ設定
            if (BackupFolderCheckBox.Checked == true)
            {
                // The folder is used only when the check box is ticked; Check has already rejected
                // a ticked box with empty text.
                server.BackupDirectory = BackupFolderTextBox.Text;
            }
            else
            {
                // An empty string, not null, marks "no folder chosen".
                server.BackupDirectory = string.Empty;
            }

            // コントローラ種類
            server.SystemType = _targetSystem;

            // Both types come from the fields set by the combo handlers.
            server.ServerType = _targetServer;

            // Sets the language on the entity before the shared parameters are added.
            server.SetLanguage();

            // Maps each message's attribute value, as a string, to its localized text for the
            // controller.
            var message = new Dictionary<string, string>();

            // Covers every MessageID member; members without a value attribute are skipped.
            foreach (MessageID item in Enum.GetValues(typeof(MessageID)))
            {
                var no = VALRIVIA.Framework.Attribute.ValueAttribute.GetValueAttribute(item);
                // A null attribute value means the member has no number and is left out.
                if (no != null)
                {
                    // One success message is formatted with the selected system and model names.
                    if (item == MessageID.CreateMessageM1002WebAgentResultCommandSuccess)
                    {
                        // Formats the Model message from the visible combo texts, for example the
                        // system name and the model name as displayed.
                        var systemModelName = GetMessage(MessageID.Model, new object[] { this.TargetSystemComboBox.Text, this.TargetSystemModelComboBox.Text });
                        // Dictionary.Add throws ArgumentException if two members carry the same
                        // value.
                        message.Add(Convert.ToString(no), GetMessage(item, new object[] { systemModelName }));
                    }
                    else
                    {
                        // All other messages are added without format arguments.
                        message.Add(Convert.ToString(no), GetMessage(item));
                    }
                }
            }

            // システム種類別のデフォルト値先に取得する。
            server.SetSystemDefault(this.GetSystemDefaultOfSelectedModel());

            // Runs after the model defaults have been set on the entity in the line above.
            server.SetCommonParameter();

            // The progress dialog is disposed when the operation window closes.
            using (var progressDialog = new InitializerProgressDialog())
            {
                // The dialog gets the entity for display.
                progressDialog.Server = server;

                // The window is passed as SynchronizingObject, together with the message table.
                var controller = new OperationController
                {
                    Messages = message,
                    SynchronizingObject = this
                };

                // All handlers are attached before BeginInitializer, so no early event is lost.
                controller.ProcessStateChanged += progressDialog.ProcessStateChanged;
                // Progress updates go to the dialog.
                controller.ProgressChanged += progressDialog.ProgressChanged;
                // The dialog is told about each action.
                controller.ActionExecuting += progressDialog.ActionExecuting;
                // Status changes go to the dialog.
                controller.StatusChanged += progressDialog.StatusChanged;

                // The debug window receives action details only when it exists.
                if (_debug != null)
                {
                    // Gets every action execution for the debug log.
                    controller.ActionExecution += _debug.ActionExecution;
                }

                // Starts the operation before the modal dialog opens.
                controller.BeginInitializer(server);

                // Blocks this handler until the progress dialog is closed.
                progressDialog.ShowDialog(this);
            }

            // Writes the debug log only after the operation window has closed.
            _debug?.OutputLog();
        }

        /// ********************************************
        /// <summary>モデル名を取得。</summary>
        /// <remarks></remarks>
        /// ********************************************
        private void ChangeModelName()
        {
            // Works from the stored system, not from the combo.
            var systemTypes = this._targetSystem;

            // The list depends on secret mode, so it is rebuilt after a mode change.
            var correspondenceModels = _systemModelList.GetCorrespondenceModelCollection(systemTypes, this.IsSecretMode);

            // Bound as a List because SetModelName casts DataSource back to
            // List<CorrespondenceModel>.
            this.TargetSystemModelComboBox.DataSource = correspondenceModels.ToList();
            // Shows the model name; no ValueMember is set, so SelectedValue stays the model
            // object.
            this.TargetSystemModelComboBox.DisplayMember = nameof(CorrespondenceModel.ModelName);

            // コントローラ種類毎の機種名のリストと比較して、対象が1つの場合は
            // 機種名のコンボボックスを非表示にする。
            this.TargetSystemModelComboBox.Enabled = correspondenceModels.Count > 1;

            // Example: with one model the combo is disabled and no default is applied; with two or
            // more it is enabled and the default model is selected.
            if (TargetSystemModelComboBox.Enabled)
            {
                // デフォルトの機種名を取得し、機種名のコンボボックスに設定する。
                this.SetModelName(correspondenceModels.GetDefaultModel());
            }
        }

        /// ********************************************
        /// <summary>選択されているモデル情報を対象コントローラに設定する。</summary>
        /// <remarks></remarks>
        private void SetModelName(CorrespondenceModel setModel)
        {
            // A null default model leaves the selection as binding set it.
            if (setModel == default)
            {
                // No change to the selection.
                return;
            }

            // Valid only because ChangeModelName binds a List.
            var correspondenceModels = (List<CorrespondenceModel>)this.TargetSystemModelComboBox.DataSource;

            // Matches by No. If no entry matches, FindIndex returns -1, which clears the
            // selection, and the model handler then returns early.
            TargetSystemModelComboBox.SelectedIndex = correspondenceModels.FindIndex((x) => x.No == setModel.No);
        }

        /// <summary>
        /// Runs after startup and after a role change; it acts only in secret mode.
        /// </summary>
        private void ChangeSecretModeVisible()
        {
            // Outside secret mode nothing is shown or rebuilt.
            if (this.IsSecretMode == false)
            {
                // Leaves the debug window and the model list as they are.
                return;
            }

            // Shows the debug window if its conditions allow.
            this.ShowDebugWindow();

            // Rebuilds the model list with the secret-mode models.
            this.ChangeModelName();
        }

        /// ********************************************
        /// <summary>選択された機種のシステムデフォルトを取得する</summary>
        /// <remarks></remarks>
        private SystemModelDefault GetSystemDefaultOfSelectedModel()
        {
            // A plain cast, so a null SelectedValue gives a null model.
            var correspondenceModel = (CorrespondenceModel)TargetSystemModelComboBox.SelectedValue;
            // A new manager is created on every lookup.
            var systemModelDefaultManager = new SystemModelDefaultManager();
            // Called by the model handler and by each command that needs the defaults.
            return systemModelDefaultManager.GetSystemModelDefault(correspondenceModel, true);
        }

        /// ********************************************
        /// <summary>読込結果を出力するためのデバッグ画面を表示する</summary>
        /// <remarks></remarks>
        private void ShowDebugWindow()
        {
            // The debug window is created once and reused until it is closed. Later calls only
            // decide whether to show it, so a window created while hidden can be shown after the
            // secret mode changes.
            if (this._debug != null && this._debug.IsDisposed)
            {
                // Drops a window the user has closed, so a new one is created below.
                this._debug = null;
            }

            // Creates the window only when there is none.
            this._debug ??= new DebugWindow() { Parameter = this.Parameter };

            // Shown at the maximum secret level or when AllowConnectionLog is true; otherwise it
            // stays hidden but still exists.
            if (this.IsSecretMaxLavel || AppUtility.AllowConnectionLog() == true)
            {
                // Show on a window that is already visible changes nothing visible.
                _debug.Show();
            }
        }
        #endregion
    }
}
