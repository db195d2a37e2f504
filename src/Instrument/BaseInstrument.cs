using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Instrument
{
    /// <summary>
    /// An instrument that sends its commands through its communication.
    /// </summary>
    public class BaseInstrument : IInstrument
    {
        private ILog _log;
        private bool _generateCommunicationsLog;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseInstrument"/> class.
        /// </summary>
        /// <param name="communication">The communication with the instrument.</param>
        /// <param name="log">The log.</param>
        public BaseInstrument(IInstrumentCommunication communication, ILog log)
        {
            this.Communication = communication;
            this._log = log;
        }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets the communication with the instrument.
        /// </summary>
        public IInstrumentCommunication Communication { get; private set; }

        /// <summary>
        /// Sets whether the communication is logged.
        /// </summary>
        /// <param name="generate">True to log the communication.</param>
        public void SetGenerateCommunicationsLog(bool generate)
        {
            this._generateCommunicationsLog = generate;
        }

        /// <summary>
        /// Executes a command, logging it and the reply while the communication log is on.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>The reply of the instrument.</returns>
        public string Execute(string command)
        {
            if (this._generateCommunicationsLog)
            {
                this._log.Info(this.SerialNumber + " > " + command);
            }

            string reply = this.Communication.Send(command);

            if (this._generateCommunicationsLog)
            {
                this._log.Info(this.SerialNumber + " < " + reply);
            }

            return reply;
        }
    }
}
