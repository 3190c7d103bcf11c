/*
 * Tests replacing the model list XML in the program's own folder, calling UpdateSettingFileManager
 * in the order the update runs: check, history backup, replace, current backup. The constructor
 * records the list's bytes, its last write time and the folder's file names. Dispose writes back
 * the bytes and the time, deletes every file that was not in that snapshot, and restores the
 * country. Both tests change shared program files, so they rely on this cleanup.
 */
using System;
using System.IO;
using System.Linq;
using Midarel;
using Midarel.Entity;
using Midarel.SFC;
using Midarel.SFC.Manager;
using Midarel.SFC.Utilities;
using Xunit;

namespace Tests.Usb
{
    /// <summary>
    /// 機種リスト XML の更新（UpdateSettingFileManager、MainWindow.UpdateSettingFiles の順）を確かめます。
    /// プログラムのフォルダーの機種リストを置き換えるので、テストの後に元に戻し、作ったバックアップを消します。
    /// </summary>
    public class ModelListUpdateTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "midarel-usb-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is the real model list the program reads, not a copy, so every test changes it.
        /// </summary>
        private readonly string _modelPath = FileUtility.GetAppSettingPath("Model");
        private readonly byte[] _model;
        private readonly DateTime _modelWritten;
        private readonly string[] _appFiles;
        private readonly CountryTypes _country = Country.Current;

        public ModelListUpdateTests()
        {
            Directory.CreateDirectory(this._folder);
            // The country is switched to Other for the test; Dispose restores the value captured
            // in _country.
            Country.SetOther();
            this._model = File.ReadAllBytes(this._modelPath);
            this._modelWritten = File.GetLastWriteTime(this._modelPath);
            // The folder snapshot lets the test find its backups, and Dispose remove them, by set
            // difference.
            this._appFiles = Directory.GetFiles(Path.GetDirectoryName(this._modelPath));
        }

        public void Dispose()
        {
            File.WriteAllBytes(this._modelPath, this._model);
            File.SetLastWriteTime(this._modelPath, this._modelWritten);
            foreach (string path in Directory.GetFiles(Path.GetDirectoryName(this._modelPath)).Except(this._appFiles))
            {
                File.Delete(path);
            }
            Directory.Delete(this._folder, true);
            Country.Current = this._country;
        }

        [Fact]
        public void ModelList_IsReplacedKeepingItsDates_WithTheOldAndTheNewListBackedUp()
        {
            var serializer = new GenericXmlSerializer<EquipmentCollection>();
            var list = serializer.ReadObject(this._modelPath);
            // A changed Version makes the replaced file distinguishable from the original.
            list.Version = "update-2";
            string update = Path.Combine(this._folder, "model.xml");
            // Writing with the same serializer produces a file that CheckTargetModelListFile
            // accepts.
            serializer.WriteObject(update, list);
            var manager = new UpdateSettingFileManager();

            Assert.True(manager.CheckTargetModelListFile(update));
            manager.MakeBackupHistoryModelFile();
            manager.UpdateModelListFile(update);
            manager.MakeBackupCurrentModelFile();

            Assert.Equal(File.ReadAllBytes(update), File.ReadAllBytes(this._modelPath));
            Assert.Equal("update-2", serializer.ReadObject(this._modelPath).Version);
            // 書込み日時は保たれる（ファイルシステムの分解能の分だけずれうる）
            Assert.InRange((File.GetLastWriteTime(this._modelPath) - this._modelWritten).Duration(), TimeSpan.Zero, TimeSpan.FromMilliseconds(1));
            string folder = Path.GetDirectoryName(this._modelPath);
            // Sorting by name puts the dated history backup before model_backup_current.xml,
            // because digits sort before letters.
            var added = Directory.GetFiles(folder).Except(this._appFiles).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { $"model_backup_{DateTime.Now:yyyyMMdd}_001.xml", "model_backup_current.xml" }, added);
            // The history backup was taken before the update, so it holds the original bytes; the
            // current backup, taken after, holds the new list.
            Assert.Equal(this._model, File.ReadAllBytes(Path.Combine(folder, added[0])));
            Assert.Equal(File.ReadAllBytes(update), File.ReadAllBytes(Path.Combine(folder, added[1])));

            // 同じ日の 2 回目の履歴バックアップは番号を進め、1 回目を残す
            manager.MakeBackupHistoryModelFile();
            // The second backup on the same day is numbered _002 and contains the list that is now
            // installed.
            Assert.Equal(File.ReadAllBytes(update), File.ReadAllBytes(Path.Combine(folder, $"model_backup_{DateTime.Now:yyyyMMdd}_002.xml")));
            Assert.Equal(this._model, File.ReadAllBytes(Path.Combine(folder, added[0])));
        }

        [Fact]
        public void AFileThatIsNotAModelList_IsRefused()
        {
            string other = Path.Combine(this._folder, "other.xml");
            // One file is well-formed XML with a different root, one is EquipmentCollection XML
            // with an unclosed Items element, one is plain text, and one does not exist. The check
            // returns false for all four instead of throwing.
            File.WriteAllText(other, "<?xml version=\"1.0\"?>\n<ProjectEntity>\n  <Language>en</Language>\n</ProjectEntity>\n");
            string broken = Path.Combine(this._folder, "broken.xml");
            File.WriteAllText(broken, "<?xml version=\"1.0\"?>\n<EquipmentCollection>\n  <Items>\n</EquipmentCollection>\n");
            string text = Path.Combine(this._folder, "model.txt");
            File.WriteAllText(text, "model list");
            var manager = new UpdateSettingFileManager();

            Assert.False(manager.CheckTargetModelListFile(other));
            Assert.False(manager.CheckTargetModelListFile(broken));
            Assert.False(manager.CheckTargetModelListFile(text));
            Assert.False(manager.CheckTargetModelListFile(Path.Combine(this._folder, "missing.xml")));
        }
    }
}
