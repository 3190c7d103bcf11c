/*
 * Reads and writes settings files that may be JSON snapshots or legacy XML, choosing the reader by
 * whether the first line begins with "{". Both readers report a parse-error line number; Read
 * copies it to LastReadErrorLineNumber and uses it to fetch the text of that line. For legacy
 * carrier systems, the country type is switched from Other to Carrier after an XML read, and from
 * Carrier to Other only while writing XML. Write picks XML or JSON from the system default's
 * AllowNewSettingFileFormat flag.
 */
using System;
using System.IO;
using System.Linq;
using Midarel.Entity;
using Midarel.SFC.Extensions;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    using File = System.IO.File;

    /// <summary>
    /// 設定の読み込み、保存を行うクラスです。
    /// </summary>
    public class SettingManager
    {
        /// <summary>
        /// 最後に設定ファイル読み込みを行った際の、ファイル上の行番号を返します。
        /// </summary>
        public int? LastReadErrorLineNumber { get; private set; }

        /// <summary>
        /// 最後に設定ファイル読み込みを行った際の、ファイル上のデータを返します。
        /// </summary>
        public string LastReadErrorLineText { get; private set; }

        /// <summary>
        /// 最後に設定ファイル読み込みを行った際にフォーマットする必要があったかどうかを判断します。
        /// </summary>
        public bool HasLastReadFormatError => LastReadErrorLineNumber.HasValue;

        /// <summary>
        /// 指定したパスの設定を取得します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public Settings Read(string path)
        {
            // Both error fields are reset first, so an early return for an unreadable file leaves
            // no stale error from a previous read.
            LastReadErrorLineNumber = null;
            LastReadErrorLineText = string.Empty;
            string[] datas;

            try
            {
                // The whole file is read once to choose the format and to look up error line text;
                // the chosen reader then opens the file again itself.
                datas = File.ReadAllLines(path);
            }
            catch (Exception e)
            {
                e.Write(true);
                // An I/O failure is logged and gives null, with no line number recorded.
                return null;
            }

            Settings settings;

            // A file whose first line begins with "{" goes to the JSON reader; every other file
            // goes to the XML serializer.
            if (datas.FirstOrDefault().IsKeyStart("{"))
            {
                var manager = new SettingConvertManager();
                settings = manager.ReadFromJson(path);

                if (manager.HasLastReadError)
                {
                    // .Value is reached only when HasLastReadError is true, which means the line
                    // number has a value.
                    LastReadErrorLineNumber = manager.LastReadLineNumber.Value;
                }
            }
            else
            {
                var serializer = new GenericXmlSerializer<Settings>();
                settings = serializer.ReadObject(path);

                if (serializer.HasLastReadError)
                {
                    LastReadErrorLineNumber = serializer.LastReadLineNumber.Value;
                }

                // After an XML read, a legacy carrier system stored as Other becomes Carrier; a
                // null result passes through unchanged.
                OptimizeSettingLegacyCarrier(settings, true);
            }

            if (HasLastReadFormatError)
            {
                LastReadErrorLineText = datas.GetIndexItem(LastReadErrorLineNumber.Value - 1);
            }

            // システムモデルNoが最新のモデル構成に対応しているか確認する。
            if (settings?.SystemModelNo == 0)
            {
                // The ?. operator skips null settings; a model number of 0 is recomputed from the
                // system type and server type.
                settings.SystemModelNo = SettingUtility.GetSystemModelNo(settings.SystemType, settings.ServerType, false);
            }

            return settings;
        }

        /// <summary>
        /// 指定したパスに設定を保存します。
        /// </summary>
        /// <param name="path"></param>
        /// <param name="settings"></param>
        public void Write(string path, Settings settings)
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Every save is stamped with the application's product name followed by the executing
            // assembly's version.
            settings.ProductName = $"{System.Windows.Forms.Application.ProductName} {assembly?.GetName().Version}";

            // 入力済みの設定を新形式で読み込むリリースを行った翌月、新形式ファイルで保存するようにする
            if (!settings.SystemDefault().AllowNewSettingFileFormat)
            {
                try
                {
                    // Carrier is switched to Other only for the write; the finally block switches
                    // it back even if serialization throws, so the caller's in-memory settings
                    // stay in their read form.
                    OptimizeSettingLegacyCarrier(settings, false);
                    var serializer = new GenericXmlSerializer<Settings>();
                    serializer.WriteObject(path, settings);
                }
                finally
                {
                    OptimizeSettingLegacyCarrier(settings, true);
                }
                return;
            }

            // When the new format is allowed, the same settings go to JSON without any carrier
            // switch.
            new SettingConvertManager().WriteToJson(path, settings);
        }

        /// <summary>
        /// 古い設定ファイルにキャリア仕様がなかったため、キャリア仕様を最適化します。
        /// </summary>
        private void OptimizeSettingLegacyCarrier(Settings setting, bool isReadSetting)
        {
            // Only legacy carrier systems are changed; null settings are ignored.
            if (setting == null || !setting.IsLegacyCarrierSystem()) return;

            if (isReadSetting && setting.CountryType.IsOther())
            {
                setting.CountryType = CountryTypes.Carrier;
            }

            if (!isReadSetting && setting.CountryType.IsCarrier())
            {
                setting.CountryType = CountryTypes.Other;
            }
        }
    }
}
