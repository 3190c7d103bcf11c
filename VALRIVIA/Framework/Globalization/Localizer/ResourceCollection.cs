using System.Xml.Serialization;
using VALRIVIA.Framework.Collections;

namespace VALRIVIA.Framework.Globalization.Localizer
{
    /// <summary>
    /// ローカライズのリソースのコレクションです。
    /// 検索は二分探索のため、使う前に Sort() でキーの順に並べておきます。
    /// </summary>
    [XmlInclude(typeof(ResourceEntity))]
    public class ResourceCollection : GenericCollection<ResourceEntity>
    {
        /// <summary>
        /// 指定したエンティティと同じキーのエンティティを取得します。
        /// </summary>
        /// <param name="key">キーを持つエンティティ</param>
        /// <returns>見つかったエンティティ。ない場合は null。</returns>
        public ResourceEntity GetResourceEntity(ResourceEntity key)
        {
            int index = this.BinarySearch(key);

            if (index > -1)
            {
                return this[index];
            }

            return null;
        }
    }
}
