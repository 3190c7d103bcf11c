/*
 * Describes where one input point sits for display: its owning server, interface type, relay
 * interface, channel and numbering. The numeric fields start at -1 until they are assigned.
 * DeviceID, ChannelID and DeviceIDwithChannel are recomputed on every read from Type,
 * RelayInterface and ChannelNo.
 */
using Midarel.Entity;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// 詳細画面に表示する項目
    /// </summary>
    public class InterfaceDetail
    {
        /// <summary>
        /// 所属サーバー
        /// </summary>
        public int ServerNo { get; set; } = -1;

        /// <summary>
        /// 接続されているインターフェース
        /// </summary>
        public IFFunctions Type { get; set; }

        /// <summary>
        /// 接続されているリレーインターフェース
        /// </summary>
        public RelayInterface RelayInterface { get; set; }

        /// <summary>
        /// 接続されているチャンネル
        /// </summary>
        public Channel Channel { get; set; }

        /// <summary>
        /// リレーインターフェースに含まれるインターフェース番号
        /// </summary>
        public int InterfaceNo { get; set; } = -1;

        /// <summary>
        /// チャンネル番地
        /// </summary>
        public int ChannelNo { get; set; } = -1;

        /// <summary>
        /// 総合上での番地
        /// </summary>
        public int UniqueNo { get; set; } = -1;

        /// <summary>
        /// 内蔵IFか否か
        /// </summary>
        public bool IsBuiltIn
        {
            get { return this.Type == IFFunctions.ControllerIO; }
        }

        private readonly int MaxInputChannel = 8;
        /// <summary>
        /// Max 8点 DIOか否か
        /// </summary>
        public bool IsDIO
        {
            get { return this.Type == IFFunctions.DigitalIO; }
        }

        /// <summary>
        /// パルスメータ入力か否か
        /// </summary>
        public bool IsPulse
        {
            get { return this.Type == IFFunctions.Pulse; }
        }

        /// <summary>
        /// チャンネルの修正番地を取得する
        /// </summary>
        public int FixChannelNo
        {
            get
            {
                // Channel numbers of 8 and above are shifted down by 8, once only. For example,
                // ChannelNo 10 gives 2, 5 stays 5, 16 gives 8, and the unset value -1 stays -1.
                var offset = (this.ChannelNo >= this.MaxInputChannel) ? this.MaxInputChannel : 0;
                return this.ChannelNo - offset;
            }
        }

        /// <summary>
        /// デバイスIDを取得する 000
        /// </summary>
        public string DeviceID
        {
            get
            {
                // Built-in IO always yields "001". Otherwise the ID is 110 plus the relay
                // interface's own InterfaceNo, not this object's InterfaceNo, so RelayInterface
                // must be set. For example, InterfaceNo 3 gives "113".
                return (this.IsBuiltIn ? 1 : 110 + this.RelayInterface.InterfaceNo).ToString("000");
            }
        }

        /// <summary>
        /// チャンネルIDを取得する 000
        /// </summary>
        public string ChannelID
        {
            get
            {
                // Zero-padded to three digits; for example, FixChannelNo 2 gives "002".
                return this.FixChannelNo.ToString("000");
            }
        }

        /// <summary>
        /// デバイスIDを取得する 16-XXX-X
        /// </summary>
        public string DeviceIDwithChannel
        {
            get
            {
                // For example, relay InterfaceNo 3 and ChannelNo 10 give "16-113-3". The last part
                // is FixChannelNo plus one.
                return string.Format("{0}-{1}-{2}", 16, this.DeviceID, this.FixChannelNo + 1);
            }
        }
    }
}
