/*
 * Runs the application's start in a separate application domain and checks two start-up dialogs
 * in-process, asserting the ordered list of windows and messages each one shows. The first-start
 * test puts aside any existing project file, runs the executable three times with a country answer
 * passed in through domain data, and restores the file afterwards. StartAnswering and
 * StopAnswering must bracket every ExecuteAssembly call: the first arms a timer and a splash
 * watcher inside the domain, and the second stops them and hands the record and project text back.
 * The dialog tests instead go through Answer, which polls open forms on the calling thread. All
 * tests share the static Shown list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Midarel;
using Midarel.SFC;
using Midarel.SFC.Entity;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Util;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Tests.Windows
{
    /// <summary>
    /// プログラムの起動 (Startup.Main) をメイン画面が開くところまでと、起動の部品のウィンドウ（バージョン情報、新規作成のシステム選択）を確かめます。
    /// </summary>
    /// <remarks>
    /// Main は未処理例外のハンドラーを登録するため、プログラムを別のアプリケーション ドメインでエントリ アセンブリとして動かします。
    /// ユーザーのパラメーター（プロジェクト設定）はプログラムの既定の場所に書くので、前にあったファイルは元に戻します。
    /// 開いたウィンドウにはタイマーで答え、開いた順に記録します。
    /// </remarks>
    public class StartupTests : IDisposable
    {
        /// <summary>開いたウィンドウとメッセージの記録です。</summary>
        private static readonly List<string> Shown = new List<string>();

        /// <summary>起動したドメインで、開いたウィンドウに答えるタイマーです。</summary>
        private static Timer _answerer;

        /// <summary>起動したドメインで、別のスレッドのスプラッシュを見張るスレッドです。</summary>
        private static Thread _watcher;

        /// <summary>見張りのスレッドを止めるフラグです。</summary>
        private static volatile bool _stopWatching;

        /// <summary>
        /// Captured at construction so Dispose can put back whatever language was active before the
        /// test forced English.
        /// </summary>
        private readonly string _language = Language.Current;

        public StartupTests()
        {
            // Forcing English makes the recorded message texts, such as the exit question, match
            // the English strings in the assertions.
            Language.Current = "en";
            // Shown is static, so records from an earlier test would otherwise leak into this
            // test's assertions.
            Shown.Clear();
        }

        public void Dispose()
        {
            Language.Current = this._language;
        }

        [Fact]
        public void FirstStart_AsksTheCountryOnce_AndSavesTheProjectOnlyWhenChosen()
        {
            // The executable is expected beside the test assembly, and the new domain uses that
            // folder as its base for resolving assemblies.
            string folder = Path.GetDirectoryName(typeof(StartupTests).Assembly.Location);
            var domain = AppDomain.CreateDomain("start", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                // Runs inside the domain so ProjectPath is computed there; it leaves no project
                // file, so the first run starts with no saved parameters.
                domain.DoCallBack(SaveProject);
                var starts = new List<string[]>();
                var projects = new List<string>();
                // Cancel and then OK give two first starts; the last OK run finds the project
                // saved by the second, so its country dialog never opens and the answer goes
                // unused.
                foreach (var answer in new[] { DialogResult.Cancel, DialogResult.OK, DialogResult.OK })
                {
                    // The callbacks are static and run in the other domain, so domain data is how
                    // the answer reaches StartAnswering.
                    domain.SetData("answer", answer);
                    domain.DoCallBack(StartAnswering);
                    // Blocks until the program's entry point returns, which the answering timer
                    // brings about by closing the main window and confirming the exit message.
                    domain.ExecuteAssembly(Path.Combine(folder, "Midarel.SFC.exe"));
                    domain.DoCallBack(StopAnswering);
                    // Statics are separate per domain, so the record is copied out through domain
                    // data rather than read from this domain's Shown.
                    starts.Add((string[])domain.GetData("shown"));
                    projects.Add((string)domain.GetData("project"));
                }

                // 初回の起動: 初期プロジェクトの仕向地は日本以外なので仕向地を聞く。取り消すと何も保存せずに終わる
                Assert.Equal(new[] { "CountrySelectDialog: Other" }, starts[0]);
                // Null here means no project file existed after the cancelled run.
                Assert.Null(projects[0]);

                // もう一度の初回の起動: 選んだ仕向地を保存し、スプラッシュの後にメイン画面がそのパラメーターで開く（閉じるときは終了を確かめる）
                Assert.Equal(new[] { "CountrySelectDialog: Other", "Splash", "MainWindow: Other en, models, sheet", "Message: Do you want to exit?" }, starts[1]);
                Assert.Contains("<Country>Other</Country>", projects[1]);

                // 次の起動: 保存したプロジェクトがあるので仕向地は聞かない
                Assert.Equal(new[] { "Splash", "MainWindow: Other en, models, sheet", "Message: Do you want to exit?" }, starts[2]);
            }
            finally
            {
                // Runs before the unload because it needs the bytes stored in that domain's data.
                domain.DoCallBack(RestoreProject);
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void VersionDialog_AClickOnTheLogoAsksThePassword_AndAWrongOneKeepsTheRole()
        {
            var parameter = new Parameter();
            using (var splash = new SplashWindow())
            {
                // Both are set before showing so that the logo click in the answer leads to the
                // password dialog the assertions expect.
                splash.CanRollChange = true;
                splash.SetClickableRange();
                splash.RollDialog = new PasswordDialog { Parameter = parameter };
                DialogResult result = Answer(() => splash.ShowDialog(), form =>
                {
                    if (form is SplashWindow)
                    {
                        // 範囲の外（バージョンの表示）のクリックでは何も開かない。ロゴのクリックでパスワードを聞く
                        Click(form.Controls.Find("VersionLabel", true)[0]);
                        Click(form.Controls.Find("LogoPictureBox", true)[0]);
                    }
                    else if (form is PasswordDialog)
                    {
                        var ok = (Button)form.Controls.Find("OKButton", true)[0];
                        Shown.Add("OK enabled: " + ok.Enabled);
                        form.Controls.Find("PasswordTextBox", true)[0].Text = "secret";
                        // The expected order relies on the wrong-password message box being
                        // recorded and closed by Answer's timer while this click is still running,
                        // placing it between the two records made here.
                        ok.PerformClick();
                        // 一致しないパスワードではダイアログは開いたままで、入力は消える
                        Shown.Add("still open: " + form.Visible + ", input: '" + form.Controls.Find("PasswordTextBox", true)[0].Text + "'");
                        ((Button)form.Controls.Find("CancelButton1", true)[0]).PerformClick();
                        ((Button)splash.Controls.Find("CloseButton1", true)[0]).PerformClick();
                    }
                });

                Assert.Equal(new[] { "SplashWindow", "PasswordDialog", "OK enabled: False", "Message: The password is incorrect.", "still open: True, input: ''" }, Shown);
                Assert.Equal(DialogResult.Cancel, result);
                // The wrong password must leave the parameter's secret mode level as it was.
                Assert.Equal(SecretModeLevel.None, parameter.SecretModeLevel);
            }
        }

        [Fact]
        public void SystemSelect_OffersTheSystemsThatCreateSettingFiles_AndReturnsTheChosenModel()
        {
            var parameter = new Parameter { SystemModelNameEntity = new CorrespondenceModelManager().Read().GetSystemModelNameEntity() };
            using (var dialog = new SystemSelectDialog { Parameter = parameter })
            {
                DialogResult result = Answer(() => dialog.ShowDialog(), form =>
                {
                    var systems = (ComboBox)form.Controls.Find("SystemComboBox", true)[0];
                    var models = (ComboBox)form.Controls.Find("ModelComboBox", true)[0];
                    Shown.Add(string.Join(", ", systems.Items.Cast<object>()));
                    // FindStringExact returns -1 when the text is missing, which clears the
                    // selection, so a missing entry shows up as a wrong recorded text.
                    systems.SelectedIndex = systems.FindStringExact("BACnet");
                    models.SelectedIndex = models.FindStringExact("BNIF-1");
                    // The suffix is added only when the model box is disabled; the expectation has
                    // none, so the box must be enabled.
                    Shown.Add(models.Text + (models.Enabled ? "" : " (only model)"));
                    ((Button)form.Controls.Find("OKButton", true)[0]).PerformClick();
                });

                Assert.Equal(new[]
                {
                    "SystemSelectDialog",
                    "Touch Screen Controller 128, Compliant Manager G3, BACnet",
                    "BNIF-1"
                }, Shown);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(SystemTypes.BACnet, dialog.SystemType);
                Assert.Equal(ServerTypes.BNIF, dialog.ServerType);
                Assert.Equal(2, dialog.SystemModelNo);
            }
        }

        /// <summary>
        /// 処理の中で開いたウィンドウを順に記録し、指定の答えを返します。メッセージボックスは記録して [OK] で閉じます。
        /// </summary>
        private static T Answer<T>(Func<T> show, Action<Form> answer)
        {
            // HashSet.Add returns false for a form already handled, so a dialog still open on a
            // later tick is not answered twice.
            var seen = new HashSet<Form>();
            // Disposing the timer when show returns stops any further ticks.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray takes a snapshot because answers can open or close forms and change
                    // Application.OpenForms during the loop; hidden forms wait for a later tick.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToArray())
                    {
                        // Forms with a private instance field named msgbox_text are treated as
                        // message boxes: the field's value is recorded and the box is closed
                        // through DialogResult.
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (message != null)
                        {
                            Shown.Add("Message: " + message.GetValue(form));
                            form.DialogResult = DialogResult.OK;
                            continue;
                        }
                        Shown.Add(form.GetType().Name);
                        // BeginInvoke runs the answer after the tick returns, so a modal dialog it
                        // opens does not block inside the tick handler.
                        form.BeginInvoke(answer, form);
                    }
                };
                timer.Start();
                // ShowDialog runs a modal message loop on this thread, which is what lets the
                // Windows Forms timer tick while show blocks.
                return show();
            }
        }

        /// <summary>
        /// コントロールをマウスでクリックしたときのイベントを発生させます。
        /// </summary>
        private static void Click(Control control)
        {
            // OnMouseClick is protected, so reflection raises a left single click at (5, 5)
            // without a real mouse.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>
        /// 保存したパラメーターのファイルのパスを取得します（起動したドメインの中で呼びます）。
        /// </summary>
        private static string ProjectPath
        {
            get { return Path.Combine(AppUtility.GetLocalUsersAppDataPath(), AppUtils.GetAppSetting("ProjectEntity")); }
        }

        /// <summary>
        /// 前からあるパラメーターのファイルを取っておき、保存したパラメーターのない状態にします。
        /// </summary>
        private static void SaveProject()
        {
            // Null marks that no file existed, so RestoreProject then only deletes.
            AppDomain.CurrentDomain.SetData("saved", File.Exists(ProjectPath) ? File.ReadAllBytes(ProjectPath) : null);
            FileUtility.SafeFileDelete(ProjectPath);
        }

        /// <summary>
        /// 取っておいたパラメーターのファイルを元に戻します。
        /// </summary>
        private static void RestoreProject()
        {
            // Deleting first means a project written by the runs is removed even when nothing was
            // put aside.
            FileUtility.SafeFileDelete(ProjectPath);
            if (AppDomain.CurrentDomain.GetData("saved") is byte[] saved)
            {
                File.WriteAllBytes(ProjectPath, saved);
            }
        }

        /// <summary>
        /// 開いたウィンドウに答えるタイマーを、プログラムを動かすスレッドで始めます。仕向地のダイアログには指定のボタンで答えます。
        /// スプラッシュはプログラムが読み込みの間だけ別のスレッドに出すので、別のスレッドで見張ります。
        /// </summary>
        private static void StartAnswering()
        {
            // Read once per run, so every country dialog in that run gets the same button.
            var countryAnswer = (DialogResult)AppDomain.CurrentDomain.GetData("answer");
            var seen = new HashSet<Form>();
            Shown.Clear();
            _answerer = new Timer { Interval = 50 };
            _answerer.Tick += (s, e) =>
            {
                // InvokeRequired skips forms owned by other threads, such as the splash, which
                // this timer must not touch; those are left to the watcher.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Visible && seen.Add(f)).ToArray())
                {
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (message != null)
                    {
                        Record("Message: " + message.GetValue(form));
                        form.DialogResult = DialogResult.OK;
                    }
                    else if (form is CountrySelectDialog)
                    {
                        // Records the country already shown in the combo box before answering; the
                        // expectations see Other here.
                        Record("CountrySelectDialog: " + form.Controls.Find("CountryComboBox", true)[0].Text);
                        ((Button)form.Controls.Find(countryAnswer == DialogResult.OK ? "OKButton" : "CancelButton1", true)[0]).PerformClick();
                    }
                    else if (form is MainWindow main)
                    {
                        var parameter = main.Parameter;
                        Record(string.Format("MainWindow: {0} {1}{2}{3}", parameter.ProjectEntity.Country, parameter.ProjectEntity.Language,
                            parameter.SystemModelNameEntity != null ? ", models" : string.Empty, parameter.BaseSheetSetting != null ? ", sheet" : string.Empty));
                        // Closing after the tick lets the exit question open on its own; a later
                        // tick records and confirms it, which is why it follows MainWindow in the
                        // expectations.
                        main.BeginInvoke(new Action(main.Close));
                    }
                }
            };
            _answerer.Start();

            _stopWatching = false;
            _watcher = new Thread(() =>
            {
                while (!_stopWatching)
                {
                    try
                    {
                        // Only a splash owned by another thread counts, matching the splash shown
                        // during loading.
                        if (Application.OpenForms.Cast<Form>().Any(f => f is SplashWindow && f.InvokeRequired))
                        {
                            Record("Splash");
                            // Returning after the first sighting records the splash once per run.
                            return;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // ウィンドウの一覧が見ている間に変わった
                    }
                    Thread.Sleep(10);
                }
            }) { IsBackground = true };
            // A background thread cannot keep the process alive if it is still polling.
            _watcher.Start();
        }

        /// <summary>
        /// タイマーと見張りを止め、開いたウィンドウと保存したパラメーターを呼び出し側に渡します。
        /// </summary>
        private static void StopAnswering()
        {
            // Stopping the timer first means no later tick adds to the record being copied.
            _answerer.Dispose();
            _stopWatching = true;
            // Join waits until the watcher has recorded or seen the flag, so a late Splash record
            // cannot race the copy.
            _watcher.Join();
            lock (Shown)
            {
                AppDomain.CurrentDomain.SetData("shown", Shown.ToArray());
            }
            // Null when the run saved no project, as after a cancelled country choice.
            AppDomain.CurrentDomain.SetData("project", File.Exists(ProjectPath) ? File.ReadAllText(ProjectPath) : null);
        }

        /// <summary>
        /// 開いたウィンドウを記録します（スプラッシュの見張りのスレッドからも呼びます）。
        /// </summary>
        private static void Record(string text)
        {
            // The lock is needed because both the answering timer and the watcher thread write
            // here.
            lock (Shown)
            {
                Shown.Add(text);
            }
        }
    }
}
