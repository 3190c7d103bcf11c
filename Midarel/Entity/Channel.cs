/*
 * Stores one interface channel's signal logic, I/O function, addressing, display name and pulse
 * constant in plain fields behind pass-through properties. XmlSerializer writes the properties
 * and, on load, fills a default-constructed instance, while Name stays only in memory. The typed
 * Clone and the ICloneable member both end in CloneableClone, so a property added here also has to
 * be copied there before copies carry it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Midarel.Entity
{
    /// <summary>
    /// インターフェースの 1 チャンネル分の入出力設定を表します。
    /// </summary>
    /// <remarks>
    /// コンストラクタの初期値は DefaultValue 属性と揃えてあります。XmlSerializer は既定値と
    /// 等しい値を書き出さず、読み込み時にはコンストラクタの値が残るためです。
    /// </remarks>
    public class Channel : ICloneable
    {
        #region フィールド

        /// <summary>
        /// The setters store whatever they are given, with no range or null checks, so a negative
        /// address or a null name is kept as it is.
        /// </summary>
        private SignalLogics _signalLogic;
        private IOFunctions _ioFunction;
        private SignalLogics _generalSignal;
        private string _name;
        private int _serialNo;
        private int _address;
        private int _deviceID;
        private int _channelNo;
        private string _displayName;
        private double _pulseConstants;
        /// <summary>
        /// IsOutput starts false, so a new channel counts as an input until it is set.
        /// </summary>
        private bool _isOutput;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// <see cref="Channel"/> クラスの新しいインスタンスを既定値で初期化します。
        /// </summary>
        public Channel()
        {
            // SignalLogic starts Positive while GeneralSignal starts Negative, so the two logic
            // settings do not share a default.
            _signalLogic = SignalLogics.Positive;
            _ioFunction = IOFunctions.None;
            _generalSignal = SignalLogics.Negative;
            // Both strings start as string.Empty, not null, and Name still holds string.Empty on a
            // loaded instance because XmlIgnore keeps it out of the XML.
            _name = string.Empty;
            _serialNo = 0;
            _address = 0;
            _deviceID = 0;
            _channelNo = 0;
            _displayName = string.Empty;
            _pulseConstants = 0;
            _isOutput = false;
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// 信号論理を取得または設定します。
        /// </summary>
        [DefaultValue(SignalLogics.Positive)]
        public SignalLogics SignalLogic
        {
            get { return _signalLogic; }
            set { _signalLogic = value; }
        }

        /// <summary>
        /// チャンネルに割り当てた入出力機能を取得または設定します。
        /// </summary>
        [DefaultValue(IOFunctions.None)]
        public IOFunctions IOFunction
        {
            get { return _ioFunction; }
            set { _ioFunction = value; }
        }

        /// <summary>
        /// 汎用信号の論理を取得または設定します。
        /// </summary>
        [DefaultValue(SignalLogics.Negative)]
        public SignalLogics GeneralSignal
        {
            get { return _generalSignal; }
            set { _generalSignal = value; }
        }

        /// <summary>
        /// チャンネル名称を取得または設定します。
        /// </summary>
        /// <remarks>画面表示用で保存しません。複製には引き継がれます。</remarks>
        [XmlIgnore]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 機能ごとの通し番号を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }

        /// <summary>
        /// モジュールアドレスを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// デバイスIDを取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        /// <summary>
        /// 入力・出力それぞれで 1 から数えるチャンネル番号を取得または設定します。
        /// </summary>
        [DefaultValue(0)]
        public int ChannelNo
        {
            get { return _channelNo; }
            set { _channelNo = value; }
        }

        /// <summary>
        /// 表示名称を取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// パルス定数を取得または設定します。
        /// </summary>
        [DefaultValue(0.0)]
        public double PulseConstants
        {
            get { return _pulseConstants; }
            set { _pulseConstants = value; }
        }

        /// <summary>
        /// 出力チャンネルか否かを取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool IsOutput
        {
            get { return _isOutput; }
            set { _isOutput = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        public Channel Clone()
        {
            // The cast cannot fail because CloneableClone always returns a new Channel.
            return (Channel)this.CloneableClone();
        }

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        /// <returns>このインスタンスのコピー。</returns>
        protected object CloneableClone()
        {
            // 値型と文字列だけなので、プロパティを写せば元と共有する可変な状態は残らない。
            return new Channel()
            {
                SignalLogic = this.SignalLogic,
                IOFunction = this.IOFunction,
                GeneralSignal = this.GeneralSignal,
                Name = this.Name,
                SerialNo = this.SerialNo,
                Address = this.Address,
                DeviceID = this.DeviceID,
                ChannelNo = this.ChannelNo,
                DisplayName = this.DisplayName,
                PulseConstants = this.PulseConstants,
                IsOutput = this.IsOutput,
            };
        }

        #endregion

        #region ICloneableメンバ

        /// <summary>
        /// このインスタンスのコピーを作成します。
        /// </summary>
        object ICloneable.Clone()
        {
            // This member is explicit, so code holding a Channel sees the typed Clone, while
            // ICloneable callers get the same copy as object.
            return this.CloneableClone();
        }

        #endregion
    }
}
