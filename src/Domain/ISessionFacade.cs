namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The facade for one session.
    /// </summary>
    public interface ISessionFacade : IFacade
    {
    }
}
