/*
 * Exercises the framework's form managers with plain WinForms controls. ControlManager saves texts
 * into a resource collection and loads them into a second set of controls, matched by form and
 * control names. PositionManager writes form bounds to a file and restores them. MessageManager
 * formats numbered messages. NewForm builds manually positioned forms, and Map wraps controls into
 * the mapping collection that every manager takes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VALRIVIA.Framework.Globalization.Localizer;
using VALRIVIA.Framework.UI.Forms.Control;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// VALRIVIA.Framework.UI.Forms の ControlManager、PositionManager、MessageManager の規則を確かめます。
    /// </summary>
    public class FormsManagerTests
    {
        private static Form NewForm(string name, params System.Windows.Forms.Control[] controls)
        {
            // A manual start position keeps the location that a test sets or restores, instead of
            // letting Windows place the form.
            var form = new Form { Name = name, StartPosition = FormStartPosition.Manual };
            form.Controls.AddRange(controls);
            return form;
        }

        private static ControlMappingCollection Map(params System.Windows.Forms.Control[] controls)
        {
            var mappings = new ControlMappingCollection();
            foreach (var control in controls) { mappings.Add(new ControlMapping(control)); }
            return mappings;
        }

        [Fact]
        public void ControlManager_SavesTheFormsTextsAndLoadsThemIntoAnotherCopy()
        {
            var label = new Label { Name = "TitleLabel", Text = "設定" };
            var combo = new ComboBox { Name = "KindCombo" };
            combo.Items.AddRange(new object[] { "A", "B" });
            var menu = new MenuStrip { Name = "MainMenu" };
            var open = new ToolStripMenuItem("開く") { Name = "OpenMenu", Enabled = false };
            menu.Items.Add(open);
            var list = new ListView { Name = "HistoryList", View = View.Details };
            list.Columns.Add("日時");
            using (var form = NewForm("MainWindow", label, combo, menu, list))
            {
                var resource = new ResourceCollection();
                // Save fills the empty collection from each mapped control, reaching into menu
                // items, list columns and combo items.
                new ControlManager(Map(label, combo, menu, list), resource).Save();

                // The copy uses the same form and control names but placeholder texts, so any text
                // seen after Load came from the resource.
                var label2 = new Label { Name = "TitleLabel", Text = "?" };
                var combo2 = new ComboBox { Name = "KindCombo" };
                var menu2 = new MenuStrip { Name = "MainMenu" };
                var open2 = new ToolStripMenuItem("?") { Name = "OpenMenu" };
                menu2.Items.Add(open2);
                var list2 = new ListView { Name = "HistoryList", View = View.Details };
                list2.Columns.Add("?");
                using (var copy = NewForm("MainWindow", label2, combo2, menu2, list2))
                {
                    // Resource の設定で並べ替えられ、二分探索で引けるようになる
                    var manager = new ControlManager(Map(label2, combo2, menu2, list2)) { Resource = resource };
                    manager.Load();

                    Assert.Equal("設定", label2.Text);
                    Assert.Equal("開く", open2.Text);
                    // State is carried as well as text: the saved menu item was disabled, while
                    // the copy's item starts enabled.
                    Assert.False(open2.Enabled);
                    Assert.Equal("日時", list2.Columns[0].Text);
                    // Combo items come back as a DataSource list of ResourceItem rather than being
                    // added to Items.
                    var items = Assert.IsType<List<ResourceItem>>(combo2.DataSource);
                    Assert.Equal(new[] { "A", "B" }, items.ConvertAll(i => i.Content.ToString()));
                }
            }
        }

        [Fact]
        public void ControlManager_LeavesControlsWithoutAnEntryAsDesigned()
        {
            var label = new Label { Name = "NoteLabel", Text = "designed" };
            using (var form = NewForm("Other", label))
            {
                // The only entry names a different control, so nothing matches NoteLabel and its
                // designed text stays.
                var resource = new ResourceCollection { new ResourceEntity("Other", "TitleLabel") { Text = "x" } };
                new ControlManager(Map(label)) { Resource = resource }.Load();
                Assert.Equal("designed", label.Text);
            }
        }

        [Fact]
        public void PositionManager_RestoresSizeOnlyForSizableFormsAndKeepsOtherEntries()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".setting");
            try
            {
                using (var sizable = NewForm("Editor"))
                using (var fixedForm = NewForm("Dialog"))
                {
                    // A fixed dialog border makes this form non-sizable, so only its location is
                    // restored.
                    fixedForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                    sizable.SetBounds(40, 50, 420, 330);
                    fixedForm.SetBounds(70, 80, 300, 200);
                    // 画面が外したままの分割コンテナ（フォームにない）は、位置を持たないので書かない
                    new PositionManager(path, Map(sizable, new SplitContainer { Name = "Detached" })).Save();
                    // A second Save to the same file adds the dialog's entry while keeping the
                    // editor's. The load below needs both entries.
                    new PositionManager(path, Map(fixedForm)).Save();
                }

                using (var sizable = NewForm("Editor"))
                using (var fixedForm = NewForm("Dialog"))
                {
                    fixedForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                    // Different starting bounds show what Load overwrites. The editor gets back
                    // 40,50 and 420x330. The dialog gets back only 70,80 and keeps its own
                    // 250x150.
                    sizable.SetBounds(0, 0, 200, 150);
                    fixedForm.SetBounds(0, 0, 250, 150);
                    new PositionManager(path, Map(sizable, fixedForm)).Load();

                    Assert.Equal(new Point(40, 50), sizable.Location);
                    Assert.Equal(new Size(420, 330), sizable.Size);
                    Assert.Equal(new Point(70, 80), fixedForm.Location);
                    Assert.Equal(new Size(250, 150), fixedForm.Size);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PositionManager_StartsEmptyFromACorruptFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".setting");
            File.WriteAllText(path, "<not-a-position-file");
            try
            {
                // LoadFile runs without any mappings. Content that can't be parsed is expected to
                // give an empty result rather than an exception.
                Assert.Empty(new PositionManager(path, null).LoadFile());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MessageManager_FormatsTheNumberedMessageAndGivesEmptyForAnUnknownOne()
        {
            // Entries are added out of number order, 20 before 10, and a lookup by number still
            // has to find both.
            var resource = new ResourceCollection
            {
                new ResourceEntity(20) { Text = "{0} を保存しました。" },
                new ResourceEntity(10) { Text = "開始" },
            };
            var manager = new MessageManager { Resource = resource };

            // The extra argument fills {0} in the stored text.
            Assert.Equal("a.xml を保存しました。", manager.GetMessage(20, "a.xml"));
            Assert.Equal("開始", manager.GetMessage(10));
            // An unknown number gives an empty string, even when arguments are passed.
            Assert.Equal(string.Empty, manager.GetMessage(99, "x"));
        }
    }
}
