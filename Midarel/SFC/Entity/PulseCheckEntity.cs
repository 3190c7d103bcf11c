/*
 * Tracks one pulse input and turns raw pulse counts into energy. The first PulsePresentValue
 * assigned becomes the start value. The count and power properties are computed on each read from
 * the present value, the start value and ConstantPulse. Instances sort by No.
 */
using System;

namespace Midarel.SFC.Entity
{
    /// <summary>
    /// パルスチェックエンティティクラス。
    /// </summary>
    public class PulseCheckEntity : IComparable, IComparable<PulseCheckEntity>
    {
        /// <summary>
        /// DeviceID that stands for the controller's built-in device, which is reported as
        /// interface 0.
        /// </summary>
        private const int ControllerBuildInDeviceID = 1;

        /// <summary>
        /// 室内制御機のデバイスIDを取得、又は設定を行います。
        /// </summary>
        public int DeviceID { get; set; }
        /// <summary>
        /// I/F番号を取得します。
        /// </summary>
        public int InterfaceNo
        {
            get
            {
                // Example: DeviceID 1 gives 0, DeviceID 23 gives 3, and DeviceID 10 also gives 0
                // through the remainder.
                if (DeviceID == ControllerBuildInDeviceID)
                {
                    return 0;
                }
                return DeviceID % 10;
            }
        }
        /// <summary>
        /// チャンネル番号
        /// </summary>
        public int ChannelNo { get; set; }
        /// <summary>
        /// 整数
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// パルス１Wh単位 取得、又は設定を行います。
        /// </summary>
        public double ConstantPulse { get; set; }

        /// <summary>
        /// パルス値で初回取得時はTrueを返し、それ以外の場合はFalseを返します。
        /// </summary>
        public bool IsFirst { get; private set; } = true;

        private int _pulsePresentValue;
        /// <summary>
        /// パルス値
        /// </summary>
        public int PulsePresentValue
        {
            get { return this._pulsePresentValue; }
            set
            {
                // Example with ConstantPulse 0.5: setting 100 and then 130 gives PulseStartValue
                // 100, PulseCountValue 30, PowerStartValue 50, PowerPresentValue 65 and
                // PowerCountValue 15.
                this._pulsePresentValue = value;
                // Only the first assignment also sets PulseStartValue, so the count starts at
                // zero. IsFirst is never set back to true, and a PulseStartValue assigned before
                // the first PulsePresentValue is overwritten here.
                if (this.IsFirst)
                {
                    this.PulseStartValue = this._pulsePresentValue;
                    this.IsFirst = false;
                }
            }
        }

        /// <summary>
        /// パルス開始値
        /// </summary>
        public int PulseStartValue { get; set; }

        /// <summary>
        /// パルスカウント値
        /// </summary>
        public int PulseCountValue { get { return this.PulsePresentValue - PulseStartValue; } }

        /// <summary>
        /// パワー開始値
        /// </summary>
        public double PowerStartValue { get { return this.PulseStartValue * this.ConstantPulse; } }

        /// <summary>
        /// パワー値
        /// </summary>
        public double PowerPresentValue { get { return this.PulsePresentValue * this.ConstantPulse; } }

        /// <summary>
        /// パワーカウント値
        /// </summary>
        public double PowerCountValue { get { return this.PulseCountValue * this.ConstantPulse; } }

        /// <summary>
        /// ２つのオブジェクトの比較を行います。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (!(obj is PulseCheckEntity))
            {
                // A null argument also fails this type test, so it raises ArgumentException here
                // rather than ArgumentNullException.
                throw new ArgumentException("obj");
            }
            return this.CompareTo((PulseCheckEntity)obj);
        }

        /// <summary>
        /// ２つのオブジェクトの比較を行います。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(PulseCheckEntity other)
        {
            if (other == null) throw new ArgumentNullException("other");
            // Orders by No alone. Two entries with the same No compare equal whatever their device
            // or channel.
            return this.No.CompareTo(other.No);
        }
    }
}
