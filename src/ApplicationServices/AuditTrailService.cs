using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ApplicationServices
{
    /// <summary>
    /// The service for the audit trail.
    /// </summary>
    public class AuditTrailService : IAuditTrailService
    {
    }
}
