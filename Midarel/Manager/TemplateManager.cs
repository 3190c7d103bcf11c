using System;
using System.IO;
using VALRIVIA.Framework.Util;
using VALRIVIA.Framework.Serialization;
using Midarel.Entity;

namespace Midarel.Manager
{
    /// <summary>テンプレート定義ファイルを読み込むマネージャーのクラスです</summary>
    /// <remarks>
    /// テンプレート定義ファイルは <see cref="TemplateCollection"/> をXMLシリアライズしたファイルです。
    /// </remarks>
    public class TemplateManager
    {
        /// <summary>既定のテンプレート定義ファイルのパスを示すアプリケーション設定のキーです</summary>
        private const string TEMPLATE_SETTING_KEY = "Template";

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <remarks></remarks>
        public TemplateManager()
        {
        }

        /// <summary>既定のテンプレート定義ファイルを読み込む</summary>
        /// <returns>テンプレート定義の集合</returns>
        /// <remarks>既定のファイルは、アプリケーションのフォルダーと設定「Template」を結合したパスです。</remarks>
        public TemplateCollection Load()
        {
            string setting = AppUtils.GetAppSetting(TEMPLATE_SETTING_KEY);
            if (string.IsNullOrEmpty(setting))
            {
                throw new InvalidOperationException("The application setting \"" + TEMPLATE_SETTING_KEY + "\" is not set.");
            }
            return Load(Path.Combine(AppUtils.GetAppPath(), setting));
        }

        /// <summary>テンプレート定義ファイルを読み込む</summary>
        /// <param name="path">テンプレート定義ファイルパス</param>
        /// <returns>テンプレート定義の集合</returns>
        public TemplateCollection Load(string path)
        {
            // A missing or malformed file throws from the serializer, as in BmsManager.
            XmlFileSerializer<TemplateCollection> serial = new XmlFileSerializer<TemplateCollection>();
            TemplateCollection collection = serial.Deserialize(path);
            if (collection == null)
            {
                throw new InvalidOperationException();
            }
            return collection;
        }

        /// <summary>指定のシステムのテンプレート定義ファイルを読み込む</summary>
        /// <param name="systemType">システム区分</param>
        /// <returns>テンプレート定義の集合</returns>
        /// <remarks>ファイルはBMSファイルのそのシステムの TemplateFilePath (アプリケーションのフォルダーからの相対パス) です。</remarks>
        public TemplateCollection Load(SystemTypes systemType)
        {
            BmsEntity bms = new BmsManager().GetBmsEntity(systemType);
            if (bms == null)
            {
                throw new ArgumentException("The BMS file has no entry for " + systemType.ToString() + ".", "systemType");
            }
            // Path.Combine keeps a rooted TemplateFilePath as it is, as SFCLibrary.GetTemplateFullPath does.
            return Load(Path.Combine(AppUtils.GetAppPath(), bms.TemplateFilePath));
        }
    }
}
