using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Reporting
{
    /// <summary>
    /// Creates the providers of reports.
    /// </summary>
    public class ReportingProviderCreator : IReportingProviderCreator
    {
    }
}
