using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ApplicationServices
{
    /// <summary>
    /// The service that executes protocols on an instrument.
    /// </summary>
    public class ExecutionService : IExecutionService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionService"/> class.
        /// </summary>
        /// <param name="engine">The execution engine, null until an instrument is chosen.</param>
        /// <param name="log">The log.</param>
        /// <param name="eventPublisher">The event publisher.</param>
        /// <param name="authorization">The authorization.</param>
        /// <param name="applicationInformation">The application information.</param>
        public ExecutionService(IExecutionEngine engine, ILog log, IEventPublisher eventPublisher, IAuthorization authorization, ApplicationInformation applicationInformation)
        {
        }
    }
}
