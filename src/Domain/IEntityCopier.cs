namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Copies domain entities.
    /// </summary>
    public interface IEntityCopier
    {
    }
}
