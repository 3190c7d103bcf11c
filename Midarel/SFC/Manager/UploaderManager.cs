/*
 * Loads a CountryUploaderCollection from an XML file, by default at the path FileUtility returns
 * for "Uploader", and can write one back to any path.
 */
using Midarel.SFC.Entity;
using Midarel.SFC.Utilities;

namespace Midarel.SFC.Manager
{
    public class UploaderManager
    {
        private readonly string _path;
        private CountryUploaderCollection _collection;

        public UploaderManager()
        {
            _path = FileUtility.GetAppSettingPath("Uploader");
        }

        public UploaderManager(string path)
        {
            _path = path;
        }

        public CountryUploaderCollection Read()
        {
            var serializer = new GenericXmlSerializer<CountryUploaderCollection>();
            return serializer.ReadObject(_path);
        }

        public UploaderCollection GetUploaderCollection()
        {
            // The first call reads the file and caches the result; later calls reuse it without
            // rereading, and Read itself never updates the cache.
            _collection = _collection ?? Read();
            return _collection.GetUploaderCollection();
        }

        /// <summary>
        /// Writing does not refresh the cached collection.
        /// </summary>
        public void Write(string path, CountryUploaderCollection templateCollection)
        {
            var serializer = new GenericXmlSerializer<CountryUploaderCollection>();
            serializer.WriteObject(path, templateCollection);
        }
    }
}
