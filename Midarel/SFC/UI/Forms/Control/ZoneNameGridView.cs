using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// ゾーン名称（設定の ZoneNameSetting のフロア、テナント、エリア、月報テナントの名称）を表示・編集するグリッド ビューです。
    /// 上のコンボ ボックスか Type で種類を選び、その種類の名称一覧を行にします。
    /// </summary>
    /// <remarks>
    /// 名称の番号は室内機・デジタルIO機器が参照するので、名称を削除したときと採番し直したときは、
    /// 変更前と変更後の番号の対応（削除した番号は 0）を RefreshNumberingChanged で知らせます。
    /// </remarks>
    public class ZoneNameGridView : AbstractGridView
    {
        #region Constants

        /// <summary>
        /// 名称の列のキー
        /// </summary>
        private const string NameKey = "Name";

        /// <summary>
        /// テナント月報帳票転送先（月報テナント）の列のキー（テナントのときだけ表示）
        /// </summary>
        private const string MonthlyReportTenantNoKey = "MonthlyReportTenantNo";

        /// <summary>
        /// 種類を選ぶコンボ ボックスに並べる順
        /// </summary>
        private static readonly ZoneNameItems[] Types = { ZoneNameItems.Floor, ZoneNameItems.Tenant, ZoneNameItems.Area, ZoneNameItems.MonthlyReportTenant };

        #endregion

        #region Fields

        /// <summary>
        /// 種類を選ぶコンボ ボックス
        /// </summary>
        private readonly ComboBox _typeComboBox;

        /// <summary>
        /// 表示している名称の種類
        /// </summary>
        private ZoneNameItems _type = ZoneNameItems.Floor;

        /// <summary>
        /// 前回の行操作のあとの名称の番号（削除された番号を見つけるため）
        /// </summary>
        private List<int> _nos = new List<int>();

        /// <summary>
        /// コンボ ボックスの候補を作り直している最中か
        /// </summary>
        private bool _updatingTypes;

        #endregion

        #region Constructor

        /// <summary>
        /// ゾーン名称のグリッド ビューを初期化します。
        /// </summary>
        public ZoneNameGridView()
        {
            this._typeComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, Name = "TypeComboBox" };
            this._typeComboBox.SelectedIndexChanged += this.TypeComboBox_SelectedIndexChanged;
            this.Controls.Add(this._typeComboBox);
            this.Grid.CellFormatting += (_, e) => AbstractUnitGridView.FormatComboCell(this.Grid, e);
        }

        #endregion

        #region Events

        /// <summary>
        /// 名称が変わったとき（名称の編集、追加、削除、並べ替え、採番）に発生します。
        /// </summary>
        public event EventHandler ZoneNameChanged;

        /// <summary>
        /// 名称の番号が変わったとき（採番、削除）に、変更前と変更後の番号の対応（<see cref="Dictionary{TKey, TValue}"/>）を持って発生します。
        /// </summary>
        public event EventHandler<GridValueEventArgs> RefreshNumberingChanged;

        #endregion

        #region Properties

        /// <summary>
        /// 表示する名称の種類を取得または設定します。
        /// </summary>
        [DefaultValue(ZoneNameItems.Floor)]
        public ZoneNameItems Type
        {
            get
            {
                return this._type;
            }

            set
            {
                if (this._type == value)
                {
                    return;
                }

                this._type = value;
                this.SelectType();
                if (this.Settings != null)
                {
                    this.SetHiddenColumns();
                    this.SetValue();
                }
            }
        }

        /// <summary>
        /// 表示している種類の名称の数を取得します。
        /// </summary>
        [Browsable(false)]
        public int NowUnitCount
        {
            get { return this.Settings == null ? 0 : this.Settings.GetZoneNames(this.Type).Count; }
        }

        /// <summary>
        /// 表示している種類の名称を登録できる数を取得します。
        /// </summary>
        [Browsable(false)]
        public int MaxUnitCount
        {
            get { return this.Settings == null ? 0 : ConstUtility.GetMaxZoneName(this.Settings, this.Type); }
        }

        /// <summary>
        /// テナントを表示していて、テナントの月報テナントを名称から設定できるか（月報テナントを使うシステムで行があるか）を取得します。
        /// </summary>
        [Browsable(false)]
        public bool CanSetAutoTenant
        {
            get
            {
                return this.Settings != null && this.Type == ZoneNameItems.Tenant && this.HasVisibleRow
                    && ConstUtility.GetMaxZoneName(this.Settings, ZoneNameItems.MonthlyReportTenant) > 0;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// 使うメッセージ管理、パラメータ、設定を受け取り、種類の候補を作ります。
        /// </summary>
        /// <param name="messageManager">メッセージ管理。</param>
        /// <param name="parameter">共通パラメータ。</param>
        /// <param name="settings">表示・編集する設定。</param>
        public override void Initialize(MessageManager messageManager, Parameter parameter, Settings settings)
        {
            base.Initialize(messageManager, parameter, settings);
            this.UpdateZoneNameComboBox();
        }

        /// <summary>
        /// 表示している種類の名称を行にして表示します。
        /// </summary>
        public override void SetValue()
        {
            var names = this.Settings.GetZoneNames(this.Type);
            this.UpdateMonthlyReportTenantList();
            this._nos = names.Select(x => x.No).ToList();
            this.SetItems(names);
        }

        /// <summary>
        /// 種類のコンボ ボックスの候補を、登録できる種類とその表示名（レベル設定の名称）で作り直します。
        /// 表示中の種類を登録できなくなった場合は、最初の種類を表示します。
        /// </summary>
        public void UpdateZoneNameComboBox()
        {
            var types = Types.Where(t => ConstUtility.GetMaxZoneName(this.Settings, t) > 0)
                .Select(t => new KeyValuePair<ZoneNameItems, string>(t, AbstractUnitGridView.GetZoneNameCaption(this.Settings, t)))
                .ToList();

            this._updatingTypes = true;
            try
            {
                this._typeComboBox.DisplayMember = "Value";
                this._typeComboBox.ValueMember = "Key";
                this._typeComboBox.DataSource = types;
            }
            finally
            {
                this._updatingTypes = false;
            }

            if (types.Any() && !types.Any(t => t.Key == this.Type))
            {
                this.Type = types[0].Key;
            }
            else
            {
                this.SelectType();
            }
        }

        /// <summary>
        /// 表示している種類の名称を並び順に 1 から採番し直し、変更前と変更後の番号の対応を RefreshNumberingChanged で知らせます。
        /// 月報テナントの場合は、テナントの月報テナントの番号も付け替えます。
        /// </summary>
        public void RefreshNumberingNo()
        {
            var names = this.Settings.GetZoneNames(this.Type);
            var changeNos = new Dictionary<int, int>();
            for (var i = 0; i < names.Count; i++)
            {
                if (!changeNos.ContainsKey(names[i].No))
                {
                    changeNos.Add(names[i].No, i + 1);
                }

                names[i].No = i + 1;
            }

            if (this.Type.IsMonthlyReport())
            {
                ReplaceMonthlyReportTenantNo(this.Settings, changeNos);
            }

            this.SetLastNo(this.Type, names.Count);
            this.SetValue();
            this.OnEdited(EventArgs.Empty);
            this.OnRefreshNumberingChanged(new GridValueEventArgs(changeNos));
            this.OnZoneNameChanged(EventArgs.Empty);
        }

        /// <summary>
        /// テナントの月報テナント（テナント月報帳票転送先）を、同じ名称の月報テナントにします。月報テナントが未設定で名称のあるテナントだけが対象で、
        /// 同じ名称の月報テナントがなければ作ります。月報テナントの登録できる数を超える場合は何も変えません。
        /// </summary>
        /// <exception cref="ApplicationException">作る月報テナントが登録できる数を超える場合。</exception>
        public void SetAutoTenantName()
        {
            if (!this.CanSetAutoTenant)
            {
                return;
            }

            var monthly = this.Settings.ZoneNameSetting.MonthlyReportTenants;
            var tenants = this.Settings.ZoneNameSetting.TenantNames
                .Where(t => !string.IsNullOrEmpty(t.Name) && monthly.GetEntity(t.MonthlyReportTenantNo) == null)
                .ToList();
            var newNames = tenants.Select(t => t.Name).Distinct().Where(n => !monthly.Any(m => m.Name == n)).ToList();
            var max = ConstUtility.GetMaxZoneName(this.Settings, ZoneNameItems.MonthlyReportTenant);
            if (monthly.Count + newNames.Count > max)
            {
                throw new ApplicationException(string.Format("{0}は {1} 件まで登録できます。", AbstractUnitGridView.GetZoneNameCaption(this.Settings, ZoneNameItems.MonthlyReportTenant), max));
            }

            foreach (var name in newNames)
            {
                monthly.Add(new ZoneNameEntity(this.IssueNo(ZoneNameItems.MonthlyReportTenant), name, 1));
            }

            foreach (var tenant in tenants)
            {
                tenant.MonthlyReportTenantNo = monthly.First(m => m.Name == tenant.Name).No;
            }

            this.SetValue();
            this.OnEdited(EventArgs.Empty);
        }

        /// <summary>
        /// 列を作ります（No、名称、月報テナント）。
        /// </summary>
        protected override void InitializeColumns()
        {
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "No", DataPropertyName = "No", HeaderText = "No", Width = 50 });
            this.Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = NameKey, DataPropertyName = NameKey, HeaderText = "名称", Width = 200 });
            this.Grid.Columns.Add(new DataGridViewComboBoxColumn
            {
                Name = MonthlyReportTenantNoKey,
                DataPropertyName = MonthlyReportTenantNoKey,
                HeaderText = "月報テナント",
                Width = 160,
                ValueType = typeof(int),
                ValueMember = "Key",
                DisplayMember = "Value",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton,
            });
            this.Grid.GetColumn("No").CellActivation = Activation.ActivateOnly;
        }

        /// <summary>
        /// 新しい名称（新しい番号）を作ります。
        /// </summary>
        /// <returns>新しい名称。</returns>
        protected override object CreateItem()
        {
            return new ZoneNameEntity(this.IssueNo(this.Type));
        }

        /// <summary>
        /// 名称のコピーを作ります。番号は新しく割り当てます。
        /// </summary>
        /// <param name="source">コピー元の名称。</param>
        /// <returns>コピーの名称。</returns>
        protected override object CopyItem(object source)
        {
            var name = ((ZoneNameEntity)source).Clone();
            name.No = this.IssueNo(this.Type);
            return name;
        }

        /// <summary>
        /// 名称の数が登録できる数を超える場合は加えさせません。
        /// </summary>
        /// <param name="addCount">加える数。</param>
        /// <exception cref="ApplicationException">登録できる数を超える場合。</exception>
        protected override void ValidateRowCount(int addCount)
        {
            var max = this.MaxUnitCount;
            if (this.NowUnitCount + addCount > max)
            {
                throw new ApplicationException(string.Format("{0}は {1} 件まで登録できます。", AbstractUnitGridView.GetZoneNameCaption(this.Settings, this.Type), max));
            }
        }

        /// <summary>
        /// 名称が編集されたら ZoneNameChanged を発生させます。
        /// </summary>
        protected override void OnCellValueChanged(UltraGridRow row, string key, object item)
        {
            if (key == NameKey)
            {
                this.OnZoneNameChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 行操作のあと、削除された名称があれば、その番号を 0 に対応付けて RefreshNumberingChanged で知らせ
        /// （月報テナントならテナントの参照も消し）、ZoneNameChanged を発生させます。
        /// </summary>
        protected override void OnRowsChanged()
        {
            var nos = this.Items.Cast<ZoneNameEntity>().Select(x => x.No).ToList();
            var removed = this._nos.Except(nos).Distinct().ToDictionary(no => no, _ => 0);
            this._nos = nos;
            if (removed.Any())
            {
                if (this.Type.IsMonthlyReport())
                {
                    ReplaceMonthlyReportTenantNo(this.Settings, removed);
                }

                this.OnRefreshNumberingChanged(new GridValueEventArgs(removed));
            }

            this.OnZoneNameChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 月報テナントの列は、テナントを表示していて月報テナントを使うシステムのときだけ表示します。
        /// </summary>
        /// <param name="key">列のキー。</param>
        /// <returns>隠す場合は true。</returns>
        protected override bool IsHiddenColumn(string key)
        {
            return key == MonthlyReportTenantNoKey
                && (this.Type != ZoneNameItems.Tenant || this.Settings == null || ConstUtility.GetMaxZoneName(this.Settings, ZoneNameItems.MonthlyReportTenant) == 0);
        }

        /// <summary>
        /// ZoneNameChanged イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnZoneNameChanged(EventArgs e)
        {
            this.ZoneNameChanged?.Invoke(this, e);
        }

        /// <summary>
        /// RefreshNumberingChanged イベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnRefreshNumberingChanged(GridValueEventArgs e)
        {
            this.RefreshNumberingChanged?.Invoke(this, e);
        }

        /// <summary>
        /// テナントの月報テナントの番号を、変更前と変更後の番号の対応で付け替えます。
        /// </summary>
        private static void ReplaceMonthlyReportTenantNo(Settings settings, Dictionary<int, int> changeNos)
        {
            foreach (var tenant in settings.ZoneNameSetting.TenantNames)
            {
                if (changeNos.TryGetValue(tenant.MonthlyReportTenantNo, out var no))
                {
                    tenant.MonthlyReportTenantNo = no;
                }
            }
        }

        /// <summary>
        /// 新しい名称の番号を割り当てます。最後に採番した番号（オプション設定）と今ある最大の番号の大きい方の次です。
        /// </summary>
        private int IssueNo(ZoneNameItems type)
        {
            var max = this.Settings.GetZoneNames(type).Select(x => x.No).DefaultIfEmpty(0).Max();
            var no = Math.Max(this.GetLastNo(type), max) + 1;
            this.SetLastNo(type, no);
            return no;
        }

        /// <summary>
        /// 種類ごとに最後に採番した番号（オプション設定）を取得します。
        /// </summary>
        private int GetLastNo(ZoneNameItems type)
        {
            var option = this.Settings.OptionSetting;
            switch (type)
            {
                case ZoneNameItems.Floor:
                    return option.LastFloorNameNo;
                case ZoneNameItems.Tenant:
                    return option.LastTenantNameNo;
                case ZoneNameItems.Area:
                    return option.LastAreaNameNo;
                default:
                    return option.LastMonthlyReportTenantNameNo;
            }
        }

        /// <summary>
        /// 種類ごとに最後に採番した番号（オプション設定）を設定します。
        /// </summary>
        private void SetLastNo(ZoneNameItems type, int no)
        {
            var option = this.Settings.OptionSetting;
            switch (type)
            {
                case ZoneNameItems.Floor:
                    option.LastFloorNameNo = no;
                    break;
                case ZoneNameItems.Tenant:
                    option.LastTenantNameNo = no;
                    break;
                case ZoneNameItems.Area:
                    option.LastAreaNameNo = no;
                    break;
                default:
                    option.LastMonthlyReportTenantNameNo = no;
                    break;
            }
        }

        /// <summary>
        /// 月報テナントの列の候補（0 は未選択）を、設定の月報テナントで作り直します。
        /// </summary>
        private void UpdateMonthlyReportTenantList()
        {
            var list = new List<KeyValuePair<int, string>> { new KeyValuePair<int, string>(0, string.Empty) };
            list.AddRange(this.Settings.ZoneNameSetting.MonthlyReportTenants.Select(m => new KeyValuePair<int, string>(m.No, m.Name)));
            foreach (var tenant in this.Settings.ZoneNameSetting.TenantNames.Where(t => !list.Any(x => x.Key == t.MonthlyReportTenantNo)))
            {
                list.Add(new KeyValuePair<int, string>(tenant.MonthlyReportTenantNo, tenant.MonthlyReportTenantNo.ToString()));
            }

            ((DataGridViewComboBoxColumn)this.Grid.Columns[MonthlyReportTenantNoKey]).DataSource = list;
        }

        /// <summary>
        /// コンボ ボックスで表示中の種類を選びます。
        /// </summary>
        private void SelectType()
        {
            this._updatingTypes = true;
            try
            {
                this._typeComboBox.SelectedValue = this._type;
            }
            finally
            {
                this._updatingTypes = false;
            }
        }

        /// <summary>
        /// コンボ ボックスで種類が選ばれたら、その種類を表示します。
        /// </summary>
        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._updatingTypes || !(this._typeComboBox.SelectedValue is ZoneNameItems type))
            {
                return;
            }

            this.Type = type;
        }

        #endregion
    }
}
