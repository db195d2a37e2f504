namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The service for reports.
    /// </summary>
    public interface IReportingService
    {
    }
}
