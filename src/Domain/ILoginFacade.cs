namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The facade for signing in.
    /// </summary>
    public interface ILoginFacade : IFacade
    {
    }
}
