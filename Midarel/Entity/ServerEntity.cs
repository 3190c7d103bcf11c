/*
 * Describes one controller that an operation runs against: its address, the chosen operation and
 * truncate group, backup and restore folders, language, and version data read back from the
 * device. Version fields start empty and the dates start at DateTime.MinValue. SetRomInformation
 * fills them by parsing a version file line by line, mapping each key through RomInformationKeys
 * to a property name and passing any date part to SetRelease. A separate string-keyed parameter
 * bag, used through GetParameter and SetParameter, carries extra values such as the one
 * SettingFilePath reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using VALRIVIA.Framework.Net;

namespace Midarel.Entity
{
    /// <summary>
    /// 初期化、更新、バックアップ、リストアなどの操作の対象となるサーバー（コントローラー）のエンティティクラス
    /// </summary>
    /// <remarks>
    /// 接続先のアドレス、実行する操作、機器から読み込んだバージョン情報と、
    /// 拡張メソッドが使う任意のパラメーターを保持します。
    /// </remarks>
    public class ServerEntity : INetDevice
    {
        #region Field

        /// <summary>
        /// バージョンファイルのキーと、値を設定するプロパティの対応です。キーは大文字小文字を区別しません。
        /// </summary>
        /// <remarks>
        /// ROM/WEB は単体の機器、AMTC_* はタッチスクリーンの機器のキーです（UpgradeManager が読むキーと同じ）。
        /// プロパティ名そのものもキーとして使えます。
        /// </remarks>
        private static readonly Dictionary<string, string> RomInformationKeys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "ROM", "Version" },
            { "AMTC_Service", "Version" },
            { "Version", "Version" },
            { "AMTC_UI", "UIVersion" },
            { "UIVersion", "UIVersion" },
            { "WEB", "WebVersion" },
            { "AMTC_WebBase", "WebVersion" },
            { "WebVersion", "WebVersion" },
            { "AMTC_EnergyMonitor", "EMVersion" },
            { "EMVersion", "EMVersion" },
            { "Release", "Release" },
            { "WebRelease", "WebRelease" },
        };

        /// <summary>アドレスフィールド</summary>
        private string _address;
        /// <summary>空調システムタイプフィールド</summary>
        private SystemTypes _systemType;
        /// <summary>サーバータイプフィールド</summary>
        private ServerTypes _serverType;
        /// <summary>操作フィールド</summary>
        private int _operation;
        /// <summary>Truncateグループフィールド</summary>
        private int _truncateGroup;
        /// <summary>バックアップ先ディレクトリフィールド</summary>
        private string _backupDirectory;
        /// <summary>リストア元ディレクトリフィールド</summary>
        private string _restoreDirectory;
        /// <summary>言語フィールド</summary>
        private string _language;
        /// <summary>バージョンフィールド</summary>
        private string _version;
        /// <summary>UIバージョンフィールド</summary>
        private string _uiVersion;
        /// <summary>エネルギーモニターバージョンフィールド</summary>
        private string _emVersion;
        /// <summary>Webバージョンフィールド</summary>
        private string _webVersion;
        /// <summary>リリース日フィールド</summary>
        private DateTime _release;
        /// <summary>Webリリース日フィールド</summary>
        private DateTime _webRelease;
        /// <summary>パラメーターフィールド</summary>
        private readonly Dictionary<string, object> _parameters;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="address">接続先のアドレス</param>
        public ServerEntity(string address)
        {
            // Only the address comes from the caller; every other field gets a fixed starting
            // value, so no string property is null on a new instance.
            this._address = address;
            this._systemType = SystemTypes.None;
            this._serverType = ServerTypes.None;
            this._operation = 0;
            this._truncateGroup = 0;
            this._backupDirectory = string.Empty;
            this._restoreDirectory = string.Empty;
            this._language = string.Empty;
            // Versions start empty, which VersionStream.Write reads as "not known" and leaves out.
            this._version = string.Empty;
            this._uiVersion = string.Empty;
            this._emVersion = string.Empty;
            this._webVersion = string.Empty;
            // MinValue marks a release date that has not been read; SetRelease overwrites it only
            // when a date actually parses.
            this._release = DateTime.MinValue;
            this._webRelease = DateTime.MinValue;
            // This dictionary uses the default comparer, so parameter keys are case-sensitive,
            // unlike the version-file keys.
            this._parameters = new Dictionary<string, object>();
        }

        #endregion

        #region Property

        /// <summary>接続先のアドレス</summary>
        public string Address
        {
            get { return this._address; }
            set { this._address = value; }
        }

        /// <summary>空調システムタイプ</summary>
        public SystemTypes SystemType
        {
            get { return this._systemType; }
            set { this._systemType = value; }
        }

        /// <summary>サーバータイプ</summary>
        public ServerTypes ServerType
        {
            get { return this._serverType; }
            set { this._serverType = value; }
        }

        /// <summary>実行する操作（操作の番号）</summary>
        public int Operation
        {
            get { return this._operation; }
            set { this._operation = value; }
        }

        /// <summary>対象のTruncateグループ（フラグの組み合わせ）</summary>
        public int TruncateGroup
        {
            get { return this._truncateGroup; }
            set { this._truncateGroup = value; }
        }

        /// <summary>バックアップ先ディレクトリ</summary>
        public string BackupDirectory
        {
            get { return this._backupDirectory; }
            set { this._backupDirectory = value; }
        }

        /// <summary>リストア元ディレクトリ</summary>
        public string RestoreDirectory
        {
            get { return this._restoreDirectory; }
            set { this._restoreDirectory = value; }
        }

        /// <summary>言語（"ja"、"en"）</summary>
        public string Language
        {
            get { return this._language; }
            set { this._language = value; }
        }

        /// <summary>バージョン（ROM）</summary>
        public string Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        /// <summary>UIのバージョン</summary>
        public string UIVersion
        {
            get { return this._uiVersion; }
            set { this._uiVersion = value; }
        }

        /// <summary>エネルギーモニターのバージョン</summary>
        public string EMVersion
        {
            get { return this._emVersion; }
            set { this._emVersion = value; }
        }

        /// <summary>Webのバージョン</summary>
        public string WebVersion
        {
            get { return this._webVersion; }
            set { this._webVersion = value; }
        }

        /// <summary>リリース日（ROM）</summary>
        public DateTime Release
        {
            get { return this._release; }
            set { this._release = value; }
        }

        /// <summary>Webのリリース日</summary>
        public DateTime WebRelease
        {
            get { return this._webRelease; }
            set { this._webRelease = value; }
        }

        /// <summary>アップロードする設定ファイルのパス（パラメーター SettingFilePath。スクリプトの {SettingFilePath}）</summary>
        public string SettingFilePath
        {
            // Returns null both when the parameter is absent and when it holds a value that is not
            // a string, because of the as cast.
            get { return this.GetParameter("SettingFilePath") as string; }
        }

        #endregion

        #region Method

        /// <summary>
        /// パラメーターを取得します。
        /// </summary>
        /// <param name="key">パラメーターのキー</param>
        /// <returns>パラメーターの値。設定されていない場合は null</returns>
        public object GetParameter(string key)
        {
            object value;
            // TryGetValue turns a missing key into null instead of the KeyNotFoundException an
            // indexer would throw; a null key still throws ArgumentNullException from the
            // dictionary.
            return this._parameters.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// パラメーターを設定します。同じキーの値は置き換えます。
        /// </summary>
        /// <param name="key">パラメーターのキー</param>
        /// <param name="value">パラメーターの値</param>
        public void SetParameter(string key, object value)
        {
            // Indexer assignment adds or overwrites, so setting the same key twice keeps only the
            // last value, and a null value is stored rather than removing the key.
            this._parameters[key] = value;
        }

        /// <summary>
        /// 機器のバージョンファイルの内容を解析して、バージョンとリリース日を設定します。
        /// </summary>
        /// <param name="text">バージョンファイルの内容</param>
        /// <remarks>
        /// 各行は「キー:値[:リリース日]」の形式です。例えば「ROM:2.10:2013/09/18」は Version に 2.10、
        /// Release に 2013/09/18 を設定します。キーのない行、知らないキーの行は読み飛ばします。
        /// ファイルにないバージョンは変更しません。
        /// </remarks>
        public void SetRomInformation(string text)
        {
            // A null text throws instead of being treated as an empty file.
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            using (StringReader reader = new StringReader(text))
            {
                string line;
                // ReadLine splits on carriage return, line feed or both, so either line ending
                // parses the same way; an empty text yields no lines and changes nothing.
                while ((line = reader.ReadLine()) != null)
                {
                    // Only the first colon separates the key. A line with no colon (-1) or one
                    // that starts with a colon (0) has no key and is skipped.
                    int separator = line.IndexOf(':');
                    if (separator <= 0)
                    {
                        continue;
                    }

                    string propertyName;
                    // The key is trimmed and looked up case-insensitively, so " rom " and "ROM"
                    // both map to Version; property names such as UIVersion also work as keys.
                    if (!RomInformationKeys.TryGetValue(line.Substring(0, separator).Trim(), out propertyName))
                    {
                        continue;
                    }

                    // The value runs to the second colon; whatever follows it is the release date,
                    // which may itself hold colons ("2013/09/18 10:20:30").
                    string rest = line.Substring(separator + 1);
                    int second = rest.IndexOf(':');
                    // With "ROM:2.10", rest is "2.10" and second is -1, so value becomes "2.10"
                    // and release stays empty, which leaves the ROM date unchanged.
                    string value = (second < 0 ? rest : rest.Substring(0, second)).Trim();
                    string release = second < 0 ? string.Empty : rest.Substring(second + 1).Trim();

                    // Only Version and WebVersion lines pass their trailing part to SetRelease;
                    // UIVersion and EMVersion lines ignore anything after the second colon.
                    switch (propertyName)
                    {
                        case "Version":
                            // Each matching line overwrites the previous value, so when a file has
                            // both a ROM line and an AMTC_Service line, the later one wins.
                            this.Version = value;
                            this.SetRelease(release, false);
                            break;
                        case "UIVersion":
                            this.UIVersion = value;
                            break;
                        case "EMVersion":
                            this.EMVersion = value;
                            break;
                        case "WebVersion":
                            this.WebVersion = value;
                            this.SetRelease(release, true);
                            break;
                        case "Release":
                            // A Release line carries the date as its value, so text split at the
                            // second colon is joined back with a colon to rebuild a date that
                            // includes a time.
                            this.SetRelease(second < 0 ? value : value + ":" + release, false);
                            break;
                        case "WebRelease":
                            this.SetRelease(second < 0 ? value : value + ":" + release, true);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// リリース日の文字列を日付に変換して設定します。空または日付でない場合は変更しません。
        /// </summary>
        /// <param name="text">リリース日の文字列</param>
        /// <param name="web">Webのリリース日のときは true</param>
        private void SetRelease(string text, bool web)
        {
            DateTime release;
            // Empty text skips parsing, and a parse failure also returns early, so a bad date
            // never resets an earlier value. Parsing uses the invariant culture, so the result
            // does not depend on the machine's regional settings.
            if (string.IsNullOrEmpty(text)
                || !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out release))
            {
                return;
            }

            // The flag only chooses which of the two date properties receives the parsed value.
            if (web)
            {
                this.WebRelease = release;
            }
            else
            {
                this.Release = release;
            }
        }

        #endregion
    }
}
