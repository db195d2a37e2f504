namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Keeps the facades that take part in the application's actions.
    /// </summary>
    public interface IFacadeActionManager
    {
        /// <summary>
        /// Attaches a facade.
        /// </summary>
        /// <param name="facade">The facade.</param>
        void AddFacade(IFacade facade);

        /// <summary>
        /// Detaches a facade.
        /// </summary>
        /// <param name="facade">The facade.</param>
        void RemoveFacade(IFacade facade);
    }
}
