using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VALRIVIA.Framework.Globalization.Localizer
{
    /// <summary>
    /// ローカライズのリソースの 1 行を表します。
    /// メッセージは No を、コントロールは Window、Control、Column、Row をキーとします。
    /// Text、ToolTipText、状態は null でない場合にだけ適用されます。
    /// </summary>
    public class ResourceEntity : AbstractEntity, IComparable, IComparable<ResourceEntity>
    {
        private List<ResourceItem> _items = new List<ResourceItem>();

        /// <summary>
        /// メッセージ番号を取得または設定します。
        /// </summary>
        public int No { get; set; }

        /// <summary>
        /// フォーム名を取得または設定します。
        /// </summary>
        public string Window { get; set; }

        /// <summary>
        /// コントロール名を取得または設定します。
        /// </summary>
        public string Control { get; set; }

        /// <summary>
        /// 列（ヘッダーは「H列番号」）を取得または設定します。
        /// </summary>
        public string Column { get; set; }

        /// <summary>
        /// 行を取得または設定します。
        /// </summary>
        public string Row { get; set; }

        /// <summary>
        /// 表示文字列を取得または設定します。
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// ツールチップを取得または設定します。
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// 有効かどうかを取得または設定します。
        /// </summary>
        public bool? Enabled { get; set; }

        /// <summary>
        /// 表示するかどうかを取得または設定します。
        /// </summary>
        public bool? Visible { get; set; }

        /// <summary>
        /// 最大文字数を取得または設定します。
        /// </summary>
        public int? MaxLength { get; set; }

        /// <summary>
        /// リストの項目を取得または設定します。
        /// </summary>
        [XmlArrayItem(typeof(ResourceItem))]
        public List<ResourceItem> Items
        {
            get { return this._items; }
            set { this._items = value; }
        }

        /// <summary>
        /// ResourceEntity クラスの新しいインスタンスを初期化します。
        /// </summary>
        public ResourceEntity()
        {
        }

        /// <summary>
        /// メッセージ番号をキーとする ResourceEntity クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="no">メッセージ番号</param>
        public ResourceEntity(int no)
        {
            this.No = no;
        }

        /// <summary>
        /// フォーム名とコントロール名をキーとする ResourceEntity クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="window">フォーム名</param>
        /// <param name="control">コントロール名</param>
        public ResourceEntity(string window, string control)
            : this(window, control, null, null)
        {
        }

        /// <summary>
        /// フォーム名、コントロール名、列、行をキーとする ResourceEntity クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="window">フォーム名</param>
        /// <param name="control">コントロール名</param>
        /// <param name="column">列</param>
        /// <param name="row">行</param>
        public ResourceEntity(string window, string control, string column, string row)
        {
            this.Window = window;
            this.Control = control;
            this.Column = column;
            this.Row = row;
        }

        /// <summary>
        /// キー（No、Window、Control、Column、Row の順）で比較します。null と空文字列は同じとみなします。
        /// </summary>
        /// <param name="other">比較するエンティティ</param>
        /// <returns>比較の結果</returns>
        public int CompareTo(ResourceEntity other)
        {
            if (other == null)
            {
                return 1;
            }
            int result = this.No.CompareTo(other.No);
            if (result == 0) result = CompareKey(this.Window, other.Window);
            if (result == 0) result = CompareKey(this.Control, other.Control);
            if (result == 0) result = CompareKey(this.Column, other.Column);
            if (result == 0) result = CompareKey(this.Row, other.Row);
            return result;
        }

        /// <summary>
        /// キーで比較します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト</param>
        /// <returns>比較の結果</returns>
        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as ResourceEntity);
        }

        private static int CompareKey(string x, string y)
        {
            return string.CompareOrdinal(x ?? string.Empty, y ?? string.Empty);
        }
    }
}
