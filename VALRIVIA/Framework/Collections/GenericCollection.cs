using System;
using System.Collections;
using System.Collections.Generic;

namespace VALRIVIA.Framework.Collections
{
    /// <summary>
    /// 型指定可能なエンティティのコレクションの基底クラスです。
    /// XML シリアライズ可能なリストとして、各エンティティのコレクションが継承します。
    /// </summary>
    /// <typeparam name="T">要素の型</typeparam>
    [Serializable]
    public class GenericCollection<T> : List<T>
    {
        /// <summary>
        /// GenericCollection クラスの新しいインスタンスを初期化します。
        /// </summary>
        public GenericCollection()
            : base()
        {
        }

        /// <summary>
        /// 指定した初期量で GenericCollection クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="capacity">初期量</param>
        public GenericCollection(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// 指定したコレクションの要素をコピーして GenericCollection クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="collection">コピー元のコレクション</param>
        public GenericCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// コピーではなく、このコレクションそのものを IList として取得します。
        /// </summary>
        protected IList List
        {
            get { return this; }
        }

        /// <summary>
        /// 同じ型の新しいコレクションに同じ要素を格納した簡易コピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー</returns>
        public object Clone()
        {
            GenericCollection<T> collection = (GenericCollection<T>)Activator.CreateInstance(this.GetType());
            collection.AddRange(this);
            return collection;
        }
    }
}
