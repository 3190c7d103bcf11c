/*
 * Estimates how much time a task has left from its progress values. Callers set WholeValue as the
 * total and Value as the part done, and EstimatedMilliseconds scales the stopwatch's elapsed time
 * by the part still undone. While started, a System.Timers.Timer raises Updated once per interval,
 * and setting either progress property raises it at once, so listeners can refresh the estimate.
 * When SynchronizingObject is set, each Updated call goes through its Invoke; otherwise handlers
 * run on the raising thread, which for ticks is the timer's thread.
 */
namespace Midarel.SFC.Measurement
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Timers;

    public class RemainingWatch
    {
        private ISynchronizeInvoke _synchronizingObject;
        private decimal _value;
        private decimal _wholeValue;
        private Stopwatch _stopwatch = new Stopwatch();
        private System.Timers.Timer _timer;
        private bool _isStoped;
        private EventHandler _updated;

        /// <summary>
        /// interval is the tick period in milliseconds handed to the timer, which stays stopped
        /// until Start.
        /// </summary>
        public RemainingWatch(double interval)
        {
            this._stopwatch = new Stopwatch();
            this._timer = new System.Timers.Timer(interval);
            this._timer.Elapsed += new ElapsedEventHandler(this.Elapsed);
        }

        public event EventHandler Updated
        {
            add
            {
                this._updated += value;
            }
            remove
            {
                this._updated -= value;
            }
        }

        /// <summary>
        /// The flag stays set while handlers run, so a tick that arrives meanwhile is dropped
        /// instead of raising Updated again; finally clears it even if a handler throws.
        /// </summary>
        protected void Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!this._isStoped)
            {
                try
                {
                    this._isStoped = true;
                    this.OnUpdated(e);
                }
                finally
                {
                    this._isStoped = false;
                }
            }
        }

        protected void OnUpdated(EventArgs e)
        {
            if (this._updated != null)
            {
                if (this._synchronizingObject != null)
                {
                    this._synchronizingObject.Invoke(this._updated, new object[] { this, e });
                }
                else
                {
                    this._updated(this, e);
                }
            }
        }

        /// <summary>
        /// Zeroes only the stopwatch: the timer keeps its running state, and a running stopwatch
        /// carries on counting from zero.
        /// </summary>
        public void Reset()
        {
            this._stopwatch.Reset();
        }

        /// <summary>
        /// Each part is started only if idle, so a repeated call neither restarts the timer nor
        /// loses elapsed time.
        /// </summary>
        public void Start()
        {
            if (!this._timer.Enabled)
            {
                this._timer.Start();
            }
            if (!this._stopwatch.IsRunning)
            {
                this._stopwatch.Start();
            }
        }

        public void Stop()
        {
            this._timer.Stop();
            this._stopwatch.Stop();
        }

        public long EstimatedMilliseconds
        {
            get
            {
                // A zero Value gives no progress rate yet, so -1 signals that there is no estimate
                // instead of dividing by zero.
                if (this._value == decimal.Zero)
                {
                    return -1L;
                }
                // Elapsed time per unit done, times the units left: 4000 ms with Value 20 of
                // WholeValue 100 gives 4000 / 20 * 80 = 16000.
                return Convert.ToInt64((decimal)((((decimal)this._stopwatch.ElapsedMilliseconds) / this._value) * (this._wholeValue - this._value)));
            }
        }

        public ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return this._synchronizingObject;
            }
            set
            {
                this._synchronizingObject = value;
            }
        }

        public decimal Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                this.OnUpdated(EventArgs.Empty);
            }
        }

        public decimal WholeValue
        {
            get
            {
                return this._wholeValue;
            }
            set
            {
                this._wholeValue = value;
                this.OnUpdated(EventArgs.Empty);
            }
        }
    }
}
