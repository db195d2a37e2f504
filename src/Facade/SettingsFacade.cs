using System.Threading.Tasks;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Facade
{
    /// <summary>
    /// The facade for settings.
    /// </summary>
    public class SettingsFacade : BaseFacade, ISettingsFacade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsFacade"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="scheduler">The task scheduler.</param>
        /// <param name="manager">The action manager.</param>
        public SettingsFacade(IContainer container, TaskScheduler scheduler, IFacadeActionManager manager)
            : base(manager)
        {
        }
    }
}
