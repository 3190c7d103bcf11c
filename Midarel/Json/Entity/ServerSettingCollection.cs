/*
 * A List of ServerSetting that copies itself entry by entry. The private CloneableClone builds a
 * new collection and fills it with each entry's own Clone, in list order.
 */
using System.Collections.Generic;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// ESMRT保有サーバー情報
    /// </summary>
    public class ServerSettingCollection : List<ServerSetting>, System.ICloneable
    {
        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public ServerSettingCollection Clone()
        {
            return (ServerSettingCollection)CloneableClone();
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Both Clone paths call this instance method, not the generic extension. An empty list
        /// gives an empty new collection.
        /// </summary>
        private ServerSettingCollection CloneableClone()
        {
            var o = new ServerSettingCollection();
            // 保有サーバー情報が存在する分繰り返し
            foreach (var serverSetting in this)
            {
                o.Add(serverSetting.Clone());
            }

            return o;
        }

        object System.ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion

    }
}
