using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Reporting
{
    /// <summary>
    /// The service for reports.
    /// </summary>
    public class ReportingService : IReportingService
    {
    }
}
