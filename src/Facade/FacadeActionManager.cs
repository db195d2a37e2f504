using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Facade
{
    /// <summary>
    /// Keeps the facades that are attached to it.
    /// </summary>
    public class FacadeActionManager : IFacadeActionManager
    {
        private List<IFacade> _facades = new List<IFacade>();

        /// <summary>
        /// Attaches a facade.
        /// </summary>
        /// <param name="facade">The facade.</param>
        public void AddFacade(IFacade facade)
        {
            this._facades.Add(facade);
        }

        /// <summary>
        /// Detaches a facade.
        /// </summary>
        /// <param name="facade">The facade.</param>
        public void RemoveFacade(IFacade facade)
        {
            this._facades.Remove(facade);
        }
    }
}
