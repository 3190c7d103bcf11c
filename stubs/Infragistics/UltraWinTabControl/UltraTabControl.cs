// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms:
// a panel with a tab strip along the top and the selected tab's page below it.
// Only the members that Midarel/SFC (SystemConfigurationWindow*, ConnectedDeviceListDialog) uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTabs;

    /// <summary>
    /// 上端のタブの帯と、選択中のタブのページを表示するタブ コントロールです。ページ (<see cref="UltraTabPageControl"/>) は
    /// このコントロールの子として置き、タブ (<see cref="UltraTab"/>) に結び付けます。タブは非表示にしても、再び表示すれば元の位置に戻ります。
    /// </summary>
    public class UltraTabControl : Panel, ISupportInitialize
    {
        #region Fields

        /// <summary>
        /// タブのコレクション。
        /// </summary>
        private readonly UltraTabsCollection _tabs;

        /// <summary>
        /// タブの帯。
        /// </summary>
        private readonly UltraTabStrip _strip;

        /// <summary>
        /// 共有コントロールのページが設定されるまで使うページ。
        /// </summary>
        private readonly UltraTabSharedControlsPage _defaultSharedControlsPage;

        /// <summary>
        /// 共有コントロールのページ。
        /// </summary>
        private UltraTabSharedControlsPage _sharedControlsPage;

        /// <summary>
        /// 選択タブ。なければ null。
        /// </summary>
        private UltraTab _selectedTab;

        /// <summary>
        /// 選択しようとしているタブ。選択の変更中でなければ null。
        /// </summary>
        private UltraTab _changingTab;

        /// <summary>
        /// BeginUpdate の入れ子の深さ。
        /// </summary>
        private int _updateCount;

        /// <summary>
        /// ページの配置中か。
        /// </summary>
        private bool _arranging;

        #endregion

        #region Events

        /// <summary>
        /// 選択タブが変わる前に発生します。取り消すと選択は変わりません。表示中のタブを非表示にしたときの選択の移動は
        /// 取り消せないため、このイベントは発生しません。
        /// </summary>
        public event EventHandler<SelectedTabChangingEventArgs> SelectedTabChanging;

        /// <summary>
        /// 選択タブが変わった後に発生します。
        /// </summary>
        public event EventHandler<SelectedTabChangedEventArgs> SelectedTabChanged;

        #endregion

        #region Methods

        /// <summary>
        /// タブ コントロールを初期化します。
        /// </summary>
        public UltraTabControl()
            : base()
        {
            this._tabs = new UltraTabsCollection(this);
            this._strip = new UltraTabStrip(this);
            this._defaultSharedControlsPage = new UltraTabSharedControlsPage();
            this._sharedControlsPage = this._defaultSharedControlsPage;
            this.Controls.Add(this._strip);
            this.Controls.Add(this._defaultSharedControlsPage);
        }

        /// <summary>
        /// デザイナーによる初期化の開始を受けます。初期化の間はページを配置しません。
        /// </summary>
        public void BeginInit()
        {
            this.BeginUpdate();
        }

        /// <summary>
        /// デザイナーによる初期化の終了を受け、共有コントロールとページを配置します。
        /// </summary>
        public void EndInit()
        {
            this.EndUpdate();
        }

        /// <summary>
        /// タブやページの変更をまとめて行う前に呼びます。EndUpdate まで、タブの帯とページの配置を更新しません。
        /// </summary>
        public void BeginUpdate()
        {
            this._updateCount++;
        }

        /// <summary>
        /// BeginUpdate で始めた変更を終え、最も外側の呼び出しでタブの帯とページの配置を更新します。
        /// </summary>
        public void EndUpdate()
        {
            if (this._updateCount == 0)
            {
                return;
            }

            this._updateCount--;
            if (this._updateCount == 0)
            {
                this.ArrangePages();
            }
        }

        /// <summary>
        /// タブを選択します。
        /// </summary>
        /// <param name="tab">選択するタブ。null なら選択タブをなくします。</param>
        /// <param name="cancellable">true なら変更前イベントを発生させ、取り消されたら選択を変えません。</param>
        /// <returns>選択タブが tab になった場合は true。</returns>
        internal bool SelectTab(UltraTab tab, bool cancellable)
        {
            if (tab == this._selectedTab)
            {
                return true;
            }

            if (cancellable)
            {
                // While the changing event runs, ActiveTab is the tab being selected, as when
                // the user clicks a tab: the handler may cancel a switch to a hidden tab.
                SelectedTabChangingEventArgs changing = new SelectedTabChangingEventArgs(tab);
                this._changingTab = tab;
                try
                {
                    this.OnSelectedTabChanging(changing);
                }
                finally
                {
                    this._changingTab = null;
                }

                if (changing.Cancel)
                {
                    return false;
                }
            }

            UltraTab previous = this._selectedTab;
            this._selectedTab = tab;
            this.ArrangePages();
            this.OnSelectedTabChanged(new SelectedTabChangedEventArgs(previous, tab));
            return true;
        }

        /// <summary>
        /// 選択タブの代わりに、その後ろ (なければ前) の表示タブを選択します。表示タブがなければ選択タブをなくします。
        /// </summary>
        /// <param name="tab">代わりを探すタブ。</param>
        /// <param name="cancellable">true なら変更前イベントを発生させ、取り消されたら選択を変えません。</param>
        internal void SelectNeighbour(UltraTab tab, bool cancellable)
        {
            int index = this._tabs.IndexOf(tab);
            UltraTab neighbour = null;
            for (int i = index + 1; i < this._tabs.Count && neighbour == null; i++)
            {
                if (this._tabs[i].Visible)
                {
                    neighbour = this._tabs[i];
                }
            }

            for (int i = index - 1; i >= 0 && neighbour == null; i--)
            {
                if (this._tabs[i].Visible)
                {
                    neighbour = this._tabs[i];
                }
            }

            this.SelectTab(neighbour, cancellable);
        }

        /// <summary>
        /// タブが加えられたときに、選択タブを決めてページを配置します。
        /// </summary>
        /// <param name="added">加えられたタブ。</param>
        internal void OnTabsAdded(IEnumerable<UltraTab> added)
        {
            UltraTab select = null;
            foreach (UltraTab tab in added)
            {
                if (tab.SelectOnAdd && tab.TabControl == this)
                {
                    select = tab;
                    break;
                }
            }

            if (select == null && this._selectedTab == null)
            {
                foreach (UltraTab tab in this._tabs)
                {
                    if (tab.Visible)
                    {
                        select = tab;
                        break;
                    }
                }
            }

            if (select != null)
            {
                this.SelectTab(select, false);
            }

            this.ArrangePages();
        }

        /// <summary>
        /// タブの表示が変わったときに、選択タブを移してタブの帯を更新します。
        /// </summary>
        /// <param name="tab">表示が変わったタブ。</param>
        internal void OnTabVisibleChanged(UltraTab tab)
        {
            if (!tab.Visible && tab == this._selectedTab)
            {
                this.SelectNeighbour(tab, false);
            }
            else if (tab.Visible && this._selectedTab == null)
            {
                this.SelectTab(tab, false);
            }

            this.ArrangePages();
        }

        /// <summary>
        /// タブの見出しが変わったときに、タブの帯を描き直します。
        /// </summary>
        internal void OnTabTextChanged()
        {
            if (this._updateCount == 0)
            {
                this._strip.Invalidate();
            }
        }

        /// <summary>
        /// タブのページが変わったときに、ページを配置し直します。
        /// </summary>
        internal void OnTabPageChanged()
        {
            this.ArrangePages();
        }

        /// <summary>
        /// 選択タブが変わる前のイベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnSelectedTabChanging(SelectedTabChangingEventArgs e)
        {
            EventHandler<SelectedTabChangingEventArgs> handler = this.SelectedTabChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// 選択タブが変わった後のイベントを発生させます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected virtual void OnSelectedTabChanged(SelectedTabChangedEventArgs e)
        {
            EventHandler<SelectedTabChangedEventArgs> handler = this.SelectedTabChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// 大きさが変わったときなどに、タブの帯とページを配置し直します。
        /// </summary>
        /// <param name="levent">イベントデータ。</param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            this.ArrangePages();
        }

        /// <summary>
        /// 使っていない既定の共有コントロールのページも破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースも破棄する場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this._defaultSharedControlsPage.Parent == null)
            {
                this._defaultSharedControlsPage.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// タブの帯を上端に、選択タブのページを残りの領域に置いて表示し、ほかのページと共有コントロールのページを隠します。
        /// 共有コントロールは選択タブのページへ移します。BeginUpdate の間は何もしません。
        /// </summary>
        private void ArrangePages()
        {
            if (this._updateCount > 0 || this._arranging)
            {
                return;
            }

            this._arranging = true;
            try
            {
                UltraTabPageControl selectedPage = this._selectedTab != null ? this._selectedTab.TabPage : null;
                this.MoveSharedControls(selectedPage);

                Rectangle client = this.ClientRectangle;
                // The strip is always laid out as one row across the top at full width, whatever
                // TabOrientation and MaxVisibleTabRows hold. The Infragistics control can place
                // tabs on other sides and wrap them into several rows.
                int stripHeight = Math.Min(this._strip.GetPreferredHeight(), client.Height);
                this._strip.SetBounds(client.X, client.Y, client.Width, stripHeight);
                Rectangle pageArea = new Rectangle(client.X, client.Y + stripHeight, client.Width, client.Height - stripHeight);

                foreach (Control child in this.Controls)
                {
                    if (child == selectedPage)
                    {
                        child.Bounds = pageArea;
                        child.Visible = true;
                    }
                    else if (child is UltraTabPageControl || child is UltraTabSharedControlsPage)
                    {
                        child.Visible = false;
                    }
                }

                this._strip.Invalidate();
            }
            finally
            {
                this._arranging = false;
            }
        }

        /// <summary>
        /// 共有コントロールを、選択タブのページ (なければ共有コントロールのページ) へ移します。
        /// このコントロールのページと共有コントロールのページの外へ移されたコントロールには触れません。
        /// </summary>
        /// <param name="selectedPage">選択タブのページ。なければ null。</param>
        private void MoveSharedControls(UltraTabPageControl selectedPage)
        {
            Control target = selectedPage != null && selectedPage.Parent == this
                ? selectedPage
                : this._sharedControlsPage;
            foreach (Control control in this._sharedControlsPage.SharedControls)
            {
                Control parent = control.Parent;
                bool ours = parent == this._sharedControlsPage
                    || (parent is UltraTabPageControl && parent.Parent == this);
                if (ours && parent != target)
                {
                    target.Controls.Add(control);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// タブのコレクション (非表示のタブも含む) を取得します。
        /// </summary>
        [Browsable(false)]
        public UltraTabsCollection Tabs
        {
            get { return this._tabs; }
        }

        /// <summary>
        /// 選択タブを取得または設定します。設定すると、変更前イベントで取り消されない限り選択が変わります。
        /// </summary>
        /// <exception cref="ArgumentNullException">設定する値が null の場合。</exception>
        /// <exception cref="ArgumentException">ほかのタブ コントロールのタブを設定した場合。</exception>
        [Browsable(false)]
        public UltraTab SelectedTab
        {
            get
            {
                return this._selectedTab;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (value.TabControl != this)
                {
                    throw new ArgumentException("The tab belongs to another tab control.", "value");
                }

                this.SelectTab(value, true);
            }
        }

        /// <summary>
        /// アクティブなタブを取得します。選択の変更中 (変更前イベントの間) は選択しようとしているタブ、それ以外は選択タブです。
        /// </summary>
        [Browsable(false)]
        public UltraTab ActiveTab
        {
            get { return this._changingTab ?? this._selectedTab; }
        }

        /// <summary>
        /// 共有コントロールのページを取得または設定します。それまでのページの共有コントロールは新しいページへ移ります。
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get
            {
                return this._sharedControlsPage;
            }

            set
            {
                UltraTabSharedControlsPage page = value ?? this._defaultSharedControlsPage;
                if (page == this._sharedControlsPage)
                {
                    return;
                }

                UltraTabSharedControlsPage previous = this._sharedControlsPage;
                if (page.Parent != this)
                {
                    this.Controls.Add(page);
                }

                foreach (Control control in new List<Control>(previous.SharedControls))
                {
                    if (control.Parent == previous)
                    {
                        page.Controls.Add(control);
                    }
                    else
                    {
                        page.Register(control);
                    }
                }

                this._sharedControlsPage = page;
                if (previous == this._defaultSharedControlsPage)
                {
                    this.Controls.Remove(previous);
                }

                this.ArrangePages();
            }
        }

        /// <summary>
        /// どのタブでも表示するコントロールのコレクション (共有コントロールのページのコントロール) を取得します。
        /// </summary>
        [Browsable(false)]
        public Control.ControlCollection SharedControls
        {
            get { return this._sharedControlsPage.Controls; }
        }

        /// <summary>
        /// タブを閉じられるかを取得または設定します。この代替コントロールはタブを閉じる操作を持たず、値は保持するだけです。
        /// </summary>
        public bool AllowTabClosing { get; set; }

        /// <summary>
        /// 閉じるボタンの位置を取得または設定します。この代替コントロールは閉じるボタンを描かず、値は保持するだけです。
        /// </summary>
        public TabCloseButtonLocation CloseButtonLocation { get; set; }

        /// <summary>
        /// タブの描き方を取得または設定します。この代替コントロールは常に平らなタブで描き、値は保持するだけです。
        /// </summary>
        public UltraTabControlStyle Style { get; set; }

        /// <summary>
        /// タブの帯の位置と向きを取得または設定します。この代替コントロールは常に上端に左から並べ、値は保持するだけです。
        /// </summary>
        public TabOrientation TabOrientation { get; set; }

        /// <summary>
        /// タブの帯の最大行数を取得または設定します。この代替コントロールは常に 1 行に並べ (入りきらなければ幅を詰め)、値は保持するだけです。
        /// </summary>
        public int MaxVisibleTabRows { get; set; }

        /// <summary>
        /// マウスが乗ったタブを強調するかを取得または設定します。この代替コントロールは強調せず、値は保持するだけです。
        /// </summary>
        public DefaultableBoolean UseHotTracking { get; set; }

        /// <summary>
        /// OS のテーマで描くかを取得または設定します。この代替コントロールはテーマを使わず、値は保持するだけです。
        /// </summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        #endregion
    }
}
