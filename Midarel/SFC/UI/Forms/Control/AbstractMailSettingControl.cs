/*
 * Provides WinForms building blocks for settings screens: a base user control whose no-op
 * Initialize, Check and Execute hooks are overridden by subclasses that raise Edited after a
 * change; a NumericUpDown that zero-pads its text; and a menu item that can take over the Enabled
 * state and clicks of a toolbar button or another menu item.
 */
using VALRIVIA.Framework.UI.Forms.Control;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.Entity;

namespace Midarel.SFC.UI.Forms.Control
{
    /// <summary>
    /// The three properties are hidden from the designer's property grid and start as null until
    /// they are assigned from outside.
    /// </summary>
    public class AbstractMailSettingControl : UserControl
    {
        #region usercontrol
        [Browsable(false)]
        public SystemModelDefault SystemDefault { get; set; }
        [Browsable(false)]
        public Settings Settings { get; set; }
        [Browsable(false)]
        public MessageManager MessageManager { get; set; }
        #endregion

        public event EventHandler Edited;

        public virtual void Initialize() { }
        public virtual void Check() { }
        public virtual void Execute() { }
        /// <summary>
        /// Subclasses call this after a change so Edited subscribers are told; when nothing is
        /// subscribed the null-conditional call does nothing.
        /// </summary>
        protected virtual void OnEdited(EventArgs e)
        {
            this.Edited?.Invoke(this, e);
        }
    }

    public class FormattedNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// With the default of 1 a single digit is left as is; with 3, setting Text to "7" stores
        /// "007".
        /// </summary>
        public int PadLeftLength { get; set; } = 1;

        [Browsable(false)]
        public override string Text { 
            get { 
                return base.Text; 
            } 
            set { 
                base.Text = value.ToString().PadLeft(this.PadLeftLength, '0'); 
            } 
        }
    }

    /// <summary>
    /// バインド可能な <see cref="ToolStripMenuItem"/> の機能を持つ、<see cref="UserControl"/> で使用する Menu コントロール クラスを表します。
    /// </summary>
    public class BindableToolStripMenuItem : VALRIVIA.Framework.UI.Forms.Control.BindableToolStripMenuItem
    {
        /// <summary>
        /// 親ボタンの Enabled をこのメニューに連動させ、
        /// 親ボタンの Click イベントでこのメニューを呼び出します。
        /// </summary>
        /// <param name="linkButton">親ボタン。</param>
        public void LinkageTool(VALRIVIA.Framework.UI.Forms.Control.BindableToolStripButton linkButton)
        {
            // Ties the button's Enabled to this item through the binding. Each button click is
            // forwarded to PerformClick, so this item's Click handlers run as if the item itself
            // had been clicked.
            linkButton.DataBindings.Add("Enabled", this, DataSourceUpdateMode.OnPropertyChanged);
            linkButton.Click += (s, e) => { this.PerformClick(); };
        }

        /// <summary>
        /// 親メニューの Enabled をこのメニューに連動させ、
        /// 親メニューの Click イベントでこのメニューを呼び出します。
        /// </summary>
        /// <param name="linkMenu">親メニュー。</param>
        public void LinkageTool(BindableToolStripMenuItem linkMenu)
        {
            // Same linkage as the button overload, applied to another menu item of this type.
            linkMenu.DataBindings.Add("Enabled", this, DataSourceUpdateMode.OnPropertyChanged);
            linkMenu.Click += (s, e) => { this.PerformClick(); };
        }

        /// <summary>
        /// 自身のコピーを作成します。
        /// </summary>
        /// <returns></returns>
        public BindableToolStripMenuItem Clone()
        {
            // Copies only text, name, image, tag and enabled state; Click handlers and data
            // bindings stay with the original.
            return new BindableToolStripMenuItem() { 
                Text = this.Text,
                Name = this.Name,
                Image = this.Image,
                Tag = this.Tag,
                Enabled = this.Enabled
            };
        }
    }
}
