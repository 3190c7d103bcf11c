namespace VALRIVIA.Framework
{
    /// <summary>
    /// エンティティの基底クラスです。
    /// 複製の共通機能を提供します。公開する状態は持たないため、XML シリアライズの対象を妨げません。
    /// </summary>
    public abstract class AbstractEntity
    {
        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー</returns>
        public object Clone()
        {
            return this.ShallowClone();
        }

        /// <summary>
        /// このインスタンスの簡易コピー（メンバーごとのコピー）を作成します。
        /// </summary>
        /// <returns>このインスタンスの簡易コピー</returns>
        protected object ShallowClone()
        {
            return this.MemberwiseClone();
        }
    }
}
