using System;
using System.Diagnostics;
using System.IO;

namespace Tests.Device
{
    /// <summary>
    /// コントローラーの FTP の代役（stubs/device/ftp-server.sh、Debian の vsftpd）を 127.0.0.1 で起動します。
    /// </summary>
    public sealed class FtpServerFixture : IDisposable
    {
        public const string Address = "127.0.0.1";
        public const string UserName = "ftptest";
        public const string Password = "secret";
        public int Port { get; } = 2121;
        /// <summary>
        /// A new GUID per instance keeps the base folder unique, and the same value must reach both
        /// the start and the stop call.
        /// </summary>
        public string Base { get; } = Path.Combine(Path.GetTempPath(), "midarel-ftp-" + Guid.NewGuid().ToString("N"));
        public string Root => Path.Combine(this.Base, "root");

        public FtpServerFixture()
        {
            Run("start", this.Base, this.Port.ToString(), UserName, Password);
        }

        public void Dispose()
        {
            Run("stop", this.Base);
        }

        private static void Run(params string[] args)
        {
            string script = Path.Combine(RepositoryRoot(), "stubs", "device", "ftp-server.sh");
            // Arguments are joined with plain spaces and only the script path is quoted, so no
            // argument may itself contain a space.
            var info = new ProcessStartInfo("bash", "\"" + script + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(info))
            {
                // Both streams are read to the end before waiting, and their text goes into the
                // exception so that a failed start or stop shows the script's output.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) { throw new InvalidOperationException("ftp-server.sh failed: " + output); }
            }
        }

        public static string RepositoryRoot()
        {
            var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(FtpServerFixture).Assembly.Location));
            // Walks up from the test assembly's folder until it finds a folder that holds the
            // project file, and takes that as the repository root.
            while (!File.Exists(Path.Combine(dir.FullName, "Midarel.SFC.csproj"))) { dir = dir.Parent; }
            return dir.FullName;
        }
    }
}
