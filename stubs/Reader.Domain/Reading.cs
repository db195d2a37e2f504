// Stand-in for a domain type of a reader plug-in: the reply of a reader to one command.
namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// The reply of a reader to one command.
    /// </summary>
    public class Reading
    {
        /// <summary>
        /// Gets or sets what answered: a serial number or a communication protocol.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// Gets the reply as the reader sends it.
        /// </summary>
        /// <returns>The reply.</returns>
        public override string ToString()
        {
            return this.Source + " " + this.Command + " OK";
        }
    }
}
