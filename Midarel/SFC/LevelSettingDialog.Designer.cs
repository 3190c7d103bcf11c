namespace Midarel.SFC
{
    partial class LevelSettingDialog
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
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter1 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter2 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter3 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter4 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            VALRIVIA.Framework.Globalization.Formatter.CustomFormatter customFormatter5 = new VALRIVIA.Framework.Globalization.Formatter.CustomFormatter();
            this.chkZone1 = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.chkZone2 = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.chkZone3 = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.chkZone4 = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.chkZone5 = new VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox();
            this.txtZone1Name = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.txtZone2Name = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.txtZone3Name = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.txtZone4Name = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.txtZone5Name = new VALRIVIA.Framework.UI.Forms.Control.BasicTextBox();
            this.btnOK = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.btnCancel = new VALRIVIA.Framework.UI.Forms.Control.BasicButton();
            this.grpSubTotalLevel = new VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox();
            this.cmbSubTotalLevel = new VALRIVIA.Framework.UI.Forms.Control.BasicComboBox();
            this.grpSubTotalLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkZone1
            // 
            this.chkZone1.AutoSize = true;
            this.chkZone1.Enabled = false;
            this.chkZone1.Location = new System.Drawing.Point(12, 12);
            this.chkZone1.Name = "chkZone1";
            this.chkZone1.Size = new System.Drawing.Size(15, 14);
            this.chkZone1.TabIndex = 0;
            this.chkZone1.UseVisualStyleBackColor = true;
            // 
            // chkZone2
            // 
            this.chkZone2.AutoSize = true;
            this.chkZone2.Enabled = false;
            this.chkZone2.Location = new System.Drawing.Point(12, 44);
            this.chkZone2.Name = "chkZone2";
            this.chkZone2.Size = new System.Drawing.Size(15, 14);
            this.chkZone2.TabIndex = 2;
            this.chkZone2.UseVisualStyleBackColor = true;
            // 
            // chkZone3
            // 
            this.chkZone3.AutoSize = true;
            this.chkZone3.Enabled = false;
            this.chkZone3.Location = new System.Drawing.Point(12, 76);
            this.chkZone3.Name = "chkZone3";
            this.chkZone3.Size = new System.Drawing.Size(15, 14);
            this.chkZone3.TabIndex = 4;
            this.chkZone3.UseVisualStyleBackColor = true;
            // 
            // chkZone4
            // 
            this.chkZone4.AutoSize = true;
            this.chkZone4.Location = new System.Drawing.Point(12, 375);
            this.chkZone4.Name = "chkZone4";
            this.chkZone4.Size = new System.Drawing.Size(15, 14);
            this.chkZone4.TabIndex = 4;
            this.chkZone4.UseVisualStyleBackColor = true;
            // 
            // chkZone5
            // 
            this.chkZone5.AutoSize = true;
            this.chkZone5.Location = new System.Drawing.Point(12, 407);
            this.chkZone5.Name = "chkZone5";
            this.chkZone5.Size = new System.Drawing.Size(15, 14);
            this.chkZone5.TabIndex = 5;
            this.chkZone5.UseVisualStyleBackColor = true;
            // 
            // txtZone1Name
            // 
            customFormatter1.FormatPattern = "";
            this.txtZone1Name.CustomFormatter = customFormatter1;
            this.txtZone1Name.DefaultValue = "";
            this.txtZone1Name.Enabled = false;
            this.txtZone1Name.Location = new System.Drawing.Point(43, 9);
            this.txtZone1Name.MaxLength = 8;
            this.txtZone1Name.MaxLengthUnit = VALRIVIA.Framework.UI.Forms.Control.LengthUnit.Byte;
            this.txtZone1Name.Name = "txtZone1Name";
            this.txtZone1Name.Size = new System.Drawing.Size(237, 19);
            this.txtZone1Name.TabIndex = 1;
            // 
            // txtZone2Name
            // 
            customFormatter2.FormatPattern = "";
            this.txtZone2Name.CustomFormatter = customFormatter2;
            this.txtZone2Name.DefaultValue = "";
            this.txtZone2Name.Enabled = false;
            this.txtZone2Name.Location = new System.Drawing.Point(43, 41);
            this.txtZone2Name.MaxLength = 8;
            this.txtZone2Name.MaxLengthUnit = VALRIVIA.Framework.UI.Forms.Control.LengthUnit.Byte;
            this.txtZone2Name.Name = "txtZone2Name";
            this.txtZone2Name.Size = new System.Drawing.Size(237, 19);
            this.txtZone2Name.TabIndex = 3;
            // 
            // txtZone3Name
            // 
            customFormatter3.FormatPattern = "";
            this.txtZone3Name.CustomFormatter = customFormatter3;
            this.txtZone3Name.DefaultValue = "";
            this.txtZone3Name.Enabled = false;
            this.txtZone3Name.Location = new System.Drawing.Point(43, 73);
            this.txtZone3Name.MaxLength = 8;
            this.txtZone3Name.MaxLengthUnit = VALRIVIA.Framework.UI.Forms.Control.LengthUnit.Byte;
            this.txtZone3Name.Name = "txtZone3Name";
            this.txtZone3Name.Size = new System.Drawing.Size(237, 19);
            this.txtZone3Name.TabIndex = 5;
            // 
            // txtZone4Name
            // 
            customFormatter4.FormatPattern = "";
            this.txtZone4Name.CustomFormatter = customFormatter4;
            this.txtZone4Name.DefaultValue = "";
            this.txtZone4Name.Location = new System.Drawing.Point(43, 372);
            this.txtZone4Name.MaxLength = 8;
            this.txtZone4Name.MaxLengthUnit = VALRIVIA.Framework.UI.Forms.Control.LengthUnit.Byte;
            this.txtZone4Name.Name = "txtZone4Name";
            this.txtZone4Name.Size = new System.Drawing.Size(237, 19);
            this.txtZone4Name.TabIndex = 9;
            // 
            // txtZone5Name
            // 
            customFormatter5.FormatPattern = "";
            this.txtZone5Name.CustomFormatter = customFormatter5;
            this.txtZone5Name.DefaultValue = "";
            this.txtZone5Name.Location = new System.Drawing.Point(43, 404);
            this.txtZone5Name.MaxLength = 8;
            this.txtZone5Name.MaxLengthUnit = VALRIVIA.Framework.UI.Forms.Control.LengthUnit.Byte;
            this.txtZone5Name.Name = "txtZone5Name";
            this.txtZone5Name.Size = new System.Drawing.Size(237, 19);
            this.txtZone5Name.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(43, 167);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 34);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(167, 167);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 34);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpSubTotalLevel
            // 
            this.grpSubTotalLevel.Controls.Add(this.cmbSubTotalLevel);
            this.grpSubTotalLevel.Location = new System.Drawing.Point(12, 108);
            this.grpSubTotalLevel.Name = "grpSubTotalLevel";
            this.grpSubTotalLevel.Size = new System.Drawing.Size(268, 49);
            this.grpSubTotalLevel.TabIndex = 11;
            this.grpSubTotalLevel.TabStop = false;
            this.grpSubTotalLevel.Text = "小計レベル";
            // 
            // cmbSubTotalLevel
            // 
            this.cmbSubTotalLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubTotalLevel.FormattingEnabled = true;
            this.cmbSubTotalLevel.Location = new System.Drawing.Point(15, 18);
            this.cmbSubTotalLevel.Name = "cmbSubTotalLevel";
            this.cmbSubTotalLevel.Size = new System.Drawing.Size(247, 20);
            this.cmbSubTotalLevel.TabIndex = 0;
            this.cmbSubTotalLevel.SelectedIndexChanged += new System.EventHandler(this.cmbSubTotalLevel_SelectedIndexChanged);
            // 
            // LevelSettingDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(296, 235);
            this.Controls.Add(this.grpSubTotalLevel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtZone5Name);
            this.Controls.Add(this.txtZone4Name);
            this.Controls.Add(this.txtZone3Name);
            this.Controls.Add(this.txtZone2Name);
            this.Controls.Add(this.txtZone1Name);
            this.Controls.Add(this.chkZone5);
            this.Controls.Add(this.chkZone4);
            this.Controls.Add(this.chkZone3);
            this.Controls.Add(this.chkZone2);
            this.Controls.Add(this.chkZone1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LevelSettingDialog";
            this.SavePosition = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "階層数・名称設定";
            this.Controls.SetChildIndex(this.chkZone1, 0);
            this.Controls.SetChildIndex(this.chkZone2, 0);
            this.Controls.SetChildIndex(this.chkZone3, 0);
            this.Controls.SetChildIndex(this.chkZone4, 0);
            this.Controls.SetChildIndex(this.chkZone5, 0);
            this.Controls.SetChildIndex(this.txtZone1Name, 0);
            this.Controls.SetChildIndex(this.txtZone2Name, 0);
            this.Controls.SetChildIndex(this.txtZone3Name, 0);
            this.Controls.SetChildIndex(this.txtZone4Name, 0);
            this.Controls.SetChildIndex(this.txtZone5Name, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.grpSubTotalLevel, 0);
            this.grpSubTotalLevel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox chkZone1;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox chkZone2;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox chkZone3;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox chkZone4;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicCheckBox chkZone5;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox txtZone1Name;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox txtZone2Name;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox txtZone3Name;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox txtZone4Name;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicTextBox txtZone5Name;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton btnOK;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicButton btnCancel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicGroupBox grpSubTotalLevel;
        internal VALRIVIA.Framework.UI.Forms.Control.BasicComboBox cmbSubTotalLevel;
    }
}
