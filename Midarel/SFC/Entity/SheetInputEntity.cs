/*
 * Keeps per-control input limits (LimitInputByte) for sheet cells and finds them by a composite
 * text key. Each entry is identified by window, control, column, row and value number, which are
 * joined into Key, and CompareTo uses Key for ordering. The collection's GetEntity binary-searches
 * with a probe entity built from those same parts. Clone on the collection copies every entry, so
 * edits to a copy do not reach the original list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using VALRIVIA.Framework.Collections;

namespace Midarel.SFC.Entity
{
    #region SheetInputCollection
    /// <summary>
    /// 入力制限値の情報リスト
    /// </summary>
    /// <remarks></remarks>
    public class SheetInputCollection : GenericCollection<SheetInputEntity>, ICloneable
    {
        #region IList<SheetInputEntity> メソッド

        /// <summary>
        /// 指定要素を取得します。
        /// </summary>
        /// <param name="key">取得する要素</param>
        /// <returns>指定要素</returns>
        /// <remarks>検索できない場合は取得出来ない旨を返します。</remarks>
        public SheetInputEntity GetEntity(SheetInputEntity key)
        {
            // As a binary search, this finds entries only if the collection is kept in ascending
            // Key order. A negative index means no match, and null is returned instead of an
            // exception.
            int index = this.BinarySearch(key);
            if (index < 0)
            {
                return null;
            }
            return this[index];
        }
        #endregion

        #region ICloneable メンバー

        /// <summary>
        /// 情報をコピーします。<br />
        /// 本メソッドは、公開メソッドです。
        /// </summary>
        /// <returns>このインスタンスのコピー</returns>
        /// <seealso cref="System.ICloneable.Clone()" />
        public new SheetInputCollection Clone()
        {
            // Typed public entry point; the explicit ICloneable.Clone below shares the same
            // copying code.
            return (SheetInputCollection)this.CloneableClone();
        }
        /// <summary>
        /// 情報をコピーします。<br />
        /// 本メソッドは、非公開メソッドです。
        /// </summary>
        /// <returns>このインスタンスのコピー</returns>
        /// <seealso cref="System.ICloneable.Clone()" />
        private object CloneableClone()
        {
            // Copies each entry through its own Clone, in the current order, so the copy keeps
            // whatever sort order the source had.
            SheetInputCollection destination = new SheetInputCollection();
            foreach (SheetInputEntity source in this)
            {
                destination.Add(source.Clone());
            }
            return destination;
        }

        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
        #endregion
    }
    #endregion

    #region SheetInputEntity
    /// <summary>
    /// シート入力制限値エンティティ
    /// </summary>
    /// <remarks></remarks>
    public class SheetInputEntity : ICloneable, IComparable, IComparable<SheetInputEntity>
    {
        #region コンストラクタ＆デストラクタ
        /// <summary>
        /// 情報クラスの初期化を行います。
        /// </summary>
        public SheetInputEntity() : this(null, null, null, null, null)
        {
        }
        /// <summary>
        /// 情報クラスの初期化を行います。
        /// </summary>
        /// <param name="window">ウィンドウ</param>
        /// <param name="control">コントロール</param>
        /// <remarks></remarks>
        public SheetInputEntity(string window, string control) : this(window, control, null, null, null)
        {
        }
        /// <summary>
        /// 情報クラスの初期化を行います。
        /// </summary>
        /// <param name="window">ウィンドウ</param>
        /// <param name="control">コントロール</param>
        /// <param name="column">列</param>
        /// <param name="row">行</param>
        /// <remarks></remarks>
        public SheetInputEntity(string window, string control, string column, string row) : this(window, control, column, row, null)
        {
        }

        /// <summary>
        /// 情報クラスの初期化を行います。
        /// </summary>
        /// <param name="window">ウィンドウ</param>
        /// <param name="control">コントロール</param>
        /// <param name="column">列</param>
        /// <param name="row">行</param>
        /// <param name="valueNo">値No</param>
        /// <remarks></remarks>
        public SheetInputEntity(string window, string control, string column, string row, string valueNo)
        {
            // Any key part may be null, and Key treats null and empty alike. The limit starts at
            // 0, matching its DefaultValue attribute.
            _window = window;
            _control = control;
            _column = column;
            _row = row;
            _valueNo = valueNo;
            _limitInputByte = 0;
        }
        #endregion

        #region 公開静的プロパティ
        #endregion

        #region 公開プロパティ
        /// <summary>
        /// 比較キーを取得します。
        /// </summary>
        public string Key
        {
            get
            {
                // Window and Control are trimmed and upper-cased, so lookups ignore their case and
                // surrounding spaces. Column, Row and ValueNo are used exactly as given.
                string window = string.Empty;
                if (!string.IsNullOrEmpty(this.Window))
                {
                    window = this.Window.Trim().ToUpperInvariant();
                }

                string control = string.Empty;
                if (!string.IsNullOrEmpty(this.Control))
                {
                    control = this.Control.Trim().ToUpperInvariant();
                }

                string column = string.Empty;
                if (!string.IsNullOrEmpty(this.Column))
                {
                    column = this.Column;
                }

                string row = string.Empty;
                if (!string.IsNullOrEmpty(this.Row))
                {
                    row = this.Row;
                }

                string value = string.Empty;
                if (!string.IsNullOrEmpty(this.ValueNo))
                {
                    value = this.ValueNo;
                }

                // Example: Window " main ", Control "grid", Column "2", Row null and ValueNo "1"
                // give "MAIN.GRID.2..1". An empty part still leaves its dot, so the key always has
                // five parts.
                return string.Format("{0}.{1}.{2}.{3}.{4}", window, control, column, row, value);
            }
        }
        #endregion

        #region プロパティ
        private string _window;
        /// <summary>
        /// ウィンドウを取得、又は設定を行います。
        /// </summary>
        [DefaultValue(null)]
        public string Window
        {
            get { return this._window; }
            set { this._window = value; }
        }
        private string _control;
        /// <summary>
        /// コントロールを取得、又は設定を行います。
        /// </summary>
        [DefaultValue(null)]
        public string Control
        {
            get { return this._control; }
            set { this._control = value; }
        }
        private string _column;
        /// <summary>
        /// カラムＩｄを取得、又は設定を行います。
        /// </summary>
        [DefaultValue(null)]
        public string Column
        {
            get { return this._column; }
            set { this._column = value; }
        }
        private string _row;
        /// <summary>
        /// 行を取得、又は設定を行います。
        /// </summary>
        [DefaultValue(null)]
        public string Row
        {
            get { return this._row; }
            set { this._row = value; }
        }
        private string _valueNo;
        /// <summary>
        /// 値Noを取得、又は設定を行います。
        /// </summary>
        [DefaultValue(null)]
        public string ValueNo
        {
            get { return this._valueNo; }
            set { this._valueNo = value; }
        }
        private int _limitInputByte;
        /// <summary>
        /// 制限値を取得、又は設定を行います。
        /// </summary>
        [DefaultValue(0)]
        public int LimitInputByte
        {
            get { return this._limitInputByte; }
            set { this._limitInputByte = value; }
        }

        #endregion

        #region 公開メソッド

        #region Public

        /// <summary>
        /// 情報を比較します。<br />
        /// 本メソッドは、公開メソッドです。
        /// </summary>
        /// <param name="obj">値を比較するオブジェクト</param>
        /// <returns>比較結果 ０以外はエラー。</returns>
        /// <seealso cref="System.IComparable.CompareTo(Object)" />
        /// <remarks>２つのオブジェクトが同じであるか、順序を定めることができない場合は例外を発生。</remarks>
        public int CompareTo(object obj)
        {
            // A null argument also fails this test, so it raises ArgumentException here rather
            // than ArgumentNullException.
            if (!(obj is SheetInputEntity))
            {
                throw new ArgumentException("obj");
            }
            return CompareTo((SheetInputEntity)obj);
        }

        /// <summary>
        /// 情報を比較します。<br />
        /// 本メソッドは、公開メソッドです。
        /// </summary>
        /// <param name="other">値を比較するオブジェクト</param>
        /// <returns>比較結果 ０以外はエラー。</returns>
        /// <seealso cref="System.IComparable{T}.CompareTo(Object)" />
        /// <remarks>２つのオブジェクトが同じであるか、順序を定めることができない場合は例外を発生。</remarks>
        public int CompareTo(SheetInputEntity other)
        {
            if (other == null) throw new ArgumentNullException("other");

            // Ordering and equality rest only on Key. LimitInputByte plays no part, so two entries
            // that differ only in their limit compare equal and GetEntity may return either one.
            return this.Key.CompareTo(other.Key);
        }
        /// <summary>
        /// 情報をコピーします。<br />
        /// 本メソッドは、公開メソッドです。
        /// </summary>
        /// <returns>このインスタンスのコピー</returns>
        /// <seealso cref="System.ICloneable.Clone()" />
        public new SheetInputEntity Clone()
        {
            return (SheetInputEntity)this.CloneableClone();
        }
        #endregion

        #region Private

        private object CloneableClone()
        {
            // Copies every field, including LimitInputByte, into a fresh entity, so the copy can
            // be edited without affecting the source.
            SheetInputEntity destination = new SheetInputEntity();
            destination.Window = this._window;
            destination.Control = this._control;
            destination.Column = this._column;
            destination.Row = this._row;
            destination.ValueNo = this._valueNo;
            destination.LimitInputByte = this._limitInputByte;
            return destination;
        }

        #endregion

        object ICloneable.Clone()
        {
            // Untyped ICloneable path; it returns the same kind of copy as the public Clone.
            return this.CloneableClone();
        }
        #endregion
    }
    #endregion
}
