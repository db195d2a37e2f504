using System.Threading.Tasks;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Facade
{
    /// <summary>
    /// The facade that executes on an instrument.
    /// </summary>
    public class ExecutionFacade : BaseFacade, IExecutionFacade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionFacade"/> class.
        /// </summary>
        /// <param name="instrumentService">The instrument service.</param>
        /// <param name="executionService">The execution service.</param>
        /// <param name="manager">The action manager.</param>
        /// <param name="scheduler">The task scheduler.</param>
        public ExecutionFacade(IInstrumentService instrumentService, IExecutionService executionService, IFacadeActionManager manager, TaskScheduler scheduler)
            : base(manager)
        {
        }
    }
}
