namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Decides what the signed-in user may do.
    /// </summary>
    public interface IAuthorization
    {
    }
}
