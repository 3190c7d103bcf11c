/*
 * Describes the scripts and truncate entries that belong to one system type and server type pair.
 * Ordering looks only at SystemType. Equality and hashing look only at SystemType and
 * ScriptCollection, so ServerType and TruncateCollection never affect comparisons.
 */
using System;
using System.Xml.Serialization;
using VALRIVIA.Framework;
using VALRIVIA.Framework.Net.Scripts;

namespace Midarel.Entity
{
    /// <summary>
    /// デバイスエンティティクラス
    /// </summary>
    public class DeviceEntity : AbstractEntity, IComparable, IComparable<DeviceEntity>, IEquatable<DeviceEntity>
    {
        /// <summary>空調システムタイプフィールド</summary>
        private SystemTypes _systemType;
        /// <summary>サーバータイプフィールド</summary>
        private ServerTypes _serverType;
        /// <summary>スクリプトリストフィールド</summary>
        private ScriptCollection _scriptCollection;
        /// <summary>Truncateリストフィールド</summary>
        private TruncateCollection _truncateCollection;

        /// <summary>空調システムタイプ</summary>
        public SystemTypes SystemType
        {
            get { return this._systemType; }
            set { this._systemType = value; }
        }

        /// <summary> サーバータイプ </summary>
        public ServerTypes ServerType
        {
            get { return this._serverType; }
            set { this._serverType = value; }
        }

        /// <summary>スクリプトコレクション</summary>
        [XmlArrayItem(typeof(ScriptEntity))]
        public ScriptCollection ScriptCollection
        {
            get { return this._scriptCollection; }
        }

        /// <summary>Truncateリスト</summary>
        [XmlArrayItem(typeof(TruncateEntity))]
        public TruncateCollection TruncateCollection
        {
            get { return this._truncateCollection; }
        }

        /// <summary>コンストラクタ</summary>
        public DeviceEntity()
        {
            // Both types start at None, so an unconfigured entry matches a lookup in
            // Command.GetDevice or DeviceCollection.GetEntity only when None is asked for.
            this._systemType = SystemTypes.None;
            this._serverType = ServerTypes.None;
            // The collections are created here because their properties are get-only;
            // XmlSerializer adds ScriptEntity and TruncateEntity items to these instances.
            this._scriptCollection = new ScriptCollection();
            this._truncateCollection = new TruncateCollection();
        }

        /// <summary>比較する</summary>
        public int CompareTo(object obj)
        {
            if (false == (obj is DeviceEntity))
            {
                // A null argument fails the is test too, so it also ends up as ArgumentException.
                throw new System.ArgumentException("obj");
            }

            return this.CompareTo((DeviceEntity)obj);
        }

        /// <summary>比較する</summary>
        public int CompareTo(DeviceEntity other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // Two entries for the same system type but different server types compare as 0.
            return this.SystemType.CompareTo(other.SystemType);
        }

        /// <summary>等しいか</summary>
        public override bool Equals(object obj)
        {
            if (false == (obj is DeviceEntity))
            {
                return false;
            }

            return this.Equals((DeviceEntity)obj);
        }

        /// <summary>等しいか</summary>
        public bool Equals(DeviceEntity other)
        {
            // 右辺値がnullならば等しくない
            if (other == null)
            {
                return false;
            }
            else
            {
                // ScriptCollection is compared through its own Equals method. Entries that differ
                // only in ServerType or TruncateCollection count as equal.
                return this.SystemType.Equals(other.SystemType) &&
                    this.ScriptCollection.Equals(other.ScriptCollection);
            }
        }

        /// <summary>ハッシュ値を取得する</summary>
        public override int GetHashCode()
        {
            // Hashes the same two members that Equals compares, so equal entries always get equal
            // hashes.
            return this.SystemType.GetHashCode() ^ this.ScriptCollection.GetHashCode();
        }
        
        /// <summary>等しいか</summary>
        public static bool operator ==(DeviceEntity x, DeviceEntity y)
        {
            // The reference checks keep the operator from recursing into itself on null operands;
            // two nulls are equal.
            if (object.ReferenceEquals(x, null))
            {
                return object.ReferenceEquals(y, null);
            }

            return x.Equals(y);
        }

        /// <summary>等しくないか</summary>
        public static bool operator !=(DeviceEntity x, DeviceEntity y)
        {
            return !(x == y);
        }
    }
}
