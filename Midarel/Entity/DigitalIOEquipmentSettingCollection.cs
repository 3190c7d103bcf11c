/*
 * Keeps digital IO equipment settings in a GenericCollection and adds a deep copy. CloneableClone
 * builds an empty collection and adds each element's own Clone in order; the public Clone and
 * ICloneable.Clone both call it. Because the public Clone is declared with new and hides the base
 * member, code holding the collection as its base type reaches the base's Clone instead.
 */
using System;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>
    /// デジタルIO機器設定のコレクションを表します。
    /// </summary>
    public class DigitalIOEquipmentSettingCollection : GenericCollection<DigitalIOEquipmentSetting>, ICloneable
    {
        #region コンストラクタ

        /// <summary>
        /// 空の <see cref="DigitalIOEquipmentSettingCollection"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DigitalIOEquipmentSettingCollection()
            : base()
        { }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー。</returns>
        public new DigitalIOEquipmentSettingCollection Clone()
        {
            return (DigitalIOEquipmentSettingCollection)this.CloneableClone();
        }

        /// <summary>
        /// このコレクションのコピーを作成します。
        /// </summary>
        /// <returns>このコレクションのコピー。</returns>
        /// <remarks>機器設定を 1 件ずつ複製するので、コピーと元は要素を共有しません。</remarks>
        protected object CloneableClone()
        {
            var clone = new DigitalIOEquipmentSettingCollection();
            foreach (DigitalIOEquipmentSetting element in this)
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
