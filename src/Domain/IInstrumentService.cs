using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Connects the instruments of the installation and keeps their engines.
    /// </summary>
    public interface IInstrumentService : IDisposable
    {
        /// <summary>
        /// Starts polling the instruments.
        /// </summary>
        void StartPolling();

        /// <summary>
        /// Sets whether the instruments log their communication.
        /// </summary>
        /// <param name="generate">True to log the communication.</param>
        void SetGenerateInstrumentCommunicationsLog(bool generate);
    }
}
