/*
 * Starts the desktop application and keeps it to a single running instance through a named mutex.
 * It installs process-wide exception handlers, loads the system parameters and, when no project is
 * stored yet, picks an initial project and saves it. The country dialog is shown only for
 * non-Japan projects. Country and language are then applied, a splash covers the loading of
 * model-name and sheet settings, and the main window runs. Every exception handler goes through
 * ShowException, which logs the error (unwrapping AggregateException) and shows a message box
 * before the application exits.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VALRIVIA.Framework.Trace;
using VALRIVIA.Framework.UI.Forms.Control;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using Trace = Midarel.Common.Trace;

namespace Midarel.SFC {

    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    static class Startup {

        [STAThread]
        public static void Main() {

            string name = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            // The mutex name is the executable file name without extension. Because it is created
            // unowned, WaitOne(0) is what claims it, and it returns false at once when another
            // process already holds it.
            Mutex mutex = new Mutex(false, name);

            // 二重起動防止
            if (!mutex.WaitOne(0, false)) { return; }


            // 未処理例外をハンドルします。  
            AddUnhandledExceptionHandler();

            // システムパラメータ
            var manager = new ParameterManager();
            // A null ProjectEntity in the returned parameters is what sends startup into the
            // initial project selection below.
            var parameter = manager.Read();


            // プロジェクト情報
            if (parameter.ProjectEntity == null) {

                // 製品自動選択使用時のプロジェクト情報取得
                parameter.ProjectEntity = manager.ReadInitialProjectEntity();

                //デフォルト言語設定
                Language.Current = parameter.ProjectEntity.Language;

                // 海外データ使用は未対応
                if (parameter.ProjectEntity.Country != CountryTypes.Japan) {

                    // 製品国設定
                    using (var dialog = new CountrySelectDialog()) {
                        dialog.Parameter = parameter;

                        // Cancelling returns from Main before manager.Write, so the chosen project
                        // is not saved.
                        if (dialog.ShowDialog() != DialogResult.OK) { return; }

                    }
                }

                // The parameters are written only on this first-selection path; when a project is
                // already present they are not rewritten here.
                manager.Write(parameter);

            }

            //海外未対応
            //言語設定は、国の取得前に行う必要がある為、記載箇所は変更しない。
            Country.Current = parameter.ProjectEntity.Country;

            //海外未対応
            //これより先に言語設定を行っても、表示が英語のまま。
            //言語設定をリロードする必要あり。
            Language.Current = parameter.ProjectEntity.Language;

            // 情報取得
            Trace.InformationSoftWare = AppUtility.GetInfomationSoftware();
            // These are stored on Trace once at startup, while TraceWrite queries AppUtility again
            // for each logged exception.
            Trace.InformationOS       = AppUtility.GetInfomationOS();


            //スプラッシュ
            var splash = new SplashWindow();
            // The splash stays up while the model-name and sheet settings load. Thread.Sleep(1000)
            // then keeps it visible for at least one more second.
            splash.ShowSplash(typeof(SplashWindow));


            //材料記号名称置換のパラメータ
            parameter.SystemModelNameEntity = new CorrespondenceModelManager().Read().GetSystemModelNameEntity();

            // シート設計設定情報
            parameter.BaseSheetSetting = new SheetSettingManager().GetSheetSetting();




            // メイン画面表示
            var window = new MainWindow {
                Parameter = parameter
            };


            // アニメーション表示
            Thread.Sleep(1000);
            splash.CloseSplash();


            // This blocks until the main window closes, after which the mutex is kept alive and
            // released.
            Application.Run(window);


            //ガーベージコレクションがMutextを削除させないように
            GC.KeepAlive(mutex);


            // Mutexを解放する
            mutex.ReleaseMutex();

        }


        /// <summary>
        /// UI-thread exceptions end the message loop with Application.Exit, so Main can still reach
        /// the mutex release. Other unhandled exceptions and unobserved task exceptions end the
        /// process with exit code -1, which skips the rest of Main.
        /// </summary>
        private static void AddUnhandledExceptionHandler() {

            // メッセージキューに例外を配置して、メイン スレッドをアボートします。  
            Application.ThreadException += new ThreadExceptionEventHandler(delegate (object s, ThreadExceptionEventArgs e) {
                ShowException(e.Exception);
                Application.Exit();
            });

            // メイン スレッド以外の例外はここで処理されます。  
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(delegate (object s, UnhandledExceptionEventArgs e) {
                ShowException(e.ExceptionObject as Exception);
                Environment.Exit(-1);
            });

            // http://msdn.microsoft.com/ja-jp/library/dd997415.aspx  
            // TaskScheduler.UnobservableTaskException Event  
            // http://msdn.microsoft.com/en-us/library/system.threading.tasks.taskscheduler.unobservedtaskexception.aspx  
            // http://msdn.microsoft.com/ja-jp/library/dd997415.aspx  
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += new EventHandler<System.Threading.Tasks.UnobservedTaskExceptionEventArgs>(delegate (object s, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e) {
                ShowException(e.Exception);
                Environment.Exit(-1);
            });

        }

        /// <summary>
        /// The message box always shows the outer exception's Message, so for an AggregateException
        /// it shows the wrapper's text rather than an inner one.
        /// </summary>
        private static void ShowException(Exception ex) {

            // AggregateExceptionを展開します。InnerExceptionにAggregateExceptionが含まれています。  
            var aggregateException = ex as AggregateException;
            if (aggregateException != null) {
                TraceAggregateException(aggregateException);
            }
            else {
                // 例外をトレースログに書き出す。//ファイルに書き出す。  
                TraceWrite(ex);
            }

            // ユーザーに通知します。  
            var result = MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        static void TraceWrite(Exception ex) {

            // 情報付きで例外をトレースログに書き出し
            var sb = new StringBuilder();
            sb.AppendFormat("[{0}]\r\n", DateTime.Now);
            sb.AppendFormat("(Software)  {0}\r\n", AppUtility.GetInfomationSoftware());
            sb.AppendFormat("(OS)        {0}\r\n", AppUtility.GetInfomationOS());

            // A null Source gives a null hash, so nothing follows the "0x" prefix.
            sb.AppendFormat("(HashCode)  0x{0:X}\r\n", ex.Source?.GetHashCode());
            sb.AppendFormat("(Source)    {0}\r\n", ex.Source);
            sb.AppendFormat("(Name)      {0}\r\n", ex.TargetSite?.Name);
            sb.AppendFormat("(Exception) {0}\r\n", ex.Message);

            sb.AppendFormat("(StackTrace)\r\n{0}\r\n", string.Join("\r\n", ex.StackTraceLines()));
            sb.AppendLine();

            System.Diagnostics.Trace.WriteLine(sb.ToString());

            var writer = new LogWriter {
                Name = Application.ProductName
            };

            // The same text goes to System.Diagnostics.Trace listeners and to a LogWriter named
            // after the product.
            writer.Write(sb.ToString());

        }
        // AggregateExceptionを展開  
        static void TraceAggregateException(AggregateException ex) {
            // On an AggregateException, InnerException is the first inner exception when any
            // exist, so the Flatten loop runs only when InnerException is null.
            if (ex.InnerException != null) {
                TraceWrite(ex.InnerException);
            }
            else if (ex.InnerExceptions != null) {
                foreach (var item in ex.Flatten().InnerExceptions) { TraceWrite(item); }
            }
        }
    }
}
