namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The service for settings.
    /// </summary>
    public interface ISettingsService
    {
    }
}
