using System.Threading.Tasks;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Facade
{
    /// <summary>
    /// The facade for one session.
    /// </summary>
    public class SessionFacade : BaseFacade, ISessionFacade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SessionFacade"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="scheduler">The task scheduler.</param>
        /// <param name="manager">The action manager.</param>
        public SessionFacade(IContainer container, TaskScheduler scheduler, IFacadeActionManager manager)
            : base(manager)
        {
        }
    }
}
