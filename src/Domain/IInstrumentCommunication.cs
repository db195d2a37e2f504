namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The communication with one instrument.
    /// </summary>
    public interface IInstrumentCommunication
    {
        /// <summary>
        /// Sets the connection parameters.
        /// </summary>
        /// <param name="commProtocol">The communication protocol.</param>
        void SetConnectionParameters(string commProtocol);

        /// <summary>
        /// Sends a command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>The reply.</returns>
        string Send(string command);
    }
}
