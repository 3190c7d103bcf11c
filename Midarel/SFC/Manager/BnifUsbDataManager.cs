/*
 * Builds password-protected zip packages for a USB upload or download in a temporary work
 * directory, then copies the zip into a subdirectory of the caller's path. The upload path picks a
 * template and keeps only the templates whose file names appear in its source-code lines. It has a
 * BACnetFileManager write those templates, adds a time-stamped settings file, moves the matched
 * files into a "zip" subfolder with a log-based text file, and archives that folder. The download
 * path writes one key-prefixed text file and archives only that file. Each public method sets
 * _workDirectory, which every private helper then reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Midarel.Entity;
using Midarel.File;
using Midarel.Manager;
using Midarel.SFC;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

using VALRIVIA.Framework.Util;

namespace Midarel.SFC.Manager
{
    /// <summary>
    /// USBデータ出力管理クラス
    /// </summary>
    public class BnifUsbDataManager
    {
        /// <summary>アップロード用出力ファイルの名前</summary>
        private const string UploadSourceName = "UsbUpload";

        /// <summary>アップロード用出力ファイルの名前</summary>
        private const string UploadSourceNameAll = "UsbUploadAll";

        /// <summary>アップロード用テキストファイルのテンプレート</summary>
        private const string UploadTextTemplateName = "UsbUploadText";

        /// <summary>ダウンロード用出力ファイルの名前</summary>
        private const string DownloadSourceName = "UsbDownload";

        /// <summary>ファイル圧縮に使用するパスワード</summary>
        private const string ZipFilePass = "<ZIP_PASSWORD>";

        /// <summary>
        /// USBのテキストファイルの先頭Key
        /// </summary>
        private const string UsbTextFileKey = "FUJI-SS";

        /// <summary>展開アーカイブの格納先</summary>
        private string _workDirectory;

        /// <summary>各種設定</summary>
        private Settings _settings;

        /// <summary>
        /// 担当している機種のエンティティ
        /// </summary>
        private EquipmentEntity _equipmentEntity;

        /// <summary>テンプレートコレクション</summary>
        private TemplateCollection _templateCollection;

        /// <summary>計測器ファイルのデフォルト値情報</summary>
        private SFC.Entity.SystemModelDefault _systemDefault;

        /// <summary>コンストラクタ</summary>
        /// <param name="settings">各種設定</param>
        /// <param name="equipmentEntity">担当している機種のエンティティ</param>
        public BnifUsbDataManager(
            Settings settings,
            EquipmentEntity equipmentEntity)
        {
            _settings = settings;
            _equipmentEntity = equipmentEntity;
            // Defaults and templates are loaded once here; the template collection's location
            // comes from the loaded defaults, so both public methods depend on this order.
            var systemDefaultManager = new SystemModelDefaultManager();
            _systemDefault = systemDefaultManager.GetSystemModelDefault(settings, true);
            var templateManager = new TemplateManager();
            _templateCollection = templateManager.Load(_systemDefault.GetTemplateFullPath());
        }

        /// <summary>
        /// アップロードファイル出力(エディタソフト指定、生成ファイルすべて指定)
        /// </summary>
        /// <param name="path">出力先</param>
        /// <param name="outputType">出力タイプ</param>
        public void OutputUploadFiles(string path, UsbOutputTypes outputType)
        {
            // UsbOutputTypes.Usually selects the regular upload template; any other value selects
            // the "All" variant.
            TemplateEntity uploadTemplate = outputType == UsbOutputTypes.Usually
                ? _templateCollection.GetTemplate(UploadSourceName)
                : _templateCollection.GetTemplate(UploadSourceNameAll);

            // The work directory is the temp path plus the entry assembly name and "_upload". It
            // is deleted recursively and recreated because GetCompressFileList searches this
            // directory, so files left from an earlier run could otherwise be packed.
            _workDirectory = Path.Combine(Path.GetTempPath(), $"{AppUtils.GetEntryAssembly().GetName().Name}_upload");
            if (Directory.Exists(_workDirectory))
            {
                Directory.Delete(_workDirectory, true);
            }
            Directory.CreateDirectory(_workDirectory);
            // Each SubValue line of this source-code area is a comma-separated pair;
            // GetCompressFileList and the template filter below both read it.
            FormatEntity filesToExportFormat = uploadTemplate.GetTemplate(FormatAreas.SourceCode);
            //出力対象のファイルを絞り込み
            var outputFiles = new TemplateCollection();
            foreach (var templateItem in _templateCollection.Items)
            {
                // A template is exported when HasKeyword finds its FileName among the comma-split
                // fields of any SubValue line.
                if (filesToExportFormat.SubValue.Exists(item => item.SplitComma().HasKeyword(templateItem.FileName)))
                {
                    outputFiles.Items.Add(templateItem);
                }
            }

            // テキスト用ファイル出力
            var fileManager = new BACnetFileManager(_settings, _equipmentEntity, outputFiles)
            {
                IsSecretMode = true,
            };
            // The generated files land in the root of the work directory, where
            // GetCompressFileList later looks for them.
            fileManager.OutputFiles(_workDirectory);

            //システム出力ファイル更新
            string settingFileName = $"{DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)}.{_systemDefault.FileExtension}";
            // The settings file name is the current local time as a 14-digit invariant stamp plus
            // the defaults' file extension.
            var settingManager = new SettingManager();
            settingManager.Write(Path.Combine(_workDirectory, settingFileName), _settings);

            //アップロード用テキストのテンプレート
            var textTemplate = _templateCollection.GetTemplate(UploadTextTemplateName);

            // Must run after the files and the settings file are written, because Compress moves
            // every file that GetCompressFileList matches; the zip is created in the work
            // directory under the upload template's FileName.
            Compress(Path.Combine(_workDirectory, uploadTemplate.FileName), textTemplate, GetCompressFileList(filesToExportFormat.SubValue));

            // Directory[0] must exist on the template; the zip is copied to
            // path/Directory[0]/FileName.
            CopyTargetFile(path, uploadTemplate.Directory[0], uploadTemplate.FileName);
        }

        /// <summary>
        /// ダウンロードファイル出力
        /// </summary>
        /// <param name="path">出力先</param>
        public void OutputDownloadFiles(string path)
        {
            var downLoadTemplate = _templateCollection.GetTemplate(DownloadSourceName);

            _workDirectory = Path.Combine(Path.GetTempPath(), $"{AppUtils.GetEntryAssembly().GetName().Name}_download");
            if (Directory.Exists(_workDirectory))
            {
                Directory.Delete(_workDirectory, true);
            }
            Directory.CreateDirectory(_workDirectory);

            //テキストファイル生成
            CreateDownloadText(downLoadTemplate);

            // Value names the text file that CreateDownloadText just wrote, so the download zip
            // holds that single file.
            FormatEntity targetFiles = downLoadTemplate.GetTemplate(FormatAreas.SourceCode);
            AddFileToZip(Path.Combine(_workDirectory, downLoadTemplate.FileName), new string[] { targetFiles.Value });

            CopyTargetFile(path, downLoadTemplate.Directory[0], downLoadTemplate.FileName);
        }

        /// <summary>
        /// zipファイルに含めるファイル名の一覧を取得
        /// </summary>
        /// <param name="values">出力ファイルエンティティ</param>
        /// <returns>zipファイルに含めるファイルリスト</returns>
        private string[] GetCompressFileList(IEnumerable<string> values)
        {
            // Each result entry has the form "name,path", which Compress splits again.
            var list = new List<string>();

            foreach (var value in values)
            {
                string[] metas = value.SplitComma();

                var hasKeyword = metas.HasKeyword(@"@ChangeFileName");
                // Without @ChangeFileName, the last segment of the second field becomes a search
                // pattern, so wildcards match several files; with it, the first field is the
                // pattern.
                var fileName = hasKeyword ? metas[0] : Path.GetFileName(metas[1]);

                // A line whose pattern matches nothing adds no entry.
                foreach (string filePath in Directory.GetFiles(_workDirectory, fileName, SearchOption.TopDirectoryOnly))
                {
                    var outputFilePath = hasKeyword ? metas[1].ChangeToDirectorySeparator() : Path.Combine(metas[1].Substring(0, metas[1].Length - fileName.Length).ChangeToDirectorySeparator(), Path.GetFileName(filePath));
                    var outputFileName = hasKeyword ? fileName : Path.GetFileName(filePath);

                    list.Add($@"{outputFileName},{outputFilePath}");
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// ファイル圧縮
        /// </summary>
        /// <param name="zipFilePath">Zipファイルパス</param>
        /// <param name="uploadTextTemplate">アップロードテキストテンプレート</param>
        /// <param name="targetFileList">ソースコードに追加されたファイル名一覧</param>
        private void Compress(string zipFilePath, TemplateEntity uploadTextTemplate, string[] targetFileList)
        {
            // The archive is opened with the password constant; nothing is added to it until
            // AddFolder at the end of this block.
            using (var sr = new ZipStream(zipFilePath, ZipFilePass))
            {
                // 圧縮先のフォルダパス
                string loadSequence = Path.Combine(_workDirectory, "zip");

                //ログ用の一時ファイルパス
                string temporaryPath = Path.Combine(_workDirectory, "temp.txt");

                // pmx定義テキスト用ファイルパス
                string uploadTextPath = Path.Combine(loadSequence, uploadTextTemplate.FileName);

                var logEntities = new LogCollection();

                //コピー処理
                foreach (string targetFile in targetFileList)
                {
                    string[] srcDest = targetFile.SplitComma();
                    string fileName = srcDest[0];
                    string destination = srcDest[1];

                    // A leading separator is stripped because Path.Combine returns a rooted second
                    // argument unchanged, which would drop the "zip" folder prefix.
                    var destPath = Path.Combine(loadSequence, destination.IsKeyStart(Path.DirectorySeparatorChar.ToString()) ? destination.Substring(1) : destination);

                    FileUtility.TryCreateDirectory(Path.GetDirectoryName(destPath));

                    // The file is moved, not copied, so it no longer sits in the work directory
                    // root after this step.
                    System.IO.File.Move(Path.Combine(_workDirectory, fileName), destPath);

                    using (var fs = new FileStream(destPath, FileMode.Open))
                    {
                        // The entry is built only to read the name, size and write time for the
                        // log record; the log uses "/" as the separator.
                        var archiveFileEntry = new ArchiveFileEntry(destination, fs);
                        var logEntity = new LogEntity
                        {
                            FileName = archiveFileEntry.FullName.ChangeFromDirectorySeparator(),//区切り文字は"/"に変換して出力
                            Size = archiveFileEntry.Length,
                            LastWriteDate = archiveFileEntry.LastWriteTime,
                            IsSuccess = true,
                            IsRestore = true,
                        };
                        logEntities.Add(logEntity);
                    }
                }

                //ログファイル出力(テキストファイル)
                using (var lsr = new LogStream(temporaryPath, _systemDefault.GetTemplateFullPath()))
                {
                    // The log is written to temp.txt in the work directory root, outside the zip
                    // folder, so it is not archived itself.
                    lsr.Write(logEntities);
                }

                //ログテキスト作成
                using (var logTemporaryFileStreamReader = new StreamReader(temporaryPath))
                using (var uploadTextFileStreamWriter = new StreamWriter(uploadTextPath))
                {
                    //ソフト用テキストファイルのダウンロードファイルとの切り分け用
                    uploadTextFileStreamWriter.WriteLine(UsbTextFileKey);
                    // The archived text file is the key line followed by the whole log text.
                    uploadTextFileStreamWriter.Write(logTemporaryFileStreamReader.ReadToEnd());
                }

                // The whole "zip" folder, including the moved files and the text file, is added to
                // the archive.
                sr.AddFolder(loadSequence);
            }
        }

        /// <summary>
        /// 指定ファイルをZipファイルに追加
        /// </summary>
        /// <param name="zipFilePath">Zipファイルパス</param>
        /// <param name="targetFiles">追加するファイル名一覧</param>
        private void AddFileToZip(string zipFilePath, string[] targetFiles)
        {
            using (var sr = new ZipStream(zipFilePath, ZipFilePass))
            {
                foreach (var targetFile in targetFiles)
                {
                    // OpenOrCreate creates an empty file when the named file is absent, so a
                    // missing name still yields an archive entry.
                    using (var fs = new FileStream(Path.Combine(_workDirectory, targetFile), FileMode.OpenOrCreate))
                    {
                        sr.Write(new ArchiveFileEntry(Path.Combine(_workDirectory, targetFile), fs));
                    }
                }
            }
        }

        /// <summary>
        /// ダウンロード用テキスト作成
        /// </summary>
        /// <param name="template">テンプレート</param>
        private void CreateDownloadText(TemplateEntity template)
        {
            var filesToExportFormat = template.GetTemplate(FormatAreas.SourceCode);
            // The text file is named by the source-code Value and holds the key line, then each
            // SubValue line as is, one per line.
            using (var sw = new StreamWriter(Path.Combine(_workDirectory, filesToExportFormat.Value)))
            {
                //ソフトプログラムのダウンロードファイルとの切り分け用
                sw.WriteLine(UsbTextFileKey);

                foreach (var fileName in filesToExportFormat.SubValue)
                {
                    sw.WriteLine(fileName);
                }
            }
        }

        /// <summary>
        /// 対象ファイルをコピー
        /// </summary>
        /// <param name="path">コピー先のパス</param>
        /// <param name="copyDirectoryName">コピー先のディレクトリ名</param>
        /// <param name="copyFileName">コピーするファイル名</param>
        private void CopyTargetFile(string path, string copyDirectoryName, string copyFileName)
        {
            string copyDirectory = Path.Combine(path, copyDirectoryName);
            FileUtility.TryCreateDirectory(copyDirectory);
            // An existing file at the destination is overwritten.
            System.IO.File.Copy(Path.Combine(_workDirectory, copyFileName), Path.Combine(copyDirectory, copyFileName), true);
        }
    }
}
