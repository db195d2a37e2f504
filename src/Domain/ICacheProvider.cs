namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Caches domain entities for the services.
    /// </summary>
    public interface ICacheProvider
    {
    }
}
