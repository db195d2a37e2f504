using System;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Instrument
{
    /// <summary>
    /// Maps commands for an instrument, after a handshake with it.
    /// </summary>
    public class BaseCommandMapper : ICommandMapper
    {
        /// <summary>
        /// The command that asks the instrument to identify itself.
        /// </summary>
        public const string IdentificationCommand = "*IDN?";

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseCommandMapper"/> class and performs the handshake.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        public BaseCommandMapper(IInstrument instrument)
        {
            try
            {
                this.ErrorDuringHandshake = string.IsNullOrEmpty(instrument.Execute(IdentificationCommand));
            }
            catch (Exception)
            {
                // an instrument that can't be reached fails the handshake
                this.ErrorDuringHandshake = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the handshake failed.
        /// </summary>
        public bool ErrorDuringHandshake { get; private set; }
    }
}
