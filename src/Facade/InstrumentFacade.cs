using System.Threading.Tasks;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Facade
{
    /// <summary>
    /// The facade for the connected instruments.
    /// </summary>
    public class InstrumentFacade : BaseFacade, IInstrumentFacade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentFacade"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="scheduler">The task scheduler.</param>
        /// <param name="manager">The action manager.</param>
        public InstrumentFacade(IContainer container, TaskScheduler scheduler, IFacadeActionManager manager)
            : base(manager)
        {
        }
    }
}
