/*
 * Loads and saves a collection of BMS definitions as an XML file through XmlFileSerializer. By
 * default the file is at a path built from the application folder and the "System" app setting.
 * Read and Write use that default path or one given per call, and the GetBmsEntity and
 * GetBmsCollection lookups read the file again on every call, so no collection is cached between
 * calls.
 */
using System;
using System.IO;
using VALRIVIA.Framework.Util;
using VALRIVIA.Framework.Serialization;
using Midarel.Entity;

namespace Midarel.Manager
{
    /// <summary>BMSファイルマネージャーのクラスです</summary>
    public class BmsManager
    {
        /// <summary>BMSファイルのパスです</summary>
        private string _path;

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <remarks></remarks>
        public BmsManager()
        {
            // The "System" setting is joined to the application path; if the setting holds an
            // absolute path, Path.Combine returns that path alone.
            _path = Path.Combine(AppUtils.GetAppPath(), AppUtils.GetAppSetting("System"));
        }

        /// <summary>
        /// 新しいインスタンスを生成する
        /// </summary>
        /// <param name="path">BMSファイルパス</param>
        /// <remarks></remarks>
        public BmsManager(string path)
        {
            _path = path;
        }

        /// <summary>BMSファイルを読み込む</summary>
        /// <returns>BMSファイルを基に生成したテンプレート定義ファイルの集合</returns>
        public BmsCollection Read()
        {
            return Read(_path);
        }

        /// <summary>BMSファイルを読み込む</summary>
        /// <param name="path">書き込むBMSファイルパス</param>
        /// <returns>BMSファイルを基に生成したテンプレート定義ファイルの集合</returns>
        public BmsCollection Read(string path)
        {
            XmlFileSerializer<BmsCollection> serial = new XmlFileSerializer<BmsCollection>();
            BmsCollection collection = serial.Deserialize(path);
            // A null result from the serializer becomes InvalidOperationException, so callers
            // never receive null.
            if (collection == null)
            {
                throw new InvalidOperationException();
            }
            return collection;
        }

        /// <summary>BMSファイルを書き込む</summary>
        /// <param name="collection">BMSファイルを基に生成したテンプレート定義ファイルの集合</param>
        public void Write(BmsCollection collection)
        {
            Write(_path, collection);
        }

        /// <summary>BMSファイルを書き込む</summary>
        /// <param name="path">書き込むBMSファイルパス</param>
        /// <param name="collection">BMSファイルを基に生成したテンプレート定義ファイルの集合</param>
        public void Write(string path, BmsCollection collection)
        {
            XmlFileSerializer<BmsCollection> serial = new XmlFileSerializer<BmsCollection>();
            // The whole collection is written in one pass; the overload without a path passes
            // _path here.
            serial.Serialize(path, collection);
        }

        /// <summary>BMSファイルから指定のシステムのBMSを取得する</summary>
        /// <param name="systemType">システム</param>
        public BmsEntity GetBmsEntity(SystemTypes systemType)
        {
            // Each lookup deserializes the whole file, so repeated lookups repeat the file read
            // and see any changes made on disk since.
            return Read().GetEntity(systemType);
        }

        /// <summary>BMSファイルから指定のシステムのサーバーのBMSを取得する</summary>
        /// <param name="systemType">システム</param>
        /// <param name="serverType">サーバー</param>
        public BmsEntity GetBmsEntity(SystemTypes systemType, ServerTypes serverType)
        {
            return Read().GetEntity(systemType, serverType);
        }

        /// <summary>BMSファイルから指定のシステムのSystemItemsを取得する</summary>
        /// <param name="systemType">システム</param>
        public BmsCollection GetBmsCollection(SystemTypes systemType)
        {
            return Read().GetCollection(systemType);
        }
    }
}
