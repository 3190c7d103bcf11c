/*
 * A list of ControllerModel items that supports a deep copy: the clone holds new copies of each
 * model, not the same instances.
 */
using System.Collections.Generic;
using VALRIVIA.Framework.Collections;

namespace Midarel.Entity
{
    /// <summary>形名エンティティコレクションクラス</summary>
    public class ControllerModelCollection : GenericCollection<ControllerModel>, System.ICloneable
    {
        #region コンストラクタ

        /// <summary>初期化します</summary>
        public ControllerModelCollection()
            : base()
        {
        }

        /// <summary>指定した容量で初期化します</summary>
        public ControllerModelCollection(int capacity)
            : base(capacity)
        {
        }

        /// <summary>指定したエンティティコレクションを初期化します</summary>
        public ControllerModelCollection(IEnumerable<ControllerModel> collection)
            : base(collection)
        {
        }

        #endregion

        /// <summary> クローンを作成します </summary>
        /// <returns>コピー</returns>
        public ControllerModelCollection Clone()
        {
            return (ControllerModelCollection)this.CloneableClone();
        }

        #region ICloneable メンバ

        /// <summary>クローンを作成する</summary>
        object System.ICloneable.Clone()
        {
            // Copies item by item through ControllerModel.Clone, so editing a model in the clone
            // leaves the source collection's model untouched. An empty collection yields an empty
            // clone.
            ControllerModelCollection clone = new ControllerModelCollection();
            foreach (ControllerModel item in this)
            {
                clone.Add(item.Clone());
            }
            return clone;
        }

        #endregion
    }
}
