/*
 * Pairs a WinForms control with a string key. Ordering and the typed Equals look only at the key,
 * so two mappings of different controls with the same key compare as equal. Name comes from the
 * control and is empty when no control is set.
 */
using System;
using System.Windows.Forms;

namespace VALRIVIA.Framework.UI.Forms.Control
{
    /// <summary>
    /// コントロールの情報
    /// </summary>
    public class ControlMapping : AbstractEntity, IComparable, IComparable<ControlMapping>
    {
        #region プロパティ

        /// <summary>
        /// The key starts empty, but the setter accepts null, and a null key makes CompareTo throw
        /// a NullReferenceException.
        /// </summary>
        private string _key = string.Empty; // 鍵

        /// <summary>
        /// 鍵値
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// コントロール名称
        /// </summary>
        public string Name
        {
            get
            {
                // Without a control the name is empty, never null.
                if (_control == null)
                    return string.Empty;

                return _control.Name;
            }
        }

        /// <summary>
        /// コントロール
        /// </summary>
        private System.Windows.Forms.Control _control;
        /// <summary>
        /// A mapping with a null control is skipped by both ControlManager.Load and Save.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return _control; }
            set { _control = value; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public ControlMapping()
        { }

        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public ControlMapping(System.Windows.Forms.Control control)
        {
            this._control = control;
        }

        /// <summary>
        /// インスタンスを初期化
        /// </summary>
        public ControlMapping(string key, System.Windows.Forms.Control control)
        {
            // The key is not derived from the control; callers choose it.
            this._key = key;
            this._control = control;
        }

        #endregion

        #region Clone(複製メソッド)

        /// <summary>
        /// 複製。
        /// </summary>
        /// <returns>複製</returns>
        public new ControlMapping Clone() { return (ControlMapping)base.ShallowClone(); }

        #endregion

        #region IComparable<ControlMapping>メンバ

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="obj">比較Object</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null argument also fails this test, so it raises ArgumentException rather than
            // ArgumentNullException.
            if (!(obj is ControlMapping))
            {
                throw new ArgumentException("obj");
            }
            return this.CompareTo((ControlMapping)obj);
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="other">比較対象</param>
        /// <returns></returns>
        public int CompareTo(ControlMapping other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // This uses string.CompareTo, which is culture-sensitive. Keys "A" and "B" give a
            // negative result, so sorting puts "A" first.
            return this.Key.CompareTo(other.Key);
        }
        #endregion

        #region IEquatableメンバ

        /// <summary>
        /// 内容の一致を判別します。
        /// </summary>
        /// <param name="entity">判定情報</param>
        /// <returns></returns>
        public bool Equals(ControlMapping entity)
        {

            if (entity == null)
            {
                // A null argument throws instead of returning false.
                throw new NullReferenceException();
            }

            // Only the keys are compared; the controls are ignored.
            return entity.Key == Key;
        }
        #endregion
    }
}
