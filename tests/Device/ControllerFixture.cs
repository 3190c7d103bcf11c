using System;
using System.Diagnostics;
using System.IO;

namespace Tests.Device
{
    /// <summary>
    /// コントローラーの代役（stubs/device/controller.sh: FTP、SSH のコマンドシェル、アドレス検索の応答）を 127.0.0.1 で起動します。
    /// </summary>
    public sealed class ControllerFixture : IDisposable
    {
        public const string UserName = "controller";
        public const string Password = "secret";
        /// <summary>
        /// A new GUID per instance keeps parallel fixtures from sharing a folder. The script gets
        /// this path and the FTP root lives under it.
        /// </summary>
        public string Base { get; } = Path.Combine(Path.GetTempPath(), "midarel-controller-" + Guid.NewGuid().ToString("N"));

        /// <summary>コントローラーのフォルダー（FTP のルート）。</summary>
        public string Root => Path.Combine(this.Base, "root");

        public ControllerFixture()
        {
            Run("bash", Script(), "start", this.Base, UserName, Password);
        }

        public void Dispose()
        {
            // The controller is stopped before its folder is deleted, so the script does not keep
            // files open in a folder that is being removed.
            Run("bash", Script(), "stop", this.Base);
            Directory.Delete(this.Base, true);
        }

        /// <summary>コントローラーの利用者のパスワードを変えます。</summary>
        public void SetPassword(string password)
        {
            Run("bash", "-c", "\"echo " + UserName + ":" + password + " | chpasswd\"");
        }

        /// <summary>コントローラーのバージョンファイルを書きます。</summary>
        public void SetVersion(string text)
        {
            File.WriteAllText(Path.Combine(this.Root, "version.txt"), text);
        }

        private static string Script()
        {
            // The path is quoted because Run joins its arguments with spaces, and a repository
            // path with a space would otherwise split into two arguments.
            return "\"" + Path.Combine(FtpServerFixture.RepositoryRoot(), "stubs", "device", "controller.sh") + "\"";
        }

        private static void Run(string file, params string[] args)
        {
            var info = new ProcessStartInfo(file, string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                // The error message carries the combined stdout and stderr, so a failed start or
                // stop shows the script's own output.
                if (process.ExitCode != 0) { throw new InvalidOperationException(file + " " + string.Join(" ", args) + " failed: " + output); }
            }
        }
    }
}
