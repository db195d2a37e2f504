// Stand-in for the reader simulator, a separate program: it keeps its properties and answers
// every serial number.
using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Reader.Domain;

namespace Brimerel.MIP.Reader.Container
{
    /// <summary>
    /// The simulator of readers.
    /// </summary>
    public class ReaderSimulator : ISimulator
    {
        private Dictionary<string, object> _properties = new Dictionary<string, object>();

        /// <summary>
        /// Sets a property of the simulator.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void SetProperty(string name, object value)
        {
            this._properties[name] = value;
        }

        /// <summary>
        /// Answers a command: a property's name gives its value, any other command a reading.
        /// </summary>
        /// <param name="serialNumber">The serial number of the simulated reader.</param>
        /// <param name="command">The command.</param>
        /// <returns>The reply.</returns>
        public string Execute(string serialNumber, string command)
        {
            object value;
            if (this._properties.TryGetValue(command, out value))
            {
                return Convert.ToString(value);
            }

            return new Reading { Source = serialNumber, Command = command }.ToString();
        }
    }
}
