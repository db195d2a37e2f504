namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Processes the results of executed commands.
    /// </summary>
    public interface IResultProcessor
    {
    }
}
