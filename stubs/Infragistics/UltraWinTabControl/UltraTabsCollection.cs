// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// タブ コントロールのタブのコレクションです。非表示のタブも含み、並びはタブの帯の並びです。
    /// </summary>
    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        #region Fields

        /// <summary>
        /// このコレクションを持つタブ コントロール。
        /// </summary>
        private readonly UltraTabControl _owner;

        /// <summary>
        /// タブの並び。
        /// </summary>
        private readonly List<UltraTab> _tabs;

        #endregion

        #region Methods

        /// <summary>
        /// タブのコレクションを初期化します。
        /// </summary>
        /// <param name="owner">このコレクションを持つタブ コントロール。</param>
        internal UltraTabsCollection(UltraTabControl owner)
            : base()
        {
            this._owner = owner;
            this._tabs = new List<UltraTab>();
        }

        /// <summary>
        /// タブを後ろに加えます。まだ選択タブがなければ、選択付きで作ったタブ (なければ最初の表示タブ) を選択します。
        /// </summary>
        /// <param name="tabs">加えるタブ。</param>
        /// <exception cref="ArgumentNullException">tabs かその要素が null の場合。</exception>
        /// <exception cref="ArgumentException">ほかのタブ コントロールのタブが含まれる場合。</exception>
        public void AddRange(UltraTab[] tabs)
        {
            if (tabs == null)
            {
                throw new ArgumentNullException("tabs");
            }

            foreach (UltraTab tab in tabs)
            {
                if (tab == null)
                {
                    throw new ArgumentNullException("tabs", "The tabs contain null.");
                }

                if (tab.TabControl != null && tab.TabControl != this._owner)
                {
                    throw new ArgumentException("The tab belongs to another tab control.", "tabs");
                }
            }

            foreach (UltraTab tab in tabs)
            {
                if (tab.TabControl == this._owner)
                {
                    continue;
                }

                tab.Owner = this._owner;
                this._tabs.Add(tab);
            }

            this._owner.OnTabsAdded(tabs);
        }

        /// <summary>
        /// タブを並び順に列挙します。
        /// </summary>
        /// <returns>タブの列挙子。</returns>
        public IEnumerator<UltraTab> GetEnumerator()
        {
            return this._tabs.GetEnumerator();
        }

        /// <summary>
        /// タブを並び順に列挙します。
        /// </summary>
        /// <returns>タブの列挙子。</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// タブの位置を取得します。
        /// </summary>
        /// <param name="tab">タブ。</param>
        /// <returns>位置 (0 始まり)。このコレクションにない場合は -1。</returns>
        internal int IndexOf(UltraTab tab)
        {
            return this._tabs.IndexOf(tab);
        }

        #endregion

        #region Properties

        /// <summary>
        /// タブの数 (非表示のタブも含む) を取得します。
        /// </summary>
        public int Count
        {
            get { return this._tabs.Count; }
        }

        /// <summary>
        /// 位置を指定してタブを取得します。
        /// </summary>
        /// <param name="index">位置 (0 始まり、非表示のタブも数える)。</param>
        /// <exception cref="ArgumentOutOfRangeException">位置が範囲外の場合。</exception>
        public UltraTab this[int index]
        {
            get { return this._tabs[index]; }
        }

        #endregion
    }
}
