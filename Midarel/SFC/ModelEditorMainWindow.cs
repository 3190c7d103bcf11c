/*
 * Loads the model list XML into memory on Initialize, shows it as a tree, and lets the property
 * grid edit whichever item the selected node holds in its Tag. Every grid edit sets isEdited and
 * refreshes the selected node's text. Save writes the whole in-memory list back to the same file
 * between two backup calls and clears isEdited. Closing checks isEdited and offers to save first.
 * The file path is recomputed on every use from Country.IsCarrier, so reading, saving and the
 * closing prompt share one file only while that flag is unchanged.
 */
namespace Midarel.SFC
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Midarel.Entity;
    using Midarel.SFC.Manager;
    using Midarel.SFC.Utilities;

    /// <summary>
    /// 機種のモデルリスト（周波数・仕向けごとの室外機・室内機のモデルと容量）を編集するウィンドウです。
    /// </summary>
    /// <remarks>
    /// 左のツリーで項目を選び、右のプロパティで値を変えます。保存すると、モデルリストの更新と同じく
    /// 本日のバックアップを取ってからモデルリストを書き換え、書き換えた内容を _current のバックアップにも残します。
    /// </remarks>
    public partial class ModelEditorMainWindow : BaseWindow
    {

        #region <宣言Field>

        /// <summary>
        /// 編集中のモデルリストです。
        /// </summary>
        private EquipmentCollection equipments;

        /// <summary>
        /// 保存していない変更があるかどうかです。
        /// </summary>
        private bool isEdited;

        #endregion

        #region <基本Constructor>

        /// <summary>
        /// Midarel.SFC.ModelEditorMainWindow の新しいインスタンスを作成します。
        /// </summary>
        public ModelEditorMainWindow()
            : base()
        {
            // Subscribed in the constructor, so the unsaved-changes prompt covers every way the
            // window closes, including the Exit menu item, which calls Close.
            this.FormClosing += this.ModelEditorMainWindow_FormClosing;
            this.InitializeComponent();
        }

        #endregion

        #region <プロパティ>

        /// <summary>
        /// 編集するモデルリストのファイルのパスを取得します（キャリア版は CarrierModel、それ以外は Model のキー）。
        /// </summary>
        private string ModelFilePath
        {
            get { return FileUtility.GetAppSettingPath(Country.IsCarrier ? "CarrierModel" : "Model"); }
        }

        #endregion

        #region <イベントMethod>

        /// <summary>
        /// [保存]が呼び出されたときに発生します。
        /// </summary>
        private void FileSaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TryAction(this.Save);
        }

        /// <summary>
        /// [終了]が呼び出されたときに発生します。
        /// </summary>
        private void FileExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ツリーの項目が選ばれた後に発生します。その項目をプロパティに表示します。
        /// </summary>
        private void ModelTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The group nodes "Outdoor" and "Indoor" carry no Tag, so selecting one clears the
            // grid and leaves nothing to edit.
            this.ModelPropertyGrid.SelectedObject = e.Node.Tag;
        }

        /// <summary>
        /// プロパティの値が変えられた後に発生します。
        /// </summary>
        private void ModelPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Any change in the grid marks the list as unsaved, even when the value is set back to
            // what it was.
            this.isEdited = true;
            // A changed name or frequency shows in the tree at once.
            var node = this.ModelTreeView.SelectedNode;
            if (node != null)
            {
                // Only the selected node is renamed; its parent and child nodes keep their texts.
                node.Text = GetNodeText(node.Tag);
            }
        }

        /// <summary>
        /// フォームが閉じられる直前に発生します。保存していない変更があれば、保存するかを尋ねます。
        /// </summary>
        private void ModelEditorMainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Without edits the window closes without asking.
                if (!this.isEdited)
                {
                    return;
                }

                var answer = MessageBox.Show(this, this.GetMessage(MessageID.Question_CancelEdit, Path.GetFileName(this.ModelFilePath)),
                    this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Yes saves and lets the close go ahead, and No closes and drops the edits.
                // Cancel, the only other answer this box gives, keeps the window open.
                if (answer == DialogResult.Yes)
                {
                    this.Save();
                }
                else if (answer != DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // A failed save keeps the window open so the edits are not lost.
                e.Cancel = true;
                this.ShowException(ex);
            }
        }

        #endregion

        #region Overrideメソッド

        /// <summary>
        /// フォームが表示されます。モデルリストを読み込んでツリーに表示します。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.BasicStatusBar1.Visible = true;

            var path = this.ModelFilePath;
            var serializer = new GenericXmlSerializer<EquipmentCollection>();
            // A null result from ReadObject counts as a failed read; the line where reading
            // stopped is then taken from LastReadLineNumber.
            this.equipments = serializer.ReadObject(path);
            // 読めなかったモデルリストは保存できない（空のリストで上書きしない）
            this.FileSaveToolStripMenuItem.Enabled = this.equipments != null;
            if (this.equipments == null)
            {
                // The throw comes after the save command is disabled and before the title and tree
                // are set. The window is left with an empty tree, no way to overwrite the file,
                // and no prompt on closing, since isEdited is still false.
                throw new ApplicationException(this.GetMessage(MessageID.ReferenceErrorLine, serializer.LastReadLineNumber, Path.GetFileName(path)));
            }
            this.Text = this.Text + " - " + Path.GetFileName(path);
            this.UpdateTree();
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// モデルリストを保存します。保存の前後にモデルリストの更新と同じバックアップを取ります。
        /// </summary>
        private void Save()
        {
            var manager = new UpdateSettingFileManager();
            // The history backup is taken from the file before it is written. If WriteObject
            // throws, the current backup is skipped and isEdited stays true, so closing will ask
            // again.
            manager.MakeBackupHistoryModelFile();
            new GenericXmlSerializer<EquipmentCollection>().WriteObject(this.ModelFilePath, this.equipments);
            manager.MakeBackupCurrentModelFile();

            this.isEdited = false;
            this.ShowMessage(MessageID.UpdateModelList, MessageBoxIcon.Information);
        }

        /// <summary>
        /// モデルリストをツリーにします（周波数・仕向け ＞ 室外機/室内機 ＞ モデル ＞ 容量）。
        /// </summary>
        private void UpdateTree()
        {
            this.ModelTreeView.BeginUpdate();
            try
            {
                // Clearing first keeps repeated calls from duplicating nodes, and EndUpdate in the
                // finally block restores drawing even if building a node throws.
                this.ModelTreeView.Nodes.Clear();
                foreach (var equipment in this.equipments.Items)
                {
                    var equipmentNode = NewNode(equipment);

                    // The Outdoor and Indoor group nodes are made for every equipment even when
                    // its list is empty, and they hold only text.
                    var outdoorNode = equipmentNode.Nodes.Add("Outdoor");
                    foreach (var model in equipment.Outdoor)
                    {
                        var modelNode = NewNode(model);
                        foreach (var capacity in model.Capacity)
                        {
                            modelNode.Nodes.Add(NewNode(capacity));
                        }
                        outdoorNode.Nodes.Add(modelNode);
                    }

                    var indoorNode = equipmentNode.Nodes.Add("Indoor");
                    foreach (var model in equipment.Indoor)
                    {
                        var modelNode = NewNode(model);
                        foreach (var capacity in model.Capacity)
                        {
                            modelNode.Nodes.Add(NewNode(capacity));
                        }
                        indoorNode.Nodes.Add(modelNode);
                    }

                    this.ModelTreeView.Nodes.Add(equipmentNode);
                }
                this.ModelTreeView.ExpandAll();
            }
            finally
            {
                this.ModelTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// 項目のノードを作ります。Tag が項目、文字列がその名前です。
        /// </summary>
        /// <param name="item">モデルリストの項目</param>
        /// <returns>ノード</returns>
        private static TreeNode NewNode(object item)
        {
            // Tag holds the item itself: the grid edits it, and GetNodeText reads it back when the
            // node is renamed.
            return new TreeNode(GetNodeText(item)) { Tag = item };
        }

        /// <summary>
        /// 項目のノードの文字列を取得します。
        /// </summary>
        /// <param name="item">モデルリストの項目</param>
        /// <returns>周波数・仕向けは "50Hz Standard"、モデルと容量はその名前</returns>
        private static string GetNodeText(object item)
        {
            // Each case matches one runtime type; anything else falls through to Convert.ToString,
            // which gives an empty string for null.
            switch (item)
            {
                case EquipmentEntity equipment:
                    return string.Format("{0}Hz {1}", equipment.Frequency, equipment.Customer);
                case OutdoorModel model:
                    return model.Name;
                case IndoorModel model:
                    return model.Name;
                case OutdoorCapacity capacity:
                    return capacity.Name;
                case IndoorCapacity capacity:
                    return capacity.Name;
                default:
                    return Convert.ToString(item);
            }
        }

        #endregion

    }
}
