/*
 * Holds the control mode to use on a demand alarm for one signal channel, with every value written
 * as an XML attribute. A channel is identified by ServerNo, InterfaceNo and ChannelNo. CompareTo
 * orders by them in that sequence, and Equals and GetHashCode read the same three values. Two
 * entries for one channel with different DemandAlarm values are therefore equal and sort side by
 * side. The typed Clone and ICloneable.Clone both go through CloneableClone, which copies all four
 * values into a new instance.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// デマンド信号チャンネルごとの警報（制御モード）設定を表します。
    /// </summary>
    /// <remarks>
    /// ServerNo、InterfaceNo、ChannelNo が識別子で、DemandAlarm は並び順・等価判定・ハッシュに使いません。
    /// </remarks>
    public class DemandAlarmEntity : ICloneable, IComparable, IComparable<DemandAlarmEntity>, IEquatable<DemandAlarmEntity>
    {
        #region フィールド

        /// <summary>
        /// These three numbers together form the key used for ordering, equality and hashing.
        /// </summary>
        private int _serverNo;
        private int _interfaceNo;
        private int _channelNo;
        private int _demandAlarm;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// <see cref="DemandAlarmEntity"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public DemandAlarmEntity()
        {
            _serverNo = 0;
            _interfaceNo = 0;
            _channelNo = 0;
            // -1 は警報なし。DefaultValue と揃えるので、省略された値も -1 で読み戻る。
            _demandAlarm = -1;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// サーバーNoを取得または設定します。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int ServerNo
        {
            get { return _serverNo; }
            set { _serverNo = value; }
        }

        /// <summary>
        /// インターフェース番号を取得または設定します。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int InterfaceNo
        {
            get { return _interfaceNo; }
            set { _interfaceNo = value; }
        }

        /// <summary>
        /// 1 から数えるチャンネル番号を取得または設定します。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int ChannelNo
        {
            get { return _channelNo; }
            set { _channelNo = value; }
        }

        /// <summary>
        /// デマンド警報時の制御モードを取得または設定します。-1 は警報なしを表します。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(-1)]
        public int DemandAlarm
        {
            get { return _demandAlarm; }
            set { _demandAlarm = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public DemandAlarmEntity Clone()
        {
            // The cast always holds because CloneableClone only ever builds a DemandAlarmEntity.
            return (DemandAlarmEntity)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        protected object CloneableClone()
        {
            // All four values are ints, so the copy shares no state with this instance.
            return new DemandAlarmEntity()
            {
                ServerNo = this.ServerNo,
                InterfaceNo = this.InterfaceNo,
                ChannelNo = this.ChannelNo,
                DemandAlarm = this.DemandAlarm,
            };
        }

        /// <summary>
        /// ServerNo、InterfaceNo、ChannelNo の順で比較します。
        /// </summary>
        /// <param name="obj">比較する <see cref="DemandAlarmEntity"/>。</param>
        /// <returns>比較値。</returns>
        public int CompareTo(object obj)
        {
            // null を含め DemandAlarmEntity 以外は並べずに例外とする。
            if (!(obj is DemandAlarmEntity))
            {
                throw new ArgumentException("obj");
            }

            // Null and other types were rejected above, so this cast cannot fail and the typed
            // overload does the comparison.
            return this.CompareTo((DemandAlarmEntity)obj);
        }

        /// <summary>
        /// ServerNo、InterfaceNo、ChannelNo の順で比較します。
        /// </summary>
        /// <param name="other">比較する <see cref="DemandAlarmEntity"/>。</param>
        /// <returns>比較値。</returns>
        public int CompareTo(DemandAlarmEntity other)
        {
            // A null argument throws instead of sorting before this instance, so sorting a list
            // that holds null fails here.
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Compares key by key and stops at the first difference: (1,2,5) against (1,3,0) ties
            // on ServerNo, then 2 against 3 gives a negative result and ChannelNo is never read.
            int result = this.ServerNo.CompareTo(other.ServerNo);
            if (result != 0)
            {
                return result;
            }

            result = this.InterfaceNo.CompareTo(other.InterfaceNo);
            if (result != 0)
            {
                return result;
            }

            return this.ChannelNo.CompareTo(other.ChannelNo);
        }

        /// <summary>
        /// 指定したオブジェクトが同じチャンネルを指すかどうかを判断します。
        /// </summary>
        /// <param name="obj">比較するオブジェクト。</param>
        /// <returns>同じチャンネルを指す場合は true。</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as DemandAlarmEntity);
        }

        /// <summary>
        /// 指定した <see cref="DemandAlarmEntity"/> が同じチャンネルを指すかどうかを判断します。
        /// </summary>
        /// <param name="other">比較する <see cref="DemandAlarmEntity"/>。</param>
        /// <returns>同じチャンネルを指す場合は true。</returns>
        public bool Equals(DemandAlarmEntity other)
        {
            if (other == null)
            {
                return false;
            }

            // DemandAlarm is left out, so for a non-null argument Equals returns true exactly when
            // CompareTo returns 0.
            return this.ServerNo.Equals(other.ServerNo) &&
                   this.InterfaceNo.Equals(other.InterfaceNo) &&
                   this.ChannelNo.Equals(other.ChannelNo);
        }

        /// <summary>
        /// このインスタンスのハッシュコードを返します。
        /// </summary>
        /// <returns>ハッシュコード。</returns>
        public override int GetHashCode()
        {
            // Uses the same three fields as Equals, so equal entries always hash alike. XOR lets
            // different keys collide: (1,2,3) gives 1^2^3 = 0, the same as (0,0,0), and Equals
            // then tells them apart.
            return this.ServerNo.GetHashCode() ^
                   this.InterfaceNo.GetHashCode() ^
                   this.ChannelNo.GetHashCode();
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            // Explicit implementation for callers holding ICloneable; it returns the same copy as
            // the typed Clone, typed as object.
            return this.CloneableClone();
        }

        #endregion
    }
}
