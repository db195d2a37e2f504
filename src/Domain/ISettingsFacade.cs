namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The facade for settings.
    /// </summary>
    public interface ISettingsFacade : IFacade
    {
    }
}
