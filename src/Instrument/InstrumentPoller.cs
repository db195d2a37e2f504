using System;
using System.Threading;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Instrument
{
    /// <summary>
    /// Polls the instruments at once and then on a fixed interval.
    /// </summary>
    public class InstrumentPoller : IInstrumentPoller
    {
        /// <summary>
        /// The interval between two polls, in milliseconds.
        /// </summary>
        public const int Interval = 1000;

        private Timer _timer;

        /// <summary>
        /// Starts polling; a second start replaces the first.
        /// </summary>
        /// <param name="poll">What each poll does.</param>
        public void Start(Action poll)
        {
            this._timer?.Dispose();
            this._timer = new Timer(state => poll(), null, 0, Interval);
        }

        /// <summary>
        /// Stops polling.
        /// </summary>
        public void Dispose()
        {
            if (this._timer != null)
            {
                // Waits for a poll that is still running, so that none follows the disposal.
                using (ManualResetEvent stopped = new ManualResetEvent(false))
                {
                    if (this._timer.Dispose(stopped))
                    {
                        stopped.WaitOne();
                    }
                }
            }
        }
    }
}
