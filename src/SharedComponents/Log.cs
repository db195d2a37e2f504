using System.Diagnostics;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.SharedComponents
{
    /// <summary>
    /// The log for MIP messages, written through the trace listeners.
    /// </summary>
    public class Log : ILog
    {
        /// <summary>
        /// Logs an information.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Info(string message)
        {
            Trace.WriteLine(message, "Info");
        }

        /// <summary>
        /// Logs an error.
        /// </summary>
        /// <param name="message">The message.</param>
        public void Error(string message)
        {
            Trace.WriteLine(message, "Error");
        }
    }
}
