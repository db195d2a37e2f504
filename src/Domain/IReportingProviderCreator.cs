namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Creates the providers of reports.
    /// </summary>
    public interface IReportingProviderCreator
    {
    }
}
