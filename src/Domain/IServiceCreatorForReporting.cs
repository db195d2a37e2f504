namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Creates the services that reporting needs.
    /// </summary>
    public interface IServiceCreatorForReporting
    {
    }
}
