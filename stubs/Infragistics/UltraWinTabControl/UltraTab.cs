// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// タブ コントロールの 1 つのタブです。見出しの文字列と、選択したときに表示するページを持ちます。
    /// 非表示にしても、再び表示すれば元の位置に戻ります。
    /// </summary>
    public class UltraTab
    {
        #region Fields

        /// <summary>
        /// タブ コントロールに加えたときに選択タブになるか。
        /// </summary>
        private readonly bool _selectOnAdd;

        /// <summary>
        /// このタブを持つタブ コントロール。加えられる前は null。
        /// </summary>
        private UltraTabControl _tabControl;

        /// <summary>
        /// 選択したときに表示するページ。
        /// </summary>
        private UltraTabPageControl _tabPage;

        /// <summary>
        /// タブのキー。
        /// </summary>
        private string _key;

        /// <summary>
        /// 見出しの文字列。
        /// </summary>
        private string _text;

        /// <summary>
        /// タブの帯に表示するか。
        /// </summary>
        private bool _visible;

        #endregion

        #region Methods

        /// <summary>
        /// タブを初期化します。
        /// </summary>
        public UltraTab()
            : this(false)
        {
        }

        /// <summary>
        /// タブを初期化します。
        /// </summary>
        /// <param name="selected">
        /// true なら、タブ コントロールに加えたときにこのタブを選択します (デザイナーが既定の選択タブに付けます)。
        /// false なら、まだ選択タブがない場合だけ最初の表示タブが選択されます。
        /// </param>
        public UltraTab(bool selected)
            : base()
        {
            this._selectOnAdd = selected;
            this._key = string.Empty;
            this._text = string.Empty;
            this._visible = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// タブのキーを取得または設定します。
        /// </summary>
        public string Key
        {
            get { return this._key; }
            set { this._key = value ?? string.Empty; }
        }

        /// <summary>
        /// 見出しの文字列を取得または設定します。
        /// </summary>
        public string Text
        {
            get
            {
                return this._text;
            }

            set
            {
                this._text = value ?? string.Empty;
                if (this._tabControl != null)
                {
                    this._tabControl.OnTabTextChanged();
                }
            }
        }

        /// <summary>
        /// 選択したときに表示するページを取得または設定します。ページの <see cref="UltraTabPageControl.Tab"/> はこのタブになります。
        /// </summary>
        public UltraTabPageControl TabPage
        {
            get
            {
                return this._tabPage;
            }

            set
            {
                if (this._tabPage == value)
                {
                    return;
                }

                if (this._tabPage != null && this._tabPage.Tab == this)
                {
                    this._tabPage.Tab = null;
                }

                this._tabPage = value;
                if (value != null)
                {
                    if (value.Tab != null && value.Tab != this)
                    {
                        value.Tab._tabPage = null;
                    }

                    value.Tab = this;
                }

                if (this._tabControl != null)
                {
                    this._tabControl.OnTabPageChanged();
                }
            }
        }

        /// <summary>
        /// タブをタブの帯に表示するかを取得または設定します。選択中のタブを非表示にすると、
        /// 後ろ (なければ前) の表示タブが選択されます。再び表示すると元の位置に戻ります。
        /// </summary>
        public bool Visible
        {
            get
            {
                return this._visible;
            }

            set
            {
                if (this._visible == value)
                {
                    return;
                }

                this._visible = value;
                if (this._tabControl != null)
                {
                    this._tabControl.OnTabVisibleChanged(this);
                }
            }
        }

        /// <summary>
        /// このタブが選択タブかを取得または設定します。true にすると、選択タブの変更前イベントで
        /// 取り消されない限りこのタブが選択されます。選択中のタブに false を設定すると、非表示にしたときと同じく
        /// 後ろ (なければ前) の表示タブが選択されます。
        /// </summary>
        public bool Selected
        {
            get
            {
                return this._tabControl != null && this._tabControl.SelectedTab == this;
            }

            set
            {
                if (this._tabControl == null)
                {
                    return;
                }

                if (value)
                {
                    this._tabControl.SelectTab(this, true);
                }
                else if (this._tabControl.SelectedTab == this)
                {
                    this._tabControl.SelectNeighbour(this, true);
                }
            }
        }

        /// <summary>
        /// このタブを持つタブ コントロールを取得します。加えられる前は null です。
        /// </summary>
        public UltraTabControl TabControl
        {
            get { return this._tabControl; }
        }

        /// <summary>
        /// タブ コントロールに加えたときに選択タブになるかを取得します。
        /// </summary>
        internal bool SelectOnAdd
        {
            get { return this._selectOnAdd; }
        }

        /// <summary>
        /// このタブを持つタブ コントロールを設定します。
        /// </summary>
        internal UltraTabControl Owner
        {
            set { this._tabControl = value; }
        }

        #endregion
    }
}
