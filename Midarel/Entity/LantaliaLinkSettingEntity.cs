/*
 * Holds communication parameters for a link as eight integer counts and intervals plus a
 * transmission-prohibit mode. The constructor starts every integer at 0 and the mode at None. Each
 * property carries DefaultValue(0), so XmlSerializer omits a setting left at zero, and that
 * setting reads back as zero. Clone copies all nine values into a new instance.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// 一定時間の通信エラー回数
    /// 送信時のリトライ回数
    /// リトライ間のチャンネル送信禁止時間(1分までのインターバルを保証する）
    /// 
    /// [送信禁止設定]
    /// パターン１：特定チャンネル(ｎ秒)＋送信チャンネル／非送信チャンネル(ｍｍｍ秒)
    /// 　　　　　　(例　n=10秒+送信チャンネル:ｍ=-1ms)
    /// パターン２：特定チャンネル(ｎ秒)＋送信チャンネル／非送信チャンネル(ｍｍｍ秒)＋専用回線(ｌｌｌｌ秒)
    /// 　　　　　　(例　n=10秒+送信チャンネル:m=8s+専用回線：l=8s)
    /// パターン３：特定チャンネル(ｎ秒)＋通常送信チャンネル(I/O)(ｍｍｍ秒)＋特殊送信チャンネル(多値）(ｍｍｍ秒)＋専用回線(ｌｌｌｌ秒)
    /// 　　　　　　　　　　　　　　　　　　　　　　　　　　　　（図と等値になります）
    ///                [例　n=10秒+通常送信チャンネル:ｍ=8s+特殊送信チャンネル(多値）：m=1s+専用回線：l=8s]
    /// パターン４：なし
    /// パターン５：指定チャンネルやって、あとは何もやらない。
    /// リトライ間隔＋ｎｍｓ
    /// 
    /// 送信禁止なし
    /// 送信禁止まる指定
    /// 送信禁止まる＋ｎｎＳ
    /// 送信禁止まるそれ以外＋ｍｍｓ
    /// 送信禁止まるそれ以外＋専用機器＋ｌｌｌｌs
    /// 送信禁止まるそれ以外＋室内接続＋室外接続＋個別発報＋状態転送＋ｍｍｓ
    /// （任意のところ）
    /// </summary>
    public class LantaliaLinkSettingEntity : ICloneable
    {
        /// <summary>
        /// Plain int fields with no range checks: any value, negative included, is stored and
        /// copied as given.
        /// </summary>
        private int _CommunicationErrorCount;
        private int _ResendCount;
        private int _TransmissionProhibitedTime;
        private int _IndoorCommand1Interval;
        private int _IndoorCommand1ContinuousInterval;
        private int _IndoorCommand2ContinuousInterval;
        private int _OutdoorSendableJudgeTime;
        private int _OutdoorCommand1ContinuousInterval;
        private TransmissionProhibitTypes _TransmissionProhibitSetting;

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public LantaliaLinkSettingEntity()
        {
            // Explicit zeroing keeps the starting values in line with the DefaultValue attributes
            // below, which lets a zero be left out of XML without changing its meaning on reload.
            this.CommunicationErrorCount = 0;
            this.ResendCount = 0;
            this.TransmissionProhibitedTime = 0;
            this.IndoorCommand1Interval = 0;
            this.IndoorCommand1ContinuousInterval = 0;
            this.IndoorCommand2ContinuousInterval = 0;
            this.OutdoorSendableJudgeTime = 0;
            this.OutdoorCommand1ContinuousInterval = 0;
            this.TransmissionProhibitSetting = TransmissionProhibitTypes.None;
        }

        /// <summary>
        /// Each property is a plain get/set over its field; DefaultValue(0) affects only
        /// serialization, not the value a new instance holds.
        /// </summary>
        [DefaultValue(0)]
        public int CommunicationErrorCount
        {
            get { return _CommunicationErrorCount; }
            set { _CommunicationErrorCount = value; }
        }

        [DefaultValue(0)]
        public int ResendCount
        {
            get { return _ResendCount; }
            set { _ResendCount = value; }
        }

        [DefaultValue(0)]
        public int TransmissionProhibitedTime
        {
            get { return _TransmissionProhibitedTime; }
            set { _TransmissionProhibitedTime = value; }
        }

        [DefaultValue(0)]
        public int IndoorCommand1Interval
        {
            get { return _IndoorCommand1Interval; }
            set { _IndoorCommand1Interval = value; }
        }

        [DefaultValue(0)]
        public int IndoorCommand1ContinuousInterval
        {
            get { return _IndoorCommand1ContinuousInterval; }
            set { _IndoorCommand1ContinuousInterval = value; }
        }

        [DefaultValue(0)]
        public int IndoorCommand2ContinuousInterval
        {
            get { return _IndoorCommand2ContinuousInterval; }
            set { _IndoorCommand2ContinuousInterval = value; }
        }

        [DefaultValue(0)]
        public int OutdoorSendableJudgeTime
        {
            get { return _OutdoorSendableJudgeTime; }
            set { _OutdoorSendableJudgeTime = value; }
        }

        [DefaultValue(0)]
        public int OutdoorCommand1ContinuousInterval
        {
            get { return _OutdoorCommand1ContinuousInterval; }
            set { _OutdoorCommand1ContinuousInterval = value; }
        }

        [DefaultValue(0)]
        public TransmissionProhibitTypes TransmissionProhibitSetting
        {
            get { return _TransmissionProhibitSetting; }
            set { _TransmissionProhibitSetting = value; }
        }

        /// <summary>
        /// Returns the same copy as the interface Clone, typed as LantaliaLinkSettingEntity.
        /// </summary>
        public LantaliaLinkSettingEntity Clone()
        {
            return (LantaliaLinkSettingEntity)this.CloneableClone();
        }
        protected object CloneableClone()
        {
            // Each of the nine values is assigned across one by one; a property added to the class
            // must also be added here, or clones will carry its constructor default instead.
            LantaliaLinkSettingEntity cloneData = new LantaliaLinkSettingEntity();
            cloneData.CommunicationErrorCount = this.CommunicationErrorCount;
            cloneData.ResendCount = this.ResendCount;
            cloneData.TransmissionProhibitedTime = this.TransmissionProhibitedTime;
            cloneData.IndoorCommand1Interval = this.IndoorCommand1Interval;
            cloneData.IndoorCommand1ContinuousInterval = this.IndoorCommand1ContinuousInterval;
            cloneData.IndoorCommand2ContinuousInterval = this.IndoorCommand2ContinuousInterval;
            cloneData.OutdoorSendableJudgeTime = this.OutdoorSendableJudgeTime;
            cloneData.OutdoorCommand1ContinuousInterval = this.OutdoorCommand1ContinuousInterval;
            cloneData.TransmissionProhibitSetting = this.TransmissionProhibitSetting;
            return cloneData;
        }
        #region ICloneable メンバ
        /// <summary>
        /// An explicit implementation, so the object-returning Clone is reached only through an
        /// ICloneable reference; a direct call picks the typed Clone above.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.CloneableClone();
        }
        #endregion
    }
}
