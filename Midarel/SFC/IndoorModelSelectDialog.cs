using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Manager;

namespace Midarel.SFC
{
    /// <summary>
    /// 室内機の機種と形名（能力）を選ぶダイアログです。
    /// </summary>
    /// <remarks>
    /// 機種の一覧はシステムが接続できる室内機の機種だけ、形名の一覧は選んだ機種のうち、ユニットタイプ（指定があれば）と
    /// 簡易設定モードに合うもの（レガシーの一覧なら、LANTALIA-LINK がスタンダードだけのものを除く）です。
    /// 形名を選んで [OK] で閉じると、UnitType、ModelType、CapacityNo、LantaliaLinkDecisionType が選んだ形名のものになります。
    /// </remarks>
    public partial class IndoorModelSelectDialog : BaseWindow
    {
        #region プロパティ

        /// <summary>
        /// システム種別を取得または設定します。
        /// </summary>
        public SystemTypes SystemType { get; set; }

        /// <summary>
        /// システム機種 No を取得または設定します。
        /// </summary>
        public int SystemModelNo { get; set; }

        /// <summary>
        /// 簡易設定モードを取得または設定します（許可なら汎用機種だけ、不許可なら汎用機種以外を一覧にします）。
        /// </summary>
        public Permissions SimpleSettingMode { get; set; }

        /// <summary>
        /// レガシーの一覧（LANTALIA-LINK がスタンダードだけの形名を除く）にするかを取得または設定します。
        /// </summary>
        public bool IsLegacy { get; set; }

        /// <summary>
        /// ユニットタイプを取得または設定します。None 以外なら、その種別を持つ形名だけを一覧にします。
        /// </summary>
        public UnitTypes UnitType { get; set; }

        /// <summary>
        /// 機種を取得または設定します。
        /// </summary>
        public ModelTypes ModelType { get; set; }

        /// <summary>
        /// 能力 No を取得または設定します。
        /// </summary>
        public int CapacityNo { get; set; }

        /// <summary>
        /// LANTALIA-LINK の判定種別を取得または設定します。
        /// </summary>
        public LantaliaLinkDecisionType LantaliaLinkDecisionType { get; set; }

        /// <summary>
        /// 選ばれている形名を取得します。なければ null です。
        /// </summary>
        private IndoorCapacity SelectedCapacity
        {
            get
            {
                return this.CapacityListView.SelectedItems.Count > 0 ? (IndoorCapacity)this.CapacityListView.SelectedItems[0].Tag : null;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// IndoorModelSelectDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public IndoorModelSelectDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 接続できる機種を一覧にし、今の機種と形名を選びます。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            //ステータスバーを表示する
            this.BasicStatusBar1.Visible = true;

            SystemModelDefault systemDefault = new SystemModelDefaultManager().GetSystemModelDefault(this.SystemType, this.SystemModelNo, true);
            IndoorModel[] models = this.Parameter.EquipmentEntity.Indoor
                .Where(m => systemDefault.AllowConnectIndoorType(m.No) && this.GetCapacities(m).Any())
                .ToArray();

            this.ModelListBox.DisplayMember = nameof(IndoorModel.Name);
            this.ModelListBox.DataSource = models;
            IndoorModel current = models.FirstOrDefault(m => m.No == (int)this.ModelType);
            if (current != null)
            {
                this.ModelListBox.SelectedItem = current;
            }
            this.ShowCapacities();

            ListViewItem selected = this.CapacityListView.Items.Cast<ListViewItem>().FirstOrDefault(i => ((IndoorCapacity)i.Tag).No == this.CapacityNo);
            if (current != null && selected != null)
            {
                selected.Selected = true;
                selected.EnsureVisible();
            }
            this.OKActionButton.Enabled = this.SelectedCapacity != null;
        }

        /// <summary>
        /// 機種を選び直したら、その機種の形名を一覧にします。
        /// </summary>
        private void ModelListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TryAction(this.ShowCapacities);
        }

        /// <summary>
        /// 形名を選んだかどうかで [OK] ボタンを切り替えます。
        /// </summary>
        private void CapacityListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OKActionButton.Enabled = this.SelectedCapacity != null;
        }

        /// <summary>
        /// 形名をダブルクリックしたら、その形名で閉じます。
        /// </summary>
        private void CapacityListView_DoubleClick(object sender, EventArgs e)
        {
            this.OKActionButton.PerformClick();
        }

        /// <summary>
        /// [OK] ボタンで選んだ形名を確定して閉じます。
        /// </summary>
        private void OKActionButton_Click(object sender, EventArgs e)
        {
            this.TryAction(this.Execute);
        }

        #endregion

        #region ビジネスロジック

        /// <summary>
        /// 選ばれている機種の形名を一覧にします。
        /// </summary>
        private void ShowCapacities()
        {
            this.CapacityListView.BeginUpdate();
            try
            {
                this.CapacityListView.Items.Clear();
                if (this.ModelListBox.SelectedItem is IndoorModel model)
                {
                    foreach (IndoorCapacity capacity in this.GetCapacities(model))
                    {
                        var item = new ListViewItem(new[]
                        {
                            capacity.Name,
                            capacity.CapacityRank,
                            capacity.HorsePower.ToString(CultureInfo.CurrentCulture),
                            capacity.CoolingCapacity.ToString(CultureInfo.CurrentCulture),
                            capacity.HeatingCapacity.ToString(CultureInfo.CurrentCulture),
                        });
                        item.Tag = capacity;
                        this.CapacityListView.Items.Add(item);
                    }
                }
            }
            finally
            {
                this.CapacityListView.EndUpdate();
            }
            this.OKActionButton.Enabled = this.SelectedCapacity != null;
        }

        /// <summary>
        /// 機種の形名のうち、ユニットタイプ、簡易設定モード、レガシーの指定に合うものを取得します。
        /// </summary>
        /// <param name="model">機種</param>
        /// <returns>形名（能力）</returns>
        private IEnumerable<IndoorCapacity> GetCapacities(IndoorModel model)
        {
            return this.Parameter.GetIndoorCapacites(Convert.ToInt32(this.UnitType), model.No, this.SimpleSettingMode)
                .Where(c => !this.IsLegacy || c.LantaliaLinkDecisionType != LantaliaLinkDecisionType.Standard);
        }

        /// <summary>
        /// 選ばれている形名を結果にして閉じます。形名が選ばれていなければ何もしません。
        /// </summary>
        private void Execute()
        {
            IndoorCapacity capacity = this.SelectedCapacity;
            if (capacity == null || !(this.ModelListBox.SelectedItem is IndoorModel model))
            {
                return;
            }

            // 今のユニットタイプを持たない形名なら、形名が持つ最初の種別にする
            if (this.UnitType == UnitTypes.None || !capacity.UnitType.HasFlag(this.UnitType))
            {
                this.UnitType = Enum.GetValues(typeof(UnitTypes)).OfType<UnitTypes>().Where(x => x != UnitTypes.None).FirstOrDefault(x => capacity.UnitType.HasFlag(x));
            }
            this.ModelType = (ModelTypes)model.No;
            this.CapacityNo = capacity.No;
            this.LantaliaLinkDecisionType = capacity.LantaliaLinkDecisionType;
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
