using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using Midarel;
using Midarel.Entity;
using Midarel.SFC;
using Midarel.SFC.Connects;
using Midarel.SFC.Controllers;
using Midarel.SFC.Extensions;
using Midarel.SFC.Manager;
using VALRIVIA.Framework.Net.Ftp;
using VALRIVIA.Framework.Net.Scripts;
using Xunit;

namespace Tests.Device
{
    /// <summary>
    /// コントローラーとの作業（OperationController、Command.xml のスクリプト）を、コントローラーの代役を相手に確かめます。
    /// </summary>
    public class DeviceJobTests : IClassFixture<ControllerFixture>, IDisposable
    {
        private readonly ControllerFixture _device;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, and
        /// Dispose deletes it with all subfolders.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-jobs-" + Guid.NewGuid().ToString("N"));

        public DeviceJobTests(ControllerFixture device)
        {
            this._device = device;
            Directory.CreateDirectory(this._folder);
            // Resets version.txt to ROM 2.10 before every test, because the fixture is shared and
            // some tests overwrite that file with other versions.
            device.SetVersion("ROM:2.10:2020/04/01\r\nWEB:1.05:2020/04/01\r\n");
        }

        public void Dispose()
        {
            Directory.Delete(this._folder, true);
        }

        private string Folder(string name)
        {
            // CreateDirectory also returns an existing folder, so two calls with one name give the
            // same folder.
            return Directory.CreateDirectory(Path.Combine(this._folder, name)).FullName;
        }

        private string DeviceFile(string path, string text = null)
        {
            // Paths are relative to the FTP root. File.WriteAllText does not create missing
            // folders, so a subfolder such as schedule must already exist there. Called without
            // text, the method only returns the path, which the tests also use for folders.
            string file = Path.Combine(this._device.Root, path);
            if (text != null)
            {
                File.WriteAllText(file, text);
            }
            return file;
        }

        /// <summary>
        /// 初期化ツールと同じに、バックアップ先のフォルダーを付けた装置を作ります。
        /// </summary>
        private ServerEntity NewServer(OperationSFC operation, SystemTypes system = SystemTypes.Compliant, string address = "127.0.0.1")
        {
            // Every server made in one test points at the same backup folder of that test.
            var server = new ServerEntity(address) { SystemType = system, BackupDirectory = this.Folder("backup") };
            server.SetOperation(operation);
            return server;
        }

        /// <summary>
        /// 作業を始めて、成功か失敗のイベントを待ちます。
        /// </summary>
        private static StatusChangedEventArgs Run(Action<OperationController> begin, EventType success, EventType failure)
        {
            // A new controller for each job keeps handlers from earlier jobs from seeing this
            // job's events.
            var controller = new OperationController();
            var done = new TaskCompletionSource<StatusChangedEventArgs>();
            controller.StatusChanged += (sender, e) =>
            {
                // EventType is compared as an int because the event data carries an int. Events
                // other than the two end types, such as progress events, are ignored.
                if (e.EventType == (int)success || e.EventType == (int)failure) { done.TrySetResult(e); }
            };
            begin(controller);
            // A job that never ends fails after 60 seconds with this message instead of hanging
            // the test run.
            Assert.True(done.Task.Wait(60000), "no end event");
            return done.Task.Result;
        }

        private static void Succeeded(StatusChangedEventArgs e, EventType success)
        {
            // When an exception is present, its full text becomes the assertion message.
            Assert.True(e.Exception == null, e.Exception?.ToString());
            Assert.Equal((int)success, e.EventType);
        }

        private static TException Failed<TException>(StatusChangedEventArgs e, EventType failure) where TException : Exception
        {
            Assert.Equal((int)failure, e.EventType);
            // IsAssignableFrom also accepts derived exception types and returns the exception for
            // further checks.
            return Assert.IsAssignableFrom<TException>(e.Exception);
        }

        private static StatusChangedEventArgs RunInitializer(ServerEntity server, EventType success, EventType failure)
        {
            return Run(c => c.BeginInitializer(server), success, failure);
        }

        [Fact]
        public void Upload_PutsTheFilesIntoTheController_AndTheDownloadsGetThemBack()
        {
            string upload = this.Folder("upload");
            File.WriteAllText(Path.Combine(upload, "SYSTEM.DEF"), "DEF,1,Building A\r\n");
            File.WriteAllText(Path.Combine(upload, "ZONE.DEF"), "ZONE,1,Room1\r\n");
            // The byte cast wraps, so the 3000 bytes cycle through 0 to 255 several times, which
            // checks that binary data arrives unchanged.
            File.WriteAllBytes(Path.Combine(upload, "LAYOUT.BIN"), Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());

            var server = this.NewServer(OperationSFC.Upload);
            Succeeded(Run(c => c.BeginUpload(upload, server), EventType.UploadSuccess, EventType.UploadFailure), EventType.UploadSuccess);
            // The upload reads the controller version as well: "2.10" is the second field of the
            // ROM line the constructor wrote.
            Assert.Equal("2.10", server.Version);
            foreach (string file in Directory.GetFiles(upload))
            {
                // Each uploaded file must arrive byte for byte in the controller's setting folder.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(this.DeviceFile("setting/" + Path.GetFileName(file))));
            }

            string download = this.Folder("download");
            server = this.NewServer(OperationSFC.SettingDownload);
            Succeeded(Run(c => c.BeginSettingDownload(download, server), EventType.SettingDownloadComplete, EventType.SettingDownloadError), EventType.SettingDownloadComplete);
            Assert.Equal("ZONE,1,Room1\r\n", File.ReadAllText(Path.Combine(download, "ZONE.DEF")));
            Assert.Equal(3000, new FileInfo(Path.Combine(download, "LAYOUT.BIN")).Length);

            // 初期化ツールのダウンロードは、コントローラーのデータをフォルダーごとにバックアップ先へ受け取る
            server = this.NewServer(OperationSFC.Download);
            Succeeded(RunInitializer(server, EventType.DownloadSuccess, EventType.DownloadFailure), EventType.DownloadSuccess);
            string copy = Directory.GetFiles(server.BackupDirectory, "SYSTEM.DEF", SearchOption.AllDirectories).Single();
            Assert.Equal(Path.Combine(server.BackupDirectory, "127.0.0.1"), Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(copy))));
            Assert.Equal("setting", Path.GetFileName(Path.GetDirectoryName(copy)));
        }

        [Fact]
        public void Backup_ThenRestore_PutsBackTheChosenGroups()
        {
            this.DeviceFile("schedule/week.csv", "Mon,08:00,ON\r\n");
            this.DeviceFile("trend/t1.csv", "before\r\n");

            var backup = this.NewServer(OperationSFC.Backup);
            Succeeded(RunInitializer(backup, EventType.BackupSuccess, EventType.BackupFailure), EventType.BackupSuccess);
            // The backup must produce exactly one backup.tar, and version.txt is expected beside
            // it.
            string archive = Directory.GetFiles(backup.BackupDirectory, "backup.tar", SearchOption.AllDirectories).Single();
            Assert.StartsWith("ROM:2.10", File.ReadAllText(Path.Combine(Path.GetDirectoryName(archive), "version.txt")));

            // The controller is changed after the backup: the schedule file is deleted and the
            // trend file is rewritten. This shows what the restore puts back.
            File.Delete(this.DeviceFile("schedule/week.csv"));
            this.DeviceFile("trend/t1.csv", "after\r\n");
            var restore = this.NewServer(OperationSFC.Restore);
            // Only the Schedule group is chosen, so the restore brings back week.csv while t1.csv
            // keeps "after".
            restore.SetNewTruncate(TruncateGroup.Schedule);
            // The restore reads from the folder that holds the archive, not from the archive file
            // itself.
            restore.RestoreDirectory = Path.GetDirectoryName(archive);
            Succeeded(RunInitializer(restore, EventType.RestoreSuccess, EventType.RestoreFailure), EventType.RestoreSuccess);

            Assert.Equal("Mon,08:00,ON\r\n", File.ReadAllText(this.DeviceFile("schedule/week.csv")));
            Assert.Equal("after\r\n", File.ReadAllText(this.DeviceFile("trend/t1.csv")));
        }

        [Fact]
        public void Initialize_BacksUpThenEmptiesTheChosenGroups()
        {
            this.DeviceFile("setting/SYSTEM.DEF", "DEF\r\n");
            this.DeviceFile("layout/floor1.bmp", "BM");
            this.DeviceFile("trend/t2.csv", "keep\r\n");

            var server = this.NewServer(OperationSFC.Initialize);
            // SetNewTruncate starts the selection and AddTruncate adds to it, so both Setting and
            // Layout are emptied while trend stays.
            server.SetNewTruncate(TruncateGroup.Setting);
            server.AddTruncate(TruncateGroup.Layout);
            Succeeded(RunInitializer(server, EventType.InitializeSuccess, EventType.InitializeFailure), EventType.InitializeSuccess);

            Assert.Empty(Directory.GetFileSystemEntries(this.DeviceFile("setting")));
            Assert.Empty(Directory.GetFileSystemEntries(this.DeviceFile("layout")));
            Assert.True(File.Exists(this.DeviceFile("trend/t2.csv")));
            // Exactly one archive is made before the groups are emptied.
            Assert.Single(Directory.GetFiles(server.BackupDirectory, "backup.tar", SearchOption.AllDirectories));
        }

        [Fact]
        public void OSUpdate_InstallsThePackage_AndTheControllerReportsItsProgress()
        {
            string package = this.Folder("package");
            File.WriteAllText(Path.Combine(package, "version.txt"), "ROM:2.20:2021/03/01\r\nWEB:1.10:2021/03/01\r\n");
            File.WriteAllText(Path.Combine(package, "backup.txt"), "setting\r\n");
            File.WriteAllText(Path.Combine(package, "os_upgrade.txt"), "app.bin\r\n");
            File.WriteAllBytes(Path.Combine(package, "app.bin"), new byte[] { 1, 2, 3, 4 });

            // ProgressReceived is raised on the receiver's thread while this thread runs the job,
            // so the steps go into a thread-safe queue.
            var steps = new ConcurrentQueue<FirmwareUpdateProcessStep>();
            var receiver = new FirmwareUpdateProgressReceiver();
            receiver.ProgressReceived += (sender, e) => steps.Enqueue(e.Data.ProcessStep);
            Task<FirmwareUpdateProgressData> progress = Task.Run(() => receiver.Execute(30));
            // Gives the receiver, started on a pool thread, time to begin before the update job
            // starts.
            Thread.Sleep(500);

            var server = this.NewServer(OperationSFC.OSUpdate);
            server.RestoreDirectory = package;
            Succeeded(RunInitializer(server, EventType.UpdateSuccess, EventType.UpdateFailure), EventType.UpdateSuccess);

            Assert.Equal("2.20", server.Version);
            Assert.StartsWith("ROM:2.20", File.ReadAllText(this.DeviceFile("version.txt")));
            // The file named in os_upgrade.txt is expected in the controller's firmware folder.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(this.DeviceFile("firmware/app.bin")));
            Assert.True(progress.Wait(10000));
            Assert.Equal(FirmwareUpdateProcessResult.Success, progress.Result.Result);
            // After None steps are dropped, the reported steps must be exactly 1 to 5 in this
            // order.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, steps.Where(s => s != FirmwareUpdateProcessStep.None).Select(s => (int)s));
        }

        [Fact]
        public void Reboot_RestartsTheController()
        {
            string log = this.DeviceFile("controller_log/system.log");
            // The log may not exist yet, so the line count then starts at zero.
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;

            Succeeded(RunInitializer(this.NewServer(OperationSFC.Reboot), EventType.RebootSuccess, EventType.RestoreFailure), EventType.RebootSuccess);

            Assert.EndsWith(" reboot", File.ReadAllLines(log).Last());
            // Exactly one line is added, and it ends in " reboot".
            Assert.Equal(before + 1, File.ReadAllLines(log).Length);
        }

        [Fact]
        public void GetVersion_ReadsTheControllersVersions()
        {
            this._device.SetVersion("ROM:2.12:2022/05/06\r\nWEB:1.07:2022/05/07\r\n");
            // The TouchScreen system type is used here, while the other tests use the default
            // Compliant type.
            var server = this.NewServer(OperationSFC.GetVersion, SystemTypes.TouchScreen);

            Succeeded(RunInitializer(server, EventType.GetVersionSuccess, EventType.GetVersionFailure), EventType.GetVersionSuccess);

            Assert.Equal("2.12", server.Version);
            Assert.Equal("1.07", server.WebVersion);
            // Version and Release come from the ROM line (2.12 and 2022/05/06), and WebVersion
            // comes from the WEB line (1.07).
            Assert.Equal(new DateTime(2022, 5, 6), server.Release);
        }

        [Fact]
        public void ObjectLogDownload_GetsTheBACnetControllersLogs()
        {
            this.DeviceFile("controller_log/objectsearch.csv", "1,AV,Room1 temp\r\n");
            // The object log download needs the BACnet system type together with the BNIF server
            // type, and it reports the DownloadSuccess and DownloadFailure events.
            var server = this.NewServer(OperationSFC.Searchobjectlogdownload, SystemTypes.BACnet);
            server.ServerType = ServerTypes.BNIF;

            Succeeded(RunInitializer(server, EventType.DownloadSuccess, EventType.DownloadFailure), EventType.DownloadSuccess);

            string log = Directory.GetFiles(server.BackupDirectory, "objectsearch.csv", SearchOption.AllDirectories).Single();
            Assert.Equal("1,AV,Room1 temp\r\n", File.ReadAllText(log));
        }

        [Fact]
        public void AddressSearch_FindsTheController()
        {
            DeviceAddress found = new MulticastSearcher().Execute();

            Assert.Equal("127.0.0.1", found.PrimaryAddress.ToString());
            Assert.Equal("255.0.0.0", found.Ethernet.Netmask.ToString());
        }

        [Fact]
        public void WrongPassword_FailsTheLogin()
        {
            // The password is changed for the shared fixture, and the finally block puts it back,
            // so later tests can still log in even when an assertion fails.
            this._device.SetPassword("changed");
            try
            {
                // The same bad login gives InvalidCredentialException from the GetVersion job but
                // ProtocolException from the setting download.
                Failed<InvalidCredentialException>(RunInitializer(this.NewServer(OperationSFC.GetVersion), EventType.GetVersionSuccess, EventType.GetVersionFailure), EventType.GetVersionFailure);
                var server = this.NewServer(OperationSFC.SettingDownload);
                Failed<ProtocolException>(Run(c => c.BeginSettingDownload(this.Folder("download"), server), EventType.SettingDownloadComplete, EventType.SettingDownloadError), EventType.SettingDownloadError);
            }
            finally
            {
                this._device.SetPassword(ControllerFixture.Password);
            }
        }

        [Fact]
        public void UnreachableAddress_FailsTheJob()
        {
            var version = this.NewServer(OperationSFC.GetVersion, address: "127.0.0.3");
            Failed<SocketException>(RunInitializer(version, EventType.GetVersionSuccess, EventType.GetVersionFailure), EventType.GetVersionFailure);

            var download = this.NewServer(OperationSFC.SettingDownload, address: "127.0.0.3");
            Failed<SocketException>(Run(c => c.BeginSettingDownload(this.Folder("download"), download), EventType.SettingDownloadComplete, EventType.SettingDownloadError), EventType.SettingDownloadError);
        }

        [Fact]
        public void Validators_RefuseFilesThatDoNotFitTheController()
        {
            string upload = this.Folder("upload");
            File.WriteAllText(Path.Combine(upload, "NEW.DEF"), "DEF\r\n");
            string package = this.Folder("package");
            File.WriteAllText(Path.Combine(package, "version.txt"), "ROM:3.00:2023/01/01\r\n");
            File.WriteAllText(Path.Combine(package, "backup.txt"), "setting\r\n");
            File.WriteAllText(Path.Combine(package, "os_upgrade.txt"), "app.bin\r\n");

            // 2.x の装置に 3.00 の更新は入れない
            var update = this.NewServer(OperationSFC.OSUpdate);
            update.RestoreDirectory = package;
            // Package 3.00 is refused for a 2.10 controller because the leading version part
            // differs, and the message text shows which check refused it.
            Assert.Contains("Versionの先頭が一致しない", Failed<ApplicationException>(RunInitializer(update, EventType.UpdateSuccess, EventType.UpdateFailure), EventType.UpdateFailure).Message);

            // 空のフォルダーはアップロードしない
            string empty = this.Folder("empty");
            // An upload folder with no files fails with FileNotFoundException before anything is
            // sent.
            Failed<FileNotFoundException>(Run(c => c.BeginUpload(empty, this.NewServer(OperationSFC.Upload)), EventType.UploadSuccess, EventType.UploadFailure), EventType.UploadFailure);

            // アップロードのファイルは 2.x の装置向けで、3.00 の装置には送らない
            this._device.SetVersion("ROM:3.00:2023/01/01\r\n");
            var server = this.NewServer(OperationSFC.Upload);
            Failed<VersionMismatchException>(Run(c => c.BeginUpload(upload, server), EventType.UploadSuccess, EventType.UploadFailure), EventType.UploadFailure);
            // The controller version is read before the upload is refused, so the server shows
            // 3.00 while NEW.DEF never reaches the controller.
            Assert.Equal("3.00", server.Version);
            Assert.False(File.Exists(this.DeviceFile("setting/NEW.DEF")));
        }
    }
}
