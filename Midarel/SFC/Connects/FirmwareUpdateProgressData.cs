/*
 * Wraps one received firmware-update progress datagram. ValidateData checks its fixed header,
 * checksum and trailer, and the properties read the step from byte 5 and the result from byte 6.
 * FirmwareUpdateProgressReceiver builds one per datagram and raises it to subscribers only after
 * ValidateData passes; it also builds one over an empty array as a start notice.
 */
using System;
using System.Linq;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Connects
{
    /// <summary>
    /// 受信データを保持するクラスです。
    /// </summary>
    public class FirmwareUpdateProgressData
    {
        /// <summary>
        /// Largest FirmwareUpdateProcessStep value, Finished (5), found over the enum's values in
        /// the constructor. It is the divisor in StepPercentage.
        /// </summary>
        private FirmwareUpdateProcessStep LastStep { get; }

        /// <summary>
        /// Bytes 5 and 6 are read as nullable through GetIndexItem with null as the fallback.
        /// ProcessStep and Result map null to their None members.
        /// </summary>
        public byte? ProcessStepValue => this.ReceiveData.OfType<byte?>().GetIndexItem(5, null);

        public byte? ResultValue => this.ReceiveData.OfType<byte?>().GetIndexItem(6, null);

        public FirmwareUpdateProcessStep ProcessStep =>
            (FirmwareUpdateProcessStep) (this.ProcessStepValue ?? (int) FirmwareUpdateProcessStep.None);

        public FirmwareUpdateProcessResult Result =>
            (FirmwareUpdateProcessResult) (this.ResultValue ?? (int) FirmwareUpdateProcessResult.None);

        /// <summary>
        /// Example: WriteUpdate (3) gives 3 / 5 * 100 = 60 and Finished gives 100. None gives 1
        /// rather than 0, and a step byte above 5 gives more than 100.
        /// </summary>
        public int StepPercentage => this.ProcessStep == FirmwareUpdateProcessStep.None ? 1 :
            (int) ((double) this.ProcessStep / (int) this.LastStep * 100);

        public byte[] ReceiveData { get; }

        public FirmwareUpdateProgressData(byte[] receiveData)
        {
            this.ReceiveData = receiveData;

            this.LastStep = Enum
                .GetValues(typeof(FirmwareUpdateProcessStep))
                .OfType<FirmwareUpdateProcessStep>()
                .Max();
        }

        public bool ValidateData()
        {
            if (this.ReceiveData.HasNotValue(0xe0, 0) || this.ReceiveData.HasNotValue(0xe0, 1))
                return false;

            if (this.ReceiveData.HasNotValue(0x00, 2) || this.ReceiveData.HasNotValue(0x0a, 3))
                return false;

            if (this.ReceiveData.HasNotValue(0x01, 4))
                return false;

            // Sum of bytes 0–6 as an int; for example e0 e0 00 0a 01 03 00 sums to 462 = 0x01CE.
            // Frames of 7 bytes or fewer use 0.
            var check = BitConverter
                .GetBytes(this.ReceiveData.Length > 7 ? this.ReceiveData.Take(7).Select(x => (int) x).Sum() : 0);

            // BitConverter yields little-endian bytes on common platforms, so index 1 (0x01 above)
            // must sit at byte 7 and index 0 (0xCE) at byte 8. Together these are the low 16 bits
            // of the sum, high byte first.
            if (this.ReceiveData.HasNotValue(check.GetIndexItem(1, (byte) 0), 7) ||
                this.ReceiveData.HasNotValue(check.GetIndexItem(0, (byte) 0), 8))
                return false;

            if (this.ReceiveData.HasNotValue(0xa0, 9))
                return false;

            return true;
        }
    }
}
