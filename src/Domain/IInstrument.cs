namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// An instrument that executes commands.
    /// </summary>
    public interface IInstrument
    {
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        string SerialNumber { get; set; }

        /// <summary>
        /// Gets the communication with the instrument.
        /// </summary>
        IInstrumentCommunication Communication { get; }

        /// <summary>
        /// Sets whether the communication is logged.
        /// </summary>
        /// <param name="generate">True to log the communication.</param>
        void SetGenerateCommunicationsLog(bool generate);

        /// <summary>
        /// Executes a command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>The reply of the instrument.</returns>
        string Execute(string command);
    }
}
