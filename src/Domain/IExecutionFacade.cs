namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The facade that executes on an instrument.
    /// </summary>
    public interface IExecutionFacade : IFacade
    {
    }
}
