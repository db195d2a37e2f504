// Stand-in for the simulator program's communication window: the real window is a separate
// program, so this prints what it would be shown.
using System;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Simulator
{
    /// <summary>
    /// Opens the communication window of the simulator.
    /// </summary>
    public class WCFStarter
    {
        /// <summary>
        /// Shows the communication window of an instrument.
        /// </summary>
        /// <param name="serial">The serial number.</param>
        /// <param name="communication">The communication with the instrument.</param>
        public void ShowWindow(string serial, IInstrumentCommunication communication)
        {
            Console.WriteLine("Communication window for " + serial + " over " + communication.GetType().Name);
        }
    }
}
