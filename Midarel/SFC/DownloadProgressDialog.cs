/*
 * Borderless progress dialog driven by two handlers that other code subscribes.
 * ProcessStateChanged shows the transfer message and closes the dialog when the process faults or
 * completes. ProgressChanged moves the bar and swaps the status message. A 500 ms timer animates
 * up to three trailing dots on that message, with _count holding how many dots are currently
 * appended. ProgressChanged resets _count whenever it replaces the text, so the count starts over
 * on the new message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Formatter;
using VALRIVIA.Framework.UI.Forms;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.Common;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Timer = System.Windows.Forms.Timer;
using ProgressChangedEventArgs = VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventArgs;

namespace Midarel.SFC
{
  /// <summary>
  /// ダウンロード画面.
  /// </summary>
  public class DownloadProgressDialog : BaseWindow
  {
    #region [FIELD VALUE]

    /// <summary>
    /// 再ダウンロード実行可否.
    /// </summary>
    private bool _restartable;

    /// <summary>
    /// タイマカウンタ.
    /// </summary>
    private int _count = 0;

    private IContainer components;

    internal BasicLabel MessageLabel;

    internal BasicProgressBar ProcessProgressBar;

    internal BasicLabel TransferLabel;

    internal BasicButton CancelActionButton;

    internal BasicPanel ProgressPanel;

    internal BasicLabel RemainingLabel;

    internal Timer ProgressTimer;

    #endregion


    #region [CONTRUCTOR]

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public DownloadProgressDialog()
    {
      this.InitializeComponent();
    }

    #endregion


    #region [PUBLIC METHOD]

    /// <summary>
    /// プロセスステータス変更時に実行される.
    /// </summary>
    public void ProcessStateChanged( object sender, ProcessStateChangedEventArgs e )
    {
      try
      {
        // States other than Started, Faulted and Completed are ignored.
        switch ( e.State )
        {
          case ProcessState.Started:
            this.TransferLabel.Text = this.GetMessage( MessageID.I1905, e.Message );
            break;
          case ProcessState.Faulted:
            if ( e.Exception != null )
            {
              Trace.Write( e.Exception, true );
            }
            this.Close();
            break;
          case ProcessState.Completed:
            this.Close();
            break;
        }
      }
      catch ( Exception ex )
      {
        this.ShowException( ex );
      }
    }

    /// <summary>
    /// プロセスの進捗変更時に実行される.
    /// </summary>
    public void ProgressChanged( object sender, ProgressChangedEventArgs e )
    {
      try
      {
        this.ProcessProgressBar.Value = e.Percentage;
        if ( !string.IsNullOrEmpty( e.Message ) )
        {
          // Stopping and restarting the timer around the swap restarts the 500 ms interval, so the
          // new message shows without dots for a full interval.
          this.ProgressTimer.Stop();
          this.MessageLabel.Text = e.Message;
          this._count = 0;
          // MessageLabel autosizes, so it is re-centred on the form width after its text changes.
          this.MessageLabel.SetCenterPositionX( this.Width );
          this.ProgressTimer.Start();
        }
      }
      catch ( Exception ex )
      {
        this.ShowException( ex );
      }
    }

    #endregion


    #region [PROTECTED METHOD]

    /// <summary>
    /// 初期化処理.
    /// </summary>
    protected override void Initialize()
    {
      base.Initialize();
      // Shortens the dialog by the status bar's height.
      this.Height = this.Height - this.BasicStatusBar1.Height;
      this.CancelActionButton.Visible = false;
      // With the message cleared, each tick returns early until ProgressChanged supplies text.
      this.MessageLabel.Text = string.Empty;
      this.TransferLabel.Text = string.Empty;
      this.RemainingLabel.Text = string.Empty;
      // _restartable lets each tick re-arm the timer in its finally block.
      this._restartable = true;
      this.ProgressTimer.Start();
    }

    #endregion


    #region [EVENT METHOD]
    private void ProgressTimer_Tick( object sender, EventArgs e )
    {
      try
      {
        // Stopping here and restarting in finally makes the interval count from the end of each
        // tick.
        this.ProgressTimer.Stop();
        if ( string.IsNullOrEmpty( this.MessageLabel.Text ) )
        {
          return;
        }

        string message = this.MessageLabel.Text;
        // _count is the number of dots added on the previous tick, and they are removed before the
        // next count is appended. Starting from "Loading" with _count 0, the label reads
        // "Loading.", "Loading..", "Loading...", then "Loading" again as _count wraps from 4 to 0.
        if ( message.Substring( message.Length - this._count ).Contains( "." ) )
        {
          message = message.Substring( 0, message.Length - this._count );
        }
        this._count++;
        if ( this._count > 3 )
        {
          this._count = 0;
        }
        this.MessageLabel.Text = message + new string( '.', this._count );
      }
      catch ( Exception ex )
      {
        this.ShowException( ex );
      }
      finally
      {
        // Only _restartable decides whether ticking continues, and an exception in the body still
        // re-arms the timer.
        if ( this._restartable )
        {
          this.ProgressTimer.Start();
        }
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
      this.components = new Container();
      CustomFormatter customFormatter1 = new CustomFormatter();
      CustomFormatter customFormatter2 = new CustomFormatter();
      CustomFormatter customFormatter3 = new CustomFormatter();
      this.MessageLabel = new BasicLabel();
      this.ProcessProgressBar = new BasicProgressBar();
      this.TransferLabel = new BasicLabel();
      this.CancelActionButton = new BasicButton();
      this.ProgressPanel = new BasicPanel();
      this.RemainingLabel = new BasicLabel();
      this.ProgressTimer = new Timer( this.components );
      this.ProgressPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // MessageLabel
      // 
      this.MessageLabel.AutoSize = true;
      customFormatter1.FormatPattern = "";
      this.MessageLabel.CustomFormatter = customFormatter1;
      this.MessageLabel.Location = new Point( 187, 8 );
      this.MessageLabel.Name = "MessageLabel";
      this.MessageLabel.Size = new Size( 73, 12 );
      this.MessageLabel.TabIndex = 1;
      this.MessageLabel.Text = "downloading...";
      this.MessageLabel.TextAlign = ContentAlignment.MiddleLeft;
      this.MessageLabel.Value = "downloading...";
      // 
      // ProcessProgressBar
      // 
      this.ProcessProgressBar.Location = new Point( 12, 30 );
      this.ProcessProgressBar.Name = "ProcessProgressBar";
      this.ProcessProgressBar.Size = new Size( 455, 24 );
      this.ProcessProgressBar.Style = ProgressBarStyle.Marquee;
      this.ProcessProgressBar.TabIndex = 2;
      // 
      // TransferLabel
      // 
      this.TransferLabel.AutoSize = true;
      customFormatter2.FormatPattern = "";
      this.TransferLabel.CustomFormatter = customFormatter2;
      this.TransferLabel.Location = new Point( 11, 57 );
      this.TransferLabel.Name = "TransferLabel";
      this.TransferLabel.Size = new Size( 82, 12 );
      this.TransferLabel.TabIndex = 3;
      this.TransferLabel.Text = "transfering : xx";
      this.TransferLabel.Value = "transfering : xx";
      // 
      // CancelActionButton
      // 
      this.CancelActionButton.DialogResult = DialogResult.Cancel;
      this.CancelActionButton.Location = new Point( 193, 79 );
      this.CancelActionButton.Name = "CancelActionButton";
      this.CancelActionButton.Size = new Size( 93, 23 );
      this.CancelActionButton.TabIndex = 4;
      this.CancelActionButton.Text = "halt";
      this.CancelActionButton.UseVisualStyleBackColor = true;
      // 
      // ProgressPanel
      // 
      this.ProgressPanel.BorderStyle = BorderStyle.FixedSingle;
      this.ProgressPanel.Controls.Add( this.RemainingLabel );
      this.ProgressPanel.Controls.Add( this.MessageLabel );
      this.ProgressPanel.Controls.Add( this.CancelActionButton );
      this.ProgressPanel.Controls.Add( this.ProcessProgressBar );
      this.ProgressPanel.Controls.Add( this.TransferLabel );
      this.ProgressPanel.Dock = DockStyle.Fill;
      this.ProgressPanel.Location = new Point( 0, 0 );
      this.ProgressPanel.Name = "ProgressPanel";
      this.ProgressPanel.Size = new Size( 480, 78 );
      this.ProgressPanel.TabIndex = 5;
      // 
      // RemainingLabel
      // 
      customFormatter3.FormatPattern = "";
      this.RemainingLabel.CustomFormatter = customFormatter3;
      this.RemainingLabel.DisabledBackColor = Color.Empty;
      this.RemainingLabel.DisabledForeColor = Color.Empty;
      this.RemainingLabel.Location = new Point( 292, 79 );
      this.RemainingLabel.Name = "RemainingLabel";
      this.RemainingLabel.Size = new Size( 175, 23 );
      this.RemainingLabel.TabIndex = 5;
      this.RemainingLabel.Text = "time remain : hh:mm...";
      this.RemainingLabel.TextAlign = ContentAlignment.MiddleRight;
      this.RemainingLabel.Value = "time remain : hh:mm...";
      // 
      // ProgressTimer
      // 
      this.ProgressTimer.Enabled = true;
      this.ProgressTimer.Interval = 500;
      this.ProgressTimer.Tick += new EventHandler( this.ProgressTimer_Tick );
      // 
      // DownloadProgressDialog
      // 
      this.CancelButton = this.CancelActionButton;
      this.ClientSize = new Size( 480, 100 );
      this.Controls.Add( this.ProgressPanel );
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "DownloadProgressDialog";
      this.SavePosition = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Controls.SetChildIndex( this.ProgressPanel, 0 );
      this.ProgressPanel.ResumeLayout( false );
      this.ProgressPanel.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    #endregion
  }
}
