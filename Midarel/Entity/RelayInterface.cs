/*
 * Holds one interface's number and its channel array, serialized as an XML attribute plus a
 * Channels element, and copies itself deeply. CloneableClone builds a fresh instance and fills it
 * through CloneChannels, which clones each non-null channel. CloneArray applies the same
 * per-element copy to whole interface arrays for callers that hold several. GetChannelList filters
 * channels by IOFunction in array order, and CompareTo orders interfaces by InterfaceNo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 子機インターフェース 1 台分の設定（機器ナンバーとチャンネル配列）を表します。
    /// </summary>
    public class RelayInterface : IComparable, ICloneable
    {
        #region フィールド

        private int _interfaceNo;
        private Channel[] _channels;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// チャンネルを持たない <see cref="RelayInterface"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public RelayInterface()
            : this(0)
        { }

        /// <summary>
        /// 指定した数の既定のチャンネルを持つ <see cref="RelayInterface"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="channelCount">チャンネル数。</param>
        public RelayInterface(int channelCount)
        {
            // Starts at 0, which matches the DefaultValue(0) attribute on InterfaceNo, so
            // XmlSerializer writes no InterfaceNo attribute for an unused interface.
            _interfaceNo = 0;
            // Channels は null にせず、チャンネルが無い場合も空の配列にする。
            _channels = new Channel[channelCount];
            // A negative channelCount makes the allocation above throw OverflowException before
            // this loop runs; zero yields an empty array and no iterations.
            for (int i = 0; i < channelCount; i++)
            {
                _channels[i] = new Channel();
            }
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 機器ナンバー（子機Noを含む）を取得または設定します。0 は未使用を表します。
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0)]
        public int InterfaceNo
        {
            get { return _interfaceNo; }
            set { _interfaceNo = value; }
        }

        /// <summary>
        /// チャンネルの配列を取得または設定します。
        /// </summary>
        [XmlArray("Channels")]
        [XmlArrayItem("Channel", typeof(Channel))]
        public Channel[] Channels
        {
            get { return _channels; }
            // The setter stores whatever array it is given, so XML loading or a caller can install
            // null or an array with null slots; GetChannelList and CloneChannels both accept
            // those.
            set { _channels = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 指定した入出力機能が割り当てられたチャンネルを、並び順のまま取得します。
        /// </summary>
        /// <param name="ioFunction">入出力機能。</param>
        /// <returns>該当するチャンネルの配列。無い場合は空の配列。</returns>
        public Channel[] GetChannelList(IOFunctions ioFunction)
        {
            var result = new List<Channel>();
            // A null array and null elements simply contribute nothing. For example, channels with
            // functions A, B, A and a request for A return the first and third channels, in that
            // order.
            if (_channels != null)
            {
                foreach (Channel channel in _channels)
                {
                    if (channel != null && channel.IOFunction == ioFunction)
                    {
                        result.Add(channel);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public RelayInterface Clone()
        {
            // The cast goes through the virtual CloneableClone, so an override must return a
            // RelayInterface or this line throws InvalidCastException.
            return (RelayInterface)this.CloneableClone();
        }

        /// <summary>
        /// 機器ナンバーで並び替えるための比較をします。
        /// </summary>
        /// <param name="obj">比較する <see cref="RelayInterface"/>。</param>
        /// <returns>比較値。</returns>
        public int CompareTo(object obj)
        {
            // RelayInterface 以外（null を含む）はキャストまたは参照で例外になる。
            return this.InterfaceNo.CompareTo(((RelayInterface)obj).InterfaceNo);
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        /// <remarks>チャンネルも 1 件ずつ複製するため、コピー側の編集は元に影響しません。</remarks>
        protected virtual object CloneableClone()
        {
            // The parameterless constructor gives an empty channel array, which the next two
            // assignments replace completely.
            var clone = new RelayInterface();
            clone.InterfaceNo = this.InterfaceNo;
            clone.Channels = CloneChannels(this.Channels);
            return clone;
        }

        /// <summary>
        /// インターフェースの配列を要素ごとに複製します。
        /// </summary>
        /// <param name="source">複製元の配列。</param>
        /// <returns>複製した配列。元が null の場合は null。</returns>
        internal static RelayInterface[] CloneArray(RelayInterface[] source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new RelayInterface[source.Length];
            for (int i = 0; i < source.Length; i++)
            {
                // Null slots stay null in the copy, so it keeps the same length and positions as
                // the source.
                result[i] = (source[i] == null) ? null : source[i].Clone();
            }
            return result;
        }

        /// <summary>
        /// チャンネル配列を要素ごとに複製します。
        /// </summary>
        /// <param name="source">複製元の配列。</param>
        /// <returns>複製した配列。元が null の場合は null。</returns>
        protected static Channel[] CloneChannels(Channel[] source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new Channel[source.Length];
            for (int i = 0; i < source.Length; i++)
            {
                result[i] = (source[i] == null) ? null : source[i].Clone();
            }
            return result;
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }

        #endregion
    }
}
