// Stand-in for the vendor tab control (Infragistics UltraWinTabControl), built on WinForms.
// Only the members that Midarel/SFC uses are written here.
namespace Infragistics.Win.UltraWinTabControl
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// どのタブでも表示するコントロールを置くページです。ここに加えたコントロールは、タブ コントロールが
    /// 選択中のタブのページへ移して表示します。
    /// </summary>
    public class UltraTabSharedControlsPage : Panel
    {
        #region Fields

        /// <summary>
        /// 共有コントロール。選択中のページへ移した後も覚えておきます。
        /// </summary>
        private readonly List<Control> _sharedControls;

        #endregion

        #region Methods

        /// <summary>
        /// 共有コントロールのページを初期化します。
        /// </summary>
        public UltraTabSharedControlsPage()
            : base()
        {
            this._sharedControls = new List<Control>();
        }

        /// <summary>
        /// コントロールを共有コントロールとして覚えます。
        /// </summary>
        /// <param name="control">共有コントロール。</param>
        internal void Register(Control control)
        {
            if (this._sharedControls.Contains(control))
            {
                return;
            }

            this._sharedControls.Add(control);
            control.Disposed += this.SharedControl_Disposed;
        }

        /// <summary>
        /// 加えられたコントロールを共有コントロールとして覚えます。
        /// </summary>
        /// <param name="e">イベントデータ。</param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            this.Register(e.Control);
            base.OnControlAdded(e);
        }

        /// <summary>
        /// 破棄された共有コントロールを忘れます。
        /// </summary>
        /// <param name="sender">破棄されたコントロール。</param>
        /// <param name="e">イベントデータ。</param>
        private void SharedControl_Disposed(object sender, EventArgs e)
        {
            this._sharedControls.Remove((Control)sender);
        }

        #endregion

        #region Properties

        /// <summary>
        /// 共有コントロールを加えた順に取得します。
        /// </summary>
        internal IList<Control> SharedControls
        {
            get { return this._sharedControls.AsReadOnly(); }
        }

        #endregion
    }
}
