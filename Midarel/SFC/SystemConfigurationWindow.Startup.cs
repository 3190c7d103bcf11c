/*
 * Handles the system configuration window's toolbar clicks for the stop-control data grid, its
 * input-check button and its tab switching, and runs the startup sequence that loads the settings
 * into every grid. Startup sets IsRun true for most of its steps and ends by setting IsEdited to
 * false, so loading values does not count as a user edit. InitializeGridViewEvent wires the grid
 * events: any edit sets IsEdited, and a change on one grid refreshes the grids, tabs and menu
 * items that depend on it. Several handlers set the shared _needUpdateControlIndoor flag, and
 * Startup sets it before calling ChangeControlIndoorGrids. Handler errors go to
 * ShowApplicationException or ShowException, and the cursor is restored in finally blocks.
 */
using Infragistics.Win.UltraWinTabControl;
using VALRIVIA.Framework.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.UI.Forms;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Utilities;
using MessageID = Midarel.SFC.MessageID;

namespace Midarel.SFC
{
    public partial class SystemConfigurationWindow : BaseWindow
    {
        #region イベント

        #region メニューイベント

        #region 停止制御データ
        // 停止制御データ-複写
        private void tsbDigitalIOEquipmentMultiCopy_Click(object sender, System.EventArgs e)
        {
            // The cursor is saved before the try so the finally block can restore it on every
            // exit, including the early returns when the dialog is cancelled or asks for zero
            // copies.
            var cursor = Cursor.Current;
            try
            {
                // This runs before the dialog is built, so any exception it raises skips the
                // dialog and goes straight to the catch blocks below.
                DigitalIOEquipmentGridView.ValidateBeforeMultiCopy();

                using (var dialog = new UnitCopyDialog())
                {
                    // The dialog receives the current number of equipment settings and the upper
                    // limit from ConstUtility, so it knows both the present count and the maximum.
                    dialog.NowUnitCount = this.Settings.DigitalIOEquipmentSettings.Count;
                    dialog.MaxUnitCount = ConstUtility.GetMaxDigitalIOEquipment();

                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    // A copy count of zero returns without touching the grid, so IsEdited is not
                    // set.
                    if (dialog.CopyUnitCount == 0)
                    {
                        return;
                    }

                    // The wait cursor is set only after the dialog closes, so the normal cursor
                    // shows while the user chooses a count.
                    Cursor.Current = Cursors.WaitCursor;

                    this.DigitalIOEquipmentGridView.MultiCopy(dialog.CopyUnitCount);

                    // IsEdited becomes true only if MultiCopy returns without throwing.
                    this.IsEdited = true;
                }
            }
            catch (ApplicationException ex)
            {
                // ApplicationException gets its own display method, and this catch must come
                // before the general System.Exception catch below.
                this.ShowApplicationException(ex);
            }
            catch (System.Exception ex)
            {
                this.ShowException(ex);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        // 停止制御データ-行削除
        private void tsbDigitalIOEquipmentDelete_Click(object sender, EventArgs e)
        {
            var cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The rows are removed without any confirmation step in this handler. IsEdited is
                // set only when Remove returns normally.
                this.DigitalIOEquipmentGridView.Remove();

                this.IsEdited = true;
            }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (System.Exception ex)
            {
                this.ShowException(ex);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }
        #endregion 停止制御データ

        #region 入力チェック
        /// <summary>
        /// 入力チェックボタンをクリックした時に発生するイベントです。
        /// </summary>
        private void CheckInputToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Open grid edits are checked first, and then CheckAndRenumber runs. The cleared
                // message on the next lines is reached only if both return without an exception.
                this.ValidateGridEditMode();
                CheckAndRenumber();
                this.ShowMessage(MessageID.MessageDataCheckCleared, MessageBoxIcon.None);
            }
            catch (InadequateInputGridException ex)
            {
                // Inadequate-input errors are shown through their own method. The
                // OperationCanceledException catch that follows has an empty body, so a cancelled
                // check closes quietly with no message.
                this.ShowInadequateInputGridException(ex);
            }
            catch (OperationCanceledException)
            { }
            catch (ApplicationException ex)
            {
                this.ShowApplicationException(ex);
            }
            catch (System.Exception ex)
            {
                this.ShowException(ex);
            }
        }
        #endregion

        #region タブ操作

        /// <summary>
        /// Cancels the tab change in two cases: some grid has a cell still in edit mode, or the
        /// sender is an UltraTabControl whose ActiveTab is hidden.
        /// </summary>
        private void TabSetting_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            try
            {
                //編集中は切り替えさせない
                if (this.GridViews.Any(v => v.HasInEditCell))
                {
                    // The return skips the visibility check, because the change is already
                    // cancelled.
                    e.Cancel = true;
                    return;
                }

                //切り替え先のタブが非表示になっていたら切り替えさせない
                if (sender is UltraTabControl tabControl && tabControl.ActiveTab?.Visible == false)
                {
                    // Because of the ?. operator, a null ActiveTab compares as null rather than
                    // false, so a null active tab does not cancel the change.
                    e.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                // An exception here is only shown; e.Cancel keeps whatever value was set before
                // the throw.
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// After a tab change, the menu items are refreshed first and then only the first tab page
        /// whose Selected() is true gets its own refresh. The system, outdoor and stop-control data
        /// tabs get nothing beyond the menu update.
        /// </summary>
        private void TabSetting_SelectedTabChanged(object sender, EventArgs e)
        {
            var cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // This runs for every tab before the branch, so menu visibility always follows the
                // newly selected page.
                this.ChangeMenuItemVisible();

                if (this.SystemTabPage.Selected())
                {
                }
                else if (this.ServerTabPage.Selected())
                {
                    // On the server tab, the interface grids' visibility is recomputed from the
                    // current counts.
                    this.ChangeInterfaceGridsVisible();
                }
                else if (this.OutdoorTabPage.Selected())
                {
                }
                else if (this.ZoneTabPage.Selected())
                {
                    this.ZoneNameGridView.SetValue();
                }
                else if (this.IndoorTabPage.Selected())
                {
                    // The indoor grid's outdoor unit numbers are refreshed each time its tab is
                    // entered, so outdoor edits made since then appear there.
                    this.IndoorGridView.UpdateAllOutdoorUnitNo();
                }
                else if (this.OtherTabPage.Selected())
                {
                    this.CustomGridView.SetValue();
                }
                else if (this.DemandTabPage.Selected())
                {
                    // On the demand tab, the demand grids are recomputed here, the same call the
                    // DemandChanged handler makes.
                    this.ChangeDemandGrids();
                }
                else if (this.ControlCommunicationTabPage.Selected())
                {
                    this.ControlObjectGridView.SetHiddenRows();
                }
                else if (this.ControlIndoorTabPage.Selected())
                {
                    this.ChangeControlIndoorGrids();
                }
                else if (this.DigitalIOEquipmentTabPage.Selected())
                {
                    // 停止制御データタブページの切り替え時には何もしない
                }
                else if (this.DemandControlTabPage.Selected())
                {
                    this.ChangeDemandControlTabGrids();
                }
                else if (this.PeakcutTabPage.Selected())
                {
                    this.UpdatePeakcutTabGrids();
                }
            }
            catch (System.Exception ex)
            {
                this.ShowException(ex);
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        #endregion

        #endregion

        #endregion

        #region メソッド

        #region 画面メソッド

        /// <summary>
        /// Loads the settings into the window in a fixed order. The grids are initialized with the
        /// message manager, parameter and settings before any SetValue call, and the grid events
        /// are wired before values are loaded. Visibility and menu updates run after the values
        /// they depend on.
        /// </summary>
        public void Startup()
        {
            this.LoadResource();

            this.BasicStatusBar1.Visible = true;

            // The setting tab control is disabled here and is not re-enabled anywhere in this
            // method.
            this.SettingTabControl.Enabled = false;

            // Default server settings are created only when the collection is empty, so existing
            // server data is kept.
            if (this.Settings.ServerSettings.IsEmpty())
            {
                SettingUtility.InitializeServerSetting(this.Settings, true);
            }

            // 補正設定チェックセット
            SettingUtility.CheckCorrectionSetting(this.Settings);
            // IsRun stays true until near the end of Startup. The DetailModeChanged handler uses
            // the same true/false bracket around InitializeDetailSettings.
            this.IsRun = true;

            // タブページにテキストを設定
            this.TabControls.Iterate(c => c.SetTabText(this, this.ControlManager));

            // マネージャ
            new DefineManager().SetDefine(this.Settings);

            // グリッド初期化
            this.GridViews.Iterate(g => g.Initialize(this.MessageManager, this.Parameter, this.Settings));

            // メニューの初期化
            this.InitializeMenuItemStartup();

            // グリッドのイベント設定
            this.InitializeGridViewEvent();

            // ゾーン名管理タブのタグの名称を変更する
            this.ChangeZoneNameTagCaption();

            // 各機能の値を設定する
            this.DigitalIOGridView.SetValue();
            // The digital IO and pulse grids both get their values before either calls
            // SetEnableBuiltInIO. Their IOFunctionChanged handlers call each other's
            // SetEnableBuiltInIO, so each grid's built-in IO state depends on the other's values.
            this.PulseGridView.SetValue();

            this.DigitalIOGridView.SetEnableBuiltInIO();
            this.PulseGridView.SetEnableBuiltInIO();

            // システム構成タブの値を設定
            this.SystemGridView.SetValue();

            // IPアドレス
            if (Settings.IsTouchScreenSeries())
            {
                // For touch screen series only, the interface addresses are numbered in the
                // settings and then the interface items are refreshed to match.
                Settings.NumberingInterfaceAddress();
                ChangeInterfaceItem();
            }

            // 各コントローラーの伝送先とグリッドの伝送先を合わせる
            ChangeInterfaceVisible();

            // DX対応
            // 出力：停止制御データ、入力：停止制御データ、入力：HomeLeave/外部入力
            // パルス入出力は通常DiSTに設定、停止制御データに設定後の編集を考慮し、変更の可能性があるグリドを更新する
            ChangeChannelItem();

            // GHP対応
            // システムタイプを設定
            // 各タブ・グリッドの表示を更新する
            InitializeSystemTypeVisible();

            // Tab page visibility is computed after the system type visibility has been
            // initialized just above.
            ChangeTabPageVisible();

            this.SetSimpleSettingMode();

            // The server and address grids are loaded after the simple setting mode has been
            // applied.
            this.ServerGridView.SetValue();
            this.AddressGridView.SetValue();

            // 屋外機情報
            this.OutdoorGridView.SetValue();

            // 屋内機情報
            this.IndoorGridView.SetValue();

            // 外部機器制御
            // 初期化
            this.DigitalIOEquipmentGridView.SetValue();
            // The peak-cut setting and peak-cut outdoor grids are loaded after the stop-control
            // data grid.
            this.PeakcutSettingGridView.SetValue();
            this.PeakcutOutdoorGridView.SetValue();

            // Menu visibility is computed once all grid values are in place.
            this.ChangeMenuItemVisible();

            // 「ネットワーク告知」機能に対応しているか
            this.ChangeDemandGrids();

            // 制御対応通信先初期化処理
            this.InitializeControlCommunicationGrids();

            // 屋内機情報の制御対応メーカのプルダウンリストを更新する
            this._needUpdateControlIndoor = true;
            // The flag is set first so that ChangeControlIndoorGrids refreshes the control indoor
            // data on this first pass. Later, event handlers set it again whenever the
            // remote-control or category data changes.
            this.ChangeControlIndoorGrids();

            // 外部機器制御対応初期化処理
            this.ChangeDemandControlTabGrids();

            // ツリーダイアログのセットアップ
            this._treeDialog = new ZoneNameDialog() { Settings = this.Settings };

            // ゾーン名管理のツリー表示更新
            UpdateTreeDisplay();

            // 空気調和機器システム情報の設定
            SetSystemInformation();

            // システムタイプ切り替え時のGrid初期化
            InitializeSystemTypeVisibleAfterStartup();

            // Secret mode visibility is applied near the end of loading, after the system type
            // grid initialization.
            ChangeSecretModeVisible();

            // 各タブを先頭のタブにする
            this.TabControls.Iterate(c => c.SelectFirstTab());

            // IsRun is cleared before the tabs are used for editing.
            this.IsRun = false;

            // This clears any IsEdited flag raised by the grids' Edited events while the values
            // were loading, so a freshly loaded window starts unedited.
            this.IsEdited = false;
        }

        #endregion

        #region 初期化

        /// <summary>
        /// ウィンドウの初期化処理を記述します。
        /// </summary>
        protected override void Initialize()
        {
            // The base initialization runs before the menu is pruned.
            base.Initialize();

            // 特定のバージョンのみ表示するメニューの対応
            var removeMenus = new List<ToolStripItem>();
            // Unavailable items are first gathered into a separate list. Removing them inside this
            // loop would change the collection being enumerated.
            foreach (ToolStripItem item in this.OperationToolStripMenuItem.DropDownItems)
            {
                if (!item.Available)
                {
                    removeMenus.Add(item);
                }
            }
            foreach (var item in removeMenus)
            {
                this.OperationToolStripMenuItem.DropDownItems.Remove(item);
            }

            // The operation menu is disabled when pruning has left it with no items.
            this.OperationToolStripMenuItem.Enabled = this.OperationToolStripMenuItem.DropDownItems.Count > 0;

            // 新しい設定ファイル形式を許可する場合は出力メニューの表示を変更する
            if (this.SystemDefault.AllowNewSettingFileFormat)
            {
                // The tooltip copies the new menu text, so the menu item and the toolbar button
                // show the same label.
                this.FileDefOutputToolStripMenuItem.Text = GetMessage(MessageID.ItemOutputReplication);
                this.tsbOutput.ToolTipText = this.FileDefOutputToolStripMenuItem.Text;
            }
        }

        /// <summary>
        /// 処理中のフォームが読み込まれる前に発生します。
        /// </summary>
        /// <param name="e">
        /// e パラメータは、Control で必要なイベント データを含む EventArgs です。
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            // Any exception during loading is only written to the trace by the catch below; no
            // message is shown to the user.
            try
            {
                // 表示用のスタイルの読み込み
                this.LoadStyle();

                // 表示位置情報を保存した場合は、フォーム位置を調整する
                if (this.SavePosition)
                {
                    // The saved form position is loaded. Both split containers read their previous
                    // split distances now and re-apply them through the tab-change handlers
                    // registered below. These handlers exist only when SavePosition is true.
                    this.PositionManager.Load();

                    // 分割位置を読み込み、タブ切り替え時に反映する。
                    this.InterfaceSettingSplitContainer1.GetPreviousDistance();
                    this.DemandControlInterfaceSplitContainer.GetPreviousDistance();

                    this.ServerTabControl.SelectedTabChanged += (s, _) =>
                    {
                        this.InterfaceSettingSplitContainer1.SetPreviousDistance();
                    };

                    this.DemandControlTabControl.SelectedTabChanged += (s, _) =>
                    {
                        this.DemandControlInterfaceSplitContainer.SetPreviousDistance();
                    };
                }
                // 適正なフォーム位置に調整する
                this.FixWindowPosition();


                // ウィンドウの初期化
                this.Initialize();
            }
            catch (System.Exception ex)
            {
                // Errors are traced with the full exception text, including the stack trace.
                System.Diagnostics.Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Form.Closed イベントを発生させます。
        /// </summary>
        /// <param name="e">
        /// e パラメータは、Control で必要なイベント データを含む EventArgs です。
        /// </param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                // base.OnFormClosed is wrapped so that an exception from it is shown, and the
                // finally block still runs.
                base.OnFormClosed(e);
            }
            catch (System.Exception ex)
            {
                // Owner.Show() below runs in the finally block, after either the normal close or
                // the shown exception.
                this.ShowException(ex);
            }
            finally
            {
                //「ファイルの出力完了」情報画面で閉じるボタン押下後、バックグラウンドで前画面の[出力／作成]画面が表示されていることから、閉じた後に[出力／作成]画面の可視化を行う
                //本画面をShowModelessで起動しているためShowDialogで起動している他画面から前画面表示を明示的に呼ぶ必要がある
                Owner.Show();
            }
        }
        #endregion

        /// <summary>
        /// 各コントロールのイベントの初期化
        /// </summary>
        private void InitializeGridViewEvent()
        {
            // 各コントロールの編集があったらフラグをセットする
            this.GridViews.Iterate(v => v.Edited += (_, __) => { this.IsEdited = true; });

            // システム構成のグリッド
            this.SystemGridView.VisibleTabPageChanged += (_, __) => this.TryAction(() =>
            {
                // When the system grid changes which tabs should be visible, the tab pages are
                // recomputed.
                this.ChangeTabPageVisible();
            });
            this.SystemGridView.ServerSettingChanged += (_, __) => this.TryAction(() =>
            {
                this.ChangeChannelItem();
            });
            this.SystemGridView.SimpleModeChanged += (_, __) => this.TryAction(() =>
            {
                this.SetSimpleSettingMode();
            });
            this.SystemGridView.GroupNameChanged += (_, __) => this.TryAction(() =>
            {
                this.SetGroupName();
            });
            this.SystemGridView.TemperatureUnitChanged += (_, __) => this.TryAction(() =>
            {
                // A change of temperature unit refreshes the temperature settings in both control
                // mode grids.
                this.ControlModeGridView.UpdateTemperatureSettings();
                this.AtwControlModeGridView.UpdateTemperatureSettings();
            });
            this.SystemGridView.CentralIDChanged += (_, __) => this.TryAction(() =>
            {
                // CentralIDが設定変更後、屋内機の入力範囲を更新する
                this.IndoorGridView.UpdateInputRange();
            });
            // ChangeVisibleDetailSettings always runs. InitializeDetailSettings runs only when the
            // detail mode is now Simple, and IsRun is reset in finally even if that call throws.
            this.SystemGridView.DetailModeChanged += (_, __) => this.TryAction(() =>
            {
                this.ChangeVisibleDetailSettings();

                if (this.Settings.SystemSetting.DetailSettingMode == SettingModeType.Simple)
                {
                    try
                    {
                        this.IsRun = true;
                        this.InitializeDetailSettings();
                    }
                    finally
                    {
                        this.IsRun = false;
                    }
                }
            });

            // サーバー情報のグリッド
            this.ServerGridView.TcsNetCountChanged += (_, __) => this.TryAction(() =>
            {
                // A TCS-Net count change updates the interface visibility and the interface items.
                this.ChangeInterfaceVisible();
                this.ChangeInterfaceItem();
            });
            // A digital IO count change refreshes interfaces, channels, interface grids and tab
            // visibility, and it marks the control indoor data for refresh.
            this.ServerGridView.DigitalIOCountChanged += (_, __) => this.TryAction(() =>
            {
                this.ChangeInterfaceVisible();
                this.ChangeInterfaceItem();
                this.ChangeChannelItem();
                this.ChangeInterfaceGridsVisible();

                // 入力：HomeLeave/外部入力、出力：停止制御データ用のタブを切り替え
                this.ChangeTabPageVisible();

                // 制御対応するリモコンの制御設定の排他チェックを行う前のリモコン情報を更新する・
                this._needUpdateControlIndoor = true;
            });
            // A pulse count change does the same refreshes as a digital IO count change, but it
            // leaves tab visibility and the control indoor flag alone.
            this.ServerGridView.PulseCountChanged += (_, __) => this.TryAction(() =>
            {
                this.ChangeInterfaceVisible();
                this.ChangeInterfaceItem();
                this.ChangeChannelItem();
                this.ChangeInterfaceGridsVisible();
            });

            // アドレス情報のグリッド
            this.AddressGridView.TcsNetAddressChanged += (_, e) => this.TryAction(() =>
            {
                // グリッド上で変更したら、屋外機、屋内機情報のグリッドの伝送アドレスを変える
                if (!this.Settings.IsCompliantSeries() && !this.Settings.Is128TouchScreen())
                {
                    // The old and new addresses from the event are pushed into the outdoor and
                    // indoor grids only when the settings are neither a compliant series nor a 128
                    // touch screen. For example, an address change from e.Before to e.After
                    // rewrites matching values in both grids.
                    this.OutdoorGridView.UpdateInterfaceValue(e.Before, e.After);
                    this.IndoorGridView.UpdateInterfaceValue(e.Before, e.After);
                }

                // IPアドレス
                ChangeInterfaceItem();
            });
            // The digital IO channel names are refreshed before the channel items are recomputed.
            this.AddressGridView.DigitalIOAddressChanged += (_, __) => this.TryAction(() =>
            {
                // DX対応
                // ペア先が変更があればチャンネル名を更新
                // リセットスイッチを更新
                this.DigitalIOGridView.UpdateChannelName();
                this.ChangeChannelItem();
            });
            this.AddressGridView.PulseAddressChanged += (_, __) => this.TryAction(() =>
            {
                // DX対応
                // ペア先が変更があればチャンネル名を更新
                // リセットスイッチを更新
                this.PulseGridView.UpdateChannelName();

                // After a pulse address change, channel items are recomputed only for touch screen
                // or compliant series settings.
                if (this.Settings.IsTouchScreenSeries() || this.Settings.IsCompliantSeries())
                {
                    // 入出力可能になっていれば、設定可能にパルス入出力
                    this.ChangeChannelItem();
                }
            });

            // パルス入出力トラブル入力のグリッド
            this.PulseGridView.IOFunctionChanged += (_, __) => this.TryAction(() =>
            {
                // DX対応
                this.DigitalIOGridView.SetEnableBuiltInIO();
                // A pulse IO function change re-evaluates the digital IO grid's built-in IO and
                // then the channel items.
                this.ChangeChannelItem();
            });

            // デマンド指定デジタル入出力のグリッド
            this.DigitalIOGridView.DemandChanged += (_, __) => this.TryAction(() =>
            {
                // 「ネットワーク告知」となったら、「制御/状態」を設定可にする。
                this.ChangeDemandGrids();
            });

            // デジタル入力１のグリッド
            this.DigitalIOGridView.IOFunctionChanged += (_, __) => this.TryAction(() =>
            {
                // DX対応
                this.PulseGridView.SetEnableBuiltInIO();
                // A digital IO function change also updates tab visibility and marks the control
                // indoor data for refresh.
                this.ChangeChannelItem();
                // 入力：HomeLeave/外部入力、出力：停止制御データ用のタブを切り替え
                this.ChangeTabPageVisible();

                // 制御対応するリモコンの制御設定の排他チェックを行う前のリモコン情報を更新する・
                this._needUpdateControlIndoor = true;
            });


            // 屋外機情報のグリッド
            this.OutdoorGridView.ControlIndoorCategoryChanged += (_, __) =>
            {
                // This handler is not wrapped in TryAction. It only sets the flag, and the actual
                // refresh happens later through ChangeControlIndoorGrids.
                this._needUpdateControlIndoor = true;
            };
            this.OutdoorGridView.CellClick += (_, e) => this.TryAction(() =>
            {
                // The setting behind the clicked cell fills the dialog's initial selection. On OK,
                // a new OutdoorSetting built from the dialog's three choices replaces it through
                // UpdateOutdoorModel.
                var selectedSetting = e.GetData<OutdoorSetting>();
                using (var dialog = new OutdoorModelSelectDialog())
                {
                    dialog.SystemType = this.Settings.SystemType;
                    dialog.SystemModelNo = this.Settings.SystemModelNo;
                    dialog.CountryType = this.Settings.CountryType;
                    dialog.SelectedUnitType = selectedSetting.UnitType;
                    dialog.SelectedCapacityNo = selectedSetting.CapacityNo;
                    dialog.SelectedLantaliaLinkDecisionType = selectedSetting.LantaliaLinkDecisionType;
                    dialog.Parameter = this.Parameter;

                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    var selectedIndoor = new OutdoorSetting() { UnitType = dialog.SelectedUnitType, CapacityNo = dialog.SelectedCapacityNo, LantaliaLinkDecisionType = dialog.SelectedLantaliaLinkDecisionType };
                    this.OutdoorGridView.UpdateOutdoorModel(selectedSetting, selectedIndoor);
                }
            });

            this.OutdoorGridView.GridOperation += (_, e) => this.TryAction(() =>
            {
                // The four outdoor row menu items follow the operation the grid reports.
                this.OperationOutdoorCopyToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationOutdoorDeleteToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationOutdoorMultiCopyToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationOutdoorInsertToolStripMenuItem.ChangeEnabled(e.Operation);
            });

            // 屋内機情報のグリッド
            this.IndoorGridView.ControlIndoorCategoryChanged += (_, __) =>
            {
                this._needUpdateControlIndoor = true;
            };
            this.IndoorGridView.CellClick += (_, e) => this.TryAction(() =>
            {
                var selectedSetting = e.GetData<IndoorSetting>();
                using (var dialog = new IndoorModelSelectDialog())
                {
                    dialog.Parameter = this.Parameter;
                    dialog.SystemType = this.Settings.SystemType;
                    dialog.SystemModelNo = this.Settings.SystemModelNo;
                    dialog.SimpleSettingMode = this.Settings.SystemSetting.SimpleSettingMode;
                    dialog.UnitType = selectedSetting.UnitType;
                    dialog.ModelType = selectedSetting.ModelType;
                    dialog.CapacityNo = selectedSetting.CapacityNo;
                    dialog.LantaliaLinkDecisionType = selectedSetting.LantaliaLinkDecisionType;
                    // IsLegacy is true when T2c link is unsupported or the central ID is Legacy.
                    // For example, a system with T2c support whose central ID is Legacy still gets
                    // true.
                    dialog.IsLegacy = ((!this.SystemDefault.SupportT2cLink) || (this.Settings.SystemSetting.CentralID == CentralIDType.Legacy));
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    var selected = new IndoorSetting() { UnitType = dialog.UnitType, ModelType = dialog.ModelType, CapacityNo = dialog.CapacityNo, LantaliaLinkDecisionType = dialog.LantaliaLinkDecisionType };

                    // 型式先を更新
                    this.IndoorGridView.UpdateIndoorModel(selectedSetting, selected, true);
                }
            });
            this.IndoorGridView.GridOperation += (_, e) => this.TryAction(() =>
            {
                this.OperationIndoorCopyToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationIndoorMultiCopyToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationIndoorDeleteToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationIndoorInsertToolStripMenuItem.ChangeEnabled(e.Operation);

                // The up and down items follow e.Operation only while the grid is sorted ascending
                // by column number; otherwise they are forced disabled.
                new[] { this.OperationIndoorUpToolStripMenuItem, this.OperationIndoorDownToolStripMenuItem }.Iterate(item =>
                {
                    if (this.IndoorGridView.IsColumnNoSortAscending)
                    {
                        item.ChangeEnabled(e.Operation);
                    }
                    else
                    {
                        item.Enabled = false; // 列順が昇順でない場合は無効
                    }
                });
                // The clear item is enabled only when the grid has at least one visible row.
                this.OperationIndoorClearToolStripMenuItem.Enabled = this.IndoorGridView.HasVisibleRow; // 表示行が1つ以上あれば有効
            });

            // ゾーン名管理のグリッド
            this.ZoneNameGridView.ZoneNameChanged += (_, __) => this.TryAction(() =>
            {
                // 値が変更されたので、登録する総数などを更新する
                this.ChangeZoneNameItem();
            });
            this.ZoneNameGridView.GridOperation += (_, e) => this.TryAction(() =>
            {
                this.OperationZoneNameCopyToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationZoneNameMultiCopyToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationZoneNameDeleteToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationZoneNameInsertToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationZoneNameUpToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationZoneNameDownToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationZoneNameNumberingToolStripMenuItem.Enabled = this.ZoneNameGridView.HasVisibleRow; // 表示行が1つ以上あれば有効

                // The tenant menu item and its toolbar button are shown only for the Tenant zone
                // type. The menu item's enabled state comes separately from CanSetAutoTenant.
                var tenant = this.ZoneNameGridView.Type == ZoneNameItems.Tenant;
                this.OperationZoneNameSetTenantToolStripMenuItem.Available = tenant;
                this.ZoneNameSetTenantToolStripButton.Available = tenant;

                this.OperationZoneNameSetTenantToolStripMenuItem.Enabled = this.ZoneNameGridView.CanSetAutoTenant;
            });
            this.ZoneNameGridView.RefreshNumberingChanged += (_, e) => this.TryAction(() =>
            {
                // 採番が変更されたので、登録する総数などを更新する
                this.ChangeZoneNameItem(this.ZoneNameGridView.Type, e.GetValue<Dictionary<int, int>>());
            });

            // 制御対応通信先情報のグリッド
            this.ControlLinkGridView.ControlIndoorCategoryChanged += (_, __) =>
            {
                // Control link category changes, like the outdoor and indoor ones, only mark the
                // control indoor data for a later refresh.
                this._needUpdateControlIndoor = true;
            };

            // 外部機器入出力データグリッド
            this.DigitalIOEquipmentGridView.GridOperation += (_, e) => this.TryAction(() =>
            {
                // The copy, delete and multi-copy menu items for stop-control data follow the
                // operation the grid reports.
                this.OperationDigitalIOEquipmentCopyToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationDigitalIOEquipmentDeleteToolStripMenuItem.ChangeEnabled(e.Operation);
                this.OperationDigitalIOEquipmentMultiCopyToolStripMenuItem.ChangeEnabled(e.Operation);
            });
        }
        #endregion

    }
}
