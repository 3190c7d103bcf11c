// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    using System;

    /// <summary>
    /// 選択タブが変わった後のイベントのデータです。
    /// </summary>
    public class SelectedTabChangedEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// それまで選択されていたタブ。
        /// </summary>
        private readonly UltraTab _previousSelectedTab;

        /// <summary>
        /// 新しく選択されたタブ。
        /// </summary>
        private readonly UltraTab _tab;

        #endregion

        #region Methods

        /// <summary>
        /// イベントのデータを初期化します。
        /// </summary>
        /// <param name="previousSelectedTab">それまで選択されていたタブ。なければ null。</param>
        /// <param name="tab">新しく選択されたタブ。表示するタブがなくなった場合は null。</param>
        public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
            : base()
        {
            this._previousSelectedTab = previousSelectedTab;
            this._tab = tab;
        }

        #endregion

        #region Properties

        /// <summary>
        /// それまで選択されていたタブを取得します。なければ null です。
        /// </summary>
        public UltraTab PreviousSelectedTab
        {
            get { return this._previousSelectedTab; }
        }

        /// <summary>
        /// 新しく選択されたタブを取得します。表示するタブがなくなった場合は null です。
        /// </summary>
        public UltraTab Tab
        {
            get { return this._tab; }
        }

        #endregion
    }
}
