namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The service that executes protocols on an instrument.
    /// </summary>
    public interface IExecutionService
    {
    }
}
