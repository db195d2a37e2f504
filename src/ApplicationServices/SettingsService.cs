using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ApplicationServices
{
    /// <summary>
    /// The service for settings.
    /// </summary>
    public class SettingsService : ISettingsService
    {
    }
}
