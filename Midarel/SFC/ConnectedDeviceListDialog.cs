/*
 * Shows a dialog with a single tab holding a grid of connected devices. Initialize works out the
 * indoor module address, titles the tab and hands the grid its message source, parameters,
 * settings and target address before filling it. The caller must assign Settings and SystemDefault
 * before Initialize runs, because both are read there. OK and Cancel only close the dialog with
 * their DialogResult.
 */
using VALRIVIA.Framework.Net;

using System.Collections.Generic;
using System.Windows.Forms;

using Midarel.Entity;
using Midarel.SFC.Connects;
using Midarel.SFC.Extensions;

namespace Midarel.SFC
{
	/// <summary>
	/// 接続機器一覧ダイアログクラス。
	/// </summary>
	public class ConnectedDeviceListDialog : BaseWindow
	{
		#region プロパティ

		/// <summary>
		/// 設定値。
		/// </summary>
		/// <value>
		/// <see cref="Settings"/>
		/// </value>
		[System.ComponentModel.Browsable(false)]
		public Settings Settings { get; set; }

		/// <summary>
		/// 環境情報。
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Entity.SystemModelDefault SystemDefault { get; set; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public ConnectedDeviceListDialog()
		{
			// Builds the tab control, the grid and the button panel; nothing is filled until
			// Initialize runs.
			this.InitializeComponent();
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 初期化処理。
		/// </summary>
		protected override void Initialize()
		{
			// Base setup runs first. SystemDefault is then read without a null check, so it must
			// already be set. The grid gets Initialize and TargetModuleAddress before SetValue, so
			// that SetValue shows data for the right module.
			base.Initialize();

			//室内機情報。
			IndoorSetting indoor = new IndoorSetting();

			//新規設定フォーマットが使用可能なら
			if (this.SystemDefault.AllowNewSettingFileFormat)
			{
				//初期化モジュールアドレスを設定する。
				indoor.SetInitializeModuleAddress();
			}

			//タブタイトルを設定
			this.ResultNo1TabPageControl.Tab.Text = this.GetMessage(MessageID.M0604, new object[] { 1 });

			//表示処理に必要な情報を設定。
			this.ConnectedDeviceListNo1GridView.Initialize(this.MessageManager, this.Parameter, this.Settings);
			//モジュールアドレス。
			this.ConnectedDeviceListNo1GridView.TargetModuleAddress = indoor.ModuleAddress;

			//入力データを表示する。
			this.ConnectedDeviceListNo1GridView.SetValue();
		}

		/// <summary>
		/// リソースの後始末の実行。
		/// </summary>
		/// <param name="disposing">破棄するかどうか。</param>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure base.Dispose still runs if disposing the component
			// container throws.
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion

		#region コンポーネントデザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ResultNo1TabPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ConnectedDeviceListNo1GridView = new Midarel.SFC.UI.Forms.Control.ConnectedDeviceListGridView();
			this.ButtonPanel = new System.Windows.Forms.Panel();
			this.OkActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
			this.CancelActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
			this.BodyGroupBox = new System.Windows.Forms.GroupBox();
			this.ResultTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ResultNo1TabSharedControlsPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ResultNo1TabPageControl.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.BodyGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ResultTabControl)).BeginInit();
			this.ResultTabControl.SuspendLayout();
			this.ResultNo1TabSharedControlsPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// ResultNo1TabPageControl
			// 
			this.ResultNo1TabPageControl.Controls.Add(this.ConnectedDeviceListNo1GridView);
			this.ResultNo1TabPageControl.Location = new System.Drawing.Point(2, 24);
			this.ResultNo1TabPageControl.Name = "ResultNo1TabPageControl";
			this.ResultNo1TabPageControl.Size = new System.Drawing.Size(918, 365);
			// 
			// ConnectedDeviceListNo1GridView
			// 
			this.ConnectedDeviceListNo1GridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ConnectedDeviceListNo1GridView.Location = new System.Drawing.Point(0, 0);
			this.ConnectedDeviceListNo1GridView.Name = "ConnectedDeviceListNo1GridView";
			this.ConnectedDeviceListNo1GridView.Size = new System.Drawing.Size(918, 365);
			this.ConnectedDeviceListNo1GridView.TabIndex = 0;
			this.ConnectedDeviceListNo1GridView.TargetModuleAddress = 0;
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonPanel.Controls.Add(this.OkActionButton);
			this.ButtonPanel.Controls.Add(this.CancelActionButton);
			this.ButtonPanel.Location = new System.Drawing.Point(0, 421);
			this.ButtonPanel.Margin = new System.Windows.Forms.Padding(0);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Padding = new System.Windows.Forms.Padding(6);
			this.ButtonPanel.Size = new System.Drawing.Size(944, 40);
			this.ButtonPanel.TabIndex = 1;
			// 
			// OkActionButton
			// 
			this.OkActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkActionButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkActionButton.Location = new System.Drawing.Point(756, 8);
			this.OkActionButton.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.OkActionButton.Name = "OkActionButton";
			this.OkActionButton.Size = new System.Drawing.Size(82, 23);
			this.OkActionButton.TabIndex = 0;
			this.OkActionButton.Text = "ok";
			this.OkActionButton.UseVisualStyleBackColor = true;
			// 
			// CancelActionButton
			// 
			this.CancelActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelActionButton.Location = new System.Drawing.Point(847, 8);
			this.CancelActionButton.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
			this.CancelActionButton.Name = "CancelActionButton";
			this.CancelActionButton.Size = new System.Drawing.Size(82, 23);
			this.CancelActionButton.TabIndex = 1;
			this.CancelActionButton.Text = "cancel";
			this.CancelActionButton.UseVisualStyleBackColor = true;
			// 
			// BodyGroupBox
			// 
			this.BodyGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.BodyGroupBox.Controls.Add(this.ResultTabControl);
			this.BodyGroupBox.Location = new System.Drawing.Point(8, 8);
			this.BodyGroupBox.Name = "BodyGroupBox";
			this.BodyGroupBox.Padding = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this.BodyGroupBox.Size = new System.Drawing.Size(928, 412);
			this.BodyGroupBox.TabIndex = 0;
			this.BodyGroupBox.TabStop = false;
			this.BodyGroupBox.Text = "result";
			// 
			// ResultTabControl
			// 
			this.ResultTabControl.AllowTabClosing = false;
			this.ResultTabControl.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Tab;
			this.ResultTabControl.Controls.Add(this.ResultNo1TabSharedControlsPage);
			this.ResultTabControl.Controls.Add(this.ResultNo1TabPageControl);
			this.ResultTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ResultTabControl.Location = new System.Drawing.Point(3, 15);
			this.ResultTabControl.Name = "ResultTabControl";
			this.ResultTabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.ConnectedDeviceListNo1GridView});
			this.ResultTabControl.SharedControlsPage = this.ResultNo1TabSharedControlsPage;
			this.ResultTabControl.Size = new System.Drawing.Size(922, 391);
			this.ResultTabControl.TabIndex = 0;
			ultraTab1.TabPage = this.ResultNo1TabPageControl;
			ultraTab1.Text = "1";
			this.ResultTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
			this.ResultTabControl.UseHotTracking = Infragistics.Win.DefaultableBoolean.False;
			this.ResultTabControl.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// ResultNo1TabSharedControlsPage
			// 
			this.ResultNo1TabSharedControlsPage.Controls.Add(this.ConnectedDeviceListNo1GridView);
			this.ResultNo1TabSharedControlsPage.Location = new System.Drawing.Point(-10000, -10000);
			this.ResultNo1TabSharedControlsPage.Name = "ResultNo1TabSharedControlsPage";
			this.ResultNo1TabSharedControlsPage.Size = new System.Drawing.Size(918, 365);
			// 
			// ConnectedDeviceListDialog
			// 
			this.AcceptButton = this.OkActionButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.CancelActionButton;
			this.ClientSize = new System.Drawing.Size(944, 461);
			this.Controls.Add(this.BodyGroupBox);
			this.Controls.Add(this.ButtonPanel);
			this.MinimumSize = new System.Drawing.Size(640, 440);
			this.Name = "ConnectedDeviceListDialog";
			this.SavePosition = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "connected device list";
			this.Controls.SetChildIndex(this.ButtonPanel, 0);
			this.Controls.SetChildIndex(this.BodyGroupBox, 0);
			this.ResultNo1TabPageControl.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.BodyGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ResultTabControl)).EndInit();
			this.ResultTabControl.ResumeLayout(false);
			this.ResultNo1TabSharedControlsPage.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		/// <summary>
		/// Container for designer-owned components, disposed only when disposing is true and it is
		/// not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel ButtonPanel;
		internal VALRIVIA.Framework.UI.Forms.Control.BasicButton OkActionButton;
		internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CancelActionButton;
		private System.Windows.Forms.GroupBox BodyGroupBox;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ResultTabControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ResultNo1TabSharedControlsPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ResultNo1TabPageControl;
		/// <summary>
		/// This one grid is placed both on the tab page and in the tab control's shared-controls
		/// page, which sits off-screen at -10000,-10000.
		/// </summary>
		private Midarel.SFC.UI.Forms.Control.ConnectedDeviceListGridView ConnectedDeviceListNo1GridView;

        #endregion
    }
}
