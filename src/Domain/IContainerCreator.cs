namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The creator of the platform and product containers, as parts see it.
    /// </summary>
    public interface IContainerCreator
    {
    }
}
