/*
 * Carries the data of a StatusChanged event: an integer event type whose meaning the caller
 * defines, the device concerned, and an exception that is null when nothing failed.
 */
namespace VALRIVIA.Framework.Net.Scripts
{
    using System;

    /// <summary>
    /// StatusChanged イベントのデータ(イベントの種類、対象の装置、例外)を提供します。
    /// </summary>
    public class StatusChangedEventArgs : EventArgs
    {
        #region Methods

        /// <summary>
        /// イベントの種類、対象の装置、例外を指定してオブジェクトを初期化します。
        /// </summary>
        /// <param name="eventType">イベントの種類(呼び出し側の列挙体の値)。</param>
        /// <param name="device">対象の装置。</param>
        /// <param name="exception">発生した例外。ない場合は null。</param>
        public StatusChangedEventArgs(int eventType, INetDevice device, Exception exception)
            : base()
        {
            // Values are stored as given without checks, so device and exception may both be null.
            this._eventType = eventType;
            this._device = device;
            this._exception = exception;
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// Readonly fields fix the arguments at construction, so every handler of one event sees
        /// the same values.
        /// </summary>
        private readonly int _eventType;
        private readonly INetDevice _device;
        private readonly Exception _exception;
        #endregion Fields

        #region Properties

        /// <summary>
        /// イベントの種類を取得します。
        /// </summary>
        public int EventType
        {
            get { return this._eventType; }
        }

        /// <summary>
        /// 対象の装置を取得します。
        /// </summary>
        public INetDevice Device
        {
            get { return this._device; }
        }

        /// <summary>
        /// 発生した例外を取得します。ない場合は null です。
        /// </summary>
        public Exception Exception
        {
            get { return this._exception; }
        }
        #endregion Properties
    }
}
