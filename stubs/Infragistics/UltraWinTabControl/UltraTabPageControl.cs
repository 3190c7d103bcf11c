// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// タブを選択したときに表示するページです。タブ コントロールの子として置き、タブの <see cref="UltraTab.TabPage"/> に設定します。
    /// </summary>
    public class UltraTabPageControl : Panel
    {
        #region Fields

        /// <summary>
        /// このページを表示するタブ。
        /// </summary>
        private UltraTab _tab;

        #endregion

        #region Methods

        /// <summary>
        /// ページを初期化します。
        /// </summary>
        public UltraTabPageControl()
            : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// このページを表示するタブを取得します。どのタブにも設定されていなければ null です。
        /// </summary>
        [Browsable(false)]
        public UltraTab Tab
        {
            get { return this._tab; }
            internal set { this._tab = value; }
        }

        #endregion
    }
}
