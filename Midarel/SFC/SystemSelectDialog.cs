/*
 * Shows a dialog that lists the systems available for setting-file creation and refills the model
 * combo box whenever the system selection changes. Initialize binds the system list, hooks the
 * change handler and fills the models once. ChangeModelList chooses a model, enables the model box
 * only when there is a choice, and enables OK only when some model exists. Clicking OK copies the
 * system, server type and model number into the read-only properties and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Localizer;
using Midarel.SFC.Entity;
using Midarel.SFC.Manager;

namespace Midarel.SFC
{
    /// <summary>
    /// 新しく作る設定ファイルのシステムと機種を選ぶダイアログです。
    /// </summary>
    /// <remarks>
    /// システムは現在の仕向地で設定ファイルを作成できるもの、機種はそのシステムの選べる対応機種（機密管理の機種は機密モードのときだけ）です。
    /// [OK] で閉じると、SystemType、ServerType、SystemModelNo に選んだシステムと機種のサーバー種別・システム No が入ります。
    /// </remarks>
    public partial class SystemSelectDialog : BaseWindow
    {
        #region プロパティ

        /// <summary>
        /// 選んだシステムの種別を取得します。
        /// </summary>
        public SystemTypes SystemType { get; private set; } = SystemTypes.None;

        /// <summary>
        /// 選んだ機種のサーバー種別を取得します。
        /// </summary>
        public ServerTypes ServerType { get; private set; } = ServerTypes.None;

        /// <summary>
        /// 選んだ機種のシステム No を取得します。
        /// </summary>
        public int SystemModelNo { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// SystemSelectDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SystemSelectDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The model list follows each system change, so the handler is attached after the
            // binding and the first system's models are listed once by hand.
            SystemComboBox.DataSource = new CountrySettingManager().GetSystemListResource(FunctionTypes.SettingFileCreation);
            SystemComboBox.DisplayMember = nameof(ResourceItem.Content);
            SystemComboBox.ValueMember = nameof(ResourceItem.Value);
            SystemComboBox.SelectedIndexChanged += SystemComboBox_SelectedIndexChanged;
            ChangeModelList();
        }

        /// <summary>
        /// 選んでいるシステムの対応機種を機種の一覧にし、既定の機種を選びます。
        /// </summary>
        private void ChangeModelList()
        {
            var models = new List<CorrespondenceModel>();
            // If nothing is selected or the value is not an int, the list stays empty, so the
            // model box empties and OK is disabled.
            if (SystemComboBox.SelectedValue is int system)
            {
                models.AddRange(Parameter.SystemModelNameEntity.GetCorrespondenceModelCollection((SystemTypes)system, IsSecretMode));
            }

            ModelComboBox.DataSource = models;
            ModelComboBox.DisplayMember = nameof(CorrespondenceModel.ModelName);

            // 既定の機種がなければ先頭の機種。機種が 1 つだけなら選ぶものはない
            var defaultModel = models.FindIndex(x => x.DefaultModel);
            // Setting SelectedIndex to 0 on an empty list would throw, so the index is set only
            // when there are models.
            if (models.Count > 0)
            {
                // FindIndex gives -1 when no model is the default, and Math.Max turns that into 0.
                // For models A, B(default), C the index is 1; with no default it is 0.
                ModelComboBox.SelectedIndex = Math.Max(defaultModel, 0);
            }
            ModelComboBox.Enabled = models.Count > 1;
            OKButton.Enabled = models.Count > 0;
        }

        #endregion

        #region イベント

        /// <summary>
        /// システムの選択が変わったときに発生します。
        /// </summary>
        private void SystemComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            TryAction(ChangeModelList);
        }

        /// <summary>
        /// [OK] ボタンがクリックされたときに発生します。
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            TryAction(() =>
            {
                var model = (CorrespondenceModel)ModelComboBox.SelectedItem;
                // The cast cannot fail here, because OK is enabled only when models were found,
                // and that requires SelectedValue to be an int.
                SystemType = (SystemTypes)(int)SystemComboBox.SelectedValue;
                ServerType = model.TargetServerType;
                SystemModelNo = model.No;
                // Setting DialogResult closes the modal dialog. The caller should read the
                // properties only when the result is OK.
                DialogResult = DialogResult.OK;
            });
        }

        #endregion
    }
}
