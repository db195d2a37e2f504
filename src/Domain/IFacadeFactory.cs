namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Hands out the facades of the platform to an application.
    /// </summary>
    public interface IFacadeFactory
    {
        /// <summary>
        /// Gets the login facade.
        /// </summary>
        /// <returns>The login facade.</returns>
        ILoginFacade GetLoginFacade();

        /// <summary>
        /// Gets the session browser facade.
        /// </summary>
        /// <returns>The session browser facade.</returns>
        ISessionBrowserFacade GetSessionBrowserFacade();

        /// <summary>
        /// Gets the shared settings facade, or a new one for a product.
        /// </summary>
        /// <param name="productId">The product key, empty for the shared facade.</param>
        /// <returns>The settings facade.</returns>
        ISettingsFacade GetSettingsFacade(string productId = "");

        /// <summary>
        /// Gets the shared session facade.
        /// </summary>
        /// <returns>The session facade.</returns>
        ISessionFacade GetSessionFacade();

        /// <summary>
        /// Gets the instrument facade.
        /// </summary>
        /// <returns>The instrument facade.</returns>
        IInstrumentFacade GetInstrumentFacade();

        /// <summary>
        /// Gets a new session facade for a product.
        /// </summary>
        /// <param name="product">The product id.</param>
        /// <returns>The session facade.</returns>
        ISessionFacade GetSessionFacade(string product);

        /// <summary>
        /// Gets a new execution facade for a product.
        /// </summary>
        /// <param name="product">The product id.</param>
        /// <returns>The execution facade.</returns>
        IExecutionFacade GetExecutionFacade(string product);

        /// <summary>
        /// Disposes a facade that was made for a product, with its container.
        /// </summary>
        /// <param name="facade">The facade.</param>
        void DisposeFacade(IFacade facade);
    }
}
