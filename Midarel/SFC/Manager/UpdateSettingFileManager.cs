/*
 * Finds the model list file through an app setting whose key depends on Country.IsCarrier, and
 * checks a candidate replacement by trying to read it as EquipmentCollection XML. It can copy the
 * configured file to a dated or a fixed "current" backup in the same folder, and can overwrite it
 * with a replacement file while keeping its original timestamps. The carrier flag is read on each
 * access, so lookups, backups and updates all target the same file. Nothing here makes callers
 * check or back up before updating.
 */
using System;
using System.IO;

using Midarel.SFC.Utilities;
using Midarel.Entity;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    /// <summary>
	/// 設定ファイル更新の機能を提供します。
	/// </summary>
    public class UpdateSettingFileManager
    {
        #region GetModelFileName
        /// <summary>
        /// モデルファイルのファイル名を取得します。
        /// </summary>
        public string GetModelFileName
        {
            // Returns only the file name part of the configured path, without its directory.
            get { return Path.GetFileName(VALRIVIA.Framework.Util.AppUtils.GetAppSetting(this.KeyModelListFile)); }
        }
        #endregion

        #region KeyModelListFile
        /// <summary>
        /// モデルファイルのキーを取得します。
        /// </summary>
        private string KeyModelListFile
        {
            get { return Country.IsCarrier ? "CarrierModel" : "Model"; }
        }
        #endregion

        #region BackupFileNameBase
        /// <summary>
        /// モデルファイルのバックアップファイル名を取得します。
        /// </summary>
        private string BackupFileNameBase
        {
            get { return Country.IsCarrier ? "CAmodel_backup" : "model_backup"; }
        }
        #endregion

        #region CheckTargetModelListFile
        /// <summary>
        /// 指定されたパスのモデルファイルに問題がないかチェックします。
        /// </summary>
        /// <param name="targetPath">モデルファイルのパス</param>
        public bool CheckTargetModelListFile(string targetPath)
        {
            // The result comes straight from FileUtility.CheckReadXml; no exception is caught
            // here.
            return FileUtility.CheckReadXml<EquipmentCollection>(targetPath);
        }
        #endregion

        #region MakeBackupHistoryModelFile()
        /// <summary>
        /// 本日日付でモデルファイルのバックアップを作成します。
        /// </summary>
        public void MakeBackupHistoryModelFile()
        {
            // The name is the prefix plus the current date as eight digits (yyyyMMdd). Numbering
            // is allowed, so GetNumberingPath may change the dated name before copying.
            MakeBackupFile
            (
                sourceKey: this.KeyModelListFile,
                backupFileNameFormat: this.BackupFileNameBase + "_{0:yyyyMMdd}.xml",
                overwrite: true,
                canFileNameNumbering: true
            );
        }
        #endregion

        #region MakeBackupCurrentModelFile()
        /// <summary>
        /// モデルファイルのバックアップを作成します。
        /// </summary>
        public void MakeBackupCurrentModelFile()
        {
            // The name is fixed and has no numbering, so each call overwrites the previous
            // _current backup.
            MakeBackupFile
            (
                sourceKey: this.KeyModelListFile,
                backupFileNameFormat: this.BackupFileNameBase + "_current.xml",
                overwrite: true,
                canFileNameNumbering: false
            );
        }
        #endregion

        #region UpdateModelListFile(String updateFilePath)
        /// <summary>
        ///  指定されたパスのモデルファイルでモデルファイルを更新します。
        /// </summary>
        /// <param name="updateFilePath">ファイルパス</param>
        public void UpdateModelListFile(string updateFilePath)
        {
            // Copies the given file over the configured one as it is; this method does not call
            // CheckTargetModelListFile.
            UpdateSettingFile(this.KeyModelListFile, updateFilePath);
        }
        #endregion

        #region Functions

        #region MakeBackupFile
        /// <summary>
        /// バックアップファイルを作成します。
        /// </summary>
        /// <param name="sourceKey">更新対象のファイル パスのキー。</param>
        /// <param name="backupFileNameFormat">バックアップファイル名のフォーマット</param>
        /// <param name="overwrite">上書きするかどうかを示す値</param>
        /// <param name="canFileNameNumbering">バックアップファイル名に連番付与が可能かどうかを示す値</param>
        private void MakeBackupFile(string sourceKey, string backupFileNameFormat, bool overwrite = true, bool canFileNameNumbering = true)
        {
            string sourceFile = FileUtility.GetAppSettingPath(sourceKey);
            // The backup goes in the source file's own folder. DateTime.Now is passed as {0}, so a
            // format with no placeholder, such as the _current one, ignores the date.
            string backupFile = Path.Combine(Path.GetDirectoryName(sourceFile), string.Format(backupFileNameFormat, DateTime.Now));
            string backupFilePathTmp = canFileNameNumbering ? FileUtility.GetNumberingPath(backupFile, 3, "_") : backupFile;
            // When overwrite is false and the target exists, File.Copy throws IOException. It also
            // throws when the configured source file does not exist.
            System.IO.File.Copy(sourceFile, backupFilePathTmp, overwrite);
        }
        #endregion

        #region UpdateSettingFile
        /// <summary>
        /// 更新先の設定ファイル パス（AppSettingで取得）にコピー ファイルを作成します。
        /// </summary>
        /// <param name="sourceKey">更新対象のファイル パスのキー。</param>
        /// <param name="updateFilePath">更新ファイルのパス。</param>
        private void UpdateSettingFile(string sourceKey, string updateFilePath)
        {
            string sourceFile = FileUtility.GetAppSettingPath(sourceKey);
            // Both timestamps are read before the copy. This lets the configured file keep its
            // original creation and last-write times afterwards, rather than the ones the copy
            // leaves.
            DateTime createTime = File.GetCreationTime(sourceFile);
            DateTime lastWriteTime = File.GetLastWriteTime(sourceFile);
            System.IO.File.Copy(updateFilePath, sourceFile, true);

            //元の日付情報を復元
            FileInfo modelFile = new FileInfo(sourceFile);
            // Writing these back through FileInfo makes the replaced file look unchanged by date,
            // while its content now comes from updateFilePath.
            modelFile.CreationTime = createTime;
            modelFile.LastWriteTime = lastWriteTime;
        }
        #endregion

        #endregion
    }
}
