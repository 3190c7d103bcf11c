namespace Midarel.SFC
{
    partial class LantaliaLinkSettingDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.CommunicationErrorCountLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.CommunicationErrorCountNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.ResendCountLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.ResendCountNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.TransmissionProhibitedTimeLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.TransmissionProhibitedTimeNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.IndoorCommand1IntervalLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.IndoorCommand1IntervalNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.IndoorCommand1ContinuousIntervalLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.IndoorCommand1ContinuousIntervalNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.IndoorCommand2ContinuousIntervalLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.IndoorCommand2ContinuousIntervalNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.OutdoorSendableJudgeTimeLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.OutdoorSendableJudgeTimeNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.OutdoorCommand1ContinuousIntervalLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.OutdoorCommand1ContinuousIntervalNumericUpDown = new VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown();
            this.TransmissionProhibitSettingLabel = new VALRIVIA.Framework.UI.Forms.Control.BasicLabel();
            this.TransmissionProhibitSettingComboBox = new VALRIVIA.Framework.UI.Forms.Control.BasicComboBox();
            this.DefaultActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.OKActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.CancelActionButton = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            ((System.ComponentModel.ISupportInitialize)(this.CommunicationErrorCountNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResendCountNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransmissionProhibitedTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndoorCommand1IntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndoorCommand1ContinuousIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndoorCommand2ContinuousIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutdoorSendableJudgeTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutdoorCommand1ContinuousIntervalNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // CommunicationErrorCountLabel
            // 
            this.CommunicationErrorCountLabel.AutoSize = true;
            this.CommunicationErrorCountLabel.Location = new System.Drawing.Point(12, 17);
            this.CommunicationErrorCountLabel.Size = new System.Drawing.Size(200, 12);
            this.CommunicationErrorCountLabel.Text = "通信異常判定回数";
            this.CommunicationErrorCountLabel.TabIndex = 1;
            this.CommunicationErrorCountLabel.Name = "CommunicationErrorCountLabel";
            // 
            // CommunicationErrorCountNumericUpDown
            // 
            this.CommunicationErrorCountNumericUpDown.Location = new System.Drawing.Point(300, 15);
            this.CommunicationErrorCountNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.CommunicationErrorCountNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.CommunicationErrorCountNumericUpDown.Size = new System.Drawing.Size(100, 19);
            this.CommunicationErrorCountNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.CommunicationErrorCountNumericUpDown.TabIndex = 2;
            this.CommunicationErrorCountNumericUpDown.Name = "CommunicationErrorCountNumericUpDown";
            // 
            // ResendCountLabel
            // 
            this.ResendCountLabel.AutoSize = true;
            this.ResendCountLabel.Location = new System.Drawing.Point(12, 43);
            this.ResendCountLabel.Size = new System.Drawing.Size(200, 12);
            this.ResendCountLabel.Text = "再送回数";
            this.ResendCountLabel.TabIndex = 3;
            this.ResendCountLabel.Name = "ResendCountLabel";
            // 
            // ResendCountNumericUpDown
            // 
            this.ResendCountNumericUpDown.Location = new System.Drawing.Point(300, 41);
            this.ResendCountNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.ResendCountNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.ResendCountNumericUpDown.Size = new System.Drawing.Size(100, 19);
            this.ResendCountNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ResendCountNumericUpDown.TabIndex = 4;
            this.ResendCountNumericUpDown.Name = "ResendCountNumericUpDown";
            // 
            // TransmissionProhibitedTimeLabel
            // 
            this.TransmissionProhibitedTimeLabel.AutoSize = true;
            this.TransmissionProhibitedTimeLabel.Location = new System.Drawing.Point(12, 69);
            this.TransmissionProhibitedTimeLabel.Size = new System.Drawing.Size(200, 12);
            this.TransmissionProhibitedTimeLabel.Text = "送信禁止時間";
            this.TransmissionProhibitedTimeLabel.TabIndex = 5;
            this.TransmissionProhibitedTimeLabel.Name = "TransmissionProhibitedTimeLabel";
            // 
            // TransmissionProhibitedTimeNumericUpDown
            // 
            this.TransmissionProhibitedTimeNumericUpDown.Location = new System.Drawing.Point(300, 67);
            this.TransmissionProhibitedTimeNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.TransmissionProhibitedTimeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.TransmissionProhibitedTimeNumericUpDown.Size = new System.Drawing.Size(100, 19);
            this.TransmissionProhibitedTimeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TransmissionProhibitedTimeNumericUpDown.TabIndex = 6;
            this.TransmissionProhibitedTimeNumericUpDown.Name = "TransmissionProhibitedTimeNumericUpDown";
            // 
            // IndoorCommand1IntervalLabel
            // 
            this.IndoorCommand1IntervalLabel.AutoSize = true;
            this.IndoorCommand1IntervalLabel.Location = new System.Drawing.Point(12, 95);
            this.IndoorCommand1IntervalLabel.Size = new System.Drawing.Size(200, 12);
            this.IndoorCommand1IntervalLabel.Text = "通常命令時間情報";
            this.IndoorCommand1IntervalLabel.TabIndex = 7;
            this.IndoorCommand1IntervalLabel.Name = "IndoorCommand1IntervalLabel";
            // 
            // IndoorCommand1IntervalNumericUpDown
            // 
            this.IndoorCommand1IntervalNumericUpDown.Location = new System.Drawing.Point(300, 93);
            this.IndoorCommand1IntervalNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.IndoorCommand1IntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.IndoorCommand1IntervalNumericUpDown.Size = new System.Drawing.Size(100, 19);
            this.IndoorCommand1IntervalNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.IndoorCommand1IntervalNumericUpDown.TabIndex = 8;
            this.IndoorCommand1IntervalNumericUpDown.Name = "IndoorCommand1IntervalNumericUpDown";
            // 
            // IndoorCommand1ContinuousIntervalLabel
            // 
            this.IndoorCommand1ContinuousIntervalLabel.AutoSize = true;
            this.IndoorCommand1ContinuousIntervalLabel.Location = new System.Drawing.Point(12, 121);
            this.IndoorCommand1ContinuousIntervalLabel.Size = new System.Drawing.Size(200, 12);
            this.IndoorCommand1ContinuousIntervalLabel.Text = "通常命令連続時間情報";
            this.IndoorCommand1ContinuousIntervalLabel.TabIndex = 9;
            this.IndoorCommand1ContinuousIntervalLabel.Name = "IndoorCommand1ContinuousIntervalLabel";
            // 
            // IndoorCommand1ContinuousIntervalNumericUpDown
            // 
            this.IndoorCommand1ContinuousIntervalNumericUpDown.Location = new System.Drawing.Point(300, 119);
            this.IndoorCommand1ContinuousIntervalNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.IndoorCommand1ContinuousIntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.IndoorCommand1ContinuousIntervalNumericUpDown.Size = new System.Drawing.Size(100, 19);
            this.IndoorCommand1ContinuousIntervalNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.IndoorCommand1ContinuousIntervalNumericUpDown.TabIndex = 10;
            this.IndoorCommand1ContinuousIntervalNumericUpDown.Name = "IndoorCommand1ContinuousIntervalNumericUpDown";
            // 
            // IndoorCommand2ContinuousIntervalLabel
            // 
            this.IndoorCommand2ContinuousIntervalLabel.AutoSize = true;
            this.IndoorCommand2ContinuousIntervalLabel.Location = new System.Drawing.Point(12, 147);
            this.IndoorCommand2ContinuousIntervalLabel.Size = new System.Drawing.Size(200, 12);
            this.IndoorCommand2ContinuousIntervalLabel.Text = "状態問合せ命令連続時間情報";
            this.IndoorCommand2ContinuousIntervalLabel.TabIndex = 11;
            this.IndoorCommand2ContinuousIntervalLabel.Name = "IndoorCommand2ContinuousIntervalLabel";
            // 
            // IndoorCommand2ContinuousIntervalNumericUpDown
            // 
            this.IndoorCommand2ContinuousIntervalNumericUpDown.Location = new System.Drawing.Point(300, 145);
            this.IndoorCommand2ContinuousIntervalNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.IndoorCommand2ContinuousIntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.IndoorCommand2ContinuousIntervalNumericUpDown.Size = new System.Drawing.Size(100, 19);
            this.IndoorCommand2ContinuousIntervalNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.IndoorCommand2ContinuousIntervalNumericUpDown.TabIndex = 12;
            this.IndoorCommand2ContinuousIntervalNumericUpDown.Name = "IndoorCommand2ContinuousIntervalNumericUpDown";
            // 
            // OutdoorSendableJudgeTimeLabel
            // 
            this.OutdoorSendableJudgeTimeLabel.AutoSize = true;
            this.OutdoorSendableJudgeTimeLabel.Location = new System.Drawing.Point(12, 173);
            this.OutdoorSendableJudgeTimeLabel.Size = new System.Drawing.Size(200, 12);
            this.OutdoorSendableJudgeTimeLabel.Text = "規定時間内送信命令継続回数判定";
            this.OutdoorSendableJudgeTimeLabel.TabIndex = 13;
            this.OutdoorSendableJudgeTimeLabel.Name = "OutdoorSendableJudgeTimeLabel";
            // 
            // OutdoorSendableJudgeTimeNumericUpDown
            // 
            this.OutdoorSendableJudgeTimeNumericUpDown.Location = new System.Drawing.Point(300, 171);
            this.OutdoorSendableJudgeTimeNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.OutdoorSendableJudgeTimeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.OutdoorSendableJudgeTimeNumericUpDown.Size = new System.Drawing.Size(100, 19);
            this.OutdoorSendableJudgeTimeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.OutdoorSendableJudgeTimeNumericUpDown.TabIndex = 14;
            this.OutdoorSendableJudgeTimeNumericUpDown.Name = "OutdoorSendableJudgeTimeNumericUpDown";
            // 
            // OutdoorCommand1ContinuousIntervalLabel
            // 
            this.OutdoorCommand1ContinuousIntervalLabel.AutoSize = true;
            this.OutdoorCommand1ContinuousIntervalLabel.Location = new System.Drawing.Point(12, 199);
            this.OutdoorCommand1ContinuousIntervalLabel.Size = new System.Drawing.Size(200, 12);
            this.OutdoorCommand1ContinuousIntervalLabel.Text = "規定時間内送信命令継続時のインターバル時間情報";
            this.OutdoorCommand1ContinuousIntervalLabel.TabIndex = 15;
            this.OutdoorCommand1ContinuousIntervalLabel.Name = "OutdoorCommand1ContinuousIntervalLabel";
            // 
            // OutdoorCommand1ContinuousIntervalNumericUpDown
            // 
            this.OutdoorCommand1ContinuousIntervalNumericUpDown.Location = new System.Drawing.Point(300, 197);
            this.OutdoorCommand1ContinuousIntervalNumericUpDown.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            this.OutdoorCommand1ContinuousIntervalNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.OutdoorCommand1ContinuousIntervalNumericUpDown.Size = new System.Drawing.Size(100, 19);
            this.OutdoorCommand1ContinuousIntervalNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.OutdoorCommand1ContinuousIntervalNumericUpDown.TabIndex = 16;
            this.OutdoorCommand1ContinuousIntervalNumericUpDown.Name = "OutdoorCommand1ContinuousIntervalNumericUpDown";
            // 
            // TransmissionProhibitSettingLabel
            // 
            this.TransmissionProhibitSettingLabel.AutoSize = true;
            this.TransmissionProhibitSettingLabel.Location = new System.Drawing.Point(12, 226);
            this.TransmissionProhibitSettingLabel.Size = new System.Drawing.Size(89, 12);
            this.TransmissionProhibitSettingLabel.Text = "送信禁止設定";
            this.TransmissionProhibitSettingLabel.TabIndex = 17;
            this.TransmissionProhibitSettingLabel.Name = "TransmissionProhibitSettingLabel";
            // 
            // TransmissionProhibitSettingComboBox
            // 
            this.TransmissionProhibitSettingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TransmissionProhibitSettingComboBox.FormattingEnabled = true;
            this.TransmissionProhibitSettingComboBox.Location = new System.Drawing.Point(250, 223);
            this.TransmissionProhibitSettingComboBox.Size = new System.Drawing.Size(150, 20);
            this.TransmissionProhibitSettingComboBox.TabIndex = 18;
            this.TransmissionProhibitSettingComboBox.Name = "TransmissionProhibitSettingComboBox";
            // 
            // DefaultActionButton
            // 
            this.DefaultActionButton.Location = new System.Drawing.Point(12, 259);
            this.DefaultActionButton.Size = new System.Drawing.Size(75, 23);
            this.DefaultActionButton.Text = "初期値";
            this.DefaultActionButton.UseVisualStyleBackColor = true;
            this.DefaultActionButton.Click += new System.EventHandler(this.DefaultActionButton_Click);
            this.DefaultActionButton.TabIndex = 19;
            this.DefaultActionButton.Name = "DefaultActionButton";
            // 
            // OKActionButton
            // 
            this.OKActionButton.Location = new System.Drawing.Point(244, 259);
            this.OKActionButton.Size = new System.Drawing.Size(75, 23);
            this.OKActionButton.Text = "OK";
            this.OKActionButton.UseVisualStyleBackColor = true;
            this.OKActionButton.Click += new System.EventHandler(this.OKActionButton_Click);
            this.OKActionButton.TabIndex = 20;
            this.OKActionButton.Name = "OKActionButton";
            // 
            // CancelActionButton
            // 
            this.CancelActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelActionButton.Location = new System.Drawing.Point(325, 259);
            this.CancelActionButton.Size = new System.Drawing.Size(75, 23);
            this.CancelActionButton.Text = "キャンセル";
            this.CancelActionButton.UseVisualStyleBackColor = true;
            this.CancelActionButton.TabIndex = 21;
            this.CancelActionButton.Name = "CancelActionButton";
            // 
            // LantaliaLinkSettingDialog
            // 
            this.AcceptButton = this.OKActionButton;
            this.CancelButton = this.CancelActionButton;
            this.ClientSize = new System.Drawing.Size(412, 294);
            this.Controls.Add(this.CancelActionButton);
            this.Controls.Add(this.OKActionButton);
            this.Controls.Add(this.DefaultActionButton);
            this.Controls.Add(this.TransmissionProhibitSettingComboBox);
            this.Controls.Add(this.TransmissionProhibitSettingLabel);
            this.Controls.Add(this.OutdoorCommand1ContinuousIntervalNumericUpDown);
            this.Controls.Add(this.OutdoorCommand1ContinuousIntervalLabel);
            this.Controls.Add(this.OutdoorSendableJudgeTimeNumericUpDown);
            this.Controls.Add(this.OutdoorSendableJudgeTimeLabel);
            this.Controls.Add(this.IndoorCommand2ContinuousIntervalNumericUpDown);
            this.Controls.Add(this.IndoorCommand2ContinuousIntervalLabel);
            this.Controls.Add(this.IndoorCommand1ContinuousIntervalNumericUpDown);
            this.Controls.Add(this.IndoorCommand1ContinuousIntervalLabel);
            this.Controls.Add(this.IndoorCommand1IntervalNumericUpDown);
            this.Controls.Add(this.IndoorCommand1IntervalLabel);
            this.Controls.Add(this.TransmissionProhibitedTimeNumericUpDown);
            this.Controls.Add(this.TransmissionProhibitedTimeLabel);
            this.Controls.Add(this.ResendCountNumericUpDown);
            this.Controls.Add(this.ResendCountLabel);
            this.Controls.Add(this.CommunicationErrorCountNumericUpDown);
            this.Controls.Add(this.CommunicationErrorCountLabel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "LANTALIA-LINK 通信設定";
            this.Name = "LantaliaLinkSettingDialog";
            this.SavePosition = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.CommunicationErrorCountNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResendCountNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransmissionProhibitedTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndoorCommand1IntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndoorCommand1ContinuousIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndoorCommand2ContinuousIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutdoorSendableJudgeTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OutdoorCommand1ContinuousIntervalNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel CommunicationErrorCountLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown CommunicationErrorCountNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel ResendCountLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown ResendCountNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel TransmissionProhibitedTimeLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown TransmissionProhibitedTimeNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel IndoorCommand1IntervalLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown IndoorCommand1IntervalNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel IndoorCommand1ContinuousIntervalLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown IndoorCommand1ContinuousIntervalNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel IndoorCommand2ContinuousIntervalLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown IndoorCommand2ContinuousIntervalNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel OutdoorSendableJudgeTimeLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown OutdoorSendableJudgeTimeNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel OutdoorCommand1ContinuousIntervalLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicNumericUpDown OutdoorCommand1ContinuousIntervalNumericUpDown;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicLabel TransmissionProhibitSettingLabel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicComboBox TransmissionProhibitSettingComboBox;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton DefaultActionButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton OKActionButton;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton CancelActionButton;
    }
}
