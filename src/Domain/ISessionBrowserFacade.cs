namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The facade that browses stored sessions.
    /// </summary>
    public interface ISessionBrowserFacade : IFacade
    {
    }
}
