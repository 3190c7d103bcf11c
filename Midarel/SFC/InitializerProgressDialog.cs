using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Midarel.Common;
using Midarel.Entity;
using Midarel.SFC.Connects;
using VALRIVIA.Framework.Net.Scripts;
using VALRIVIA.Framework.UI.Forms.Control;

namespace Midarel.SFC
{
    /// <summary>
    /// 初期化ツールの処理（OperationController.BeginInitializer）の進み具合を表示し、終わったら結果を知らせて閉じるダイアログです。
    /// </summary>
    /// <remarks>
    /// 処理の各イベントのハンドラー（ProcessStateChanged、ProgressChanged、ActionExecuting、StatusChanged）を公開し、
    /// 呼び出し側がそれを処理に結び付けます。[中止] で次のアクションから処理を取り消し、
    /// コントローラーがファームウエアを書き込み始めたら（FirmwareUpdateStart）、その進み具合を別のダイアログで表示します。
    /// </remarks>
    public partial class InitializerProgressDialog : BaseWindow
    {
        #region 定数

        /// <summary>
        /// ファームウエアの書き込みの進み具合を待つ時間（秒。スクリプトの書き込みの待ち時間と同じ）です。
        /// </summary>
        private const int FirmwareUpdateTimeoutSecond = 60;

        /// <summary>
        /// 処理の終わりを表すイベント（各処理の成功と失敗）です。
        /// </summary>
        private static readonly HashSet<EventType> EndEvents = new HashSet<EventType>
        {
            EventType.InitializeSuccess, EventType.InitializeFailure,
            EventType.TruncateSuccess, EventType.TruncateFailure,
            EventType.UpdateSuccess, EventType.UpdateFailure,
            EventType.BackupSuccess, EventType.BackupFailure,
            EventType.RestoreSuccess, EventType.RestoreFailure,
            EventType.DownloadSuccess, EventType.DownloadFailure,
            EventType.GetVersionSuccess, EventType.GetVersionFailure,
            EventType.RebootSuccess, EventType.RebootFailure,
        };

        #endregion

        #region メンバ変数

        /// <summary>
        /// 中止が求められたか
        /// </summary>
        private bool _cancelRequested;

        /// <summary>
        /// ファームウエアの書き込みの進み具合を表示しているか
        /// </summary>
        private bool _isFirmwareUpdating;

        /// <summary>
        /// ファームウエアの書き込みの結果（書き込みがなければ null）
        /// </summary>
        private FirmwareUpdateProcessResult? _firmwareResult;

        /// <summary>
        /// 処理の終わりのイベント（まだ終わっていなければ null）
        /// </summary>
        private StatusChangedEventArgs _endEvent;

        /// <summary>
        /// 結果を知らせたか
        /// </summary>
        private bool _isFinished;

        #endregion

        #region プロパティ

        /// <summary>
        /// 処理の対象のコントローラーを取得または設定します。
        /// </summary>
        public ServerEntity Server { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// InitializerProgressDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public InitializerProgressDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 処理のイベント

        /// <summary>
        /// スクリプトの開始で、その名前を表示します。失敗はトレースログに書き出します。
        /// </summary>
        public void ProcessStateChanged(object sender, ProcessStateChangedEventArgs e)
        {
            this.TryAction(() =>
            {
                switch (e.State)
                {
                    case ProcessState.Started:
                        this.OperationLabel.Text = e.Message;
                        break;
                    case ProcessState.Faulted:
                        if (e.Exception != null)
                        {
                            Trace.Write(e.Exception, true);
                        }
                        break;
                }
            });
        }

        /// <summary>
        /// 進み具合とそのメッセージを表示します。
        /// </summary>
        public void ProgressChanged(object sender, VALRIVIA.Framework.UI.Forms.Control.ProgressChangedEventArgs e)
        {
            this.TryAction(() =>
            {
                this.ProcessProgressBar.Value = Math.Max(this.ProcessProgressBar.Minimum, Math.Min(this.ProcessProgressBar.Maximum, e.Percentage));
                if (!string.IsNullOrEmpty(e.Message))
                {
                    this.MessageLabel.Text = e.Message;
                }
            });
        }

        /// <summary>
        /// 中止が求められていれば、これから実行するアクションを取り消します。
        /// </summary>
        public void ActionExecuting(object sender, ActionCancelEventArgs e)
        {
            e.Cancel = this._cancelRequested;
        }

        /// <summary>
        /// ファームウエアの書き込みの始まりでその進み具合の表示を、処理の終わりで結果の表示を始めます。
        /// </summary>
        public void StatusChanged(object sender, StatusChangedEventArgs e)
        {
            var eventType = (EventType)e.EventType;
            if (eventType == EventType.FirmwareUpdateStart)
            {
                // The script goes on while the progress is shown, so it is shown after this
                // handler returns.
                this._isFirmwareUpdating = true;
                this.BeginInvoke(new Action(this.ShowFirmwareUpdateProgress));
            }
            else if (EndEvents.Contains(eventType))
            {
                this._endEvent = e;
                this.BeginInvoke(new Action(this.Finish));
            }
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 表示を空にします。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.Text = this.Owner?.Text ?? this.Text;
            this.OperationLabel.Text = this.Server?.Address ?? string.Empty;
            this.MessageLabel.Text = string.Empty;
        }

        /// <summary>
        /// [中止] ボタンで、次のアクションから処理を取り消すようにします。
        /// </summary>
        private void CancelActionButton_Click(object sender, EventArgs e)
        {
            this._cancelRequested = true;
            this.CancelActionButton.Enabled = false;
        }

        /// <summary>
        /// ファームウエアの書き込みの進み具合を表示し、その結果を覚えます。処理がその間に終わっていれば、結果を知らせます。
        /// </summary>
        private void ShowFirmwareUpdateProgress()
        {
            this.TryAction(() =>
            {
                try
                {
                    using (var dialog = new FirmwareUpdateProgressDialog())
                    {
                        dialog.Parameter = this.Parameter;
                        dialog.MaxDisplayTimeSecond = FirmwareUpdateTimeoutSecond;
                        dialog.ShowDialog(this);
                        this._firmwareResult = dialog.ProcessResult;
                    }
                }
                finally
                {
                    this._isFirmwareUpdating = false;
                }
            });

            if (this._endEvent != null)
            {
                this.Finish();
            }
        }

        /// <summary>
        /// 処理の結果（成功、中止、失敗の理由。バージョンを読んだ処理はそのバージョン）を知らせて閉じます。
        /// ファームウエアの書き込みの進み具合を表示している間は、それが閉じるまで待ちます。
        /// </summary>
        private void Finish()
        {
            if (this._isFirmwareUpdating || this._isFinished)
            {
                return;
            }

            this._isFinished = true;

            var e = this._endEvent;
            var message = this.GetMessage(MessageID.OperationCompleted);
            var icon = MessageBoxIcon.Information;
            if (e.Exception is OperationCanceledException)
            {
                message = this.GetMessage(MessageID.OperationCanceled);
                icon = MessageBoxIcon.Warning;
            }
            else if (e.Exception != null)
            {
                message = this.GetMessage(MessageID.OperationFailed, e.Exception.Message);
                icon = MessageBoxIcon.Error;
            }
            else if (this._firmwareResult.HasValue
                && this._firmwareResult != FirmwareUpdateProcessResult.Success
                && this._firmwareResult != FirmwareUpdateProcessResult.NoNeedUpgrade)
            {
                message = this.GetMessage(MessageID.FirmwareUpdateFailed, this._firmwareResult);
                icon = MessageBoxIcon.Error;
            }
            else if ((EventType)e.EventType == EventType.GetVersionSuccess && this.Server != null)
            {
                message = this.GetMessage(MessageID.SoftwareVersion, this.Server.Version, this.Server.WebVersion, this.Server.Release);
            }

            MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK, icon);
            this.DialogResult = e.Exception == null ? DialogResult.OK : DialogResult.Abort;
        }

        #endregion
    }
}
