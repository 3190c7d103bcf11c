/*
 * Keeps outdoor unit settings in a GenericCollection and adds lookup by unit number, filtering by
 * server and interface, the next free unit number and a deep copy. GetOutdoorSetting scans in
 * order and returns the first match, and GetNewUnitNo returns the largest No plus one. Nothing
 * here stops two units from sharing a No. CloneableClone adds each element's own Clone to a new
 * collection in the same order.
 */
using System;
using System.Collections.Generic;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// 室外機集合を表します。
    /// </summary>
    public class OutdoorSettingCollection : GenericCollection<OutdoorSetting>, ICloneable
    {
        #region コンストラクタ

        /// <summary>
        /// 空の <see cref="OutdoorSettingCollection"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public OutdoorSettingCollection()
            : base()
        { }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 指定した室外機Noの室外機を取得します。
        /// </summary>
        /// <param name="no">室外機No。</param>
        /// <returns>最初に見つかった室外機。無い場合は null。</returns>
        public OutdoorSetting GetOutdoorSetting(int no)
        {
            foreach (OutdoorSetting outdoor in this)
            {
                // With duplicate numbers, the earlier unit in the list is returned.
                if (outdoor.No == no)
                {
                    return outdoor;
                }
            }
            // Returns null when no unit has this No, so callers must check the result.
            return null;
        }

        /// <summary>
        /// 指定したサーバーのインターフェースに接続する室外機を、並び順のまま取得します。
        /// </summary>
        /// <param name="server">サーバーNo。</param>
        /// <param name="interfaceNo">インターフェース番号。</param>
        /// <returns>該当する室外機のリスト。</returns>
        public List<OutdoorSetting> GetOutdoorListToInterface(int server, int interfaceNo)
        {
            // A unit is kept only when both its Server and its InterfaceNo match.
            return this.FindAll(x => x.Server == server && x.InterfaceNo == interfaceNo);
        }

        /// <summary>
        /// 次に割り当てる室外機No（登録済みの最大の No + 1）を取得します。
        /// </summary>
        /// <returns>新しい室外機No。室外機が無い場合は 1。</returns>
        /// <remarks>戻り値 - 1 は最後に割り当てた No になり、呼び出し側はその室外機を <see cref="GetOutdoorSetting"/> で引きます。</remarks>
        public int GetNewUnitNo()
        {
            // Starting at 0 makes 1 the smallest result: units 3, 7 and 5 give 8, an empty
            // collection gives 1, and units numbered 0 or below also give 1.
            int max = 0;
            foreach (OutdoorSetting outdoor in this)
            {
                if (outdoor.No > max)
                {
                    max = outdoor.No;
                }
            }
            // Gaps are not reused: with units 1 and 5 the next number is 6.
            return max + 1;
        }

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー。</returns>
        public new OutdoorSettingCollection Clone()
        {
            return (OutdoorSettingCollection)this.CloneableClone();
        }

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー。</returns>
        /// <remarks>室外機を 1 件ずつ複製するので、コピーと元は要素を共有しません。</remarks>
        protected object CloneableClone()
        {
            var clone = new OutdoorSettingCollection();
            foreach (OutdoorSetting element in this)
            {
                // Clone is called on every element, so a null element throws here.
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
