/*
 * Looks up BMS entries by system type and server type in a CountryBmsCollection that is read from
 * XML. The path and the loaded collection are static, so all instances share them. Building a
 * manager with a path, or with forceRefresh set to true, replaces both for every instance; the
 * parameterless constructor changes nothing. Lookups go through GetBmsCollection, which reads the
 * file on first use if no collection is loaded yet.
 */
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    public class CountryBmsManager
    {
        private static string _path = FileUtility.GetAppSettingPath("System");
        private static CountryBmsCollection _collection;

        public CountryBmsManager()
        {
        }

        /// <summary>ファイルパスを指定して初期化する場合に使用するコンストラクタ。</summary>
        /// <param name="path">ファイルパス。</param>
        public CountryBmsManager(string path)
        {
            _path = path;
            _collection = Read();
        }

        /// <summary>_collectionの再読み込み要求の有無を指定して初期化する場合に使用するコンストラクタ。</summary>
        /// <param name="forceRefresh"><seealso cref="bool"/> - _collectionの再読み込み要求の有無。</param>
        public CountryBmsManager(bool forceRefresh)
        {
            // When forceRefresh is false, the shared path and collection stay as they are, and any
            // collection already loaded keeps being used.
            if (forceRefresh)
            {
                _path = FileUtility.GetAppSettingPath("System");
                _collection = Read();
            }
        }

        public CountryBmsCollection Read()
        {
            var serializer = new GenericXmlSerializer<CountryBmsCollection>();
            return serializer.ReadObject(_path);
        }

        public BmsEntity GetBmsEntity(SystemTypes systemType, ServerTypes serverType)
        {
            var bmsCollection = GetBmsCollection();
            var bmsEntity = bmsCollection.GetEntity(systemType, serverType);
            return bmsEntity;
        }

        public bool ExistBmsEntity(SystemTypes systemType, ServerTypes serverType)
        {
            return GetBmsEntity(systemType, serverType) != null;
        }

        private BmsCollection GetBmsCollection()
        {
            // Lazy load: the file is read only when no collection is held. A collection loaded by
            // any instance, or by an earlier call, is reused.
            _collection = _collection ?? Read();
            return _collection.GetBmsCollection();
        }
    }
}
