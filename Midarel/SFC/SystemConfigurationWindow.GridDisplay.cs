/*
 * Holds the display helpers of the system configuration window: showing or hiding the indoor
 * operation tab together with its menu item, resetting the detail settings and redrawing every
 * grid, refreshing the tree dialog, and reporting grid input-check errors. An input error is
 * reported by first focusing the offending cell, selecting every enclosing tab on the way up, and
 * then showing a warning box. The remaining helpers end grid edit mode, fill the system and model
 * label, and release components on dispose.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTabControl;

using Midarel.SFC;
using Midarel.Entity;
using Midarel.Common;
using Midarel.SFC.Manager;
using Midarel.SFC.Entity;
using Midarel.SFC.UI.Forms.Control;
using Midarel.SFC.Extensions;

namespace Midarel.SFC
{
    /// <summary>
    /// システム構成定義のクラスです。
    /// </summary>
    public partial class SystemConfigurationWindow : BaseWindow
    {
        #region メソッド

        /// <summary>
        /// 室内の操作タブを表示を切り替えます。
        /// </summary>
        /// <param name="visible">「true」の場合は室内の操作タブを表示、「false」の場合は室内の操作タブを非表示にします。</param>
        private void ChangeVisibleIndoorTabPage(Boolean visible)
        {
            // When shown, the menu item is put back into the operation menu if it was removed. The
            // early return skips all of this while the tab is already visible.
            if (visible)
            {
                //　すでにタブが表示されている場合は何もしない。
                if (IndoorTabPage.Visibled())
                    return;

                IndoorTabPage.ShowTab();
                OperationIndoorToolStripMenuItem.Visible = true;
                if (!OperationToolStripMenuItem.DropDownItems.Contains(OperationIndoorToolStripMenuItem))
                {
                    OperationToolStripMenuItem.DropDownItems.Add(OperationIndoorToolStripMenuItem);
                    // After the Add the count is at least one, so the operation menu is always
                    // enabled here.
                    OperationToolStripMenuItem.Enabled = OperationToolStripMenuItem.DropDownItems.Count > 0;
                }
            }
            else
            {
                // Hiding leaves the item in the drop-down list and only makes it invisible.
                IndoorTabPage.HideTab();
                OperationIndoorToolStripMenuItem.Visible = false;
            }
        }
        /// <summary>
        /// 各グリッドの入出力設定を初期化します。
        /// </summary>
        private void InitializeDetailSettings()
        {
            //　詳細設定モードでなければ、終了
            if (!SystemDefault.DetailSettingMode)
                return;

            // A new Settings object is used only as the source of default values. Only these two
            // system settings are reset; the outdoor settings and zone children are cleared.
            Settings dummySetting = new Settings();

            // システム設定
            Settings.SystemSetting.EventPriority = dummySetting.SystemSetting.EventPriority;
            Settings.SystemSetting.EnabledWindVelocity5Speed = dummySetting.SystemSetting.EnabledWindVelocity5Speed;

            // 室外
            this.Settings.OutdoorSettings.Clear();

            // グループ
            this.Settings.ZoneSetting.Children.Clear();

            // 画面の表示を更新
            this.IndoorGridView.SetValue();
            // The grids are refreshed after the model is reset, so they show the cleared values.
            OutdoorGridView.SetValue();
            ControlModeGridView.SetValue();
            AtwControlModeGridView.SetValue();
            ControlObjectGridView.InitializeAllSettings();
        }

        /// <summary>
        /// システムグループ定義画面のツリーの表示を更新します。
        /// </summary>
        private void UpdateTreeDisplay()
        {
            // The tree dialog may not exist yet, in which case there is nothing to refresh.
            if (this._treeDialog == null)
            {
                return;
            }

            this._treeDialog.UpdateTreeView();
        }

        /// <summary>
        /// 入力チェックエラーを表示します。
        /// </summary>
        /// <param name="ex">入力チェック例外</param>
        private void ShowInadequateInputGridException(InadequateInputGridException ex)
        {
            // Focus is set first, so the offending cell is in view behind the message box.
            this.SetGridFocus(ex.Column, ex.Row, ex.Grid);

            if (ex.HasMessageID)
            {
                // The column name falls back to the column index when the header caption is empty.
                // For example, column 3 with no caption is shown as "3". The row is always shown
                // by its index.
                string columnName = ex.Column.ToString();
                if (ex.Grid.GetColumn(ex.Column).Header.Caption.IsNotEmpty(false))
                {
                    columnName = ex.Grid.GetColumn(ex.Column).Header.Caption;
                }
                string rowName = ex.Row.ToString();

                // The message text is built from the message ID with the column name and row name
                // as its arguments.
                MessageBox.Show(this, this.MessageManager.GetMessage(ex.MessageID, new object[] { columnName, rowName }), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Without a message ID, the exception's own text is shown.
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// グリッドにフォーカスをセットします。
        /// </summary>
        /// <param name="column">列</param>
        /// <param name="row">行</param>
        /// <param name="grid">グリッド</param>
        private void SetGridFocus(Int32 column, Int32 row, BasicGrid grid)
        {
            //タブコントロール内なら、選択状態に切り替える
            void FindTabPage(Control item)
            {
                // The recursion climbs through the parents and stops at null or at the owning
                // Form.
                if (item == null || item is Form)
                {
                    return;
                }

                var parentControl = item.Parent;
                // When the parent is a tab page inside a tab control, that tab is selected and the
                // climb resumes from the tab control, so nested tabs are opened too.
                if (item.Parent is UltraTabPageControl tabPage)
                {
                    if (tabPage.Parent is UltraTabControl tabControl)
                    {
                        tabPage.Tab.Selected = true;
                        parentControl = tabControl;
                    }
                }

                //さらに上位のコントロールにも適用
                FindTabPage(parentControl);
            }

            // A row or column out of range is only traced, so the caller still shows its message.
            try
            {
                //TabControlのTabPageを開いて見せる
                FindTabPage(grid);

                // If the row is null, the null-conditional leaves the active cell null instead of
                // throwing.
                grid.ActiveCell = grid.Rows[row]?.Cells[column];
            }
            catch (ArgumentOutOfRangeException e)
            {
                Trace.Write(e, true);
            }
            catch (ArgumentException e)
            {
                Trace.Write(e, true);
            }
            catch (IndexOutOfRangeException e)
            {
                Trace.Write(e, true);
            }
        }

        /// <summary>
        /// 各グリッドの編集モードを終了します。
        /// </summary>
        private void ValidateGridEditMode()
        {
            // Ends edit mode on every grid view.
            GridViews.Iterate(v =>
            {
                v.ValidateEditMode();
            });
        }

        /// <summary>
        /// 型式対応表から表示する型式名称を取得して設定します。
        /// </summary>
        private void SetSystemInformation()
        {
            // The model is looked up by system type and model number, and only its ModelName is
            // used below.
            var checkCorrespondenceModelTask = Parameter.SystemModelNameEntity.GetCorrespondenceModel(Settings.SystemType, Settings.SystemModelNo);

            var countryManager = new CountrySettingManager();
            String systemName = countryManager.GetSystemName(Settings.SystemType);
            SystemModelLabel.Text = GetMessage(MessageID.SystemAndModel, systemName, checkCorrespondenceModelTask.ModelName);
        }

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, before the base class cleans
            // up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
