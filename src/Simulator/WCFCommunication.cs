using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Simulator
{
    /// <summary>
    /// The communication with a simulated instrument, through the simulator.
    /// </summary>
    public class WCFCommunication : IInstrumentCommunication
    {
        private string _serialNumber;
        private ISimulator _simulator;

        /// <summary>
        /// Initializes a new instance of the <see cref="WCFCommunication"/> class.
        /// </summary>
        /// <param name="applicationVersion">The application version.</param>
        /// <param name="serialNumber">The serial number of the simulated instrument.</param>
        /// <param name="simulator">The simulator.</param>
        /// <param name="openChannel">Whether to open the channel to the simulator.</param>
        /// <param name="keepChannelOpen">Whether to keep the channel open between commands.</param>
        public WCFCommunication(string applicationVersion, string serialNumber, ISimulator simulator, bool openChannel, bool keepChannelOpen)
        {
            this._serialNumber = serialNumber;
            this._simulator = simulator;
        }

        /// <summary>
        /// Does nothing: the simulator takes no communication protocol.
        /// </summary>
        /// <param name="commProtocol">The communication protocol.</param>
        public void SetConnectionParameters(string commProtocol)
        {
        }

        /// <summary>
        /// Sends a command to the simulator for this serial number.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>The reply.</returns>
        public string Send(string command)
        {
            return this._simulator.Execute(this._serialNumber, command);
        }
    }
}
