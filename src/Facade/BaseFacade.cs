using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Facade
{
    /// <summary>
    /// A facade that attaches itself to the action manager.
    /// </summary>
    public abstract class BaseFacade : IFacade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseFacade"/> class.
        /// </summary>
        /// <param name="manager">The action manager.</param>
        protected BaseFacade(IFacadeActionManager manager)
        {
            manager.AddFacade(this);
        }

        /// <summary>
        /// Releases the facade.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
