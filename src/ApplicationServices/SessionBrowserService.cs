using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ApplicationServices
{
    /// <summary>
    /// The service that browses stored sessions.
    /// </summary>
    public class SessionBrowserService : ISessionBrowserService
    {
    }
}
