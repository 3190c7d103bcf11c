/*
 * Tests the behaviour every window shares, using WarningDialog with Japanese messages: message
 * lookup by number with format arguments, confirmation boxes, saving and restoring the window
 * position, and TryAction reporting an exception in a message box instead of throwing it. The
 * constructor switches Language.Current to "ja", and Dispose restores the captured language and
 * deletes the per-test position file. Message boxes opened during a call are answered by Answer,
 * whose WinForms timer keeps ticking while the modal box runs its own message loop on the same
 * thread.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Midarel.SFC;
using Midarel.SFC.Entity;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// すべてのウィンドウの基底 BaseWindow を、そのまま使える最初のコミットのウィンドウ（WarningDialog）で確かめます。
    /// メッセージは現在の言語のメッセージ ファイル（Resource/ja/Message.xml）から読みます。
    /// </summary>
    public class BaseWindowTests : IDisposable
    {
        /// <summary>
        /// Captured by the field initializer, which runs before the constructor sets "ja", so
        /// Dispose can put back the language the test run started with.
        /// </summary>
        private readonly string _language = Language.Current;
        /// <summary>
        /// The GUID in "N" format (32 hex digits, no hyphens) gives each test instance its own
        /// position file, so saved positions never leak between tests; Dispose deletes it.
        /// </summary>
        private readonly string _positionPath = Path.Combine(Path.GetTempPath(), "midarel-position-" + Guid.NewGuid().ToString("N") + ".setting");

        public BaseWindowTests()
        {
            // Every expected string in these tests is Japanese text from the "ja" message file, so
            // the language must be set before any dialog is created.
            Language.Current = "ja";
        }

        public void Dispose()
        {
            Language.Current = this._language;
            File.Delete(this._positionPath);
        }

        private static WarningDialog NewDialog(MessageID message)
        {
            // Manual start position makes the form use the Location the tests assign instead of
            // placing itself, which the position tests depend on.
            return new WarningDialog { Parameter = new Parameter(), MessageNo = message, StartPosition = FormStartPosition.Manual };
        }

        /// <summary>
        /// 処理の中で表示されたメッセージボックスの文字列を読み、指定したボタンで閉じます。
        /// </summary>
        private static string Answer(DialogResult answer, Action show)
        {
            // Stays null if no message box appears before show returns, and Answer then returns
            // null.
            string text = null;
            // A WinForms timer ticks on the UI thread; it can fire while show blocks only because
            // a modal message box pumps messages. Disposing it at the end of the using stops it.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        // A form counts as a message box only if it has the private instance field
                        // msgbox_text; the dialog under test lacks it and is skipped.
                        FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (field != null)
                        {
                            // Stopped before answering, so later ticks cannot record a second text
                            // or answer another form.
                            timer.Stop();
                            // The result has the form "caption|body", for example "Warning|a.xml
                            // に上書き保存します。よろしいですか？".
                            text = form.Text + "|" + field.GetValue(form);
                            // Setting DialogResult on the modal box closes it, which ends its
                            // message loop so the call inside show can return this answer.
                            form.DialogResult = answer;
                            return;
                        }
                    }
                };
                timer.Start();
                // show must open a modal message box; otherwise it returns before any tick and the
                // result stays null.
                show();
            }
            return text;
        }

        [Fact]
        public void Window_ShowsItsMessagesByNumberWithTheirArguments()
        {
            using (var dialog = NewDialog(MessageID.UpgradeWarning))
            {
                // 読み込み時の Initialize で、番号のメッセージを表示する
                dialog.Show();
                // Show raises Load, where the dialog fills MessageRichTextBox from MessageNo; the
                // two sentences of the message are joined by "\n".
                Assert.Equal(
                    "コントローラーの OS をアップグレードします。\nアップグレード中は、コントローラーの電源を切ったり通信ケーブルを抜いたりしないでください。",
                    dialog.Controls.Find("MessageRichTextBox", true)[0].Text);

                DialogResult result = DialogResult.None;
                // The lambda stores the button the box was closed with, and "a.xml" fills the
                // message's first placeholder.
                string shown = Answer(DialogResult.Cancel, () => result = dialog.ShowConfirmMessage(MessageID.ConfirmSaveExistFile, MessageBoxIcon.Question, "a.xml"));
                Assert.Equal("Warning|a.xml に上書き保存します。よろしいですか？", shown);
                Assert.Equal(DialogResult.Cancel, result);

                // Worked example: arguments 4, 3, 1 and 0.25 give "送信 = 4、受信 = 3、損失 = 1 (25%
                // の損失)", so the fourth argument is shown as a percentage.
                Assert.Equal("    パケット数: 送信 = 4、受信 = 3、損失 = 1 (25% の損失)", dialog.GetMessage(MessageID.M1404, 4, 3, 1, 0.25));
                // With no arguments the placeholders {0} and {1} are returned untouched.
                Assert.Equal("{0}（{1}行目）", dialog.GetMessage(MessageID.M1833));
            }
        }

        [Fact]
        public void SavePosition_RestoresTheWindowWhereItWasClosedAndOnlyWhenSet()
        {
            using (var dialog = NewDialog(MessageID.M3003))
            {
                // Each dialog must get the test's path before Show, because the position is read
                // on show and written on close.
                dialog.PositionManager.Path = this._positionPath;
                dialog.SavePosition = true;
                dialog.Show();
                // The location is moved after Show, so the value saved on Close is (120, 90), not
                // where the dialog first appeared.
                dialog.Location = new Point(120, 90);
                dialog.Close();
            }

            using (var dialog = NewDialog(MessageID.M3003))
            {
                dialog.PositionManager.Path = this._positionPath;
                dialog.SavePosition = true;
                // Setting (0, 0) before Show proves the stored position replaces whatever Location
                // was assigned.
                dialog.Location = new Point(0, 0);
                dialog.Show();
                Assert.Equal(new Point(120, 90), dialog.Location);

                // 位置を保存しないウィンドウは、閉じても前の位置のまま
                dialog.SavePosition = false;
                // If the close below wrote this (200, 150), the third dialog would open there
                // instead of at (120, 90).
                dialog.Location = new Point(200, 150);
                dialog.Close();
            }

            using (var dialog = NewDialog(MessageID.M3003))
            {
                dialog.PositionManager.Path = this._positionPath;
                dialog.SavePosition = true;
                dialog.Show();
                // Still (120, 90): closing with SavePosition false left the stored position as it
                // was.
                Assert.Equal(new Point(120, 90), dialog.Location);
            }
        }

        [Fact]
        public void TryAction_ShowsTheExceptionInsteadOfThrowingIt()
        {
            using (var dialog = NewDialog(MessageID.M3003))
            {
                dialog.Show();

                // TryAction catches the exception and shows its message in a box, which Answer
                // closes with OK; nothing is rethrown to the test.
                string shown = Answer(DialogResult.OK, () => dialog.TryAction(() =>
                {
                    // The exception text comes from ReferenceErrorLine with 12 and "<Settings>",
                    // giving "設定ファイルを読み込めません。12行目: <Settings>".
                    throw new ApplicationException(dialog.GetMessage(MessageID.ReferenceErrorLine, 12, "<Settings>"));
                }));
                Assert.Equal("Warning|設定ファイルを読み込めません。12行目: <Settings>", shown);

                // Any exception type is handled the same way; its Message becomes the box text
                // unchanged.
                shown = Answer(DialogResult.OK, () => dialog.TryAction(() => { throw new InvalidOperationException("broken"); }));
                Assert.Equal("Warning|broken", shown);
            }
        }
    }
}
