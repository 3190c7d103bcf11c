/*
 * Holds a script's actions in run order and gives the list value equality: two collections are
 * equal when they hold equal actions in the same order.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System.Linq;
    using VALRIVIA.Framework.Collections;

    /// <summary>
    /// スクリプトのアクションのコレクション(実行する順)を表します。
    /// </summary>
    public class ActionCollection : GenericCollection<ActionEntity>
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public ActionCollection()
            : base()
        {
        }

        /// <summary>
        /// 指定したオブジェクトが同じ順に等しいアクションを持つコレクションかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト。</param>
        /// <returns>等しい場合は true。</returns>
        public override bool Equals(object obj)
        {
            ActionCollection other = obj as ActionCollection;
            // SequenceEqual compares the elements with ActionEntity.Equals, so order matters, and
            // an instance of a derived type can also compare equal.
            return other != null && this.SequenceEqual(other);
        }

        /// <summary>
        /// 要素からハッシュ値を求めます。
        /// </summary>
        /// <returns>ハッシュ値。</returns>
        public override int GetHashCode()
        {
            int hash = this.Count;
            foreach (ActionEntity action in this)
            {
                // The hash is seeded with Count and mixed with 31 for each element, so order
                // changes it; a null element counts as 0. Example: [a, b] gives ((2*31)^a)*31^b.
                hash = (hash * 31) ^ (action == null ? 0 : action.GetHashCode());
            }

            return hash;
        }
        #endregion Methods
    }
}
