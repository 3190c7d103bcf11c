/*
 * Offers in a drop-down each distinct country that has an entry in the country setting file, and
 * writes the chosen one to the project's Country on OK. Each entry is labelled with the message
 * whose ID is MessageID.CountryName plus the country's enum value. Initialize fills and preselects
 * the list; OKButton_Click reads the choice back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Localizer;
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC
{
    /// <summary>
    /// 仕向地（製品の国）を選ぶダイアログです。[OK] で選んだ仕向地をプロジェクト設定 (Parameter.ProjectEntity.Country) に設定します。
    /// </summary>
    /// <remarks>
    /// 選べるのは、国別の設定ファイル（構成ファイルのキー CountrySetting）に設定がある仕向地だけです。
    /// プロジェクト設定の保存は呼び出し側が行います。
    /// </remarks>
    public partial class CountrySelectDialog : BaseWindow
    {
        #region コンストラクタ

        /// <summary>
        /// CountrySelectDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public CountrySelectDialog()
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

            // 国別の設定がある仕向地だけを、現在の言語の名前で並べる
            var countries = new GenericXmlSerializer<CountrySettingCollection>()
                .ReadObject(FileUtility.GetAppSettingPath("CountrySetting"))
                .Items
                .Select(x => x.Country)
                .Distinct()
                .Select(x => new ResourceItem(GetMessage((MessageID)((int)MessageID.CountryName + (int)x)), x))
                .ToList();

            CountryComboBox.DataSource = countries;
            CountryComboBox.DisplayMember = nameof(ResourceItem.Content);
            CountryComboBox.ValueMember = nameof(ResourceItem.Value);

            // The current country is preselected when it is offered; otherwise the first one is.
            var current = countries.FindIndex(x => (CountryTypes)x.Value == Parameter.ProjectEntity.Country);
            CountryComboBox.SelectedIndex = Math.Max(current, 0);

            // OK stays disabled when no country is configured and the list is empty.
            OKButton.Enabled = countries.Count > 0;
        }

        #endregion

        #region イベント

        /// <summary>
        /// [OK] ボタンがクリックされたときに発生します。
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            TryAction(() =>
            {
                // SelectedValue holds the ResourceItem's Value, cast back to CountryTypes; Country
                // is changed only here, so Cancel leaves it as it was.
                Parameter.ProjectEntity.Country = (CountryTypes)CountryComboBox.SelectedValue;
                // Setting DialogResult closes the modal dialog and returns OK to the caller.
                DialogResult = DialogResult.OK;
            });
        }

        #endregion
    }
}
