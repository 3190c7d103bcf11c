/*
 * Keeps the list of device entries and finds the one that matches a given system type and server
 * type pair.
 */
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// コマンドエンティティクラス
    /// </summary>
    public class Command
    {
        /// <summary>システム項目リストフィールド</summary>
        private DeviceCollection _deviceCollection;

        /// <summary>システム項目コレクション</summary>
        [XmlArrayItem(typeof(DeviceEntity))]
        public DeviceCollection DeviceCollection
        {
            get { return this._deviceCollection; }
        }

        /// <summary>コンストラクタ</summary>
        public Command()
        {
            this._deviceCollection = new DeviceCollection();
        }

        /// <summary>指定したシステムタイプとサーバータイプのデバイスエンティティを取得する</summary>
        public DeviceEntity GetDevice(SystemTypes systemType, ServerTypes serverType)
        {
            // Scans in list order and returns the first match, so if two entries share both types
            // the earlier one wins. Returns null when nothing matches or the list is empty.
            foreach (DeviceEntity item in this._deviceCollection)
            {
                if (item.SystemType == systemType && item.ServerType == serverType)
                {
                    return item;
                }
            }

            return null;
        }
    }
}
