using System;
using System.Windows.Forms;

namespace Midarel.SFC
{
    /// <summary>
    /// 枝番コピー（選択行を指定した数だけコピー）の数を入力するダイアログです。
    /// </summary>
    /// <remarks>
    /// 現在の数（NowUnitCount）と上限の数（MaxUnitCount）を受け取り、上限を超えない数（上限 - 現在の数 まで）だけ入力できます。
    /// [OK] で閉じたときの入力値が CopyUnitCount で、[キャンセル] のときや上限に達しているときは 0 です。
    /// </remarks>
    public partial class UnitCopyDialog : BaseWindow
    {
        #region プロパティ

        /// <summary>
        /// 現在の数を取得または設定します。
        /// </summary>
        public int NowUnitCount { get; set; }

        /// <summary>
        /// 上限の数（コピー後の数の上限）を取得または設定します。
        /// </summary>
        public int MaxUnitCount { get; set; }

        /// <summary>
        /// コピーする数を取得します。[OK] で閉じなかった場合は 0 です。
        /// </summary>
        public int CopyUnitCount { get; private set; }

        /// <summary>
        /// 追加できる数（上限 - 現在の数、負なら 0）を取得します。
        /// </summary>
        private int RemainUnitCount
        {
            get { return Math.Max(0, this.MaxUnitCount - this.NowUnitCount); }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// UnitCopyDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public UnitCopyDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 画面処理

        /// <summary>
        /// 現在の数と上限を表示し、入力できる範囲を決めます。
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.NowUnitCountValueLabel.Text = this.NowUnitCount.ToString();
            this.MaxUnitCountValueLabel.Text = this.MaxUnitCount.ToString();

            // 上限に達しているときは 0 のまま入力できない
            var remain = this.RemainUnitCount;
            this.CopyUnitCountNumericUpDown.Minimum = remain > 0 ? 1 : 0;
            this.CopyUnitCountNumericUpDown.Maximum = remain;
            this.CopyUnitCountNumericUpDown.Value = this.CopyUnitCountNumericUpDown.Minimum;
            this.CopyUnitCountNumericUpDown.Enabled = remain > 0;
            this.OKActionButton.Enabled = remain > 0;
        }

        /// <summary>
        /// [OK] ボタンで入力した数を確定して閉じます。
        /// </summary>
        private void OKActionButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.CopyUnitCount = Math.Min(Convert.ToInt32(this.CopyUnitCountNumericUpDown.Value), this.RemainUnitCount);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                this.ShowException(ex);
            }
        }

        /// <summary>
        /// [キャンセル] ボタンでコピーする数を 0 にして閉じます。
        /// </summary>
        private void CancelActionButton_Click(object sender, EventArgs e)
        {
            this.CopyUnitCount = 0;
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
    }
}
