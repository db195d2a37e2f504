using System.Threading.Tasks;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Facade
{
    /// <summary>
    /// The facade that browses stored sessions.
    /// </summary>
    public class SessionBrowserFacade : BaseFacade, ISessionBrowserFacade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SessionBrowserFacade"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="scheduler">The task scheduler.</param>
        /// <param name="manager">The action manager.</param>
        public SessionBrowserFacade(IContainer container, TaskScheduler scheduler, IFacadeActionManager manager)
            : base(manager)
        {
        }
    }
}
