// Stand-in for the communication with a real reader, a device that is not here: it answers
// every command once a communication protocol is set.
using System;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.Container
{
    /// <summary>
    /// The communication with a reader.
    /// </summary>
    public class ReaderCommunication : IInstrumentCommunication
    {
        private string _commProtocol;

        /// <summary>
        /// Sets the communication protocol.
        /// </summary>
        /// <param name="commProtocol">The communication protocol.</param>
        public void SetConnectionParameters(string commProtocol)
        {
            this._commProtocol = commProtocol;
        }

        /// <summary>
        /// Sends a command over the protocol.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>The reply.</returns>
        public string Send(string command)
        {
            if (string.IsNullOrEmpty(this._commProtocol))
            {
                throw new InvalidOperationException("The reader has no communication protocol");
            }

            return new Reading { Source = this._commProtocol, Command = command }.ToString();
        }
    }
}
