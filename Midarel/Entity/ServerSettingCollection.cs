/*
 * A collection of server settings whose Clone copies every element through ServerSetting.Clone, so
 * the copy holds new server objects in the same order.
 */
using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// ESMRT保有サーバー情報のコレクションを表します。
    /// </summary>
    public class ServerSettingCollection : GenericCollection<ServerSetting>, ICloneable
    {
        #region コンストラクタ

        /// <summary>
        /// 空の <see cref="ServerSettingCollection"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ServerSettingCollection()
            : base()
        { }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー。</returns>
        public new ServerSettingCollection Clone()
        {
            // The new modifier hides an inherited Clone, so this typed version is chosen only when
            // the variable's static type is ServerSettingCollection.
            return (ServerSettingCollection)this.CloneableClone();
        }

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー。</returns>
        /// <remarks>サーバーを 1 件ずつ複製するので、コピーと元は要素を共有しません。</remarks>
        protected object CloneableClone()
        {
            var clone = new ServerSettingCollection();
            // An empty collection yields an empty copy; a null element would throw here when its
            // Clone is called.
            foreach (ServerSetting element in this)
            {
                clone.Add(element.Clone());
            }
            return clone;
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion
    }
}
