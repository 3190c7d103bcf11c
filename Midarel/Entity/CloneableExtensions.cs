using System;

namespace Midarel.Entity
{
    /// <summary>
    /// 自身で CloneableClone を持たないエンティティとコレクションに、複製の共通入口を提供します。
    /// </summary>
    /// <remarks>
    /// 呼び出し元の各クラスは ICloneable.Clone を明示的に実装し、その中で新しいインスタンスを
    /// 組み立てています。この拡張はそこへ処理を渡すだけなので、ICloneable.Clone の中から
    /// CloneableClone を呼ぶクラスに使うと無限に再帰します。そうしたクラスは自身の
    /// CloneableClone を定義してください（インスタンスメソッドがこの拡張より優先されます）。
    /// </remarks>
    public static class CloneableExtensions
    {
        /// <summary>
        /// ICloneable.Clone で作成した複製を返します。
        /// </summary>
        /// <param name="source">複製元</param>
        /// <returns>複製されたオブジェクト</returns>
        public static object CloneableClone(this ICloneable source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return source.Clone();
        }
    }
}
