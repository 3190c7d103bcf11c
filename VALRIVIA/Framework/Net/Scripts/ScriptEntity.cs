namespace VALRIVIA.Framework.Net.Scripts
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// 1つの操作を実行するスクリプト(操作の番号と、順に実行するアクション)を表します。
    /// </summary>
    /// <remarks>
    /// XML の形: &lt;ScriptEntity Operation="0" Name="Upload"&gt;&lt;ActionCollection&gt;&lt;ActionEntity … /&gt;…&lt;/ActionCollection&gt;&lt;/ScriptEntity&gt;
    /// </remarks>
    public class ScriptEntity : AbstractEntity, IEquatable<ScriptEntity>
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public ScriptEntity()
            : base()
        {
            // The collection is created here because its property is read-only and
            // XmlSerializer fills it in place.
            this._actionCollection = new ActionCollection();
        }

        /// <summary>
        /// 指定したスクリプトと操作、名前、アクションが等しいかどうかを判定します。
        /// </summary>
        /// <param name="other">比較するスクリプト。</param>
        /// <returns>等しい場合は true。</returns>
        public bool Equals(ScriptEntity other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }

            return this._operation == other._operation
                && string.Equals(this._name, other._name, StringComparison.Ordinal)
                && this._actionCollection.Equals(other._actionCollection);
        }

        /// <summary>
        /// 指定したオブジェクトが操作、名前、アクションの等しいスクリプトかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト。</param>
        /// <returns>等しい場合は true。</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ScriptEntity);
        }

        /// <summary>
        /// Equals と同じプロパティからハッシュ値を求めます。
        /// </summary>
        /// <returns>ハッシュ値。</returns>
        public override int GetHashCode()
        {
            return this._operation ^ this._actionCollection.GetHashCode();
        }
        #endregion Methods

        #region Fields

        private int _operation;
        private string _name;
        private readonly ActionCollection _actionCollection;
        #endregion Fields

        #region Properties

        /// <summary>
        /// スクリプトが実行する操作の番号を取得または設定します。
        /// </summary>
        [XmlAttribute]
        public int Operation
        {
            get { return this._operation; }
            set { this._operation = value; }
        }

        /// <summary>
        /// スクリプトの名前を取得または設定します。開始の通知のメッセージに使います。
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// 順に実行するアクションを取得します。
        /// </summary>
        [XmlArrayItem(typeof(ActionEntity))]
        public ActionCollection ActionCollection
        {
            get { return this._actionCollection; }
        }
        #endregion Properties
    }
}
