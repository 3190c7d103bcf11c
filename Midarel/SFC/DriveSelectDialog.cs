/*
 * Lets the user pick one removable FAT32 drive and exposes its root directory through
 * SelectDrivePath. Initialize fills the list and enables OK only when a drive was found. Unless
 * IsUsbDownload was set before Initialize runs, it also hides the caution label and shortens the
 * dialog by that label's height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VALRIVIA.Framework.UI.Forms;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.Common;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;

namespace Midarel.SFC
{
  /// <summary>
  /// ドライブ選択ダイアログ.
  /// </summary>
  /// <note>
  /// 指定されたドライブから指定されたディレクトリパスでデータを起動させる場合に使用する.
  /// </note>
  public class DriveSelectDialog : BaseWindow
  {
    private IContainer components;

    internal BasicButton OkActionButton;

    internal BasicButton CancelActionButton;

    internal ListView DriveListView;

    private System.Windows.Forms.Label DownloadCautionLabel;

    public string DialogTitle
    {
      set { this.Text = value; }
    }

    public bool IsUsbDownload { get; set; }

    /// <summary>
    /// Returns the root path stored in the selected item's Tag, such as "E:\", or an empty string
    /// when nothing is selected.
    /// </summary>
    public string SelectDrivePath
    {
      get
      {
        if ( this.DriveListView.SelectedItems.Count > 0 )
        {
          return Convert.ToString( this.DriveListView.SelectedItems[0].Tag );
        }
        return string.Empty;
      }
    }


    #region [CONTRUCTOR]

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public DriveSelectDialog()
    {
      this.InitializeComponent();
    }

    #endregion


    #region [INITIALIZE]

    protected override void Initialize()
    {
      base.Initialize();
      this.UpdateDriveList();
      // With no matching drive the list is empty and OK stays disabled.
      this.OkActionButton.Enabled = this.DriveListView.Items.Count > 0;
      if ( !this.IsUsbDownload )
      {
        this.DownloadCautionLabel.Visible = false;
        this.Height = this.Height - this.DownloadCautionLabel.Height;
      }
    }

    #endregion


    #region [USB DEV UPDATE]

    private void UpdateDriveList()
    {
      try
      {
        this.DriveListView.BeginUpdate();
        this.DriveListView.Clear();
        foreach ( DriveInfo drive in DriveInfo.GetDrives() )
        {
          // IsReady is checked first because reading DriveFormat on a drive that is not ready
          // throws; drives in any other format, such as NTFS or exFAT, are left out.
          if ( drive.DriveType == DriveType.Removable && drive.IsReady && drive.DriveFormat.Equals( "FAT32", StringComparison.OrdinalIgnoreCase ) )
          {
            // Only the first matching drive is preselected, since Items.Count is still 0 when it
            // is built. The list shows "E:\ (label)" while Tag keeps the bare root path.
            ListViewItem item = new ListViewItem()
            {
              Text = string.Format( "{0} ({1})", drive.RootDirectory.FullName, drive.VolumeLabel ),
              Tag = drive.RootDirectory.FullName,
              Selected = this.DriveListView.Items.Count < 1,
            };
            this.DriveListView.Items.Add( item );
          }
        }
      }
      finally
      {
        // EndUpdate runs even if GetDrives or a drive property throws, so painting is resumed
        // while the exception still propagates.
        this.DriveListView.EndUpdate();
      }      
    }

    #endregion


    #region [DESIGNER]

    protected override void Dispose( bool disposing )
    {
      if ( disposing && this.components != null )
      {
        this.components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.OkActionButton = new BasicButton();
      this.CancelActionButton = new BasicButton();
      this.DriveListView = new ListView();
      this.DownloadCautionLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // OkActionButton
      // 
      this.OkActionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.OkActionButton.DialogResult = DialogResult.OK;
      this.OkActionButton.Location = new Point( 46, 208 );
      this.OkActionButton.Name = "OkActionButton";
      this.OkActionButton.Size = new Size( 82, 30 );
      this.OkActionButton.TabIndex = 1;
      this.OkActionButton.Text = "ok";
      this.OkActionButton.UseVisualStyleBackColor = true;
      // 
      // CancelActionButton
      // 
      this.CancelActionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.CancelActionButton.DialogResult = DialogResult.Cancel;
      this.CancelActionButton.Location = new Point( 147, 208 );
      this.CancelActionButton.Name = "CancelActionButton";
      this.CancelActionButton.Size = new Size( 82, 30 );
      this.CancelActionButton.TabIndex = 2;
      this.CancelActionButton.Text = "cencal";
      this.CancelActionButton.UseVisualStyleBackColor = true;
      // 
      // DriveListView
      // 
      this.DriveListView.HideSelection = false;
      this.DriveListView.LabelWrap = false;
      this.DriveListView.Location = new Point( 12, 12 );
      this.DriveListView.MultiSelect = false;
      this.DriveListView.Name = "DriveListView";
      this.DriveListView.Size = new Size( 251, 147 );
      this.DriveListView.TabIndex = 0;
      this.DriveListView.UseCompatibleStateImageBehavior = false;
      this.DriveListView.View = View.List;
      // 
      // DownloadCautionLabel
      // 
      this.DownloadCautionLabel.Location = new Point( 12, 168 );
      this.DownloadCautionLabel.Name = "DownloadCautionLabel";
      this.DownloadCautionLabel.Size = new Size( 251, 35 );
      this.DownloadCautionLabel.TabIndex = 3;
      this.DownloadCautionLabel.Text = "new bnif none usb function!!";
      // 
      // DriveSelectDialog
      // 
      this.ClientSize = new Size( 275, 250 );
      this.Controls.Add( this.DownloadCautionLabel );
      this.Controls.Add( this.DriveListView );
      this.Controls.Add( this.CancelActionButton );
      this.Controls.Add( this.OkActionButton );
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DriveSelectDialog";
      this.SavePosition = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Controls.SetChildIndex( this.OkActionButton, 0 );
      this.Controls.SetChildIndex( this.CancelActionButton, 0 );
      this.Controls.SetChildIndex( this.DriveListView, 0 );
      this.Controls.SetChildIndex( this.DownloadCautionLabel, 0 );
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    #endregion
  }
}
