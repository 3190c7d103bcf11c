/*
 * Describes one relay interface by its number and its channel array, sorts by that number, and
 * makes copies through the CloneableClone<T> extension. Channels has no initializer, so it is null
 * until set.
 */
using System;
using System.ComponentModel;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// 子機インターフェース毎
    /// </summary>
    public class RelayInterface : IComparable, ICloneable
    {

        #region プロパティ

        /// <summary>
        /// 機器ナンバー(子機Noを含む) プロパティ
        /// </summary>
        [DefaultValue(0)]
        public int InterfaceNo { get; set; }

        /// <summary>
        /// チャネルタイプ プロパティ
        /// </summary>
        public Channel[] Channels { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public RelayInterface Clone()
        {
            return this.CloneableClone<RelayInterface>();
        }

        /// <summary>
        /// 機器ナンバーを使って並び替えをする
        /// </summary>
        /// <param name="obj">比較するオブジェクト</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Sorts ascending by InterfaceNo using int.CompareTo, which cannot overflow. The
            // argument must be a non-null RelayInterface, because otherwise the cast or the member
            // access throws.
            return this.InterfaceNo.CompareTo(((RelayInterface)obj).InterfaceNo);
        }

        #endregion

        #region ICloneableメンバー

        object ICloneable.Clone()
        {
            return this.CloneableClone<RelayInterface>();
        }

        #endregion

    }
}
