using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 多機能入出力基板（IO-KIT）のインターフェース設定
    /// </summary>
    public class IOKitInterface : ICloneable
    {
        private string _IPAddress;
        private IOKitChannelCountTypes _ChannelCountType;
        private Channel[] _Channels;

        /// <summary>
        /// チャンネルのないインターフェースを作成します（XMLの読み込みで使用）。
        /// </summary>
        public IOKitInterface()
            : this(0, SignalLogics.Positive)
        {
        }

        /// <summary>
        /// 指定した数のチャンネルを持つインターフェースを作成します。
        /// </summary>
        /// <param name="channelCount">チャンネル数</param>
        /// <param name="logic">各チャンネルの入力の論理</param>
        public IOKitInterface(int channelCount, SignalLogics logic)
        {
            this.IPAddress = string.Empty;
            // There is no 0 member, so the first kit type is the starting value.
            this.ChannelCountType = IOKitChannelCountTypes.IOKit1;
            this.Channels = new Channel[channelCount];
            for (int i = 0; i <= channelCount - 1; i++)
            {
                this.Channels[i] = new Channel();
                this.Channels[i].SignalLogic = logic;
            }
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        [XmlAttribute(), DefaultValue("")]
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }

        /// <summary>
        /// 基板の種類
        /// </summary>
        [XmlAttribute()]
        public IOKitChannelCountTypes ChannelCountType
        {
            get { return _ChannelCountType; }
            set { _ChannelCountType = value; }
        }

        /// <summary>
        /// チャンネルの設定
        /// </summary>
        [XmlArray("Channels"), XmlArrayItem("Channel", typeof(Channel))]
        public Channel[] Channels
        {
            get { return _Channels; }
            set { _Channels = value; }
        }

        /// <summary>複製の作成</summary>
        public IOKitInterface Clone()
        {
            return (IOKitInterface)this.CloneableClone();
        }

        /// <summary>複製の作成</summary>
        protected object CloneableClone()
        {
            // Each channel is cloned, so editing the copy's channels leaves this interface as it
            // is.
            IOKitInterface ret = new IOKitInterface();
            ret.IPAddress = this.IPAddress;
            ret.ChannelCountType = this.ChannelCountType;
            ret.Channels = new Channel[this.Channels.Length];
            for (int i = 0; i <= this.Channels.Length - 1; i++)
            {
                ret.Channels[i] = this.Channels[i].Clone();
            }
            return ret;
        }

        /// <summary>複製の作成</summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
    }
}
