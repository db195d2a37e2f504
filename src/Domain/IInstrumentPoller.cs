using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Polls the instruments on an interval.
    /// </summary>
    public interface IInstrumentPoller : IDisposable
    {
        /// <summary>
        /// Starts polling.
        /// </summary>
        /// <param name="poll">What each poll does.</param>
        void Start(Action poll);
    }
}
