// Stand-in for the module information of a reader plug-in.
using Brimerel.MIP.Platform.Container;

namespace Brimerel.MIP.Reader.Container
{
    /// <summary>
    /// The module information of the reader.
    /// </summary>
    public class ReaderModuleInfo : IModuleInfo
    {
        /// <summary>
        /// Gets the instrument pid.
        /// </summary>
        public short InstrumentPid
        {
            get { return 1; }
        }
    }
}
