/*
 * Shows a warning message looked up by MessageNo and keeps OK disabled until the user ticks the
 * acknowledgement checkbox. When UsePassword is true, the text typed in the password box must also
 * pass IsMatch against AssentPassword. Changes to the checkbox and to the password text both run
 * CheckConform, which recomputes the enabled state of OK. MessageNo and UsePassword must be set
 * before Initialize runs, because it reads them once to fill the message and to hide the password
 * panel. The optional delete checkbox only copies its state into IsDelete, which the caller reads
 * after the dialog closes.
 */
using System;
using System.Windows.Forms;

using Midarel.SFC.Extensions;

namespace Midarel.SFC
{
	/// <summary>
	/// 警告ダイアログクラス。
	/// </summary>
	/// <remarks>警告ダイアログを初期化して使用すること。</remarks>
	public class WarningDialog : BaseWindow
	{
		/// <summary>
		/// 承諾パスワード。
		/// </summary>
		private const string AssentPassword = "<ASSENT_PASSWORD>";

		#region プロパティ

		/// <summary>
		/// メッセージ番号。
		/// </summary>
		/// <value>
		/// <see cref="MessageID"/> 。初期値： <see cref="MessageID.M3003"/> 。
		/// </value>
		/// <remarks>
		/// 表示させる警告メッセージの番号。
		/// </remarks>
		public MessageID MessageNo { get; set; } = MessageID.M3003;

		/// <summary>
		/// 削除CheckBox表示フラグ。
		/// </summary>
		/// <value>
		/// <c>true</c> ：表示する。<c>false</c> ：表示しない。
		/// </value>
		/// <remarks>
		/// 削除CheckBoxの表示フラグ。
		/// </remarks>
		public bool UseDeleteCheckBox
		{
			// Write-only property; the checkbox starts hidden in the designer, so callers set this
			// to true to show it.
			set { this.DeleteCheckBox.Visible = value; }
		}

		/// <summary>
		/// 削除フラグ。
		/// </summary>
		/// <value>
		/// <c>true</c> ：指定された条件項目を削除する。<c>false</c> ：指定された条件項目を削除しない。
		/// </value>
		/// <remarks>
		/// 指定された条件項目の削除フラグ。
		/// </remarks>
		public bool IsDelete { get; set; }

		/// <summary>
		/// パスワード使用フラグ。
		/// </summary>
		/// <value>
		/// <c>true</c> ：パスワードを使用する。<c>false</c> ：パスワードを使用しない。
		/// </value>
		/// <remarks>
		/// パスワード入力フラグです。
		/// </remarks>
		public bool UsePassword { get; set; }

		#endregion

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public WarningDialog() : base()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// 初期化処理。
		/// </summary>
		protected override void Initialize()
		{
			// The message text is fetched once here, so changing MessageNo after Initialize has no
			// effect on the text shown.
			base.Initialize();

			//メッセージを設定
			this.MessageRichTextBox.Text = this.MessageManager.GetMessage(this.MessageNo);

			//パスワード使用がfalseなら
			if (!this.UsePassword)
			{
				//パスワード入力部分を表示しない
				this.PasswordPanel.Enabled = false;
				// Disabling the panel as well as hiding it keeps the password box from taking
				// input.
				this.PasswordPanel.Visible = false;

				//ボタン位置を調整
				this.WarningOkButton.Top = this.DeleteCheckBox.Top;
				// Moves OK up from 260 to the delete checkbox's top of 212, and Cancel to the same
				// row. Height 281 then trims the space the password panel left behind.
				this.WarningCancelButton.Top = this.WarningOkButton.Top;
				this.Height = 281;
			}
		}

		/// <summary>
		/// 警告内容表示確認状態変更時のイベントハンドラ。
		/// </summary>
		/// <param name="sender"><see cref="MessageCheckBox"/> 。</param>
		/// <param name="e">イベント・データ。</param>
		private void MessageCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Errors from CheckConform are shown to the user instead of escaping the event
			// handler.
			try
			{
				this.CheckConform();
			}
			catch (Exception ex)
			{
				//例外メッセージを表示
				this.ShowException(ex);
			}
		}

		/// <summary>
		/// 削除CheckBox状態変更時のイベントハンドラ。
		/// </summary>
		/// <param name="sender"><see cref="DeleteCheckBox"/> 。</param>
		/// <param name="e">イベント・データ。</param>
		private void DeleteCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			//削除フラグを取得する
			this.IsDelete = this.DeleteCheckBox.Checked;
		}

		/// <summary>
		/// パスワード入力変更時のイベントハンドラ。
		/// </summary>
		/// <param name="sender"><see cref="PasswordTextBox"/> 。</param>
		/// <param name="e">イベント・データ。</param>
		private void PasswordTextBox_TextChanged(object sender, EventArgs e)
		{
			// Each keystroke in the password box runs the OK check again.
			try
			{
				this.CheckConform();
			}
			catch (Exception ex)
			{
				//例外メッセージを表示
				this.ShowException(ex);
			}
		}

		/// <summary>
		/// OKボタンの使用フラグを変更する。
		/// </summary>
		private void CheckConform()
		{
			// Unticking the checkbox disables OK at once, whatever is in the password box.
			bool check = this.MessageCheckBox.Checked;

			if (check && this.UsePassword)
			{
				// The password is checked only once the box is ticked and passwords are in use;
				// otherwise the checkbox alone decides.
				check = AssentPassword.IsMatch(this.PasswordTextBox.Text);
			}

			// OK starts disabled in the designer, so it stays disabled until a change event runs
			// this method.
			this.WarningOkButton.Enabled = check;
		}

		/// <summary>
		/// リソースの後始末の実行。
		/// </summary>
		/// <param name="disposing">破棄するかどうか。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Base disposal runs after the container has been released.
			base.Dispose(disposing);
		}

		#region コンポーネントデザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.MessageCheckBox = new System.Windows.Forms.CheckBox();
			this.WarningOkButton = new System.Windows.Forms.Button();
			this.WarningCancelButton = new System.Windows.Forms.Button();
			this.MessageLabel = new System.Windows.Forms.Label();
			this.MessageRichTextBox = new System.Windows.Forms.RichTextBox();
			this.DeleteCheckBox = new System.Windows.Forms.CheckBox();
			this.PasswordMessageLabel = new System.Windows.Forms.Label();
			this.PasswordPanel = new System.Windows.Forms.Panel();
			this.PasswordTextBox = new System.Windows.Forms.TextBox();
			this.PasswordPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// MessageCheckBox
			// 
			this.MessageCheckBox.AutoSize = true;
			this.MessageCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.MessageCheckBox.Location = new System.Drawing.Point(12, 185);
			this.MessageCheckBox.Name = "MessageCheckBox";
			this.MessageCheckBox.Size = new System.Drawing.Size(384, 16);
			this.MessageCheckBox.TabIndex = 2;
			this.MessageCheckBox.Text = "Understand these warning messages and then perform the processing.";
			this.MessageCheckBox.UseVisualStyleBackColor = true;
			this.MessageCheckBox.CheckedChanged += new System.EventHandler(this.MessageCheckBox_CheckedChanged);
			// 
			// WarningOkButton
			// 
			this.WarningOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.WarningOkButton.Enabled = false;
			this.WarningOkButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.WarningOkButton.Location = new System.Drawing.Point(350, 260);
			this.WarningOkButton.Name = "WarningOkButton";
			this.WarningOkButton.Size = new System.Drawing.Size(75, 23);
			this.WarningOkButton.TabIndex = 3;
			this.WarningOkButton.Text = "OK";
			this.WarningOkButton.UseVisualStyleBackColor = true;
			// 
			// WarningCancelButton
			// 
			this.WarningCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.WarningCancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.WarningCancelButton.Location = new System.Drawing.Point(431, 260);
			this.WarningCancelButton.Name = "WarningCancelButton";
			this.WarningCancelButton.Size = new System.Drawing.Size(75, 23);
			this.WarningCancelButton.TabIndex = 4;
			this.WarningCancelButton.Text = "Cancel";
			this.WarningCancelButton.UseVisualStyleBackColor = true;
			// 
			// MessageLabel
			// 
			this.MessageLabel.AutoSize = true;
			this.MessageLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.MessageLabel.Location = new System.Drawing.Point(14, 11);
			this.MessageLabel.Name = "MessageLabel";
			this.MessageLabel.Size = new System.Drawing.Size(246, 12);
			this.MessageLabel.TabIndex = 0;
			this.MessageLabel.Text = "Carefully read the following warning messages.";
			// 
			// MessageRichTextBox
			// 
			this.MessageRichTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.MessageRichTextBox.Location = new System.Drawing.Point(12, 26);
			this.MessageRichTextBox.Name = "MessageRichTextBox";
			this.MessageRichTextBox.ReadOnly = true;
			this.MessageRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.MessageRichTextBox.ShortcutsEnabled = false;
			this.MessageRichTextBox.Size = new System.Drawing.Size(494, 153);
			this.MessageRichTextBox.TabIndex = 1;
			this.MessageRichTextBox.Text = "";
			// 
			// DeleteCheckBox
			// 
			this.DeleteCheckBox.AutoSize = true;
			this.DeleteCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.DeleteCheckBox.Location = new System.Drawing.Point(12, 212);
			this.DeleteCheckBox.Name = "DeleteCheckBox";
			this.DeleteCheckBox.Size = new System.Drawing.Size(94, 16);
			this.DeleteCheckBox.TabIndex = 5;
			this.DeleteCheckBox.Text = "indent delete ";
			this.DeleteCheckBox.UseVisualStyleBackColor = true;
			this.DeleteCheckBox.Visible = false;
			this.DeleteCheckBox.CheckedChanged += new System.EventHandler(this.DeleteCheckBox_CheckedChanged);
			// 
			// PasswordMessageLabel
			// 
			this.PasswordMessageLabel.AutoSize = true;
			this.PasswordMessageLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.PasswordMessageLabel.Location = new System.Drawing.Point(3, 0);
			this.PasswordMessageLabel.Name = "PasswordMessageLabel";
			this.PasswordMessageLabel.Size = new System.Drawing.Size(103, 12);
			this.PasswordMessageLabel.TabIndex = 6;
			this.PasswordMessageLabel.Text = "enter the password";
			// 
			// PasswordPanel
			// 
			this.PasswordPanel.Controls.Add(this.PasswordTextBox);
			this.PasswordPanel.Controls.Add(this.PasswordMessageLabel);
			this.PasswordPanel.Location = new System.Drawing.Point(16, 240);
			this.PasswordPanel.Margin = new System.Windows.Forms.Padding(0);
			this.PasswordPanel.Name = "PasswordPanel";
			this.PasswordPanel.Size = new System.Drawing.Size(490, 46);
			this.PasswordPanel.TabIndex = 7;
			// 
			// PasswordTextBox
			// 
			this.PasswordTextBox.Location = new System.Drawing.Point(5, 22);
			this.PasswordTextBox.Name = "PasswordTextBox";
			this.PasswordTextBox.PasswordChar = '*';
			this.PasswordTextBox.Size = new System.Drawing.Size(310, 19);
			this.PasswordTextBox.TabIndex = 7;
			this.PasswordTextBox.TextChanged += new System.EventHandler(this.PasswordTextBox_TextChanged);
			// 
			// WarningDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.WarningCancelButton;
			this.ClientSize = new System.Drawing.Size(518, 291);
			this.CloseBox = false;
			this.Controls.Add(this.WarningOkButton);
			this.Controls.Add(this.WarningCancelButton);
			this.Controls.Add(this.PasswordPanel);
			this.Controls.Add(this.DeleteCheckBox);
			this.Controls.Add(this.MessageCheckBox);
			this.Controls.Add(this.MessageRichTextBox);
			this.Controls.Add(this.MessageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WarningDialog";
			this.SavePosition = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Warning";
			this.Controls.SetChildIndex(this.MessageLabel, 0);
			this.Controls.SetChildIndex(this.MessageRichTextBox, 0);
			this.Controls.SetChildIndex(this.MessageCheckBox, 0);
			this.Controls.SetChildIndex(this.DeleteCheckBox, 0);
			this.Controls.SetChildIndex(this.PasswordPanel, 0);
			this.Controls.SetChildIndex(this.WarningCancelButton, 0);
			this.Controls.SetChildIndex(this.WarningOkButton, 0);
			this.PasswordPanel.ResumeLayout(false);
			this.PasswordPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox MessageCheckBox;
		private System.Windows.Forms.Button WarningOkButton;
		private System.Windows.Forms.Button WarningCancelButton;
		private System.Windows.Forms.Label MessageLabel;
		/// <summary>
		/// Internal, so code elsewhere in the assembly can reach the message box directly.
		/// </summary>
		internal System.Windows.Forms.RichTextBox MessageRichTextBox;
		private System.Windows.Forms.CheckBox DeleteCheckBox;
		private System.Windows.Forms.Label PasswordMessageLabel;
		private System.Windows.Forms.Panel PasswordPanel;
		private System.Windows.Forms.TextBox PasswordTextBox;

		#endregion
	}
}
