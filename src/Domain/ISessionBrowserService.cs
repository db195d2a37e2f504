namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The service that browses stored sessions.
    /// </summary>
    public interface ISessionBrowserService
    {
    }
}
