/*
 * Checks two framework WinForms controls hosted on a real Form. NetworkBox must parse dotted
 * addresses and raise one event per changed field. A tool strip button must keep its Enabled state
 * in step with a bound menu item.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using VALRIVIA.Framework.UI.Forms.Control;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// VALRIVIA.Framework.UI.Forms のコントロール（NetworkBox、バインド可能なツールストリップ項目）の振る舞いを確かめます。
    /// </summary>
    public class FormsControlTests
    {
        [Fact]
        public void NetworkBox_TakesADottedAddressAndRaisesFieldChangedPerChangedField()
        {
            using (var form = new Form())
            {
                var box = new NetworkBox();
                form.Controls.Add(box);
                var seen = new List<string>();
                // The handler records the whole text on each event, so the list's length counts
                // the fields that changed.
                box.FieldChanged += (s, e) => seen.Add(box.Text);

                box.Text = "192.168.0.10";
                Assert.Equal("192.168.0.10", box.Text);
                // Going from empty to a full address changes all four fields, so FieldChanged
                // fires four times, each time with the complete text already in place.
                Assert.Equal(4, seen.Count);
                Assert.All(seen, text => Assert.Equal("192.168.0.10", text));

                seen.Clear();
                box.Text = "192.168.0.11";
                // Only the last field changes, from 10 to 11, so exactly one event fires.
                Assert.Single(seen);

                box.Text = "1x2.3.4.5.6";
                // Non-digits are dropped and fields beyond the fourth are cut off: "1x2" becomes
                // 12 and ".6" is discarded.
                Assert.Equal("12.3.4.5", box.Text);
            }
        }

        [Fact]
        public void BindableToolStripButton_FollowsTheMenuItemItIsBoundTo()
        {
            using (var form = new Form())
            {
                var menu = new MenuStrip();
                var item = new ToolStripMenuItem("Ping");
                menu.Items.Add(item);
                var tool = new ToolStrip();
                var button = new BindableToolStripButton();
                tool.Items.Add(button);
                form.Controls.Add(menu);
                form.Controls.Add(tool);

                // The button's Enabled is bound to the menu item's Enabled. The asserts below
                // expect each change on the item to show on the button at once.
                button.DataBindings.Add("Enabled", item, "Enabled", false, DataSourceUpdateMode.OnPropertyChanged);
                item.Enabled = false;
                Assert.False(button.Enabled);
                item.Enabled = true;
                Assert.True(button.Enabled);
            }
        }
    }
}
