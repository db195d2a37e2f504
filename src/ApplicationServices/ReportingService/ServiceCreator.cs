using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ApplicationServices.ReportingService
{
    /// <summary>
    /// Creates the services that reporting needs.
    /// </summary>
    public class ServiceCreator : IServiceCreatorForReporting
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCreator"/> class.
        /// </summary>
        /// <param name="containerCreator">The container creator.</param>
        public ServiceCreator(IContainerCreator containerCreator)
        {
        }
    }
}
