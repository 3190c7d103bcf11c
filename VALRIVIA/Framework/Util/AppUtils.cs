using System;
using System.Configuration;
using System.Reflection;

namespace VALRIVIA.Framework.Util
{
    /// <summary>
    /// アプリケーション情報のユーティリティ静的クラスです。
    /// </summary>
    public static class AppUtils
    {
        /// <summary>
        /// アプリケーションのフォルダーのパスを取得します。
        /// </summary>
        /// <returns>アプリケーションのフォルダーのパス</returns>
        public static string GetAppPath()
        {
            return System.IO.Path.GetDirectoryName(GetExecutingAssembly().Location);
        }

        /// <summary>
        /// アプリケーション構成ファイル（アプリケーションの「.config」）の appSettings から値を取得します。
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>値。キーがない場合は null。</returns>
        public static string GetAppSetting(string key)
        {
            KeyValueConfigurationElement element = ConfigurationManager.OpenExeConfiguration(GetExecutingAssembly().Location).AppSettings.Settings[key];
            return element == null ? null : element.Value;
        }

        /// <summary>
        /// エントリ アセンブリを取得します。アンマネージ コードから読み込まれた場合は null です。
        /// </summary>
        /// <returns>エントリ アセンブリ</returns>
        public static Assembly GetEntryAssembly()
        {
            return Assembly.GetEntryAssembly();
        }

        /// <summary>
        /// このフレームワークを含むアプリケーションのアセンブリを取得します。
        /// </summary>
        /// <returns>実行中のアセンブリ</returns>
        public static Assembly GetExecutingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
