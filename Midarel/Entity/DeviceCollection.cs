/*
 * A list of device entries with a lookup by system type.
 */
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// デバイスエンティティのコレクションクラス
    /// </summary>
    public class DeviceCollection : GenericCollection<DeviceEntity>
    {
        public DeviceCollection() : base()
        {

        }

        public DeviceEntity GetEntity(SystemTypes systemType)
        {
            // Returns the first entry whose system type matches, whatever its server type, or null
            // if none matches.
            foreach (DeviceEntity item in this)
            {
                if (item.SystemType == systemType)
                {
                    return item;
                }
            }

            return null;
        }
    }
}
