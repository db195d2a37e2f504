using System.Threading.Tasks;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Facade
{
    /// <summary>
    /// The facade for signing in.
    /// </summary>
    public class LoginFacade : BaseFacade, ILoginFacade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginFacade"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="scheduler">The task scheduler.</param>
        /// <param name="manager">The action manager.</param>
        public LoginFacade(IContainer container, TaskScheduler scheduler, IFacadeActionManager manager)
            : base(manager)
        {
        }
    }
}
