namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A simulator that stands in for real instruments.
    /// </summary>
    public interface ISimulator
    {
        /// <summary>
        /// Sets a property of the simulator.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        void SetProperty(string name, object value);

        /// <summary>
        /// Executes a command for a simulated instrument.
        /// </summary>
        /// <param name="serialNumber">The serial number of the instrument.</param>
        /// <param name="command">The command.</param>
        /// <returns>The reply.</returns>
        string Execute(string serialNumber, string command);
    }
}
