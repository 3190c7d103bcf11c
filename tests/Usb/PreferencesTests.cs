/*
 * Tests the two things the program saves at exit: user parameters through ParameterManager, and
 * the connection log through ConnectionLogManager. Both write to the program's default locations.
 * The constructor keeps the existing project file's bytes and deletes the file, so every test
 * starts as a first start, and it records the backup log folder. Dispose puts the project file
 * back, or deletes it if none existed, and removes only the backup logs the test created.
 */
using System;
using System.IO;
using System.Linq;
using Midarel;
using Midarel.Entity;
using Midarel.File;
using Midarel.SFC.Entity;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using VALRIVIA.Framework.Util;
using Xunit;

namespace Tests.Usb
{
    /// <summary>
    /// 終了時に保存するユーザーのパラメーター（ParameterManager）と接続ログ（ConnectionLogManager）を確かめます。
    /// どちらもプログラムの既定の場所（ユーザーのアプリケーション データ、一時フォルダー、全ユーザーのバックアップ）に書くので、
    /// テストの前にあったファイルは元に戻し、作ったファイルは消します。
    /// </summary>
    public class PreferencesTests : IDisposable
    {
        /// <summary>
        /// The password the connection log ZIP is opened with; the log test also shows that an
        /// empty password cannot read it.
        /// </summary>
        private const string ZipPassword = "<ZIP_PASSWORD>";

        /// <summary>
        /// The project file lies in the user's local application data, under the name held in the
        /// "ProjectEntity" app setting.
        /// </summary>
        private readonly string _projectPath = Path.Combine(AppUtility.GetLocalUsersAppDataPath(), AppUtils.GetAppSetting("ProjectEntity"));
        private readonly byte[] _savedProject;
        private readonly string _backupLogFolder = Path.Combine(AppUtility.GetDefaultBackupPath(), "Log");
        private readonly string[] _backupLogs;

        public PreferencesTests()
        {
            // Null records that no file existed, which makes Dispose delete rather than restore.
            this._savedProject = File.Exists(this._projectPath) ? File.ReadAllBytes(this._projectPath) : null;
            FileUtility.SafeFileDelete(this._projectPath);
            // An empty array when the folder is missing still lets Dispose use Except.
            this._backupLogs = Directory.Exists(this._backupLogFolder) ? Directory.GetFiles(this._backupLogFolder) : new string[0];
        }

        public void Dispose()
        {
            if (this._savedProject == null)
            {
                FileUtility.SafeFileDelete(this._projectPath);
            }
            else
            {
                File.WriteAllBytes(this._projectPath, this._savedProject);
            }
            if (Directory.Exists(this._backupLogFolder))
            {
                foreach (string path in Directory.GetFiles(this._backupLogFolder).Except(this._backupLogs))
                {
                    File.Delete(path);
                }
            }
        }

        [Fact]
        public void FirstStart_HasNoSavedParameters_AndTakesTheInitialProject()
        {
            var manager = new ParameterManager();

            // 保存したパラメーターがなければ ProjectEntity は null で、Startup は初期プロジェクトを読む
            Assert.Null(manager.Read().ProjectEntity);
            var initial = manager.ReadInitialProjectEntity();
            // With no saved parameters, the initial project is English, country Other, with an
            // empty history.
            Assert.Equal("en", initial.Language);
            Assert.Equal(CountryTypes.Other, initial.Country);
            Assert.Empty(initial.HistoryCollection);
        }

        [Fact]
        public void ParametersWrittenAtExit_AreReadBackAtTheNextStart()
        {
            // Starting from the initial project keeps the fields the test does not set at their
            // defaults.
            var parameter = new Parameter { ProjectEntity = new ParameterManager().ReadInitialProjectEntity() };
            var project = parameter.ProjectEntity;
            project.Language = "ja";
            project.Country = CountryTypes.NorthAmerica;
            project.CustomerSettings.Add(new CountryCustomerEntity { Country = CountryTypes.NorthAmerica, Frequency = 60, Customer = "Normal" });
            var settings = new Settings(SystemTypes.BACnet) { ServerType = ServerTypes.BNIF, SystemModelNo = 2 };
            // AddFileHistory records the path with the system and server types of the settings;
            // AddFolderHistory attaches the output folder to the same entry, so one history entry
            // is read back.
            project.HistoryCollection.AddFileHistory(@"C:\work\building-a.bnf", settings);
            project.HistoryCollection.AddFolderHistory(@"C:\work\building-a.bnf", @"C:\work\out");

            new ParameterManager().Write(parameter);
            var read = new ParameterManager().Read().ProjectEntity;

            // The raw file text is checked as well as the value read back, showing that Write
            // stored XML on disk.
            Assert.Contains("<Language>ja</Language>", File.ReadAllText(this._projectPath));
            Assert.Equal("ja", read.Language);
            Assert.Equal(CountryTypes.NorthAmerica, read.Country);
            var customer = Assert.Single(read.CustomerSettings);
            Assert.Equal(60, customer.Frequency);
            Assert.Equal("Normal", customer.Customer);
            var history = Assert.Single(read.HistoryCollection);
            Assert.Equal(@"C:\work\building-a.bnf", history.FilePath);
            Assert.Equal(SystemTypes.BACnet, history.SystemType);
            Assert.Equal(ServerTypes.BNIF, history.ServerType);
            Assert.Equal(new[] { @"C:\work\out" }, history.OutputPath);
        }

        [Fact]
        public void ConnectionLog_LinesAreAppendedInAPasswordZip_AndMovedToTheBackupAtExit()
        {
            string work = Path.Combine(AppUtility.GetAppTemporaryPath(), "Log", "TempLog.zip");
            var manager = new ConnectionLogManager();
            // Initialize runs before the first CompressLog, as at program start.
            manager.Initialize();

            // デバッグ画面は出力のたびに新しい行を渡す。2 つ目は別のインスタンスから
            manager.CompressLog("Connect 192.168.0.10");
            new ConnectionLogManager().CompressLog("Upload finished");

            // Lines from the two instances come back in call order, so each call appends to the
            // same work ZIP.
            Assert.Equal(new[] { "Connect 192.168.0.10", "Upload finished" }, ReadLog(work, ZipPassword));
            Assert.ThrowsAny<Exception>(() => ReadLog(work, string.Empty));

            // After MoveLogFile(true) the work ZIP is gone and its contents are in the backup Log
            // folder.
            manager.MoveLogFile(true);

            Assert.False(File.Exists(work));
            // 移動先は最初の移動で決まる時刻の名前（プロセスの中では同じファイルを上書きする）
            string backup = Directory.GetFiles(this._backupLogFolder).OrderByDescending(File.GetLastWriteTimeUtc).First();
            Assert.Matches(@"^\d{14}\.zip$", Path.GetFileName(backup));
            Assert.Equal(new[] { "Connect 192.168.0.10", "Upload finished" }, ReadLog(backup, ZipPassword));
        }

        /// <summary>
        /// 接続ログの ZIP からログの行を読みます。
        /// </summary>
        private static string[] ReadLog(string zipPath, string password)
        {
            using (var zip = new ZipStream(zipPath, password))
            {
                // Read must report a positive size for ConnectionLog.txt. Splitting with
                // RemoveEmptyEntries drops the empty string after a trailing line break.
                Assert.True(zip.Read("ConnectionLog.txt") > 0);
                return new StreamReader(zip.BaseStream).ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }
}
