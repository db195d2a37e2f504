using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ExecutionEngine
{
    /// <summary>
    /// Executes the commands of a protocol.
    /// </summary>
    public class CommandExecutor : ICommandExecutor
    {
    }
}
