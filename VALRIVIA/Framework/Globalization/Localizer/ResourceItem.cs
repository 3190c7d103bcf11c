namespace VALRIVIA.Framework.Globalization.Localizer
{
    /// <summary>
    /// ローカライズされたリストの項目を表します。
    /// コンボボックスやリストボックスは DisplayMember に Content、ValueMember に Value を使ってバインドします。
    /// </summary>
    public class ResourceItem
    {
        /// <summary>
        /// 表示する内容を取得または設定します。
        /// </summary>
        public object Content { get; set; }

        /// <summary>
        /// 説明を取得または設定します。
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 値を取得または設定します。
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// ResourceItem クラスの新しいインスタンスを初期化します（XML シリアライズ用）。
        /// </summary>
        public ResourceItem()
        {
        }

        /// <summary>
        /// 内容を値としても使う ResourceItem クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="content">内容</param>
        public ResourceItem(object content)
            : this(content, null, content)
        {
        }

        /// <summary>
        /// ResourceItem クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="value">値</param>
        public ResourceItem(object content, object value)
            : this(content, null, value)
        {
        }

        /// <summary>
        /// ResourceItem クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="description">説明</param>
        /// <param name="value">値</param>
        public ResourceItem(object content, string description, object value)
        {
            this.Content = content;
            this.Description = description;
            this.Value = value;
        }

        /// <summary>
        /// 表示する内容を文字列で返します。
        /// </summary>
        public override string ToString()
        {
            return this.Content == null ? string.Empty : this.Content.ToString();
        }
    }
}
