namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The log for MIP messages.
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// Logs an information.
        /// </summary>
        /// <param name="message">The message.</param>
        void Info(string message);

        /// <summary>
        /// Logs an error.
        /// </summary>
        /// <param name="message">The message.</param>
        void Error(string message);
    }
}
