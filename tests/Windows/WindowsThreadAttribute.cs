/*
 * Before each test in the assembly, swaps the static hidden control behind
 * WindowsFormsSynchronizationContext for one owned by the test's thread, whenever the existing one
 * belongs to another thread.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit.Sdk;

[assembly: Tests.Windows.WindowsThread]

namespace Tests.Windows
{
    /// <summary>
    /// Mono の WindowsFormsSynchronizationContext は、プロセスで最初にコントロールを作ったスレッドの静的な隠しコントロールを通して投函します。
    /// xunit はテストをその時々のスレッドで走らせるので、そのスレッドが別のテストのもので、もうメッセージを処理していないと、
    /// BackgroundWorker の完了などがダイアログに届かず、ダイアログは閉じません。プログラムはすべてのウィンドウを一つのスレッドで動かすので、
    /// テストの前ごとに、隠しコントロールをそのテストのスレッドで作り直します（.NET Framework にはこのフィールドがなく、何もしません）。
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class)]
    public sealed class WindowsThreadAttribute : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo methodUnderTest)
        {
            // A null result means the private static field is absent, so the replacement is
            // skipped.
            FieldInfo field = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
            // コントロールを作ると Mono はこのスレッドに WindowsFormsSynchronizationContext を置くので、テストの文脈に戻す
            SynchronizationContext context = SynchronizationContext.Current;
            // InvokeRequired is true when the current control was created on a different thread.
            if (field != null && ((Control)field.GetValue(null)).InvokeRequired)
            {
                var control = new Control();
                // Creating the handle here ties later posts to this thread.
                control.CreateControl();
                field.SetValue(null, control);
            }

            // Runs whether or not a control was replaced.
            SynchronizationContext.SetSynchronizationContext(context);
        }
    }
}
