using System.Linq;
using System.Windows.Forms;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.SFC.Extensions;

namespace Midarel.SFC
{
	public class OutdoorModelSelectDialog : BaseWindow
	{
		private System.ComponentModel.IContainer components = null;
		internal BasicRadioButton rdoUnit02;
		internal BasicRadioButton rdoUnit04;
		internal BasicRadioButton rdoUnit01;
		internal System.Windows.Forms.FlowLayoutPanel pnlOutdoorUnit;
		internal BasicButton CancelActionButton;
		internal BasicButton OKActionButton;
		internal BasicRadioButton rdoUnit16;
		internal BasicRadioButton rdoUnit128;
		internal BasicRadioButton SHRMiRadioButton;
		internal BasicRadioButton SMMSeRadioButton;
		internal BasicRadioButton SHRMeRadioButton;

		internal System.Windows.Forms.TableLayoutPanel OutdoorUnitTableLayoutPanel;
		internal System.Windows.Forms.FlowLayoutPanel LowOutdoorUnitFlowLayoutPanel;
		internal System.Windows.Forms.FlowLayoutPanel MiddleOutdoorUnitFlowLayoutPanel;
		internal System.Windows.Forms.FlowLayoutPanel TopOutdoorUnitFlowLayoutPanel;
		internal System.Windows.Forms.Panel ButtonPanel;
		internal BasicRadioButton EtcRadioButton;
		private Midarel.SFC.UI.Forms.Control.OutdoorSelectModelGridView OutdoorSelectModelGridView;
		internal BasicRadioButton SMMSuRadioButton;
		internal BasicRadioButton SMMS7RadioButton;
		private System.Windows.Forms.Panel OutdoorSelectModelPanel;
		private System.Windows.Forms.Panel SearchBoxPanel;
		private System.Windows.Forms.Label SearchTitleLabel;
		private System.Windows.Forms.TextBox SearchTextBox;

		/// <summary>
		/// 室外機システム種別
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Midarel.SystemTypes SystemType { get; set; }

		/// <summary>
		/// システム機種No
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int SystemModelNo { get; set; }

		/// <summary>
		/// 仕向
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Midarel.CountryTypes CountryType { get; set; }

		/// <summary>
		/// 選択された外部接続ユニット種別
		/// </summary>
		public Midarel.UnitTypes SelectedUnitType { get; set; }

		/// <summary>
		/// 選択された外部接続ユニット容量No
		/// </summary>
		public int SelectedCapacityNo { get; set; }

		/// <summary>
		/// 選択されたTCCリンク制御要デフォルト値
		/// </summary>
		public Midarel.LantaliaLinkDecisionType SelectedLantaliaLinkDecisionType { get; set; }

		private Midarel.SFC.Entity.SystemModelDefault CurrentSystemDefault { get; set; }

		private Midarel.UnitTypes CurrentUnitType { get; set; }

		private bool UseCapacityEquipments => this.CurrentSystemDefault.AllowNewSettingFileFormat;

		public OutdoorModelSelectDialog()
		{
			this.InitializeComponent();
		}

		protected override void Initialize()
		{
			base.Initialize();
			//ステータスバーを表示する
			this.BasicStatusBar1.Visible = true;
			this.OutdoorSelectModelGridView.Initialize(this.Parameter, this.MessageManager);
			this.CurrentSystemDefault = new Manager.SystemModelDefaultManager().GetSystemModelDefault(this.SystemType, this.SystemModelNo, true);

			this.InitializeLayout();
			this.InitializeEtcButton();
			this.InitializeUnitButtons();

			// イベント 行ダブルクリック
			this.OutdoorSelectModelGridView.CellDoubleClick += (_, __) => this.OKActionButton.PerformClick();
			// イベント [OK]ボタン
			this.OKActionButton.Click += (_, __) => this.TryAction(() => { this.Execute(); });
			// イベント [キャンセル]ボタン
			this.CancelActionButton.Click += (_, __) => this.Close();
		}

		private void UnitRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				var radio = (RadioButton)sender;
				if (!radio.Checked) { return; }

				this.TargetPanelRadioControls()
					.Where((r) => radio != r)
					.Iterate((r) => r.Checked = false);
				this.CurrentUnitType = (UnitTypes)radio.Tag;
				this.OutdoorSelectModelGridView.SetValue(this.CurrentUnitType, this.UseCapacityEquipments, this.SearchTextBox.Text, 0);
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void SearchTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				var countOfCombinationUnit = CombinationUnitComboBox.Enabled ? (int)CombinationUnitComboBox.SelectedValue : 0;
				this.OutdoorSelectModelGridView.SetValue(CurrentUnitType, UseCapacityEquipments, SearchTextBox.Text, countOfCombinationUnit);
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void CombinationUnitComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				var countOfCombinationUnit = (int)CombinationUnitComboBox.SelectedValue;
				this.OutdoorSelectModelGridView.SetValue(CurrentUnitType, UseCapacityEquipments, SearchTextBox.Text, countOfCombinationUnit);
			}
			catch (System.Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void Execute()
		{
			var capacityEntity = this.OutdoorSelectModelGridView.SelectedCapacity;
			if (capacityEntity == null) { return; }

			this.SelectedCapacityNo = capacityEntity.No;
			this.SelectedUnitType = capacityEntity.UnitType;
			this.SelectedLantaliaLinkDecisionType = capacityEntity.LantaliaLinkDecisionType;
			this.DialogResult = DialogResult.OK;
		}

		private System.Collections.Generic.IEnumerable<RadioButton> TargetPanelRadioControls()
		{
			return this.pnlOutdoorUnit.Visible
				? this.pnlOutdoorUnit.GetControls<RadioButton>()
				: this.TopOutdoorUnitFlowLayoutPanel.GetControls<RadioButton>()
					.Concat(this.MiddleOutdoorUnitFlowLayoutPanel.GetControls<RadioButton>())
					.Concat(this.LowOutdoorUnitFlowLayoutPanel.GetControls<RadioButton>());
		}

		private void InitializeLayout()
		{
			if (this.UseCapacityEquipments)
			{
				this.InitializeLayoutForCapacity();
				return;
			}

			this.CombinationUnitLayoutPanel.Visible = false;
			this.CombinationUnitLayoutPanel.Enabled = false;

			if (!this.CurrentSystemDefault.ConnectableOutdoorUnit.Contains(UnitTypes.SMMSE)
				&& !this.CurrentSystemDefault.ConnectableOutdoorUnit.Contains(UnitTypes.SHRME))
			{
				return;
			}

			if (Country.IsCarrier)
			{
				this.pnlOutdoorUnit.Controls.AddRange(this.TopOutdoorUnitFlowLayoutPanel.GetControls<RadioButton>().ToArray());
				this.pnlOutdoorUnit.Controls.AddRange(this.MiddleOutdoorUnitFlowLayoutPanel.GetControls<RadioButton>().ToArray());
				this.pnlOutdoorUnit.Controls.AddRange(this.LowOutdoorUnitFlowLayoutPanel.GetControls<RadioButton>().ToArray());
				return;
			}

			foreach (var radioButton in this.TargetPanelRadioControls().ToArray())
			{
				switch ((UnitTypes)radioButton.Tag)
				{
					case UnitTypes.SMMS:
					case UnitTypes.SMMSI:
					case UnitTypes.SMMSE:
					case UnitTypes.SMMS7:
					case UnitTypes.SMMSU:
						this.TopOutdoorUnitFlowLayoutPanel.Controls.Add(radioButton);
						break;
					case UnitTypes.SHRM:
					case UnitTypes.SHRMI:
					case UnitTypes.SHRME:
						this.MiddleOutdoorUnitFlowLayoutPanel.Controls.Add(radioButton);
						break;
					case UnitTypes.None:
					case UnitTypes.MiniSMMS:
					case UnitTypes.MiniSMMSE:
						this.LowOutdoorUnitFlowLayoutPanel.Controls.Add(radioButton);
						break;
				}
			}

			this.pnlOutdoorUnit.Visible = false;
			this.OutdoorUnitTableLayoutPanel.Visible = true;

			var addedHeight = this.OutdoorUnitTableLayoutPanel.Height - this.pnlOutdoorUnit.Height;
			this.Height += addedHeight;
			this.OutdoorSelectModelPanel.Top += addedHeight;
			this.ButtonPanel.Top += addedHeight;
		}

		private void InitializeEtcButton()
		{
			if (this.UseCapacityEquipments) { return; }

			var connectUnit = (UnitTypes)0;
			foreach (var outdoorType in this.CurrentSystemDefault.ConnectableOutdoorUnit)
			{
				connectUnit |= outdoorType;
			}
			foreach (var radio in TargetPanelRadioControls())
			{
				var radioButtonUnitType = (UnitTypes)radio.Tag;
				connectUnit ^= connectUnit & (radioButtonUnitType);
			}

			this.EtcRadioButton.Tag = connectUnit;
		}

		private void InitializeUnitButtons()
		{
			if (this.UseCapacityEquipments) { return; }

			var hasChecked = false;
			foreach (var radioButton in TargetPanelRadioControls())
			{
				radioButton.CheckedChanged += UnitRadioButton_CheckedChanged;
				var unitType = (UnitTypes)radioButton.Tag;
				if (this.SelectedUnitType != UnitTypes.None && unitType.HasFlag(this.SelectedUnitType))
				{
					radioButton.Checked = true;
					hasChecked = true;
					var capacity = this.Parameter.EquipmentEntity.GetOutdoorCapacity(this.SelectedUnitType, this.SelectedCapacityNo);
					this.OutdoorSelectModelGridView.SetActiveRow(capacity);
				}

				if (!hasChecked)
				{
					radioButton.Checked = true;
					hasChecked = true;
				}

				radioButton.Visible = this.CurrentSystemDefault.HasConnectableOutdoorFlags(unitType)
					|| (!Country.IsCarrier && this.EtcRadioButton.Equals(radioButton));

				if (!radioButton.Visible && radioButton.Checked) { hasChecked = false; } // 初期処理は画面が見えないのでチェック外れてたら次のボタンチェックする
			}

			this.InitializeButtonForCarrier();
		}

		private void InitializeLayoutForCapacity()
		{
			this.pnlOutdoorUnit.Visible = false;
			this.OutdoorUnitTableLayoutPanel.Visible = false;
			this.CurrentUnitType = UnitTypes.ExternalUnit;
			var selectUnit = this.Parameter.EquipmentEntity.GetOutdoorCapacity(this.CurrentUnitType, this.SelectedCapacityNo);
			this.CombinationUnitComboBox.SelectedValue = selectUnit?.CombinedModel.Count ?? 1;
			this.CombinationUnitComboBox_SelectedIndexChanged(null, null);

			this.OutdoorSelectModelGridView.SetActiveRow(selectUnit);

			this.CombinationUnitComboBox.SelectedIndexChanged += CombinationUnitComboBox_SelectedIndexChanged;
		}

		/// <summary>
		/// 仕向け別ボタン制御
		/// </summary>
		private void InitializeButtonForCarrier()
		{
			if (!Country.IsCarrier)
			{
				return;
			}

			this.SMMSuRadioButton.Text = this.GetMessage(MessageID.SFC_STD_MSG_9001);
			this.SMMSeRadioButton.Text = this.GetMessage(MessageID.SFC_STD_MSG_9002);
			this.SHRMeRadioButton.Text = this.GetMessage(MessageID.SFC_STD_MSG_9003);
			this.rdoUnit01.Text = this.GetMessage(MessageID.SFC_STD_MSG_9004);
			this.SMMSuRadioButton.UpdateWidthFromText();
			this.SMMSeRadioButton.UpdateWidthFromText();
			this.SHRMeRadioButton.UpdateWidthFromText();
			this.rdoUnit01.UpdateWidthFromText();

			this.pnlOutdoorUnit.Controls.Add(this.SMMSuRadioButton);
			this.pnlOutdoorUnit.Controls.Add(this.SHRMeRadioButton);
			this.pnlOutdoorUnit.Controls.Add(this.SMMSeRadioButton);
			this.pnlOutdoorUnit.Controls.Add(this.rdoUnit01);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rdoUnit02 = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.rdoUnit04 = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.rdoUnit01 = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.pnlOutdoorUnit = new System.Windows.Forms.FlowLayoutPanel();
			this.SMMSuRadioButton = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.SMMS7RadioButton = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.SMMSeRadioButton = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.rdoUnit16 = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.SHRMiRadioButton = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.rdoUnit128 = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.EtcRadioButton = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.SHRMeRadioButton = new VALRIVIA.Framework.UI.Forms.Control.BasicRadioButton();
			this.CancelActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
			this.OKActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
			this.OutdoorUnitTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.LowOutdoorUnitFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.MiddleOutdoorUnitFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.TopOutdoorUnitFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.ButtonPanel = new System.Windows.Forms.Panel();
			this.OutdoorSelectModelGridView = new Midarel.SFC.UI.Forms.Control.OutdoorSelectModelGridView();
			this.OutdoorSelectModelPanel = new System.Windows.Forms.Panel();
			this.SearchBoxPanel = new System.Windows.Forms.Panel();
			this.SearchTitleLabel = new System.Windows.Forms.Label();
			this.SearchTextBox = new System.Windows.Forms.TextBox();
			this.CombinationUnitLayoutPanel = new System.Windows.Forms.Panel();
			this.CombinationUnitTitleLabel = new System.Windows.Forms.Label();
			this.CombinationUnitComboBox = new System.Windows.Forms.ComboBox();
			this.pnlOutdoorUnit.SuspendLayout();
			this.OutdoorUnitTableLayoutPanel.SuspendLayout();
			this.LowOutdoorUnitFlowLayoutPanel.SuspendLayout();
			this.MiddleOutdoorUnitFlowLayoutPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.OutdoorSelectModelPanel.SuspendLayout();
			this.SearchBoxPanel.SuspendLayout();
			this.CombinationUnitLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// rdoUnit02
			// 
			this.rdoUnit02.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdoUnit02.Location = new System.Drawing.Point(468, 3);
			this.rdoUnit02.Name = "rdoUnit02";
			this.rdoUnit02.Size = new System.Drawing.Size(87, 39);
			this.rdoUnit02.TabIndex = 1;
			this.rdoUnit02.TabStop = true;
			this.rdoUnit02.Tag = Midarel.UnitTypes.SMMS;
			this.rdoUnit02.Text = "S-MMS";
			this.rdoUnit02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdoUnit02.UseVisualStyleBackColor = true;
			// 
			// rdoUnit04
			// 
			this.rdoUnit04.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdoUnit04.Location = new System.Drawing.Point(3, 48);
			this.rdoUnit04.Name = "rdoUnit04";
			this.rdoUnit04.Size = new System.Drawing.Size(87, 39);
			this.rdoUnit04.TabIndex = 2;
			this.rdoUnit04.TabStop = true;
			this.rdoUnit04.Tag = Midarel.UnitTypes.SHRM;
			this.rdoUnit04.Text = "S-HRM";
			this.rdoUnit04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdoUnit04.UseVisualStyleBackColor = true;
			// 
			// rdoUnit01
			// 
			this.rdoUnit01.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdoUnit01.Location = new System.Drawing.Point(3, 3);
			this.rdoUnit01.Name = "rdoUnit01";
			this.rdoUnit01.Size = new System.Drawing.Size(127, 39);
			this.rdoUnit01.TabIndex = 3;
			this.rdoUnit01.TabStop = true;
			this.rdoUnit01.Tag = Midarel.UnitTypes.MiniSMMS;
			this.rdoUnit01.Text = "Mini-SMMS";
			this.rdoUnit01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdoUnit01.UseVisualStyleBackColor = true;
			// 
			// pnlOutdoorUnit
			// 
			this.pnlOutdoorUnit.Controls.Add(this.SMMSuRadioButton);
			this.pnlOutdoorUnit.Controls.Add(this.SMMS7RadioButton);
			this.pnlOutdoorUnit.Controls.Add(this.SMMSeRadioButton);
			this.pnlOutdoorUnit.Controls.Add(this.rdoUnit16);
			this.pnlOutdoorUnit.Controls.Add(this.SHRMiRadioButton);
			this.pnlOutdoorUnit.Controls.Add(this.rdoUnit02);
			this.pnlOutdoorUnit.Controls.Add(this.rdoUnit04);
			this.pnlOutdoorUnit.Controls.Add(this.rdoUnit128);
			this.pnlOutdoorUnit.Controls.Add(this.EtcRadioButton);
			this.pnlOutdoorUnit.Location = new System.Drawing.Point(3, 12);
			this.pnlOutdoorUnit.Name = "pnlOutdoorUnit";
			this.pnlOutdoorUnit.Size = new System.Drawing.Size(577, 48);
			this.pnlOutdoorUnit.TabIndex = 0;
			// 
			// SMMSuRadioButton
			// 
			this.SMMSuRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.SMMSuRadioButton.Location = new System.Drawing.Point(3, 3);
			this.SMMSuRadioButton.Name = "SMMSuRadioButton";
			this.SMMSuRadioButton.Size = new System.Drawing.Size(87, 39);
			this.SMMSuRadioButton.TabIndex = 7;
			this.SMMSuRadioButton.TabStop = true;
			this.SMMSuRadioButton.Tag = Midarel.UnitTypes.SMMSU;
			this.SMMSuRadioButton.Text = "smms-u";
			this.SMMSuRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SMMSuRadioButton.UseVisualStyleBackColor = true;
			// 
			// SMMS7RadioButton
			// 
			this.SMMS7RadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.SMMS7RadioButton.Location = new System.Drawing.Point(96, 3);
			this.SMMS7RadioButton.Name = "SMMS7RadioButton";
			this.SMMS7RadioButton.Size = new System.Drawing.Size(87, 39);
			this.SMMS7RadioButton.TabIndex = 8;
			this.SMMS7RadioButton.TabStop = true;
			this.SMMS7RadioButton.Tag = Midarel.UnitTypes.SMMS7;
			this.SMMS7RadioButton.Text = "smms-7";
			this.SMMS7RadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SMMS7RadioButton.UseVisualStyleBackColor = true;
			// 
			// SMMSeRadioButton
			// 
			this.SMMSeRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.SMMSeRadioButton.Location = new System.Drawing.Point(189, 3);
			this.SMMSeRadioButton.Name = "SMMSeRadioButton";
			this.SMMSeRadioButton.Size = new System.Drawing.Size(87, 39);
			this.SMMSeRadioButton.TabIndex = 6;
			this.SMMSeRadioButton.TabStop = true;
			this.SMMSeRadioButton.Tag = Midarel.UnitTypes.SMMSE;
			this.SMMSeRadioButton.Text = "smms-e";
			this.SMMSeRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SMMSeRadioButton.UseVisualStyleBackColor = true;
			// 
			// rdoUnit16
			// 
			this.rdoUnit16.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdoUnit16.Location = new System.Drawing.Point(282, 3);
			this.rdoUnit16.Name = "rdoUnit16";
			this.rdoUnit16.Size = new System.Drawing.Size(87, 39);
			this.rdoUnit16.TabIndex = 0;
			this.rdoUnit16.TabStop = true;
			this.rdoUnit16.Tag = Midarel.UnitTypes.SMMSI;
			this.rdoUnit16.Text = "SMMS-i";
			this.rdoUnit16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdoUnit16.UseVisualStyleBackColor = true;
			// 
			// SHRMiRadioButton
			// 
			this.SHRMiRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.SHRMiRadioButton.Location = new System.Drawing.Point(375, 3);
			this.SHRMiRadioButton.Name = "SHRMiRadioButton";
			this.SHRMiRadioButton.Size = new System.Drawing.Size(87, 39);
			this.SHRMiRadioButton.TabIndex = 5;
			this.SHRMiRadioButton.TabStop = true;
			this.SHRMiRadioButton.Tag = Midarel.UnitTypes.SHRMI;
			this.SHRMiRadioButton.Text = "shrm-i";
			this.SHRMiRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SHRMiRadioButton.UseVisualStyleBackColor = true;
			// 
			// rdoUnit128
			// 
			this.rdoUnit128.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdoUnit128.Location = new System.Drawing.Point(96, 48);
			this.rdoUnit128.Name = "rdoUnit128";
			this.rdoUnit128.Size = new System.Drawing.Size(87, 39);
			this.rdoUnit128.TabIndex = 4;
			this.rdoUnit128.TabStop = true;
			this.rdoUnit128.Tag = Midarel.UnitTypes.Update;
			this.rdoUnit128.Text = "更新用";
			this.rdoUnit128.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdoUnit128.UseVisualStyleBackColor = true;
			// 
			// EtcRadioButton
			// 
			this.EtcRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.EtcRadioButton.Location = new System.Drawing.Point(189, 48);
			this.EtcRadioButton.Name = "EtcRadioButton";
			this.EtcRadioButton.Size = new System.Drawing.Size(87, 39);
			this.EtcRadioButton.TabIndex = 6;
			this.EtcRadioButton.TabStop = true;
			this.EtcRadioButton.Tag = Midarel.UnitTypes.None;
			this.EtcRadioButton.Text = "etc";
			this.EtcRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.EtcRadioButton.UseVisualStyleBackColor = true;
			// 
			// SHRMeRadioButton
			// 
			this.SHRMeRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.SHRMeRadioButton.Location = new System.Drawing.Point(3, 3);
			this.SHRMeRadioButton.Name = "SHRMeRadioButton";
			this.SHRMeRadioButton.Size = new System.Drawing.Size(87, 39);
			this.SHRMeRadioButton.TabIndex = 7;
			this.SHRMeRadioButton.TabStop = true;
			this.SHRMeRadioButton.Tag = Midarel.UnitTypes.SHRME;
			this.SHRMeRadioButton.Text = "shrm-e";
			this.SHRMeRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SHRMeRadioButton.UseVisualStyleBackColor = true;
			// 
			// CancelActionButton
			// 
			this.CancelActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelActionButton.Location = new System.Drawing.Point(289, 6);
			this.CancelActionButton.Name = "CancelActionButton";
			this.CancelActionButton.Size = new System.Drawing.Size(85, 34);
			this.CancelActionButton.TabIndex = 3;
			this.CancelActionButton.Text = "キャンセル";
			this.CancelActionButton.UseVisualStyleBackColor = true;
			// 
			// OKActionButton
			// 
			this.OKActionButton.Location = new System.Drawing.Point(198, 6);
			this.OKActionButton.Name = "OKActionButton";
			this.OKActionButton.Size = new System.Drawing.Size(85, 34);
			this.OKActionButton.TabIndex = 2;
			this.OKActionButton.Text = "OK";
			this.OKActionButton.UseVisualStyleBackColor = true;
			// 
			// OutdoorUnitTableLayoutPanel
			// 
			this.OutdoorUnitTableLayoutPanel.ColumnCount = 1;
			this.OutdoorUnitTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.OutdoorUnitTableLayoutPanel.Controls.Add(this.LowOutdoorUnitFlowLayoutPanel, 0, 2);
			this.OutdoorUnitTableLayoutPanel.Controls.Add(this.MiddleOutdoorUnitFlowLayoutPanel, 0, 1);
			this.OutdoorUnitTableLayoutPanel.Controls.Add(this.TopOutdoorUnitFlowLayoutPanel, 0, 0);
			this.OutdoorUnitTableLayoutPanel.Location = new System.Drawing.Point(3, 12);
			this.OutdoorUnitTableLayoutPanel.Name = "OutdoorUnitTableLayoutPanel";
			this.OutdoorUnitTableLayoutPanel.RowCount = 3;
			this.OutdoorUnitTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.OutdoorUnitTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.OutdoorUnitTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.OutdoorUnitTableLayoutPanel.Size = new System.Drawing.Size(577, 150);
			this.OutdoorUnitTableLayoutPanel.TabIndex = 4;
			this.OutdoorUnitTableLayoutPanel.Visible = false;
			// 
			// LowOutdoorUnitFlowLayoutPanel
			// 
			this.LowOutdoorUnitFlowLayoutPanel.Controls.Add(this.rdoUnit01);
			this.LowOutdoorUnitFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LowOutdoorUnitFlowLayoutPanel.Location = new System.Drawing.Point(0, 100);
			this.LowOutdoorUnitFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.LowOutdoorUnitFlowLayoutPanel.Name = "LowOutdoorUnitFlowLayoutPanel";
			this.LowOutdoorUnitFlowLayoutPanel.Size = new System.Drawing.Size(577, 50);
			this.LowOutdoorUnitFlowLayoutPanel.TabIndex = 2;
			// 
			// MiddleOutdoorUnitFlowLayoutPanel
			// 
			this.MiddleOutdoorUnitFlowLayoutPanel.Controls.Add(this.SHRMeRadioButton);
			this.MiddleOutdoorUnitFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MiddleOutdoorUnitFlowLayoutPanel.Location = new System.Drawing.Point(0, 50);
			this.MiddleOutdoorUnitFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.MiddleOutdoorUnitFlowLayoutPanel.Name = "MiddleOutdoorUnitFlowLayoutPanel";
			this.MiddleOutdoorUnitFlowLayoutPanel.Size = new System.Drawing.Size(577, 50);
			this.MiddleOutdoorUnitFlowLayoutPanel.TabIndex = 1;
			// 
			// TopOutdoorUnitFlowLayoutPanel
			// 
			this.TopOutdoorUnitFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopOutdoorUnitFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.TopOutdoorUnitFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.TopOutdoorUnitFlowLayoutPanel.Name = "TopOutdoorUnitFlowLayoutPanel";
			this.TopOutdoorUnitFlowLayoutPanel.Size = new System.Drawing.Size(577, 50);
			this.TopOutdoorUnitFlowLayoutPanel.TabIndex = 0;
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.OKActionButton);
			this.ButtonPanel.Controls.Add(this.CancelActionButton);
			this.ButtonPanel.Location = new System.Drawing.Point(6, 362);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new System.Drawing.Size(572, 47);
			this.ButtonPanel.TabIndex = 5;
			// 
			// OutdoorSelectModelGridView
			// 
			this.OutdoorSelectModelGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OutdoorSelectModelGridView.Location = new System.Drawing.Point(0, 30);
			this.OutdoorSelectModelGridView.Name = "OutdoorSelectModelGridView";
			this.OutdoorSelectModelGridView.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.OutdoorSelectModelGridView.Size = new System.Drawing.Size(574, 270);
			this.OutdoorSelectModelGridView.TabIndex = 6;
			// 
			// OutdoorSelectModelPanel
			// 
			this.OutdoorSelectModelPanel.Controls.Add(this.OutdoorSelectModelGridView);
			this.OutdoorSelectModelPanel.Controls.Add(this.SearchBoxPanel);
			this.OutdoorSelectModelPanel.Location = new System.Drawing.Point(6, 58);
			this.OutdoorSelectModelPanel.Name = "OutdoorSelectModelPanel";
			this.OutdoorSelectModelPanel.Size = new System.Drawing.Size(574, 300);
			this.OutdoorSelectModelPanel.TabIndex = 7;
			// 
			// SearchBoxPanel
			// 
			this.SearchBoxPanel.Controls.Add(this.SearchTitleLabel);
			this.SearchBoxPanel.Controls.Add(this.SearchTextBox);
			this.SearchBoxPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.SearchBoxPanel.Location = new System.Drawing.Point(0, 0);
			this.SearchBoxPanel.Name = "SearchBoxPanel";
			this.SearchBoxPanel.Size = new System.Drawing.Size(574, 30);
			this.SearchBoxPanel.TabIndex = 7;
			// 
			// SearchTitleLabel
			// 
			this.SearchTitleLabel.AutoSize = true;
			this.SearchTitleLabel.Location = new System.Drawing.Point(0, 6);
			this.SearchTitleLabel.Margin = new System.Windows.Forms.Padding(0);
			this.SearchTitleLabel.Name = "SearchTitleLabel";
			this.SearchTitleLabel.Size = new System.Drawing.Size(39, 12);
			this.SearchTitleLabel.TabIndex = 5;
			this.SearchTitleLabel.Text = "search";
			// 
			// SearchTextBox
			// 
			this.SearchTextBox.Location = new System.Drawing.Point(67, 3);
			this.SearchTextBox.Name = "SearchTextBox";
			this.SearchTextBox.Size = new System.Drawing.Size(507, 19);
			this.SearchTextBox.TabIndex = 4;
			this.SearchTextBox.TextChanged += new System.EventHandler(this.SearchTextBox_TextChanged);
			// 
			// CombinationUnitLayoutPanel
			// 
			this.CombinationUnitLayoutPanel.Controls.Add(this.CombinationUnitTitleLabel);
			this.CombinationUnitLayoutPanel.Controls.Add(this.CombinationUnitComboBox);
			this.CombinationUnitLayoutPanel.Location = new System.Drawing.Point(3, 12);
			this.CombinationUnitLayoutPanel.Name = "CombinationUnitLayoutPanel";
			this.CombinationUnitLayoutPanel.Size = new System.Drawing.Size(577, 48);
			this.CombinationUnitLayoutPanel.TabIndex = 9;
			// 
			// CombinationUnitTitleLabel
			// 
			this.CombinationUnitTitleLabel.AutoSize = true;
			this.CombinationUnitTitleLabel.Location = new System.Drawing.Point(3, 9);
			this.CombinationUnitTitleLabel.Name = "CombinationUnitTitleLabel";
			this.CombinationUnitTitleLabel.Size = new System.Drawing.Size(164, 12);
			this.CombinationUnitTitleLabel.TabIndex = 0;
			this.CombinationUnitTitleLabel.Text = "the number of combination unit";
			this.CombinationUnitTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// CombinationUnitComboBox
			// 
			this.CombinationUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CombinationUnitComboBox.FormattingEnabled = true;
			this.CombinationUnitComboBox.Location = new System.Drawing.Point(240, 9);
			this.CombinationUnitComboBox.Name = "CombinationUnitComboBox";
			this.CombinationUnitComboBox.Size = new System.Drawing.Size(150, 20);
			this.CombinationUnitComboBox.TabIndex = 1;
			// 
			// OutdoorModelSelectDialog
			// 
			this.CancelButton = this.CancelActionButton;
			this.ClientSize = new System.Drawing.Size(584, 434);
			this.Controls.Add(this.CombinationUnitLayoutPanel);
			this.Controls.Add(this.OutdoorSelectModelPanel);
			this.Controls.Add(this.ButtonPanel);
			this.Controls.Add(this.pnlOutdoorUnit);
			this.Controls.Add(this.OutdoorUnitTableLayoutPanel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OutdoorModelSelectDialog";
			this.SavePosition = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "室外機モデル選択";
			this.Controls.SetChildIndex(this.OutdoorUnitTableLayoutPanel, 0);
			this.Controls.SetChildIndex(this.pnlOutdoorUnit, 0);
			this.Controls.SetChildIndex(this.ButtonPanel, 0);
			this.Controls.SetChildIndex(this.OutdoorSelectModelPanel, 0);
			this.Controls.SetChildIndex(this.CombinationUnitLayoutPanel, 0);
			this.pnlOutdoorUnit.ResumeLayout(false);
			this.OutdoorUnitTableLayoutPanel.ResumeLayout(false);
			this.LowOutdoorUnitFlowLayoutPanel.ResumeLayout(false);
			this.MiddleOutdoorUnitFlowLayoutPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.OutdoorSelectModelPanel.ResumeLayout(false);
			this.SearchBoxPanel.ResumeLayout(false);
			this.SearchBoxPanel.PerformLayout();
			this.CombinationUnitLayoutPanel.ResumeLayout(false);
			this.CombinationUnitLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		internal Panel CombinationUnitLayoutPanel;
		private Label CombinationUnitTitleLabel;
		private ComboBox CombinationUnitComboBox;
	}
}
