namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The facade for the connected instruments.
    /// </summary>
    public interface IInstrumentFacade : IFacade
    {
    }
}
