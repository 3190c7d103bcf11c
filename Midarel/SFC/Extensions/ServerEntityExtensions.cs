using System.Collections.Generic;
using System.IO;
using Midarel.Entity;
using Midarel.SFC.Entity;

namespace Midarel.SFC.Extensions
{
    /// <summary>
    /// サーバー用拡張メソッド群を提供します。
    /// </summary>
    public static partial class ServerEntityExtensions
    {
        #region constant fields

        /// <summary>
        /// Each key names one slot in the server's parameter store; a setter and its getter must
        /// use the same key, so renaming a value here orphans anything already stored under the old
        /// name.
        /// </summary>
        private static readonly string KeySystemDefault = "SystemDefault";
        private static readonly string KeySettingFilePath = "SettingFilePath";
        private static readonly string KeyAdditionalFiles = "AdditionalFiles";
        private static readonly string KeyOverrideMessageID = "OverrideMessageID";
        private static readonly string KeyBackupDirectorySuffix = "BackupDirectorySuffix";
        /// <summary>
        /// The stored key text differs from the field name; code that reads the store by the
        /// literal string must use "AllowSetServerVersion", not "SetServerVersion".
        /// </summary>
        private static readonly string KeySetServerVersion = "AllowSetServerVersion";
        private static readonly string KeySetForceVersion = "AllowSetForceVersion";
        private static readonly string KeyCommonForceTrue = "ForceTrue";

        #endregion

        #region public methods

        /// <summary>
        /// <see cref="ServerEntity"/> の既定値を設定します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="value">設定する <see cref="SystemModelDefault"/> のインスタンスを指定します。</param>
        public static void SetSystemDefault(this ServerEntity self, SystemModelDefault value)
        {
            self.SetParameter(KeySystemDefault, value);
        }

        /// <summary>
        /// <see cref="ServerEntity"/> の既定値を取得します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <returns>対象の <see cref="SystemModelDefault"/> のインスタンスを返します。</returns>
        public static SystemModelDefault GetSystemDefault(this ServerEntity self)
        {
            // The "as" cast yields null when nothing is stored or the stored object is of another
            // type, so callers must handle a null default.
            return self.GetParameter(KeySystemDefault) as SystemModelDefault;
        }

        /// <summary>
        /// <see cref="ServerEntity"/> の設定ファイルのパスを設定します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="value">設定する設定ファイルへのパスを指定します。</param>
        public static void SetSettingFilePath(this ServerEntity self, string value)
        {
            self.SetParameter(KeySettingFilePath, value);
        }

        /// <summary>
        /// <see cref="ServerEntity"/> の設定ファイルのパスを取得します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <returns>対象のファイルへのパスを返します。</returns>
        public static string GetSettingFilePath(this ServerEntity self)
        {
            // Returns null rather than an empty string when no path has been set or a non-string
            // was stored under this key.
            return self.GetParameter(KeySettingFilePath) as string;
        }

        /// <summary>
        /// <see cref="ServerEntity"/> の付随するファイル群へのパスを設定します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="value">含まれるファイル群への <see cref="FileInfo"/> のコレクションを指定します。</param>
        public static void SetAdditionalFiles(this ServerEntity self, IReadOnlyList<FileInfo> value)
        {
            self.SetParameter(KeyAdditionalFiles, value);
        }

        /// <summary>
        /// <see cref="ServerEntity"/> の付随するファイル群へのパスを取得します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <returns>含まれるファイル群への <see cref="FileInfo"/> のコレクションを返します。</returns>
        public static IReadOnlyList<FileInfo> GetAdditionalFiles(this ServerEntity self)
        {
            // Null when unset; the list is stored as passed, so changes the caller makes to a
            // mutable list behind this interface show through here.
            return self.GetParameter(KeyAdditionalFiles) as IReadOnlyList<FileInfo>;
        }

        /// <summary>
        /// サーバーに送付する <see cref="MessageID"/> を上書き設定します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="id">設定する <see cref="MessageID"/> を指定します。</param>
        public static void SetOverrideMessageID(this ServerEntity self, MessageID id)
        {
            self.SetParameter(KeyOverrideMessageID, id);
        }

        /// <summary>
        /// サーバーに送付する <see cref="MessageID"/> の上書き設定情報を取得します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="defaultID">既定値の <see cref="MessageID"/> を指定します。省略した場合は<see cref="MessageID.None"/>を設定します。</param>
        /// <returns>対象の <see cref="MessageID"/> を返します。</returns>
        public static MessageID GetOverrideMessageID(this ServerEntity self, MessageID defaultID = MessageID.None)
        {
            // Falls back to defaultID both when the key is absent and when the stored value is not
            // a MessageID, so a wrongly typed value is silently ignored.
            return self.GetParameter(KeyOverrideMessageID, defaultID);
        }

        /// <summary>
        /// <see cref="ServerEntity"/> のバックアップ先ディレクトリの接尾句を設定します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="suffix">設定するバックアップ先ディレクトリの接尾句を指定します。</param>
        public static void SetBackupDirectorySuffix(this ServerEntity self, string suffix)
        {
            self.SetParameter(KeyBackupDirectorySuffix, suffix);
        }

        /// <summary>
        /// <see cref="ServerEntity"/> のバックアップ先ディレクトリの接尾句を取得します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="defaultValue">既定値を指定します。省略した場合は <see cref="string.Empty"/> を返します。</param>
        /// <returns>対象の接尾句を返します。</returns>
        public static string GetBackupDirectorySuffix(this ServerEntity self, string defaultValue = "")
        {
            // An unset or non-string value yields defaultValue, which is an empty string unless
            // the caller passes another.
            return self.GetParameter(KeyBackupDirectorySuffix, defaultValue);
        }

        /// <summary>
        /// <see cref="ServerEntity"/> のサーバーのバージョンに合わせるかどうかを設定します。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="isForce"><see langword="false"/> を指定するとサーバーのバージョンに合わせ、<see langword="true"/> を指定すると強制設定バージョンに合わせます。</param>
        public static void SetUseVersion(this ServerEntity self, bool isForce)
        {
            // The two flags are always written as a pair with opposite values, so after this call
            // exactly one of them is true; setting either key alone elsewhere can leave both true
            // or both false.
            if (isForce)
            {
                self.SetParameter(KeySetServerVersion, false);
                self.SetParameter(KeySetForceVersion, true);
            }
            else
            {
                self.SetParameter(KeySetServerVersion, true);
                self.SetParameter(KeySetForceVersion, false);
            }
        }

        /// <summary>
        /// 指定した <see cref="ServerEntity"/> にバージョン比較を行わない選択肢が設定されるようにします。
        /// </summary>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        public static void SetCommonParameter(this ServerEntity self)
        {
            // Only ever writes true; nothing here clears the flag, so once set it stays set for
            // this server entity.
            self.SetParameter(KeyCommonForceTrue, true);
        }

        /// <summary>
        /// <see cref="ServerEntity"/> から <typeparamref name="T"/> の値を取得します。
        /// </summary>
        /// <typeparam name="T">取得する値の型を指定します。</typeparam>
        /// <param name="self"><see cref="ServerEntity"/> のインスタンスを指定します。</param>
        /// <param name="key">含まれるパラメーターにアクセスするキーを指定します。</param>
        /// <param name="defaultValue">既定値の <typeparamref name="T"/> を指定します。</param>
        /// <see cref="ServerEntity.GetParameter(string)"/> を参照してください。
        public static T GetParameter<T>(this ServerEntity self, string key, T defaultValue = default)
        {
            // not exist or not match, return default value.
            if(!(self.GetParameter(key) is T parameter))
            {
                // The pattern match fails for a missing key, a stored null, or a value of another
                // type, and all three give defaultValue; with T a value type and no default
                // supplied, that is default(T), such as false or 0.
                return defaultValue;
            }

            return parameter;
        }

        /// <summary>
        /// 対象の <see cref="ServerEntity"/> に対する言語設定を行います。<br/>
        /// タッチスクリーンシリーズの場合のみ、日本なら "ja"、日本以外なら "en" を設定します。
        /// </summary>
        /// <param name="self">対象の <see cref="ServerEntity"/> を指定します。</param>
        public static void SetLanguage(this ServerEntity self)
        {
            // Non touch screen servers keep whatever Language they already had; this method never
            // changes it for them.
            if (!self.IsTouchScreenSeries())
            {
                return;
            }

            // Only Japan maps to "ja"; every other country, with no further distinction, gets
            // "en".
            self.Language = Country.IsJapan ? "ja" : "en";
        }
        #endregion

        #region systemType

        /// <inheritdoc cref="SystemTypesExtensions.IsCompliantSeries(SystemTypes)"/>
        public static bool IsCompliantSeries(this ServerEntity self) => self.SystemType.IsCompliantSeries();

        /// <inheritdoc cref="SystemTypesExtensions.IsSmartManagerSeries(SystemTypes)"/>
        public static bool IsSmartManagerSeries(this ServerEntity self) => self.SystemType.IsSmartManagerSeries();

        /// <inheritdoc cref="SystemTypesExtensions.IsCompliant(SystemTypes)"/>
        public static bool IsCompliant(this ServerEntity self) => self.SystemType.IsCompliant();

        /// <inheritdoc cref="SystemTypesExtensions.IsSmartBmsManager(SystemTypes)"/>
        public static bool IsSmartBmsManager(this ServerEntity self) => self.SystemType.IsSmartBmsManager();

        /// <inheritdoc cref="SystemTypesExtensions.IsSeemasSeries(SystemTypes)"/>
        public static bool IsSeemasSeries(this ServerEntity self) => self.SystemType.IsSeemasSeries();

        /// <inheritdoc cref="SystemTypesExtensions.IsSeemasII(SystemTypes)"/>
        public static bool IsSeemasII(this ServerEntity self) => self.SystemType.IsSeemasII();

        /// <inheritdoc cref="SystemTypesExtensions.IsTouchScreenSeries(SystemTypes)"/>
        public static bool IsTouchScreenSeries(this ServerEntity self) => self.SystemType.IsTouchScreenSeries();

        /// <inheritdoc cref="SystemTypesExtensions.Is512TouchScreen(SystemTypes)"/>
        public static bool Is512TouchScreen(this ServerEntity self) => self.SystemType.Is512TouchScreen();

        /// <inheritdoc cref="SystemTypesExtensions.Is128TouchScreen(SystemTypes)"/>
        public static bool Is128TouchScreen(this ServerEntity self) => self.SystemType.Is128TouchScreen();

        /// <inheritdoc cref="SystemTypesExtensions.IsBACnet(SystemTypes)"/>
        public static bool IsBACnet(this ServerEntity self) => self.SystemType.IsBACnet();

        #endregion

        #region serverType

        /// <inheritdoc cref="ServerTypesExtensions.IsBNIF(ServerTypes)"/>
        public static bool IsBNIF(this ServerEntity self) => self.SystemType.IsBACnet() && self.ServerType.IsBNIF();

        /// <inheritdoc cref="ServerTypesExtensions.IsLocalServer(ServerTypes)"/>
        public static bool IsBACLocalServer(this ServerEntity self) => self.SystemType.IsBACnet() && self.ServerType.IsLocalServer();

        #endregion

        #region remoteType

        /// <inheritdoc cref="SystemTypesExtensions.IsRemoteMonitor(SystemTypes)"/>
        public static bool IsRemoteMonitor(this ServerEntity self) => self.SystemType.IsRemoteMonitor();

        /// <inheritdoc cref="SystemTypesExtensions.IsChillerRemote(SystemTypes)"/>
        public static bool IsChillerRemote(this ServerEntity self) => self.SystemType.IsChillerRemote();

        /// <inheritdoc cref="SystemTypesExtensions.IsMultiRemote(SystemTypes)"/>
        public static bool IsMultiRemote(this ServerEntity self) => self.SystemType.IsMultiRemote();

        /// <inheritdoc cref="SystemTypesExtensions.IsSDCI(SystemTypes)"/>
        public static bool IsSDCI(this ServerEntity self) => self.SystemType.IsSDCI();

        #endregion
    }
}
