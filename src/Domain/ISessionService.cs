namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The service for sessions.
    /// </summary>
    public interface ISessionService
    {
    }
}
