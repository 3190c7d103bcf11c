using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 多機能入出力基板（IO-KIT）のインターフェース設定
    /// </summary>
    public class IOKitInterface : RelayInterface
    {
        private string _IPAddress;
        private IOKitChannelCountTypes _ChannelCountType;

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
            : base(channelCount)
        {
            this.IPAddress = string.Empty;
            // There is no 0 member, so the first kit type is the starting value.
            this.ChannelCountType = IOKitChannelCountTypes.IOKit1;
            for (int i = 0; i <= channelCount - 1; i++)
            {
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

        /// <summary>複製の作成</summary>
        public new IOKitInterface Clone()
        {
            return (IOKitInterface)this.CloneableClone();
        }

        /// <summary>複製の作成</summary>
        protected override object CloneableClone()
        {
            // Each channel is cloned, so editing the copy's channels leaves this interface as it
            // is.
            IOKitInterface ret = new IOKitInterface();
            ret.InterfaceNo = this.InterfaceNo;
            ret.IPAddress = this.IPAddress;
            ret.ChannelCountType = this.ChannelCountType;
            ret.Channels = new Channel[this.Channels.Length];
            for (int i = 0; i <= this.Channels.Length - 1; i++)
            {
                ret.Channels[i] = this.Channels[i].Clone();
            }
            return ret;
        }
    }
}
