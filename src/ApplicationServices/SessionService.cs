using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ApplicationServices
{
    /// <summary>
    /// The service for sessions.
    /// </summary>
    public class SessionService : ISessionService
    {
    }
}
