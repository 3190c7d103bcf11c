/*
 * Carries one FirmwareUpdateProgressData to the ProgressReceived handlers of
 * FirmwareUpdateProgressReceiver.
 */
using System;

namespace Midarel.SFC.Connects
{
    public class ProgressReceiveEventArgs : EventArgs
    {
        public FirmwareUpdateProgressData Data { get; private set; }

        public ProgressReceiveEventArgs(FirmwareUpdateProgressData data)
        {
            this.Data = data;
        }
    }
}
