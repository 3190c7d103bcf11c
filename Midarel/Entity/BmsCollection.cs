/*
 * Finds BMS entities by system, or by system and server, using a linear scan in the collection's
 * enumeration order. GetEntity returns the first match or null. GetCollection gathers every match
 * into a new BmsCollection that holds the same instances.
 */
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// BMSファイル（Bmsゲートウェイのエンティティの一覧）のコレクションクラス
    /// </summary>
    public class BmsCollection : GenericCollection<BmsEntity>
    {
        /// <summary>コンストラクタ</summary>
        public BmsCollection()
            : base()
        {

        }

        /// <summary>
        /// 指定のシステムの最初のBMSを取得する。ない場合は null。
        /// </summary>
        /// <param name="systemType">システム</param>
        public BmsEntity GetEntity(SystemTypes systemType)
        {
            // When several entries share a system, the one enumerated first wins; an empty
            // collection or no match falls through to null.
            foreach (BmsEntity item in this)
            {
                if (item.SystemType == systemType)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 指定のシステムとサーバーのBMSを取得する。ない場合は null。
        /// </summary>
        /// <param name="systemType">システム</param>
        /// <param name="serverType">サーバー</param>
        public BmsEntity GetEntity(SystemTypes systemType, ServerTypes serverType)
        {
            foreach (BmsEntity item in this)
            {
                // Both keys must match, so an entry with the right system but another server is
                // skipped.
                if (item.SystemType == systemType && item.ServerType == serverType)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 指定のシステムのBMSをすべて集めたコレクションを取得する。
        /// </summary>
        /// <param name="systemType">システム</param>
        /// <remarks>要素は複製せず、このコレクションと同じインスタンスを持つ。</remarks>
        public BmsCollection GetCollection(SystemTypes systemType)
        {
            // A new collection is returned even when nothing matches, so callers get an empty
            // BmsCollection rather than null.
            BmsCollection result = new BmsCollection();
            foreach (BmsEntity item in this)
            {
                if (item.SystemType == systemType)
                {
                    result.Add(item);
                }
            }

            return result;
        }
    }
}
