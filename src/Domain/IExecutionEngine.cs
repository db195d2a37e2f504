namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Executes commands and protocols on one instrument.
    /// </summary>
    public interface IExecutionEngine
    {
    }
}
