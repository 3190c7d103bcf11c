/*
 * Keeps a running connection log as the entry ConnectionLog.txt inside a password-protected zip in
 * a "Log" folder under the app's temporary path, and copies that zip into the backup folder.
 * Initialize wipes and recreates the work folder, CompressLog appends one line to the entry per
 * call, and MoveLogFile copies the zip to a timestamped backup file. The backup file name lives in
 * a static property, so after the first move every instance in the process copies to that same
 * file.
 */
using System;
using System.IO;
using Midarel.File;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    public class ConnectionLogManager
    {
        #region const

        private const string ZipFilePass = "<ZIP_PASSWORD>";

        private const string LogFolderName = "Log";
        private const string WorkZipFileName = "TempLog.zip";
        private const string LogTextFileName = "ConnectionLog.txt";

        #endregion

        #region

        private string WorkDirectory { get; }
        private string WorkTempFilePath => Path.Combine(WorkDirectory, WorkZipFileName);

        /// <summary>
        /// Static and set only once, by the first MoveLogFile call, so later moves from any
        /// instance overwrite that same backup zip.
        /// </summary>
        private static String BackupDistPath { get; set; }

        #endregion


        #region constructor

        public ConnectionLogManager()
        {
            WorkDirectory = Path.Combine(AppUtility.GetAppTemporaryPath(), LogFolderName);
        }

        #endregion

        #region method

        public void Initialize()
        {
            if (Directory.Exists(WorkDirectory))
            {
                // Deleting recursively discards any zip left from an earlier run, so a new
                // session's log starts empty.
                Directory.Delete(WorkDirectory, true);
            }

            Directory.CreateDirectory(WorkDirectory);
        }

        public void CompressLog(string newLog)
        {
            using (var zip = new ZipStream(WorkTempFilePath, ZipFilePass))
            {
                var mStream = new MemoryStream();

                // The existing entry is copied into the memory stream first, leaving its position
                // at the end, so the new line is appended after the old log instead of replacing
                // it.
                if (zip.Exists(LogTextFileName))
                {
                    zip.Read(LogTextFileName);
                    zip.BaseStream.CopyTo(mStream);
                }

                // Disposing the writer also closes mStream, which is why the zip write happens
                // inside this block.
                using (var writer = new StreamWriter(mStream))
                {
                    writer.WriteLine(newLog);
                    writer.Flush();

                    zip.Write(mStream, LogTextFileName);
                }
            }
        }

        public void MoveLogFile(bool isDelete=false)
        {
            // Nothing is copied before CompressLog has created the work zip.
            if (!System.IO.File.Exists(WorkTempFilePath)) return; // ログがない時は処理しない

            string backupPath = AppUtility.GetDefaultBackupPath();
            FileUtility.TryCreateDirectory(backupPath);

            // The name is the time of the first call in yyyyMMddHHmmss form plus ".zip", under Log
            // in the backup path.
            if (BackupDistPath == null)
            {
                BackupDistPath = Path.Combine(backupPath, LogFolderName,
                                        string.Format("{0:yyyyMMddHHmmss}.zip", DateTime.Now));
            }

            FileUtility.TryCreateDirectory(Path.GetDirectoryName(BackupDistPath));

            // Overwrite is allowed, so each move replaces the earlier copy with the current,
            // longer log.
            System.IO.File.Copy(WorkTempFilePath, BackupDistPath, true);

            // Without isDelete the work zip stays, and later CompressLog calls keep appending to
            // the same log.
            if (isDelete)
            {
                FileUtility.SafeFileDelete(WorkTempFilePath);
            }
        }

        #endregion
    }
}
