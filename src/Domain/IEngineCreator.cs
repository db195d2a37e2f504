namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Creates execution engines for instruments.
    /// </summary>
    public interface IEngineCreator
    {
        /// <summary>
        /// Creates the execution engine of an instrument.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="commProtocol">The instrument communication protocol.</param>
        /// <param name="generateInstrumentCommunicationsLog">Whether the instrument logs its communication.</param>
        /// <returns>The engine, or null when the instrument can't be connected.</returns>
        IExecutionEngine Create(string product, string serialNumber, string commProtocol = "", bool generateInstrumentCommunicationsLog = false);
    }
}
