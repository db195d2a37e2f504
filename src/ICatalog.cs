namespace Brimerel.MIP.Platform.Container
{
    /// <summary>
    /// Marks the class whose static Catalog property holds the type catalog of a plug-in.
    /// </summary>
    public interface ICatalog
    {
    }
}
