/*
 * Shows each network action as a timestamped entry in a read-only text box while adding the same
 * text to CacheLog. ActionExecution formats each entry and masks login arguments unless
 * IsSecretMaxLavel is set. OutputLog passes the cache to ConnectionLogManager.CompressLog, moves
 * the log file and then empties the cache. Disposal passes whatever has been cached since then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Formatter;
using VALRIVIA.Framework.Net.Scripts;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.Common;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;

namespace Midarel.SFC
{
  /// <summary>
  /// ログ表示画面.
  /// </summary>
  public class DebugWindow : BaseWindow
  {
    private IContainer components;

    internal BasicTextBox DebugTextBox;

    private ConnectionLogManager LogManager { get; } = new ConnectionLogManager();

    private string CacheLog { get; set; }


    #region [CONTRUCTOR]

    /// <summary>
    /// コンストラクタ.
    /// </summary>
    public DebugWindow()
    {
      this.InitializeComponent();
      this.Disposed += new EventHandler( this.DebugWindow_Disposed );
    }

    #endregion


    #region [PUBLIC METHOD]

    /// <summary>
    /// アクション実行時に実行される.
    /// </summary>
    public void ActionExecution( object sender, ActionExecutionEventArgs e )
    {
      try
      {
        // Unless IsSecretMaxLavel is true, a request that IsKeyStart matches to "login" is
        // replaced outright, so "login name pass" is shown and cached as "login *** ***"; the
        // change is written back to e.Action.Request itself.
        if ( this.IsSecretMaxLavel == false )
        {
          if ( e.Action.Request.IsKeyStart( "login" ) )
          {
            e.Action.Request = "login *** ***";
          }
        }

        // ログ出力.
        StringBuilder message = new StringBuilder();
        // The literal backslash-n sequences are markers, not line breaks; they become
        // Environment.NewLine only after real line breaks have been stripped below.
        message.AppendFormat( "[{0}]\\n", DateTime.Now );
        message.AppendFormat( " Service={0}", e.Action.Service );
        message.AppendFormat( " Request={0}", e.Action.Request );
        message.Append( "\\n" );
        // Stripping real line breaks first keeps Service and Request on one line: a Request of "a"
        // + NewLine + "b" is logged as "ab", while the markers still split the timestamp from the
        // detail line.
        message = message.Replace( Environment.NewLine, string.Empty );
        message = message.Replace( "\\n", Environment.NewLine );

        if ( e.Exception != null )
        {
          // A null Source formats as an empty value, leaving just "0x" on this line.
          message.AppendFormat( "(HashCode)  0x{0:X}\\n", e.Exception.Source?.GetHashCode() );
          message.AppendFormat( "(Source)    {0}\\n", e.Exception.Source );
          message.AppendFormat( "(Name)      {0}\\n", e.Exception.TargetSite?.Name );
          message.AppendFormat( "(Exception) {0}\\n", e.Exception.Message );
          message.AppendFormat( "(StackTrace)\\n{0}\\n", e.Exception.StackTrace );
          message = message.Replace( "\\n", Environment.NewLine );

          Trace.Write( e.Exception, true );
        }

        string log = message.ToString();
        this.DebugTextBox.AppendText( log );
        // CacheLog starts out null, and string concatenation treats null as empty.
        this.CacheLog += log;
      }
      catch ( Exception ex )
      {
        this.ShowException( ex );
      }
    }

    #endregion


    #region [PROTECTED METHOD]

    /// <summary>
    /// アプリケーション初期化時に実行される.
    /// </summary>
    protected override void Initialize()
    {
      base.Initialize();
    }

    #endregion


    #region [EVENT METHOD]

    private void DebugWindow_Disposed( object sender, EventArgs e )
    {
      this.TryAction( () =>
      {
        // Passes the entries that OutputLog has not already handed over, wrapped in TryAction as
        // OutputLog is.
        this.LogManager.CompressLog( this.CacheLog );
      } );
    }

    #endregion


    #region [PUBLIC METHOD]

    /// <summary>
    /// ログ出力.
    /// </summary>
    public void OutputLog()
    {
      this.TryAction( () =>
      {
        this.LogManager.CompressLog( this.CacheLog );
        this.LogManager.MoveLogFile( false );
        // Clearing after the move means later OutputLog calls and disposal pass only entries added
        // since this point.
        this.CacheLog = string.Empty;
      } );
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
      CustomFormatter customFormatter1 = new CustomFormatter();
      this.DebugTextBox = new BasicTextBox();
      this.SuspendLayout();
      // 
      // DebugTextBox
      // 
      customFormatter1.FormatPattern = "";
      this.DebugTextBox.CustomFormatter = customFormatter1;
      this.DebugTextBox.Dock = DockStyle.Fill;
      this.DebugTextBox.Location = new Point( 0, 0 );
      this.DebugTextBox.MaxLength = 0;
      this.DebugTextBox.Multiline = true;
      this.DebugTextBox.Name = "DebugTextBox";
      this.DebugTextBox.ReadOnly = true;
      this.DebugTextBox.ScrollBars = ScrollBars.Both;
      this.DebugTextBox.Size = new Size( 524, 419 );
      this.DebugTextBox.TabIndex = 0;
      this.DebugTextBox.WordWrap = false;
      // 
      // DebugWindow
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.ClientSize = new Size( 524, 441 );
      this.CloseBox = false;
      this.Controls.Add( this.DebugTextBox );
      this.Name = "DebugWindow";
      this.TopMost = true;
      this.Controls.SetChildIndex( this.DebugTextBox, 0 );
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    #endregion
  }
}
