/*
 * Serves system lists, system names and the country setting from a CountrySettingCollection read
 * as XML from the CountrySetting application path. The collection is static and is read only by
 * the first constructor call. Later instances reuse it, so changes to the file after that first
 * read are not picked up. Every query passes straight through to the collection.
 */
using System.Collections.Generic;
using System.Linq;
using VALRIVIA.Framework.Globalization.Localizer;
using Midarel.SFC.Entity;

namespace Midarel.SFC.Manager
{
    public class CountrySettingManager
    {
        private static readonly string _path
            = Utilities.FileUtility.GetAppSettingPath("CountrySetting");

        private static CountrySettingCollection _collection;

        public CountrySettingManager()
        {
            _collection = _collection ?? Read();
        }

        private CountrySettingCollection Read()
        {
            var serializer = new Utilities.GenericXmlSerializer<CountrySettingCollection>();
            return serializer.ReadObject(_path);
        }

        /// <summary>
        /// Turns each selectable system into a ResourceItem that holds its name and the integer
        /// value of its SystemTypes enum. FunctionTypes.None is the default filter.
        /// </summary>
        public IReadOnlyList<ResourceItem> GetSystemListResource(FunctionTypes targetFunction = FunctionTypes.None)
        {
            return _collection
                .GetSelectableSystemList(targetFunction).Select(s => new ResourceItem(s.Name, (int) s.System)).ToArray();
        }

        public CountrySettingEntity GetCountrySetting()
        {
            return _collection.GetCountrySetting();
        }

        public string GetSystemName(SystemTypes system)
        {
            return _collection.GetSystemName(system);
        }

        public IEnumerable<SystemSettingEntity> GetFunctionSystems(FunctionTypes targetFunction = FunctionTypes.None)
        {
            return _collection.GetSelectableSystemList(targetFunction);
        }
    }
}
