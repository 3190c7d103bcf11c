// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    using System.ComponentModel;

    /// <summary>
    /// 選択タブが変わる前のイベントのデータです。Cancel を true にすると選択は変わりません。
    /// </summary>
    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        #region Fields

        /// <summary>
        /// 新しく選択されようとしているタブ。
        /// </summary>
        private readonly UltraTab _tab;

        #endregion

        #region Methods

        /// <summary>
        /// イベントのデータを初期化します。
        /// </summary>
        /// <param name="tab">新しく選択されようとしているタブ。</param>
        public SelectedTabChangingEventArgs(UltraTab tab)
            : base()
        {
            this._tab = tab;
        }

        #endregion

        #region Properties

        /// <summary>
        /// 新しく選択されようとしているタブを取得します。
        /// </summary>
        public UltraTab Tab
        {
            get { return this._tab; }
        }

        #endregion
    }
}
