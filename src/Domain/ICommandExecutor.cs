namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Executes the commands of a protocol.
    /// </summary>
    public interface ICommandExecutor
    {
    }
}
