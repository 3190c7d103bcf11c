/*
 * Lets the user choose which of five hierarchy levels are used, rename them, and pick a subtotal
 * level, then writes the result back into the shared Settings. Initialize clones
 * Settings.LevelSetting into _editSetting and ties each level's check box and text box to one
 * cloned LevelEntity through its Tag, so the change handlers edit the clone while the user works.
 * The subtotal combo box is rebound to the clone's enabled levels after every such change. Any
 * change sets _isEdited, which makes closing ask for confirmation. Only when OK passes Check and
 * Execute are Settings.LevelSetting and the zone list changed, after which the dialog closes with
 * DialogResult.OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using static System.StringComparison;
using Midarel.SFC.Utilities;

namespace Midarel.SFC
{
    /// <summary>
    /// レベル設定のためのコンポーネント
    /// </summary>
    public partial class LevelSettingDialog : BaseWindow
    {
        #region メンバ変数

        /// <summary>
        /// Read by Check for the exclusion string, so it must be set before OK is pressed.
        /// </summary>
        private Midarel.SFC.Entity.SystemModelDefault _systemDefault;
        private Settings _settings;
        /// <summary>
        /// Working copy edited live by the handlers through control Tags; Settings.LevelSetting
        /// itself is only written in Execute.
        /// </summary>
        private LevelSetting _editSetting;
        /// <summary>
        /// 編集中を表すフラグ
        /// </summary>
        private bool _isEdited = false;

        #endregion

        #region プロパティ

        public Midarel.SFC.Entity.SystemModelDefault SystemDefault
        {
            get { return _systemDefault; }
            set { _systemDefault = value; }
        }

        /// <summary>
        /// Must be set before the dialog is shown, because Initialize reads Settings.LevelSetting
        /// and Settings.SheetSetting().
        /// </summary>
        public Settings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        #endregion

        public LevelSettingDialog()
        {
            //フォームが閉じる時
            this.FormClosing += LevelSettingDialog_FormClosing;
            InitializeComponent();
        }

        #region 画面処理

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            //ステータスバーを使用する
            base.BasicStatusBar1.Visible = true;

            // Each check box and text box is found by a name built from the 1-based level number,
            // so the control names and the Levels array order must match. Checked and Text are
            // assigned before Tag, so the handlers that fire here see no LevelEntity and leave the
            // clone untouched.
            _editSetting = this.Settings.LevelSetting.Clone();

            //レベル数分
            for (int i = 0; i <= _editSetting.Levels.Length - 1; i++)
            {
                //レベルの表示/非表示チェックボックス
                CheckBox chk = (CheckBox)this.Controls[string.Format("chkZone{0}", i + 1)];
                chk.CheckedChanged += new EventHandler(chkZone_CheckedChanged);
                chk.Checked = _editSetting.Levels[i].Use;
                chk.Tag = _editSetting.Levels[i];
                //レベル名称
                TextBox txt = (TextBox)this.Controls[string.Format("txtZone{0}Name", i + 1)];
                txt.Enter += new EventHandler(txtZoneName_Enter);
                txt.TextChanged += new EventHandler(txtZoneName_TextChanged);
                txt.Leave += new EventHandler(txtZoneName_Leave);
                txt.Text = _editSetting.Levels[i].Name;
                txt.Tag = _editSetting.Levels[i];
            }
            //選択可能なレベル一覧の更新
            UpdateLevelList();
            // SubTotalLevel is 1-based and the combo index is 0-based, so a saved level of 2
            // selects index 1; a level above the item count leaves the binding's default
            // selection.
            if (this.Settings.LevelSetting.SubTotalLevel <= cmbSubTotalLevel.Items.Count)
            {
                cmbSubTotalLevel.SelectedIndex = this.Settings.LevelSetting.SubTotalLevel - 1;
            }
            //とりあえずグループボックスは非表示で対応します。
            grpSubTotalLevel.Visible = false;
            //入力制限の変換
            ChangeInputLimit(txtZone1Name);
            ChangeInputLimit(txtZone2Name);
            ChangeInputLimit(txtZone3Name);

            // Rebinding the combo box and setting its SelectedIndex above fire
            // SelectedIndexChanged, which sets the flag, so it is cleared here to start the dialog
            // unedited.
            _isEdited = false;
        }

        private void LevelSettingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_isEdited)
            {
                return;
            }
            // Cancel in the confirmation keeps the dialog open; Execute clears the flag before
            // setting DialogResult, so a successful OK closes without this prompt.
            if (this.MessageManager.Show((MessageID)304, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// チェックボックスでレベルの表示/非表示
        /// </summary>
        private void chkZone_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // The level number is the last character of the control name, e.g. "chkZone3" gives 3,
            // so this only works for levels 1 to 9.
            int lvlNo = int.Parse(chk.Name.Substring(chk.Name.Length - 1));
            ((TextBox)this.Controls[string.Format("txtZone{0}Name", lvlNo)]).Enabled = chk.Checked;
            if (!chk.Checked)
            {
                // Unchecking cascades: clearing the next level's box runs this handler again for
                // it, so unchecking level 2 also clears levels 3, 4 and 5 before level 2's own
                // entity is updated.
                Control con = this.Controls[string.Format("chkZone{0}", lvlNo + 1)];
                if (con == null) return;
                ((CheckBox)con).Checked = false;
            }
            if (chk.Tag is LevelEntity)
            {
                ((LevelEntity)chk.Tag).Use = chk.Checked;
                _isEdited = true;
                // Rebinding resets the selection, so the old index is kept and restored when still
                // in range; otherwise the last item is chosen, e.g. index 2 with only 2 items left
                // becomes index 1.
                int oldSubZone = cmbSubTotalLevel.SelectedIndex;
                UpdateLevelList();

                if (cmbSubTotalLevel.Items.Count > oldSubZone)//SubZoneIndexが選択できるなら
                {
                    cmbSubTotalLevel.SelectedIndex = oldSubZone;
                }
                else
                {
                    if (cmbSubTotalLevel.Items.Count > 0)
                    {
                        cmbSubTotalLevel.SelectedIndex = cmbSubTotalLevel.Items.Count - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Text of the box that last got focus, compared on Leave so the byte check runs only when
        /// the text really changed.
        /// </summary>
        private string _oldInputValue = string.Empty;
        /// <summary>
        /// テキスト入力フォーカス取得時
        /// </summary>
        private void txtZoneName_Enter(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                _oldInputValue = txt.Text;
            }
            catch (Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// テキスト変更時
        /// </summary>
        private void txtZoneName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                if (txt.Tag is LevelEntity)
                {
                    ((LevelEntity)txt.Tag).Name = txt.Text;
                    _isEdited = true;
                    int oldSubZone = cmbSubTotalLevel.SelectedIndex;
                    // The list is rebound because the combo box shows level names, so a rename
                    // must reach its items; the selection is restored as in
                    // chkZone_CheckedChanged.
                    UpdateLevelList();

                    if (cmbSubTotalLevel.Items.Count > oldSubZone)//SubZoneIndexが選択できるなら
                    {
                        cmbSubTotalLevel.SelectedIndex = oldSubZone;
                    }
                    else
                    {
                        if (cmbSubTotalLevel.Items.Count > 0)
                        {
                            cmbSubTotalLevel.SelectedIndex = cmbSubTotalLevel.Items.Count - 1;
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
        /// テキスト入力フォーカス消失時
        /// </summary>
        private void txtZoneName_Leave(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                if (_oldInputValue.Equals(txt.Text, Ordinal)) return;
                //文字数チェック
                var currentByteSizeOneByteCharacter = Encoding.UTF8.GetByteCount(txt.Text);
                if (txt.MaxLength < currentByteSizeOneByteCharacter)
                {
                    this.ShowMessage((MessageID)223, MessageBoxIcon.Exclamation);
                    // Tries prefixes from Length-1 characters down to 1 and keeps the longest that
                    // fits, e.g. with MaxLength 8 and four 3-byte characters (12 bytes) the
                    // 3-character prefix is 9 bytes, so 2 characters (6 bytes) are kept. Setting
                    // Text fires TextChanged, which writes the shortened name to the entity.
                    for (int pos = txt.Text.Length - 1; pos >= 1; pos--)
                    {
                        var length = Encoding.UTF8.GetByteCount(txt.Text.Substring(0, pos));
                        if (txt.MaxLength >= length)
                        {
                            txt.Text = txt.Text.Substring(0, pos);
                            break;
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
        /// 小計レベル変更時
        /// </summary>
        private void cmbSubTotalLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires when UpdateLevelList rebinds the list, so rebinding alone marks the
            // dialog as edited.
            _isEdited = true;
        }

        /// <summary>
        /// OKボタンクリック処理
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Check throws ApplicationException on the first invalid name, so Execute runs
                // only when every used level passes.
                Check();
                Execute();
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

        #region ビジネスロジック

        /// <summary>
        /// チェック
        /// </summary>
        private void Check()
        {
            //現状では3レベル迄しか使用しない
            for (int i = 0; i <= 2; i++)
            {
                var chkBox = ((CheckBox)this.Controls[string.Format("chkZone{0}", i + 1)]);
                if (chkBox.Checked)
                {
                    TextBox txtBoxName = (TextBox)this.Controls[string.Format("txtZone{0}Name", i + 1)];
                    //レベル名称が入力されていない
                    if (string.IsNullOrEmpty(txtBoxName.Text))
                    {
                        txtBoxName.Focus();
                        throw new ApplicationException(this.GetMessage((MessageID)302, i + 1));
                    }
                    //レベル名称が全て空白
                    if (string.IsNullOrEmpty(txtBoxName.Text.Trim()))
                    {
                        txtBoxName.Focus();
                        throw new ApplicationException(this.GetMessage((MessageID)308, i + 1));
                    }
                    //レベル名称に除外文字が含まれている(基本的に入力できないが念のため)
                    if (StringUtility.HasExclusionCharacter(SystemDefault.ExclusionString, txtBoxName.Text, Settings.SystemType))
                    {
                        txtBoxName.Focus();
                        throw new ApplicationException(this.GetMessage((MessageID)303, i + 1));
                    }
                }
            }
        }

        /// <summary>
        /// 実行
        /// </summary>
        private void Execute()
        {
            //使用するレベル数
            int lvl = 0;
            // Counts checked boxes among levels 1 to 3 only; because unchecking cascades upward,
            // the checked levels form an unbroken run from level 1.
            for (int i = 1; i <= 3; i++)
            {
                CheckBox chkBox = (CheckBox)this.Controls[string.Format("chkZone{0}", i)];
                if (chkBox.Checked)
                {
                    lvl++;
                }
            }

            // Fewer levels than before, or a lower subtotal level, needs confirmation; declining
            // either returns with Settings unchanged and the dialog still open.
            if (Settings.LevelSetting.EnableLevel > lvl)
            {
                if (this.MessageManager.Show((MessageID)301, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            }
            if (Settings.LevelSetting.SubTotalLevel > cmbSubTotalLevel.SelectedIndex + 1)
            {
                if (this.MessageManager.Show((MessageID)306, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            }

            if (Settings.LevelSetting.EnableLevel > lvl)
            {
                // Done only after both confirmations, so declining the second prompt does not
                // remove levels.
                Settings.ZoneSetting.RemoveLevel(lvl);
            }
            //SubTotalLevelが減らされた場合は全リセット
            //それ以外で変更された場合は小計レベルのみ変更
            if (Settings.LevelSetting.SubTotalLevel > cmbSubTotalLevel.SelectedIndex + 1)
            {
                foreach (var item in Settings.ZoneSetting.GetZoneList())
                {
                    item.DemandNo = 0;
                    item.TallyClassification = TallyClassifications.NotApplicable;
                    item.SubTotalZoneLevel = cmbSubTotalLevel.SelectedIndex + 1;
                    foreach (var ind in item.GetIndoorList(false))
                    {
                        ind.DemandNo = 0;
                        ind.TallyClassification = TallyClassifications.NotApplicable;
                        ind.SubTotalZoneLevel = cmbSubTotalLevel.SelectedIndex + 1;
                    }
                }
            }
            else if (Settings.LevelSetting.SubTotalLevel != cmbSubTotalLevel.SelectedIndex + 1)
            {
                foreach (var item in Settings.ZoneSetting.GetZoneList())
                {
                    item.SubTotalZoneLevel = cmbSubTotalLevel.SelectedIndex + 1;
                    foreach (var ind in item.GetIndoorList(false))
                    {
                        ind.SubTotalZoneLevel = cmbSubTotalLevel.SelectedIndex + 1;
                    }
                }
            }
            // Values are copied from the controls rather than from _editSetting, writing all five
            // levels even though Check validates only three.
            Settings.LevelSetting.Levels[0].Use = chkZone1.Checked;
            Settings.LevelSetting.Levels[1].Use = chkZone2.Checked;
            Settings.LevelSetting.Levels[2].Use = chkZone3.Checked;
            Settings.LevelSetting.Levels[3].Use = chkZone4.Checked;
            Settings.LevelSetting.Levels[4].Use = chkZone5.Checked;

            Settings.LevelSetting.Levels[0].Name = txtZone1Name.Text;
            Settings.LevelSetting.Levels[1].Name = txtZone2Name.Text;
            Settings.LevelSetting.Levels[2].Name = txtZone3Name.Text;
            Settings.LevelSetting.Levels[3].Name = txtZone4Name.Text;
            Settings.LevelSetting.Levels[4].Name = txtZone5Name.Text;
            Settings.LevelSetting.SubTotalLevel = cmbSubTotalLevel.SelectedIndex + 1;
            // Cleared before DialogResult is set, because setting DialogResult closes the dialog
            // and FormClosing would otherwise prompt.
            _isEdited = false;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 選択可能なレベル一覧の更新
        /// </summary>
        private void UpdateLevelList()
        {
            // DataSource is cleared before reassignment so the same collection object is bound
            // again and its current contents are shown.
            cmbSubTotalLevel.DataSource = null;
            cmbSubTotalLevel.DisplayMember = "Name";
            cmbSubTotalLevel.DataSource = _editSetting.EnableLevelCollection;
        }

        /// <summary>
        /// 入力制限の変換
        /// </summary>
        private void ChangeInputLimit(TextBox control)
        {
            // The input limit is looked up by the form's name and the control's name, with an
            // empty form name when the control has no form; a found entry replaces the MaxLength
            // of 8 set in the designer.
            var formName = (control.FindForm() != null) ? control.FindForm().Name : "";
            Midarel.SFC.Entity.SheetInputEntity obj = this.Settings.SheetSetting().GetInputLimit(formName, control.Name, null, null, null);
            if (obj == null) return;
            control.MaxLength = obj.LimitInputByte;
        }

        #endregion
    }
}
