/*
 * Runs the main window of a settings tool: it opens settings files and hands them to a
 * configuration window, keeps the recent-file history, and builds the Tool menus for templates,
 * imports, address search, frequency, language and secret mode. Every way of opening settings
 * (new, file dialog, recent menu, drag and drop, grid double-click, download, import) ends in the
 * Execute overloads, which check country and secret mode, record history, load equipment models
 * and show a SystemConfigurationWindow. Initialize builds the dynamic menus and wires the
 * frequency, language, template and drag-and-drop handlers that the designer leaves unbound. The
 * shared Parameter object carries project frequency, customer, language, history and the
 * UseCapacityEquipments flag, which several handlers set and then reset.
 */
namespace Midarel.SFC
{

    using System;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Midarel.SFC.Entity;
    using Midarel.SFC.Extensions;
    using Midarel.SFC.Manager;
    using Midarel.SFC.UI.Forms.Control;
    using Midarel.SFC.Utilities;
    using VALRIVIA.Framework.UI.Forms.Control;
    using VALRIVIA.Framework.Globalization.Formatter;
    using SystemSettingEntity = Midarel.SFC.Entity.SystemSettingEntity;
    using Settings = Midarel.Entity.Settings;
    using Trace = Midarel.Common.Trace;

    /// <summary>
    /// Midarel.SFC.MainWindow の表現です。
    /// </summary>
    public partial class MainWindow : BaseWindow
    {

        #region <宣言Field>

        /// <summary>
        /// Extensions accepted by drag and drop; filled in Initialize from
        /// GetAllFileExtensions(false) and compared against Path.GetExtension, which keeps the
        /// leading dot, so the stored values must use that same form to match.
        /// </summary>
        private string[] fileExtensions;

        /// <summary>
        /// Extension without a dot, used both to build "*.xls" for dialog filters and as the dialog
        /// DefaultExt for template and model-list files.
        /// </summary>
        private readonly string OutputExtension = "xls";

        /// <summary>
        /// Maximum number of entries passed to GetHistoryMenuItems when rebuilding the recent-files
        /// menu.
        /// </summary>
        private readonly int RecentUseLimit = 9;

        #endregion

        #region <基本Constructor>

        /// <summary>
        /// Midarel.SFC.MainWindow の新しいインスタンスを作成します。
        /// </summary>
        public MainWindow()
            : base()
        {
            // Lifecycle handlers are attached before InitializeComponent; none of them runs until
            // the form is actually shown or closed.
            FormClosed += MainWindow_FormClosed;
            FormClosing += MainWindow_FormClosing;
            VisibleChanged += MainWindow_VisibleChanged;
            Shown += MainWindow_Shown;
            InitializeComponent();
        }

        #endregion

        #region <イベントMethod>

        /// <summary>
        /// Main処理後に発生します。
        /// </summary>
        private void MainWindow_Shown(object sender, EventArgs e)
        {
            try
            {
                BringToForeground();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// Visible プロパティが変更された後で発生します。
        /// </summary>
        private void MainWindow_VisibleChanged(object sender, EventArgs e)
        {
            // A failure here is shown to the user and otherwise ignored, so the window still
            // becomes visible.
            try
            {
                // VisibleChanged also fires on hide; the refresh below only runs when the window
                // becomes visible.
                if (!Visible)
                {
                    return;
                }
                // Refreshes the grid and recent-files menu, reapplies secret-mode items, then
                // clears UseCapacityEquipments so each visible period of the main window starts
                // with the flag off regardless of what another window left in Parameter.
                UpdateHistory();
                ChangeSecretModeVisible();
                Parameter.UseCapacityEquipments = false;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// フォームが閉じられる直前に発生します。
        /// </summary>
        /// <remarks>フォームを閉じるのをキャンセルできます。</remarks>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any answer other than OK cancels the close, so the Exit menu item and toolbar
                // button, which only call Close, also go through this confirmation.
                if (MessageManager.Show(MessageID.ApplicationExit, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    e.Cancel = true;
                }
                else
                {
                    // The position is marked for saving only when the window is not minimized, so
                    // a minimized state is not persisted as the window position.
                    SavePosition = this.WindowState != FormWindowState.Minimized;
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// フォームが閉じられた後に発生します。
        /// </summary>
        private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Parameters are written before the connection log is moved; if Write throws, the log
            // move is skipped and the error is shown.
            try
            {
                // 設定保存
                new ParameterManager().Write(Parameter);

                new ConnectionLogManager().MoveLogFile();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [新規作成]が呼び出されたときに発生します。
        /// </summary>
        private void FileNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Menu entries and toolbar buttons delegate to the button handlers so each action has
            // a single implementation.
            CreateButton_Click(sender, e);
        }

        /// <summary>
        /// [開く]が呼び出されたときに発生します。
        /// </summary>
        private void FileOpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeButton_Click(sender, e);
        }

        /// <summary>
        /// [アップロード]が呼び出されたときに発生します。
        /// </summary>
        private void FileUploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UploadToolStripButton_Click(sender, e);
        }

        /// <summary>
        /// "Settingファイルダウンロード" を実行する処理を表します。
        /// </summary>
        private void FileDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The download window receives the shared Parameter; on OK its downloaded settings
                // and file path go to Execute, which also records that path in history.
                using (var dialog = new SettingDownloadWindow())
                {
                    dialog.Parameter = Parameter;
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    Execute(dialog.DownloadSettings, dialog.DownloadSettingFilePath);
                }
            }
            catch (ApplicationException ex)
            {
                ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [最近使ったファイル]の項目が呼び出されたときに発生します。
        /// </summary>
        private void HistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only menu items built by GetHistoryMenuItems carry a HistoryEntity tag; any
                // other sender falls through without action.
                if (sender is ToolStripMenuItem menu && menu.Tag is HistoryEntity history)
                {
                    // A history entry can point at a file deleted since it was recorded; that case
                    // becomes an ApplicationException shown as a user message instead of a read
                    // failure.
                    if (!File.Exists(history.FilePath))
                    {
                        throw new ApplicationException(GetMessage(MessageID.HistoryFileNotFound));
                    }
                    Execute(history.FilePath);
                }
            }
            catch (ApplicationException ex)
            {
                ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [終了]が呼び出されたときに発生します。
        /// </summary>
        private void FileExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// [Model Update]が呼び出されたときに発生します。
        /// </summary>
        private void ToolUpdateModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // UpdateSettingFiles throws ApplicationException when the chosen file fails the
                // synchronization check, which lands in the first catch as a plain message.
                this.UpdateSettingFiles();
            }
            catch (ApplicationException ex)
            {
                ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [Model Editor]が呼び出されたときに発生します。
        /// </summary>
        private void ToolModelEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The informational message is shown before the editor opens, and the editor runs
                // modally with the shared Parameter.
                MessageManager.Show(MessageID.ModelEditorMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                using (var modelEditor = new ModelEditorMainWindow())
                {
                    modelEditor.Parameter = Parameter;
                    modelEditor.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [テンプレート-モデルリスト]が呼び出されたときに発生します。
        /// </summary>
        private async void ToolTemplateModelListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The handler is async void, so all exceptions must be caught here; otherwise they
            // would escape to the UI thread.
            try
            {
                await this.OutputModelListAsync();
            }
            catch (ApplicationException ex)
            {
                ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                // OutputModelListAsync disables the window only after the save dialog is accepted;
                // re-enabling here covers success, failure and cancellation alike.
                this.Enabled = true;
            }
        }

        /// <summary>
        /// [テンプレート-モデルリスト]が呼び出されたときに発生します。
        /// </summary>
        private async void ToolTemplateModelListLegacyCarrierToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the plain model list, but model data is loaded for the legacy
                // carrier system and the manager is told to produce the legacy carrier list.
                await OutputModelListAsync(isLegacyCarrier: true);
            }
            catch (ApplicationException ex)
            {
                ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// [テンプレート-モデルリスト]が呼び出されたときに発生します。
        /// </summary>
        private async void ToolTemplateCapacityModelListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The capacity list reuses the plain model-list output, differing only by this
                // flag, which the finally block clears even when output fails.
                Parameter.UseCapacityEquipments = true;
                await this.OutputModelListAsync();
            }
            catch (ApplicationException ex)
            {
                ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
            finally
            {
                Parameter.UseCapacityEquipments = false;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// [履歴削除]を開くときに発生します。
        /// </summary>
        private void ToolHistoryDeleteToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Enables each delete entry only when it can act: delete-all needs at least one
            // history entry, delete-selected needs a selected grid row.
            ToolHistoryDeleteAllToolStripMenuItem.Enabled = Parameter.ProjectEntity.HistoryCollection.Any();
            ToolHistoryDeleteSelectToolStripMenuItem.Enabled = HistoryGridView.HasSelectedRow;
        }

        /// <summary>
        /// [選択している履歴を削除]が呼び出されたときに発生します。
        /// </summary>
        private void ToolHistoryDeleteSelectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion runs only after confirmation; the grid removes the rows and
                // UpdateHistory then rebuilds both the grid and the recent-files menu from the
                // updated history.
                if (ShowConfirmMessage(MessageID.ConfirmDelete) != DialogResult.OK)
                {
                    return;
                }
                HistoryGridView.Remove();
                this.UpdateHistory();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [すべて削除]が呼び出されたときに発生します。
        /// </summary>
        private void ToolHistoryDeleteAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ShowConfirmMessage(MessageID.ConfirmDelete) != DialogResult.OK)
                {
                    return;
                }
                HistoryGridView.RemoveAll();
                this.UpdateHistory();
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [engineer file]が呼び出されたときに発生します。
        /// </summary>
        private void ToolEngineerFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The engineer file window is modal and is not given the shared Parameter.
                using (var engineer = new EngineerFileMainWindow())
                {
                    engineer.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// 周波数の[ToolStripMenuItem_Click]が呼び出されたときに発生します。
        /// </summary>
        private void ModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Called for every item in both frequency sub-menus. Example: clicking the 60Hz
                // "Korea" item checks only that item, sets Frequency to 60 and Customer to "Korea"
                // from its Tag.
                ChangeModelMenuItemChecked((ToolStripMenuItem)sender);
                ChangeFrequency((ToolStripMenuItem)sender);
                Parameter.ProjectEntity.Customer = (string)((ToolStripMenuItem)sender).Tag;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [usb download]が呼び出されたときに発生します。
        /// </summary>
        private void ToolUsbDownloadStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The USB download always targets BACnet with the BNIF server type; Initialize
                // shows this menu item only when a matching BMS entity exists for the country.
                OutputDownloadFilesToUsb(SystemTypes.BACnet, ServerTypes.BNIF);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [pulse check]が呼び出されたときに発生します。
        /// </summary>
        private void ToolPulseCheckStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The pulse check window is modal and works on the shared Parameter.
                using (var frm = new PulseCheckWindow())
                {
                    frm.Parameter = Parameter;
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [初期化ツール]が呼び出されたときに発生します。
        /// </summary>
        private void ToolInitializationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var initializer = new InitializerWindow())
                {
                    initializer.Parameter = Parameter;
                    initializer.ShowDialog(this);

                    // Secret-mode items are re-evaluated after the dialog closes, whatever its
                    // result, since the initializer receives the shared Parameter.
                    this.ChangeSecretModeVisible();
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [data convert]が呼び出されたときに発生します。
        /// </summary>
        private void ToolDataConvertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var convertDialog = new DataConvertDialog())
                {
                    convertDialog.Parameter = Parameter;
                    convertDialog.ShowDialog(this);

                    // The history list is refreshed only when the dialog reports a conversion,
                    // avoiding a redundant rebuild on cancel.
                    if (convertDialog.IsConverted)
                    {
                        this.UpdateHistory();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [言語]の項目が呼び出されたときに発生します。
        /// </summary>
        private void LanguageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the clicked language item stays checked; every other item in the sub-menu
                // is unchecked.
                foreach (ToolStripMenuItem menu in ToolLanguageToolStripMenuItem.DropDownItems)
                {
                    menu.Checked = menu.Equals(sender);
                }
                // The Tag holds a language code such as "en" or "ja" set in the designer and is
                // stored in the project.
                var language = (string)((ToolStripMenuItem)sender).Tag;
                Parameter.ProjectEntity.Language = language;

                // The running language is not switched here; the user is only told when the stored
                // choice differs from Language.Current.
                if (language != Language.Current)
                {
                    ShowMessage(MessageID.ChangedLanguage, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [仕向地の変更]が呼び出されたときに発生します。
        /// </summary>
        private void ToolChangeCountryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var selectCountry = new CountrySelectDialog())
                {
                    selectCountry.Parameter = Parameter;
                    // This dialog is shown without an owner, unlike the others; the message
                    // appears only on OK and only when the stored country differs from
                    // Country.Current.
                    if (selectCountry.ShowDialog() == DialogResult.OK)
                    {
                        if (Parameter.ProjectEntity.Country != Country.Current)
                        {
                            ShowMessage(MessageID.ChangedCountry, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [バージョン情報]が呼び出されたときに発生します。
        /// </summary>
        private void HelpVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The splash window doubles as a role-change entry point, so secret-mode
                // visibility is refreshed after it closes with OK.
                using (var splash = new SplashWindow())
                {
                    //Splash秘密モード
                    if (!IsSecretMaxLavel)
                    {
                        // Below the top secret level the splash allows a role change through a
                        // clickable area that opens a password dialog using the shared Parameter.
                        splash.CanRollChange = true;
                        splash.SetClickableRange();
                        splash.RollDialog = new PasswordDialog() { Parameter = Parameter };
                    }
                    if (splash.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    ChangeSecretModeVisible();
                }
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [新規作成]が呼び出されたときに発生します。
        /// </summary>
        private void NewToolStripButton_Click(object sender, EventArgs e)
        {
            CreateButton_Click(sender, e);
        }

        /// <summary>
        /// [ファイル選択]が呼び出されたときに発生します。
        /// </summary>
        private void OpenToolStripButton_Click(object sender, EventArgs e)
        {
            ChangeButton_Click(sender, e);
        }
        
        /// <summary>
        /// [アップロード]が呼び出されたときに発生します。
        /// </summary>
        private void UploadToolStripButton_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, failures from the upload window are only traced and no
            // message is shown.
            try
            {
                using (var frm = new UploadWindow())
                {
                    frm.Parameter = this.Parameter;
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex, true);
            }
        }

        /// <summary>
        /// [終了]が呼び出されたときに発生します。
        /// </summary>
        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// [新規作成]が呼び出されたときに発生します。
        /// </summary>
        private void CreateButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Start values; they are replaced by the dialog's choices and are only used after
                // OK.
                var systemType = SystemTypes.None;
                var serverType = ServerTypes.None;
                var systemModelNo = 0;
                using (var frm = new SystemSelectDialog())
                {
                    frm.Parameter = Parameter;
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    systemType = frm.SystemType;
                    serverType = frm.ServerType;
                    systemModelNo = frm.SystemModelNo;
                }
                // New settings take the project's current frequency and customer and the current
                // country, so the country check in Execute passes for them.
                var setting = new Settings(systemType)
                {
                    ServerType = serverType,
                    SystemModelNo = systemModelNo,
                    Frequency = Parameter.ProjectEntity.Frequency,
                    Customer = Parameter.ProjectEntity.Customer,
                    CountryType = Country.Current
                };
                // The legacy carrier initialization runs before the general system initialization;
                // Execute then gets an empty path, so a new setting is not added to history.
                setting.InitializeCreateLegacyCarrierSystem();
                SettingUtility.InitializeSystemSetting(setting);
                Execute(setting);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [ファイル選択]が呼び出されたときに発生します。
        /// </summary>
        private void ChangeButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    // The message supplies a filter pattern and the extensions are joined with ";"
                    // into its placeholder; GetAllFileExtensions(true) is called here, while drag
                    // and drop uses the false variant.
                    dialog.Filter = string.Format(GetMessage(MessageID.ChangeSelectFileFilter), string.Join(";", new SystemModelDefaultManager().GetAllFileExtensions(true)));
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    Execute(dialog.FileName);
                }
            }
            catch (ArgumentException ex)
            {
                // 拡張子指定が不正な場合のException
                ShowApplicationException(new Exception(GetMessage(MessageID.SpecifyOtherFile)));
                // Any ArgumentException in this block, including one from the Filter setter, is
                // reported to the user as a request to pick another file and traced for diagnosis.
                Trace.Write(ex, true);
            }
            catch (ApplicationException ex)
            {
                ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [DragEnter]が呼び出されたときに発生します。
        /// </summary>
        private void SettingFile_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Returning without setting Effect leaves the drop refused, so only file drops
                // pass this point.
                if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    return;
                }
                var dragFilePaths = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Dragging two or more files is refused outright. Example: three files give Length
                // 3 and the cursor shows no-drop.
                if (dragFilePaths.Length > 1)
                {
                    return;
                }
                // With the length check above, this loop runs at most once; the file must exist
                // and carry an extension from fileExtensions.
                for (int i = 0; i <= dragFilePaths.Length - 1; i++)
                {
                    if (!File.Exists(dragFilePaths[i]))
                    {
                        return;
                    }
                    if (!this.fileExtensions.Contains(Path.GetExtension(dragFilePaths[i])))
                    {
                        return;
                    }
                }
                // Copy is the only effect set, which is what lets SettingFile_DragDrop fire.
                e.Effect = DragDropEffects.Copy;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// [DragDrop]が呼び出されたときに発生します。
        /// </summary>
        private void SettingFile_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                var paths = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first path is executed; DragEnter already refuses multi-file drags.
                this.Execute(paths.GetIndexItem(0)); // 複数ファイルドラッグ可能なので、0番目をExecuteに渡す。
            }
            catch (ApplicationException ex)
            {
                ShowApplicationException(ex);
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        #endregion

        #region Overrideメソッド

        /// <summary>
        /// フォームが表示されます。
        /// </summary>
        protected override void Initialize()
        {
            // The base initialization runs first; the rest of this method depends on Parameter,
            // which is used throughout.
            base.Initialize();
            BasicStatusBar1.Visible = true;

            // The grid must be initialized with Parameter and MessageManager before UpdateHistory
            // or the delete handlers use it.
            HistoryGridView.Initialize(Parameter, MessageManager);

            // The dynamic menus are built once here; their items get Tag values that
            // ChangeSecretModeVisible later uses to reveal secret-only entries.
            this.InitializeImportMenu();
            this.InitializeAddressSearchMenu();
            this.InitializeDataConvertMenu();

            // Visibility rather than Enabled is used, so countries without a BACnet BNIF entity
            // never see the USB download entry.
            this.ToolUsbDownloadStripMenuItem.Visible = new CountryBmsManager().ExistBmsEntity(SystemTypes.BACnet, ServerTypes.BNIF);
            this.ToolUpdateModelToolStripMenuItem.SetFormattedText(new UpdateSettingFileManager().GetModelFileName);

            // アイテム設定
            this.FrequencyMenuItems.Iterate(x => x.Click += ModelToolStripMenuItem_Click);
            // Order matters: click handlers are attached and availability is set before
            // InitializeModelMenuItemCheck, whose PerformClick relies on both.
            this.InitializeFrequencyAvailable();

            // 機種メニューに設定されている値を初期値に設定
            this.InitializeModelMenuItemCheck();

            // 言語の選択
            foreach (ToolStripMenuItem menu in ToolLanguageToolStripMenuItem.DropDownItems)
            {
                // Checks the language item whose Tag equals the current culture name; the click
                // handler is attached afterwards, and setting Checked does not raise Click.
                if (menu.Tag.Equals(CultureEntity.Name))
                {
                    menu.Checked = true;
                }
                // Language items have no designer Click handler, so this subscription is their
                // only behaviour.
                menu.Click += LanguageToolStripMenuItem_Click;
            }

            // Assigned before the DragEnter handler is attached below, so the handler never reads
            // an unset array.
            fileExtensions = new SystemModelDefaultManager().GetAllFileExtensions(false);

            // Pairs with MoveLogFile in MainWindow_FormClosed.
            new ConnectionLogManager().Initialize();

            // ウインドウにドラック出来るように
            AllowDrop = true;
            // DragEnter イベントを追加
            this.DragEnter += SettingFile_DragEnter;
            // DragDrop イベントを追加
            this.DragDrop += SettingFile_DragDrop;

            // 履歴の削除キーを登録。
            this.HistoryGridView.DeleteKeyDown += (_, __) => this.ToolHistoryDeleteSelectToolStripMenuItem.PerformClick();
            // 履歴の行ダブルクリックを登録。
            this.HistoryGridView.CellDoubleClick += (_, e) =>
            {
                // Errors from the double-click path are reported the same way as the other open
                // paths.
                try
                {
                    // The grid's cell data is read as a string and opened through the same Execute
                    // path as a chosen file.
                    var data = e.GetData<string>();
                    this.Execute(data);
                }
                catch (ApplicationException ex)
                {
                    ShowApplicationException(ex);
                }
                catch (Exception ex)
                {
                    ShowException(ex);
                }
            };
        }

        /// <summary>
        /// Lazily joins the items of both frequency sub-menus on each access; with the designer
        /// layout that is 7 items at 50Hz and 5 at 60Hz, 12 in all, skipping anything that is not a
        /// ToolStripMenuItem.
        /// </summary>
        private IEnumerable<ToolStripMenuItem> FrequencyMenuItems
        {
            get
            {
                return new[]
                {
                    this.ToolFrequency50HzToolStripMenuItem.DropDownItems,
                    this.ToolFrequency60HzToolStripMenuItem.DropDownItems
                }.SelectMany(x => x.OfType<ToolStripMenuItem>());
            }
        }

        /// <summary>
        /// 指定したファイルパスのSetting情報を元に設定ファイルが作成できる状態にして表示する。
        /// </summary>
        /// <param name="filePath">Settingファイルのパス</param>
        private void Execute(string filePath)
        {
            // Reads and parses the file; a null result means parsing failed, and the reader keeps
            // the line number and text of the last error.
            var reader = new SettingManager();
            var setting = reader.Read(filePath);
            if (setting == null)
            {
                // The user message includes the failing line number and its text, so the file can
                // be corrected.
                throw new ApplicationException(GetMessage(MessageID.ReferenceErrorLine, reader.LastReadErrorLineNumber, reader.LastReadErrorLineText));
            }
            // The file path is forwarded so the opened file is recorded in history.
            this.Execute(setting, filePath);
        }

        /// <summary>
        /// 指定したインスタンスのSetting情報を元に設定ファイルが作成できる状態にして表示する。
        /// </summary>
        /// <param name="settings">機種設定値</param>
        private void Execute(Settings settings)
        {
            // No path means no history entry; used for settings created in memory.
            this.Execute(settings, string.Empty);
        }

        /// <summary>
        /// 指定したインスタンスのSetting情報を元に設定ファイルが作成できる状態にして表示する。
        /// </summary>
        /// <param name="settings">機種設定値</param>
        /// <param name="filePath">settings のファイルパス。履歴に登録します。</param>
        private void Execute(Settings settings, string filePath)
        {
            // Looks up the model default matching the settings before running the checks and
            // loading in the final overload.
            var def = new SystemModelDefaultManager().GetSystemModelDefault(settings);
            this.Execute(settings, filePath, def);
        }

        /// <summary>
        /// 指定したインスタンスのSetting情報を元に設定ファイルが作成できる状態にして表示する。
        /// </summary>
        /// <param name="settings">機種設定値</param>
        /// <param name="filePath">settings のファイルパス。履歴に登録します。</param>
        /// <param name="systemDefault">機種補正クラスのインスタンス</param>
        private void Execute(Settings settings, string filePath, SystemModelDefault systemDefault)
        {
            // Settings from another country are rejected before anything changes: no history
            // entry, no cursor change.
            if (Country.Current != settings.CountryType)
            {
                throw new ApplicationException(GetMessage(MessageID.ExecuteFailedInvalidCountry));
            }

            // Opening requires secret mode when no model default exists or the default is
            // secret-only; in normal mode both cases end here.
            if ((systemDefault == null || systemDefault.SecretOnly) && !IsSecretMode)
            {
                throw new ApplicationException(GetMessage(MessageID.ExecuteFailedNoSecretMode));
            }

            // The cursor is captured so the finally block can restore it even when loading throws.
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The history box is disabled while the configuration window is prepared and
                // re-enabled in finally.
                this.HistoryGroupBox.Enabled = false;

                if (!string.IsNullOrEmpty(filePath))
                {
                    // Only real file paths are added to history; an empty or null path skips this
                    // step.
                    Parameter.ProjectEntity.HistoryCollection.AddFileHistory(filePath, settings);
                }

                // 機器モデル情報の読み込み
                this.ChangeModelData(settings.Frequency, settings.Customer);

                // The capacity flag follows the model default, so new-format models load capacity
                // equipment; the flag stays set until something resets it, such as
                // MainWindow_VisibleChanged.
                this.Parameter.UseCapacityEquipments = systemDefault.AllowNewSettingFileFormat;

                // The configuration window receives the model default, file path, settings and
                // shared Parameter before Startup runs.
                var frm = new SystemConfigurationWindow()
                {
                    SystemDefault = systemDefault,
                    FilePath = filePath,
                    Settings = settings,
                    Parameter = Parameter,
                };
                frm.Startup();
                // Shown modeless with this window as owner, so control returns here at once and
                // the finally block runs immediately after.
                frm.Show(this);
            }
            finally
            {
                Cursor.Current = current;
                this.HistoryGroupBox.Enabled = true;
            }
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// 履歴一覧を更新します。
        /// </summary>
        private void UpdateHistory()
        {
            // The grid is refreshed first because the recent-files items below are built from its
            // data.
            this.HistoryGridView.SetValue();

            // 最近使ったファイル メニュー更新
            // イベント登録をすべて解除
            this.FileRecentUseToolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>()
                .Iterate(m => m.Click -= HistoryToolStripMenuItem_Click);

            // Handlers were detached first so an item instance returned again by
            // GetHistoryMenuItems does not carry the handler twice.
            this.FileRecentUseToolStripMenuItem.DropDownItems.Clear();

            // Up to RecentUseLimit items are rebuilt, each wired to
            // HistoryToolStripMenuItem_Click, which opens the file in its HistoryEntity tag.
            this.FileRecentUseToolStripMenuItem.DropDownItems.AddRange(
                this.HistoryGridView.GetHistoryMenuItems(RecentUseLimit)
                .Select(m =>
                {
                    // HistoryListView の MenuItemをFileメニューで設定できるようにする。
                    m.Click += HistoryToolStripMenuItem_Click;
                    return m;
                })
            .ToArray()
            );

            // An empty history leaves the recent-files menu disabled instead of opening an empty
            // drop-down.
            this.FileRecentUseToolStripMenuItem.Enabled = this.FileRecentUseToolStripMenuItem.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Settingファイルを更新します。
        /// </summary>
        private void UpdateSettingFiles()
        {
            using (var dialog = new OpenFileDialog())
            {
                var manager = new UpdateSettingFileManager();
                // The filter message is formatted with the model file name, so the dialog offers
                // files of that name.
                dialog.Filter = this.GetMessage(MessageID.SelectModelList, manager.GetModelFileName);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // A file that fails the check throws before any backup or update, leaving the
                // current model list untouched.
                if (!manager.CheckTargetModelListFile(dialog.FileName))
                {
                    throw new ApplicationException(GetMessage(MessageID.NotSynchronizationFile));
                }

                // Order matters: back up history, replace the model list with the chosen file,
                // then back up the new current file; the success message appears only after all
                // three steps.
                manager.MakeBackupHistoryModelFile();

                manager.UpdateModelListFile(dialog.FileName);

                manager.MakeBackupCurrentModelFile();

                this.ShowMessage(MessageID.UpdateModelList, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// テンプレートファイル出力処理
        /// </summary>
        /// <param name="systemType">出力対象市スステムタイプ</param>
        /// <param name="serverType">出力対象市サーバータイプ</param>
        /// <param name="updateNo">適用Update番号</param>
        private void OutputTemplateFiles(SystemTypes systemType, ServerTypes serverType, int updateNo)
        {
            using (var dialog = new SaveFileDialog())
            {
                // Filter and default extension both come from OutputExtension, so a name typed
                // without an extension still gets ".xls".
                dialog.Filter = GetMessage(MessageID.ExcelSaveFileFilter, string.Format("*.{0}", OutputExtension));
                dialog.DefaultExt = this.OutputExtension;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                var defaultManager = new SystemModelDefaultManager();
                // The template is the address file of the model default for this system, server
                // and update number.
                var def = defaultManager.GetDefaultWithUpdateNo(systemType, serverType, updateNo);
                var orgPath = def.GetAddressFullPath();
                // Copies with overwrite enabled; the dialog's own overwrite prompt is the only
                // guard against replacing an existing file.
                System.IO.File.Copy(orgPath, dialog.FileName, true);
            }
            // Cancelling returns inside the using block, so the completion message only follows a
            // finished copy.
            this.MessageManager.Show(MessageID.CompleteFileOutput);
        }

        /// <summary>
        /// テンプレートファイルから情報を取得する処理
        /// </summary>
        /// <param name="systemType">システムタイプ</param>
        /// <param name="systemName">表示用のシステム名</param>
        /// <param name="serverType">サーバータイプ</param>
        /// <param name="updateNo">適用Update番号</param>
        private void ImportTemplateFiles(SystemTypes systemType, string systemName, ServerTypes serverType, int updateNo)
        {
            string path = string.Empty;

            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = GetMessage(MessageID.ExcelOpenFileFilter, string.Format("*.{0}", OutputExtension));
                dialog.DefaultExt = this.OutputExtension;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The path is kept past the dialog's disposal because the import work happens
                // after the using block.
                path = dialog.FileName;
            }

            var manager = new SystemModelDefaultManager();
            var def = manager.GetDefaultWithUpdateNo(systemType, serverType, updateNo);
            // Equipment data is loaded for the legacy carrier system when the model's base
            // settings are a legacy carrier, otherwise for the project's frequency and customer.
            if (def.MakeBaseSettings().IsLegacyCarrierSystem())
            {
                this.ChangeModelDataForLegacyCarrier();
            }
            else
            {
                this.ChangeModelData();
            }

            using (var processDialog = new ProcessProgressDialog())
            {
                // The Excel manager reports state and progress to the progress dialog and uses
                // this window as SynchronizingObject.
                var excelManager = new ExcelManagerFactory().GetExcelManager(MessageManager, def, Parameter);
                excelManager.SynchronizingObject = this;
                excelManager.ProcessStateChanged += processDialog.ProcessStateChanged;
                excelManager.ProgressChanged += processDialog.ProgressChanged;

                processDialog.Text = GetMessage(MessageID.ImportTitle, systemName);
                processDialog.Message = GetMessage(MessageID.ImportMessage, systemName);
                // The dialog's maximum comes from the manager, so progress values reported later
                // fit its range.
                processDialog.MaxPercentage = excelManager.GetMaxProcess();

                // 処理実行
                try
                {
                    // The capacity flag follows the model default only while the import runs and
                    // is cleared in finally even if the import or dialog throws.
                    this.Parameter.UseCapacityEquipments = def.AllowNewSettingFileFormat;
                    excelManager.BeginImportTemplate(path);
                    // BeginImportTemplate starts the import and the modal progress dialog blocks
                    // here until it closes; the settings are read only afterwards.
                    processDialog.ShowDialog(this);
                }
                finally
                {
                    this.Parameter.UseCapacityEquipments = false;
                }

                var settings = excelManager.GetSettings;
                // No settings means nothing to open, and the method ends without a message.
                if (settings == null)
                {
                    return;
                }
                // Frequency and customer are overwritten from the project and the model number
                // from the model default before opening.
                settings.Frequency = Parameter.ProjectEntity.Frequency;
                settings.Customer = Parameter.ProjectEntity.Customer;
                settings.SystemModelNo = def.ModelNo;

                // The default already found is passed on, so Execute skips a second lookup; the
                // empty path keeps imports out of history.
                this.Execute(settings, string.Empty, def);
            }
        }

        /// <summary>
        /// アドレス検索を実行する処理
        /// </summary>
        /// <param name="systemType">システムタイプ</param>
        /// <param name="serverType">サーバータイプ</param>
        private void ExecuteAddressSearch(SystemTypes systemType, ServerTypes serverType)
        {
            // Delegates with update number 0.
            this.ExecuteAddressSearch(systemType, serverType, 0);
        }

        /// <summary>
        /// アドレス検索を実行する処理
        /// </summary>
        /// <param name="systemType">システムタイプ</param>
        /// <param name="serverType">サーバータイプ</param>
        /// <param name="updateNo">適用Update番号</param>
        private void ExecuteAddressSearch(SystemTypes systemType, ServerTypes serverType, int updateNo)
        {
            var manager = new SystemModelDefaultManager();
            var def = manager.GetDefaultWithUpdateNo(systemType, serverType, updateNo);
            // Multi-type models use the multi-address dialog; all others use the single dialog,
            // which the existing comment notes also covers single-type models output several units
            // at once.
            if (def.IsMultiAddressSearch())
            {
                using (var frm = new AddressSearchMultiDialog())
                {
                    frm.Parameter = Parameter;
                    frm.ShowDialog(this);
                }
            }
            else
            {
                // シングルタイプ複数台同時出力機種
                using (var frm = new AddressSearchDialog())
                {
                    frm.Parameter = Parameter;
                    frm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// USBダウンロードファイルを出力する処理
        /// </summary>
        /// <param name="systemType">システムタイプ</param>
        /// <param name="serverType">サーバータイプ</param>
        private void OutputDownloadFilesToUsb(SystemTypes systemType, ServerTypes serverType)
        {
            // The model number is derived from the system and server type before the drive
            // selection and output.
            var systemModelNo = SettingUtility.GetSystemModelNo(systemType, serverType);
            this.OutputDownloadFilesToUsb(systemType, serverType, systemModelNo);
        }

        /// <summary>
        /// USBダウンロードファイルを出力する処理
        /// </summary>
        /// <param name="systemType">システムタイプ</param>
        /// <param name="serverType">サーバータイプ</param>
        /// <param name="systemModelNo">システム機種番号</param>
        private void OutputDownloadFilesToUsb(SystemTypes systemType, ServerTypes serverType, int systemModelNo)
        {
            using (var dialog = new DriveSelectDialog())
            {
                // Ampersands are removed from the menu text so mnemonic markers do not show in the
                // dialog title; for example "&USB" becomes "USB".
                dialog.DialogTitle = this.ToolUsbDownloadStripMenuItem.Text.Replace("&", "");
                dialog.IsUsbDownload = true;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // OK with no selected drive is treated like cancel.
                if (string.IsNullOrEmpty(dialog.SelectDrivePath))
                {
                    return;
                }
                var current = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Only system type, server type and model number are set; the download manager
                    // gets these settings with the shared equipment entity.
                    var setting = new Settings()
                    {
                        SystemType = systemType,
                        ServerType = serverType,
                        SystemModelNo = systemModelNo
                    };
                    var manager = new BnifUsbDataManager(setting, Parameter.EquipmentEntity);
                    manager.OutputDownloadFiles(dialog.SelectDrivePath);
                    // The completion message only follows a successful output; on failure the
                    // exception reaches the caller's handler after the cursor is restored.
                    this.MessageManager.Show(MessageID.CompleteFileOutput);
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
        }

        /// <summary>
        /// 機器モデル情報の切り替え処理を表します。
        /// </summary>
        private void ChangeModelData()
        {
            // Loads equipment models for the project's current frequency and customer.
            this.ChangeModelData(this.Parameter.ProjectEntity.Frequency, this.Parameter.ProjectEntity.Customer);
        }

        private void ChangeModelDataForLegacyCarrier()
        {
            var manager = new SystemModelDefaultManager();
            // Searches the correspondence models for the first whose base settings are a legacy
            // carrier system.
            var list = this.Parameter.SystemModelNameEntity.CorrespondenceModels;
            var defList = manager.GetSystemModelDefaultList(list);
            var legacy = defList
                .Select(d => d.MakeBaseSettings())
                .FirstOrDefault(x => x.IsLegacyCarrierSystem());
            if (legacy == null)
            {
                // Without a legacy carrier model there is no frequency or customer to load, so the
                // caller gets an ApplicationException and its handler shows the message.
                throw new ApplicationException("None Legacy Carrier System.");
            }
            // After the legacy carrier initialization, that settings object's frequency and
            // customer are used for the model load.
            legacy.InitializeCreateLegacyCarrierSystem();
            this.ChangeModelData(legacy.Frequency, legacy.Customer);
        }

        /// <summary>
        /// 機器モデル情報の切り替え処理を表します。
        /// </summary>
        /// <param name="frequency">周波数</param>
        /// <param name="customer">仕向地名</param>
        private void ChangeModelData(int frequency, string customer)
        {
            // An empty or null customer falls back to the first available menu tag for the
            // frequency. Example: frequency 60 with an empty customer uses the Tag of the first
            // available 60Hz item.
            if (string.IsNullOrEmpty(customer))
            {
                customer = GetDefaultCustomer(frequency);
            }

            // 基本機器モデル情報の読み込み
            Parameter.LegacyEquipments = new ModelEditManager().Read(frequency, customer);
            // Both equipment sets are replaced and then sorted; any earlier load in Parameter is
            // overwritten.
            Parameter.LegacyEquipments.SortModels();

            // 容量計算機器モデル情報の読み込み
            Parameter.CapacityEquipments = new CapacityEquipmentManager().Read(frequency, customer);
            Parameter.CapacityEquipments.SortModels();
        }

        /// <summary>
        /// モデルリストテンプレート出力の構築
        /// </summary>
        private async Task OutputModelListAsync(bool isLegacyCarrier = false)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = GetMessage(MessageID.ModelListSaveFileFilter,
                    string.Format("*.{0}", OutputExtension));
                dialog.DefaultExt = this.OutputExtension;
                // Cancelling leaves the window enabled and shows no message.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Disabled only once a file is chosen; the calling handler re-enables the window
                // in its finally block.
                this.Enabled = false;

                if (isLegacyCarrier)
                {
                    this.ChangeModelDataForLegacyCarrier();
                }
                else
                {
                    this.ChangeModelData();
                }

                // The manager is disposed after the awaited output completes, and the completion
                // message appears only if no exception was thrown.
                using (var model = new ModelListManager(MessageManager, Parameter, isLegacyCarrier))
                {
                    await model.OutputAsync(dialog.FileName);
                }

                this.MessageManager.Show(MessageID.CompleteFileOutput);
            }
        }

        /// <summary>
        /// 選択されたModelメニューのチェック状態を作成。
        /// </summary>
        /// <param name="selectMenuItem">選択されたメニュー</param>
        private void ChangeModelMenuItemChecked(ToolStripMenuItem selectMenuItem)
        {
            // Unchecks every item in both frequency sub-menus, so at most one model entry is
            // checked across 50Hz and 60Hz.
            FrequencyMenuItems.Iterate(x => x.Checked = false);
            selectMenuItem.Checked = true;
        }

        /// <summary>
        /// 選択された周波数メニューによって周波数を変更。
        /// </summary>
        /// <param name="item">選択されたメニュー</param>
        private void ChangeFrequency(ToolStripMenuItem item)
        {
            // 周波数変更
            if (ToolFrequency50HzToolStripMenuItem.DropDownItems.Contains(item))
            {
                // The frequency comes from which sub-menu holds the item; an item in neither
                // leaves the frequency unchanged.
                Parameter.ProjectEntity.Frequency = 50;
            }
            else if (ToolFrequency60HzToolStripMenuItem.DropDownItems.Contains(item))
            {
                Parameter.ProjectEntity.Frequency = 60;
            }
        }

        /// <summary>
        /// 現在の国に応じて利用可能な周波数メニューを初期化。
        /// </summary>
        private void InitializeFrequencyAvailable()
        {
            var countryManager = new CountrySettingManager();
            // The country setting decides which customer tags and whether frequency selection
            // appear.
            var setting = countryManager.GetCountrySetting();

            // 使用可能なメニューのみ表示
            var customers = setting.SupportCustomers;
            // Available is set instead of Visible so the intended state holds even while the
            // parent menu is closed. Example: a "Turkey" item stays unavailable unless "Turkey" is
            // in SupportCustomers.
            FrequencyMenuItems
                    .Iterate(x => x.Available = customers.Contains(x.Tag.ToString()));
            // The whole frequency menu and its separator are hidden together when customer
            // selection is not allowed.
            ToolFrequencyToolStripMenuItem.Visible = setting.AllowSelectCustomer;
            ToolStripSeparator7.Visible = ToolFrequencyToolStripMenuItem.Visible;
        }

        /// <summary>
        /// 前回選択された機種メニューを初期値に設定するメニュー初期化。
        /// </summary>
        private void InitializeModelMenuItemCheck()
        {
            // Any frequency other than 50 selects the 60Hz list.
            var dropDownItems = this.Parameter.ProjectEntity.Frequency == 50
                ? this.ToolFrequency50HzToolStripMenuItem.DropDownItems
                : this.ToolFrequency60HzToolStripMenuItem.DropDownItems;
            var validMenus = dropDownItems.OfType<ToolStripMenuItem>()
                .Where(x => x.Available);
            // Prefers the first available item whose Tag satisfies Customer.IsKeyword, else the
            // first available item; if none is available nothing is clicked and the project values
            // stay as stored.
            var item = validMenus.FirstOrDefault(x => Parameter.ProjectEntity.Customer.IsKeyword(x.Tag.ToString()))
                ?? validMenus.FirstOrDefault();
            if (item == null)
            {
                return;
            }
            // PerformClick raises ModelToolStripMenuItem_Click, which checks the item and writes
            // frequency and customer back to the project.
            item.PerformClick();
        }

        /// <summary>
        /// 使用可能で最初にあるメニューの仕向地名を取得。
        /// </summary>
        /// <param name="frequency">周波数</param>
        /// <returns>仕向地名</returns>
        private string GetDefaultCustomer(int frequency)
        {
            // Any frequency other than 50 reads the 60Hz list.
            var dropDownItems = frequency == 50 ? this.ToolFrequency50HzToolStripMenuItem : this.ToolFrequency60HzToolStripMenuItem;
            // Returns the Tag of the first available item, with string.Empty passed to
            // GetOrDefault as the fallback when no item is available.
            return dropDownItems.DropDownItems.OfType<ToolStripMenuItem>().FirstOrDefault(x => x.Available).GetOrDefault(x => x.Tag.ToString(), string.Empty);
        }

        /// <summary>
        /// シークレットモードによって非表示の項目の表示切り替え。
        /// </summary>
        /// <remarks>メニューバーの秘密コマンドボタンは対象外</remarks>
        private void ChangeSecretModeVisible()
        {
            // In normal mode nothing changes; this method only ever makes items available or
            // visible and never hides them.
            if (this.IsNormalMode)
            {
                return;
            }

            // Reveals template, import and address-search items whose Tag is a MenuDisplayType
            // marked secret-only; these Tags are set by the menu initializers.
            new[] { ToolTemplateToolStripMenuItem, ToolImportToolStripMenuItem, ToolAddressSearchStripMenuItem }
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                .Where(m => m.Tag is MenuDisplayType t && t.IsOnlySecret())
                .Iterate(m => m.Available = true);
            this.ToolChangeCountryToolStripMenuItem.Visible = true;
            // The history is refreshed as well, since the grid and recent-files menu are rebuilt
            // in UpdateHistory.
            this.UpdateHistory();
        }

        /// <summary>
        /// 取込メニュー初期化処理
        /// </summary>
        private void InitializeImportMenu()
        {
            // Clearing removes the designer's separator and model-list items; they are added back
            // after the generated entries so they end the list.
            this.ToolTemplateToolStripMenuItem.DropDownItems.Clear();

            // Each system enabled for import in the country setting is paired with each model
            // whose import menu type is not None.
            var functionSystems = new CountrySettingManager().GetFunctionSystems(FunctionTypes.SystemImport);
            functionSystems.SelectMany(s => Parameter.SystemModelNameEntity
                .GetForceAllCorrespondenceModels(s.System)
                .Where(c => c.DefaultSetting.ImportMenuType != MenuDisplayType.None)
                .Select(c => new { System = s, Model = c }))
                .Iterate(x =>
                {
                    // The model name is appended in parentheses only when the menu type asks for a
                    // sub-name. Example: system "A" and model "M" give "A (M)", otherwise just
                    // "A".
                    var name = x.Model.DefaultSetting.ImportMenuType.HasSubName() ? " (" + x.Model.ModelName + ")" : string.Empty;
                    name = x.System.Name + name;

                    var tempItem = new ToolStripMenuItem(name);
                    // The template item copies the model's template file; each lambda captures its
                    // own x, so every item keeps its own system, server type and update number.
                    tempItem.Click += (s, e) => this.TryAction(() => OutputTemplateFiles(x.System.System, x.Model.TargetServerType, x.Model.Update));
                    // Availability depends on the menu type and the current secret mode; the Tag
                    // lets ChangeSecretModeVisible reveal hidden ones later.
                    tempItem.Available = x.Model.DefaultSetting.ImportMenuType.Visible(IsSecretMode);
                    tempItem.Tag = x.Model.DefaultSetting.ImportMenuType;
                    this.ToolTemplateToolStripMenuItem.DropDownItems.Add(tempItem);

                    var impItem = new ToolStripMenuItem(name);
                    // The import item has the same name and visibility but opens an Excel file and
                    // imports it through ImportTemplateFiles.
                    impItem.Click += (s, e) => this.TryAction(() => ImportTemplateFiles(x.System.System, name, x.Model.TargetServerType, x.Model.Update));
                    impItem.Available = x.Model.DefaultSetting.ImportMenuType.Visible(IsSecretMode);
                    impItem.Tag = x.Model.DefaultSetting.ImportMenuType;
                    this.ToolImportToolStripMenuItem.DropDownItems.Add(impItem);

                });

            // 機種モデルリストテンプレートのメニューイベント追加
            this.ToolTemplateModelListToolStripMenuItem.Click += ToolTemplateModelListToolStripMenuItem_Click;
            // The model-list items get their Click handlers here; the designer attaches none.
            this.ToolTemplateCapacityModelListToolStripMenuItem.Click += ToolTemplateCapacityModelListToolStripMenuItem_Click;

            //テンプレートで独自のセパレータを使用
            this.ToolTemplateToolStripMenuItem.DropDownItems.Add(this.ToolTemplateToolStripSeparator);
            // The fixed separator and both model-list items are appended after the generated
            // template entries.
            this.ToolTemplateToolStripMenuItem.DropDownItems.Add(this.ToolTemplateModelListToolStripMenuItem);
            this.ToolTemplateToolStripMenuItem.DropDownItems.Add(this.ToolTemplateCapacityModelListToolStripMenuItem);

            // 新機種用の機種表記
            var newModelText = Parameter.SystemModelNameEntity.CorrespondenceModels
                .FirstOrDefault(x => x.SystemType.Is128TouchScreen() && x.DefaultSetting.AllowNewSettingFileFormat)
                .GetOrDefault(x => x.ModelName, "New Model System");
            // The capacity item's text comes from the first 128 touch screen model using the new
            // file format, else "New Model System".
            this.ToolTemplateCapacityModelListToolStripMenuItem.SetFormattedText(newModelText);

            // Carrier countries also get the legacy carrier model-list item, added after the
            // separator together with the model-list and capacity items.
            if (Country.IsCarrier)
            {
                // 容量テンプレート不要なキャリアの場合の処理
                this.ToolTemplateModelListLegacyCarrierToolStripMenuItem.Click += ToolTemplateModelListLegacyCarrierToolStripMenuItem_Click;

                //テンプレートで独自のセパレータを使用
                this.ToolTemplateToolStripMenuItem.DropDownItems.Add(this.ToolTemplateToolStripSeparator);
                // キャリア版は機種リストのテンプレート出力を順序を逆転する
                this.ToolTemplateToolStripMenuItem.DropDownItems.Add(this.ToolTemplateModelListLegacyCarrierToolStripMenuItem);
                // These items were already added above; here the same instances are added again
                // after the legacy carrier item.
                this.ToolTemplateToolStripMenuItem.DropDownItems.Add(this.ToolTemplateModelListToolStripMenuItem);
                this.ToolTemplateToolStripMenuItem.DropDownItems.Add(this.ToolTemplateCapacityModelListToolStripMenuItem);
                // [機種リスト] キャリアでは基本形でOK
                this.ToolTemplateModelListToolStripMenuItem.Text = ToolTemplateModelListLegacyCarrierToolStripMenuItem.Text;

                // Each model default is paired once with its base settings so the two name lookups
                // below need not rebuild them.
                var systemModelDefaults = new SystemModelDefaultManager()
                    .GetSystemModelDefaultList(Parameter.SystemModelNameEntity.CorrespondenceModels)
                    .Select(d => new { Default = d, Setting = d.MakeBaseSettings() })
                    .ToArray();

                // キャリア版が残っている場合は表示切り替え
                var legacyCarrierName = systemModelDefaults.FirstOrDefault(x => x.Setting.IsLegacyCarrierSystem()).GetOrDefault(x => x.Default.ModelName, "Legacy Carrier Model");
                // The legacy carrier item is named after the first legacy carrier model, falling
                // back to "Legacy Carrier Model".
                this.ToolTemplateModelListLegacyCarrierToolStripMenuItem.SetFormattedText(legacyCarrierName);

                // キャリア版以外の基本機を対象に取得
                var basicCarrierName = systemModelDefaults
                    .FirstOrDefault(x => !x.Setting.IsLegacyCarrierSystem() && !x.Default.AllowNewSettingFileFormat)
                    .GetOrDefault(x => x.Default.ModelName, "Basic Carrier Model");
                // The basic model-list item is named after the first model that is neither legacy
                // carrier nor new-format, falling back to "Basic Carrier Model"; its Text was
                // first copied from the legacy item.
                this.ToolTemplateModelListToolStripMenuItem.SetFormattedText(basicCarrierName);
            }
        }

        /// <summary>
        /// アドレス検索メニュー初期化処理
        /// </summary>
        private void InitializeAddressSearchMenu()
        {
            // Same pairing as the import menu, but for systems enabled for address search and
            // models whose address-search menu type is not None.
            var functionSystems = new CountrySettingManager().GetFunctionSystems(FunctionTypes.AddressSearch);
            functionSystems.SelectMany(s => Parameter.SystemModelNameEntity
                .GetForceAllCorrespondenceModels(s.System)
                .Where(c => c.DefaultSetting.AddressSearchMenuType != MenuDisplayType.None)
                .Select(c => new { System = s, Model = c }))
                .Iterate(x =>
                {
                    var name = x.Model.DefaultSetting.AddressSearchMenuType.HasSubName() ? " (" + x.Model.ModelName + ")" : string.Empty;
                    var item = new ToolStripMenuItem(x.System.Name + name);
                    // Each item opens the single or multi address search dialog for its own
                    // system, server type and update number.
                    item.Click += (s, e) => this.TryAction(() => ExecuteAddressSearch(x.System.System, x.Model.TargetServerType, x.Model.Update));
                    item.Available = x.Model.DefaultSetting.AddressSearchMenuType.Visible(IsSecretMode);
                    item.Tag = x.Model.DefaultSetting.AddressSearchMenuType;
                    this.ToolAddressSearchStripMenuItem.DropDownItems.Add(item);
                });
            // With no generated entries, the menu and its separator are hidden together.
            this.ToolAddressSearchStripMenuItem.Visible = this.ToolAddressSearchStripMenuItem.DropDownItems.Count > 0;
            this.ToolStripSeparator11.Visible = this.ToolAddressSearchStripMenuItem.Visible;
        }

        /// <summary>
        /// 変換メニューの表示非表示。
        /// </summary>
        private void InitializeDataConvertMenu()
        {
            // The data convert entry is shown only when the country setting lists at least one
            // data-convert system.
            this.ToolDataConvertToolStripMenuItem.Visible = new CountrySettingManager().GetFunctionSystems(FunctionTypes.DataConvert).Any();
        }

        #endregion

    }
}
