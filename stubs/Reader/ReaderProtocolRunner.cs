// Stand-in for the protocol runner of a reader plug-in.
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Reader.Container
{
    /// <summary>
    /// Runs the protocols of a reader.
    /// </summary>
    public class ReaderProtocolRunner : IProtocolRunner
    {
    }
}
