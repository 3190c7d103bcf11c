/*
 * Shows the LantaliaLinkSetting held by the assigned Settings, lets the user edit it, and writes
 * the values back only when OK is pressed. Initialize and the default button both fill the inputs
 * through ShowSetting. Execute is the only code that changes Settings, so the default values and
 * Cancel leave it untouched. Settings must be assigned before Initialize runs, because every path
 * reads it.
 */
using System;
using System.Windows.Forms;
using Midarel.Entity;
using Midarel.SFC.Manager;

namespace Midarel.SFC
{
    /// <summary>
    /// LANTALIA-LINK の通信設定（設定の LantaliaLinkSetting）を編集するダイアログです。
    /// </summary>
    /// <remarks>
    /// 回数・時間と送信禁止設定を表示して編集し、[OK] で設定に書き込みます。[キャンセル] では書き込みません。
    /// [初期値] で、機種と 128 グループのタッチパネル設定に合う既定値（機種の既定値にあれば）を入力欄に戻します。
    /// 回数・時間は -1（エンティティの説明の例にある、送信しない指定の -1 ms）以上の整数です。
    /// </remarks>
    public partial class LantaliaLinkSettingDialog : BaseWindow
    {
        #region プロパティ

        /// <summary>
        /// 編集する設定を取得または設定します。
        /// </summary>
        public Settings Settings { get; set; }

        /// <summary>
        /// 機種の既定値の LANTALIA-LINK 通信設定を取得します。機種の既定値にない場合は null です。
        /// </summary>
        private LantaliaLinkSettingEntity DefaultSetting
        {
            get
            {
                // This property is evaluated again on every read and builds a new manager each
                // time, so Initialize and the click handler each look up the model default
                // separately.
                var systemDefault = new SystemModelDefaultManager().GetSystemModelDefault(this.Settings, false);
                // If there is no model default, the result is null. Otherwise the entry is chosen
                // by the 128-group touch-panel value from the system setting.
                return systemDefault == null ? null : systemDefault.GetLantaliaLinkSetting(this.Settings.SystemSetting.TouchController128GroupSetting);
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// LantaliaLinkSettingDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LantaliaLinkSettingDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 設定の値を表示します。機種の既定値がなければ [初期値] ボタンを使えなくします。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.ShowSetting(this.Settings.LantaliaLinkSetting);
            // The button is enabled only when a default exists. The click handler still checks for
            // null, because it reads DefaultSetting again.
            this.DefaultActionButton.Enabled = this.DefaultSetting != null;
        }

        /// <summary>
        /// [初期値] ボタンで機種の既定値を入力欄に表示します（設定への書き込みは [OK] のとき）。
        /// </summary>
        private void DefaultActionButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                var setting = this.DefaultSetting;
                if (setting != null)
                {
                    // Only the input fields change here. Pressing Cancel afterwards discards these
                    // defaults without writing them to Settings.
                    this.ShowSetting(setting);
                }
            });
        }

        /// <summary>
        /// [OK] ボタンで入力を設定に書き込んで閉じます。
        /// </summary>
        private void OKActionButton_Click(object sender, EventArgs e)
        {
            this.TryAction(() =>
            {
                // If Execute throws, the next line is never reached, so this handler does not set
                // DialogResult to OK.
                this.Execute();
                this.DialogResult = DialogResult.OK;
            });
        }

        #endregion

        #region ビジネスロジック

        /// <summary>
        /// 通信設定の値を入力欄に表示します。
        /// </summary>
        /// <param name="setting">表示する通信設定</param>
        private void ShowSetting(LantaliaLinkSettingEntity setting)
        {
            // A NumericUpDown throws ArgumentOutOfRangeException when a value falls outside its
            // Minimum and Maximum, so a stored value beyond a control's range fails here.
            this.CommunicationErrorCountNumericUpDown.Value = setting.CommunicationErrorCount;
            this.ResendCountNumericUpDown.Value = setting.ResendCount;
            this.TransmissionProhibitedTimeNumericUpDown.Value = setting.TransmissionProhibitedTime;
            this.IndoorCommand1IntervalNumericUpDown.Value = setting.IndoorCommand1Interval;
            this.IndoorCommand1ContinuousIntervalNumericUpDown.Value = setting.IndoorCommand1ContinuousInterval;
            this.IndoorCommand2ContinuousIntervalNumericUpDown.Value = setting.IndoorCommand2ContinuousInterval;
            this.OutdoorSendableJudgeTimeNumericUpDown.Value = setting.OutdoorSendableJudgeTime;
            this.OutdoorCommand1ContinuousIntervalNumericUpDown.Value = setting.OutdoorCommand1ContinuousInterval;
            // The enum is converted to int so that it matches int item values. Execute reads the
            // selection back with an int pattern test.
            this.TransmissionProhibitSettingComboBox.SelectedValue = Convert.ToInt32(setting.TransmissionProhibitSetting);
        }

        /// <summary>
        /// 入力欄の値を設定に書き込みます。送信禁止設定は、選ばれているときだけ書き込みます。
        /// </summary>
        private void Execute()
        {
            // The existing entity is changed in place, so anything that holds this same reference
            // sees the new values.
            LantaliaLinkSettingEntity setting = this.Settings.LantaliaLinkSetting;
            // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the
            // even value; for example, 2.5 becomes 2 and 3.5 becomes 4.
            setting.CommunicationErrorCount = Convert.ToInt32(this.CommunicationErrorCountNumericUpDown.Value);
            setting.ResendCount = Convert.ToInt32(this.ResendCountNumericUpDown.Value);
            setting.TransmissionProhibitedTime = Convert.ToInt32(this.TransmissionProhibitedTimeNumericUpDown.Value);
            setting.IndoorCommand1Interval = Convert.ToInt32(this.IndoorCommand1IntervalNumericUpDown.Value);
            setting.IndoorCommand1ContinuousInterval = Convert.ToInt32(this.IndoorCommand1ContinuousIntervalNumericUpDown.Value);
            setting.IndoorCommand2ContinuousInterval = Convert.ToInt32(this.IndoorCommand2ContinuousIntervalNumericUpDown.Value);
            setting.OutdoorSendableJudgeTime = Convert.ToInt32(this.OutdoorSendableJudgeTimeNumericUpDown.Value);
            setting.OutdoorCommand1ContinuousInterval = Convert.ToInt32(this.OutdoorCommand1ContinuousIntervalNumericUpDown.Value);
            // When nothing is selected, or the value is not a boxed int, the previous setting is
            // kept unchanged.
            if (this.TransmissionProhibitSettingComboBox.SelectedValue is int prohibit)
            {
                setting.TransmissionProhibitSetting = (TransmissionProhibitTypes)prohibit;
            }
        }

        #endregion
    }
}
