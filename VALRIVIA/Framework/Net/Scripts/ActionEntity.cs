/*
 * Describes one step of a script: the service that runs it, the request text, the regex its
 * response must match, an optional failure message, a Telnet client type, a status event to raise
 * on success and a timeout. Each value is read from and written to an XML attribute. Equality
 * covers all seven fields and feeds the sequence comparison in ActionCollection. ToString gives
 * the service and the request, and the invoker's error messages append that text.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// スクリプトの1つのアクション(1つのサービスに対する1つの要求)を表します。
    /// </summary>
    /// <remarks>
    /// XML では属性で表します。例: &lt;ActionEntity Service="Ftp" Request="put {WorkDirectory}/* /upload/" /&gt;
    /// </remarks>
    public class ActionEntity : AbstractEntity, IEquatable<ActionEntity>
    {
        #region Methods

        /// <summary>
        /// オブジェクトを初期化します。
        /// </summary>
        public ActionEntity()
            : base()
        {
        }

        /// <summary>
        /// 指定したアクションとすべてのプロパティが等しいかどうかを判定します。
        /// </summary>
        /// <param name="other">比較するアクション。</param>
        /// <returns>等しい場合は true。</returns>
        public bool Equals(ActionEntity other)
        {
            // A null argument is never equal; the instance itself cannot be null here.
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }

            // Strings compare ordinally and case-sensitively. Two null strings are equal, but null
            // and an empty string are not.
            return this._service == other._service
                && string.Equals(this._request, other._request, StringComparison.Ordinal)
                && string.Equals(this._exceptionMessage, other._exceptionMessage, StringComparison.Ordinal)
                && string.Equals(this._expect, other._expect, StringComparison.Ordinal)
                && string.Equals(this._client, other._client, StringComparison.Ordinal)
                && this._eventType == other._eventType
                && this._timeout == other._timeout;
        }

        /// <summary>
        /// 指定したオブジェクトがすべてのプロパティの等しいアクションかどうかを判定します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト。</param>
        /// <returns>等しい場合は true。</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ActionEntity);
        }

        /// <summary>
        /// Equals と同じプロパティからハッシュ値を求めます。
        /// </summary>
        /// <returns>ハッシュ値。</returns>
        public override int GetHashCode()
        {
            // Only service, request and event type go into the hash. They are a subset of what
            // Equals compares, so equal actions always hash alike, and a null request hashes as
            // the empty string. The properties are settable, so the hash changes when they do.
            return this._service.GetHashCode() ^ (this._request ?? string.Empty).GetHashCode() ^ this._eventType;
        }

        /// <summary>
        /// サービスと要求を返します。
        /// </summary>
        /// <returns>"サービス: 要求" の文字列。</returns>
        public override string ToString()
        {
            // Example: service Ftp with request "cd /tmp" gives "Ftp: cd /tmp"; a null request
            // leaves "Ftp: ".
            return this._service + ": " + this._request;
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// None is the default. ProxyInvoker.Invoke rejects it with NotSupportedException, and
        /// CommandManager handles only Echo itself.
        /// </summary>
        private Service _service = Service.None;
        private string _request;
        private string _exceptionMessage;
        private string _expect;
        private string _client;
        /// <summary>
        /// -1 means no StatusChanged. It matches the DefaultValue attribute, so XmlSerializer
        /// leaves the attribute out when the value is -1.
        /// </summary>
        private int _eventType = -1;
        /// <summary>
        /// 0 keeps the service's own timeout; only values above 0 are applied.
        /// </summary>
        private int _timeout;
        #endregion Fields

        #region Properties

        /// <summary>
        /// アクションを実行するサービスを取得または設定します。
        /// </summary>
        [XmlAttribute]
        public Service Service
        {
            get { return this._service; }
            set { this._service = value; }
        }

        /// <summary>
        /// サービスへの要求(コマンドとその引数)を取得または設定します。
        /// </summary>
        /// <remarks>
        /// {WorkDirectory}、{Response} と装置のプロパティ名を {名前} で書くと、その値に置き換えて実行します。
        /// ログインの要求は "login" で始めます。
        /// </remarks>
        [XmlAttribute]
        public string Request
        {
            // ProxyInvoker.GetArguments and Expand read this text as it is at run time, so the
            // placeholders are resolved again on every run.
            get { return this._request; }
            set { this._request = value; }
        }

        /// <summary>
        /// アクションが失敗したときのメッセージ(メッセージ番号またはメッセージそのもの)を取得または設定します。
        /// </summary>
        [XmlAttribute]
        public string ExceptionMessage
        {
            get { return this._exceptionMessage; }
            set { this._exceptionMessage = value; }
        }

        /// <summary>
        /// 応答が一致しなければならない正規表現を取得または設定します。null または空白なら応答を確かめません。
        /// </summary>
        [XmlAttribute]
        public string Expect
        {
            get { return this._expect; }
            set { this._expect = value; }
        }

        /// <summary>
        /// Telnet サービスのログインに使うクライアントの型名を取得または設定します。
        /// null または空白なら <see cref="VALRIVIA.Framework.Net.Telnet.Telnet"/> を使います。
        /// </summary>
        /// <remarks>
        /// Telnet と同じメンバー(Login、WaitFor、Send、Close、ConnectTimeout、ReceiveTimeout)を持つ型を指定します。
        /// </remarks>
        [XmlAttribute]
        public string Client
        {
            get { return this._client; }
            set { this._client = value; }
        }

        /// <summary>
        /// アクションが成功したときに StatusChanged で通知するイベントの種類を取得または設定します。-1 なら通知しません。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(-1)]
        public int EventType
        {
            get { return this._eventType; }
            set { this._eventType = value; }
        }

        /// <summary>
        /// タイムアウト(ミリ秒)を取得または設定します。0 ならサービスの既定値です。
        /// </summary>
        /// <remarks>
        /// ログインでは接続と受信のタイムアウトに、Telnet のコマンドではそのコマンドの応答を待つ時間に使います。
        /// </remarks>
        [XmlAttribute]
        [DefaultValue(0)]
        public int Timeout
        {
            get { return this._timeout; }
            set { this._timeout = value; }
        }
        #endregion Properties
    }
}
