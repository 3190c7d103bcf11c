/*
 * A List of OutdoorSetting entries that adds copying. Both the typed Clone and the ICloneable one
 * pass the whole list to the CloneableClone<T> extension and ask for an OutdoorSettingCollection
 * back.
 */
using System.Collections.Generic;
using Midarel.Extensions;

namespace Midarel.Json.Entity
{
    /// <summary>
    /// 室外機集合
    /// </summary>
    public class OutdoorSettingCollection : List<OutdoorSetting>, System.ICloneable
    {
        #region 公開メソッド

        /// <summary>
        /// シリアライズを使ったDeepCopy(複製)したオブジェクトを作成する
        /// </summary>
        /// <returns>複製されたオブジェクト</returns>
        public OutdoorSettingCollection Clone()
        {
            return this.CloneableClone<OutdoorSettingCollection>();
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// Returns the same result as the typed Clone, as an object.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return this.CloneableClone<OutdoorSettingCollection>();
        }

        #endregion

    }
}
