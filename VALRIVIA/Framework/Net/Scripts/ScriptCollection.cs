/*
 * Holds a device's scripts and finds the one for a given operation. Equality and hashing compare
 * the elements in order, so two collections with the same scripts in the same sequence count as
 * equal.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System.Linq;
    using VALRIVIA.Framework.Collections;

    /// <summary>
    /// 装置のスクリプトのコレクション(操作ごとに1つ)を表します。
    /// </summary>
    public class ScriptCollection : GenericCollection<ScriptEntity>
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public ScriptCollection()
            : base()
        {
        }

        /// <summary>
        /// 指定した操作を実行するスクリプトを取得します。
        /// </summary>
        /// <param name="operation">操作の番号。</param>
        /// <returns>最初に見つかったスクリプト。ない場合は null。</returns>
        public ScriptEntity GetEntity(int operation)
        {
            // Null entries are skipped. If several scripts share one operation, the earliest in
            // the collection wins.
            return this.FirstOrDefault(script => script != null && script.Operation == operation);
        }

        /// <summary>
        /// 指定したオブジェクトが同じ順に等しいスクリプトを持つコレクションかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト。</param>
        /// <returns>等しい場合は true。</returns>
        public override bool Equals(object obj)
        {
            ScriptCollection other = obj as ScriptCollection;
            return other != null && this.SequenceEqual(other);
        }

        /// <summary>
        /// 要素からハッシュ値を求めます。
        /// </summary>
        /// <returns>ハッシュ値。</returns>
        public override int GetHashCode()
        {
            int hash = this.Count;
            foreach (ScriptEntity script in this)
            {
                // Starting from Count keeps collections of different lengths apart. For example,
                // one element with hash h gives 31 ^ h. Equal sequences have the same count and
                // element hashes, so this stays consistent with Equals.
                hash = (hash * 31) ^ (script == null ? 0 : script.GetHashCode());
            }

            return hash;
        }
        #endregion Methods
    }
}
