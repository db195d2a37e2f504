namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The service for the audit trail.
    /// </summary>
    public interface IAuditTrailService
    {
    }
}
