namespace Brimerel.MIP.Platform.Container
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Threading.Tasks;
    using Domain;
    using Facade;

    /// <summary>
    /// Implementation of the facade factory
    /// </summary>
    public class FacadeFactory : IFacadeFactory, IDisposable
    {
        /// <summary>
        /// The task scheduler.
        /// </summary>
        private TaskScheduler _scheduler;

        /// <summary>
        /// The manager.
        /// </summary>
        private IFacadeActionManager _manager;

        /// <summary>
        /// The _session related facades.
        /// </summary>
        private Dictionary<IFacade, IContainer> _sessionRelatedFacades;

        /// <summary>
        /// The _login facade.
        /// </summary>
        private ILoginFacade _loginFacade;

        /// <summary>
        /// The _session facade browser.
        /// </summary>
        private ISessionBrowserFacade _sessionBrowserFacade;

        /// <summary>
        /// The _settings facade.
        /// </summary>
        private ISettingsFacade _settingsFacade;

        /// <summary>
        /// The _instrument facade.
        /// </summary>
        private IInstrumentFacade _instrumentFacade;

        /// <summary>
        /// The _session facade
        /// </summary>
        private ISessionFacade _sessionFacade;

        /// <summary>
        /// The _disposed.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="FacadeFactory"/> class.
        /// </summary>
        /// <param name="taskScheduler">
        /// The task scheduler.
        /// </param>
        public FacadeFactory(TaskScheduler taskScheduler)
        {
            // One action manager is shared by every facade this factory creates, including the
            // per-product ones, so DisposeFacade can detach a facade from it.
            this._manager = new FacadeActionManager();
            this._scheduler = taskScheduler;

            // Maps each per-product facade to the container it was resolved from, so both can be
            // disposed together. Only facades built for a product id are tracked here; the shared
            // facades are disposed in Dispose.
            this._sessionRelatedFacades = new Dictionary<IFacade, IContainer>();

            // Login, session browser and settings facades are built eagerly and live as long as
            // the factory. Login uses the platform container, the other two use the reader
            // container.
            this._loginFacade = new LoginFacade(ContainerCreator.DefaultInstance.PlatformContainer, this._scheduler, this._manager);
            this._sessionBrowserFacade = new SessionBrowserFacade(ContainerCreator.DefaultInstance.ReaderContainer, this._scheduler, this._manager);
            this._settingsFacade = new SettingsFacade(ContainerCreator.DefaultInstance.ReaderContainer, this._scheduler, this._manager);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="FacadeFactory"/> class.
        /// </summary>
        ~FacadeFactory()
        {
            // Called from the finalizer with false, so no facade or container is touched; managed
            // objects may already be finalized at this point.
            this.Dispose(false);
        }

        /// <summary>
        /// The get sign in facade.
        /// </summary>
        /// <returns>
        /// The <see cref="ILoginFacade"/>.
        /// </returns>
        public ILoginFacade GetLoginFacade()
        {
            return this._loginFacade;
        }

        /// <summary>
        /// The get session browser facade.
        /// </summary>
        /// <returns>
        /// One instance of <see cref="ISessionBrowserFacade"/>.
        /// </returns>
        public ISessionBrowserFacade GetSessionBrowserFacade()
        {
            return this._sessionBrowserFacade;
        }

        /// <summary>
        /// The get settings facade.
        /// </summary>
        /// <param name="productId">The product key</param>
        /// <returns>
        /// One instance of <see cref="ISettingsFacade"/>.
        /// </returns>
        public ISettingsFacade GetSettingsFacade(string productId = "")
        {
            // A null or empty product id returns the shared settings facade. Any other value
            // builds a new facade on a new product container on every call, and the caller must
            // release it through DisposeFacade.
            if (string.IsNullOrEmpty(productId))
            {
                return this._settingsFacade;
            }

            return this.CreateSettingsFacade(productId);
        }

        /// <summary>
        /// The get session facade.
        /// </summary>
        /// <returns>
        /// The <see cref="ISessionFacade"/>.
        /// </returns>
        public ISessionFacade GetSessionFacade()
        {
            // Created lazily on first use from the reader container and reused afterwards. This is
            // separate from the per-product overload, which returns a new instance each time.
            if (this._sessionFacade == null)
            {
                this._sessionFacade = new SessionFacade(ContainerCreator.DefaultInstance.ReaderContainer, this._scheduler, this._manager);
            }

            return this._sessionFacade;
        }

        /// <summary>
        /// The get instrument facade.
        /// </summary>
        /// <returns>
        /// One instance of type <see cref="IInstrumentFacade"/>.
        /// </returns>
        public IInstrumentFacade GetInstrumentFacade()
        {
            if (this._instrumentFacade == null)
            {
                // The concrete facade type is looked up from the container and built through
                // reflection. The constructor must accept (container, scheduler, manager) in that
                // order, or CreateInstance throws.
                var container = ContainerCreator.DefaultInstance.PlatformContainer;
                Type instrumentFacadeType = container.GetDefinedType<IInstrumentFacade>();
                this._instrumentFacade = Activator.CreateInstance(instrumentFacadeType, container, this._scheduler, this._manager) as IInstrumentFacade;
            }

            return this._instrumentFacade;
        }

        /// <summary>
        /// The get session facade.
        /// </summary>
        /// <param name="product">
        /// The product id.
        /// </param>
        /// <returns>
        /// The <see cref="ISessionFacade"/>.
        /// </returns>
        public ISessionFacade GetSessionFacade(string product)
        {
            // Every call creates a new container for the product, so two calls give two
            // independent facades. The pair is recorded so DisposeFacade can release both.
            IContainer container = ContainerCreator.DefaultInstance.Create(product);
            Type sessionFacadeType = container.GetDefinedType<ISessionFacade>();
            ISessionFacade result = Activator.CreateInstance(sessionFacadeType, container, this._scheduler, this._manager) as ISessionFacade;
            // Dictionary.Add throws if the same facade instance is already a key. With a fresh
            // instance per call this does not happen.
            this._sessionRelatedFacades.Add(result, container);
            return result;
        }

        /// <summary>
        /// The get execution facade.
        /// </summary>
        /// <param name="product">
        /// The product id.
        /// </param>
        /// <returns>
        /// The <see cref="IExecutionFacade"/>.
        /// </returns>
        public IExecutionFacade GetExecutionFacade(string product)
        {
            // Services are resolved from the new product container so the execution service shares
            // that product's log, publisher and authorization.
            IContainer container = ContainerCreator.DefaultInstance.Create(product);
            IInstrumentService instrumentService = container.GetExportedValue<IInstrumentService>();
            ILog log = container.GetExportedValue<ILog>();
            IEventPublisher eventPublisher = container.GetExportedValue<IEventPublisher>();
            IAuthorization authorization = container.GetExportedValue<IAuthorization>();
            ApplicationInformation appInfo = container.GetExportedValue<ApplicationInformation>();

            Type executionServiceType = container.GetDefinedType<IExecutionService>();
            // The first constructor argument is passed as null. The concrete execution service
            // must have a five-parameter constructor in this order.
            IExecutionService executionService = Activator.CreateInstance(executionServiceType, null, log, eventPublisher, authorization, appInfo) as IExecutionService;

            Type executionFacadeType = container.GetDefinedType<IExecutionFacade>();
            // Argument order here is (instrumentService, executionService, manager, scheduler),
            // which differs from the other facades, where scheduler comes before manager.
            IExecutionFacade result = Activator.CreateInstance(executionFacadeType, instrumentService, executionService, this._manager, this._scheduler) as IExecutionFacade;
            this._sessionRelatedFacades.Add(result, container);
            return result;
        }

        /// <summary>
        /// The dispose facade.
        /// </summary>
        /// <param name="facade">
        /// The facade.
        /// </param>
        public void DisposeFacade(IFacade facade)
        {
            IContainer container;
            // Facades not created for a product, and facades already disposed, are not in the map,
            // so the call does nothing for them.
            if (this._sessionRelatedFacades.TryGetValue(facade, out container))
            {
                // The entry is removed first, so a second DisposeFacade call for the same facade
                // is a no-op. The facade is detached from the manager before disposal and its
                // container is released last.
                this._sessionRelatedFacades.Remove(facade);
                this._manager.RemoveFacade(facade);
                facade.Dispose();
                ContainerCreator.DefaultInstance.DisposeContainer(container);
            }
        }

        #region "IDisposable"

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }

            if (disposing)
            {
                // The shared facades are disposed here, and the per-product facades still in the
                // map are released with their containers before the container creator is disposed.
                this._loginFacade.Dispose();
                this._settingsFacade.Dispose();
                this._sessionBrowserFacade.Dispose();
                if (this._sessionFacade != null)
                {
                    this._sessionFacade.Dispose();
                }

                if (this._instrumentFacade != null)
                {
                    this._instrumentFacade.Dispose();
                }

                foreach (IFacade facade in new List<IFacade>(this._sessionRelatedFacades.Keys))
                {
                    this.DisposeFacade(facade);
                }

                // Disposes the process-wide DefaultInstance, so any other user of
                // ContainerCreator.DefaultInstance is affected by disposing this factory.
                ContainerCreator.DefaultInstance.Dispose();
            }

            // Set even when called from the finalizer, so a later Dispose() call returns
            // immediately.
            this._disposed = true;
        }

        #endregion

        /// <summary>
        /// Create settings facade
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        private ISettingsFacade CreateSettingsFacade(string productId)
        {
            // Settings facades created for a product follow the same ownership rule as per-product
            // session facades and are released through DisposeFacade.
            IContainer container = ContainerCreator.DefaultInstance.Create(productId);

            Type settingsFacadeType = container.GetDefinedType<ISettingsFacade>();
            ISettingsFacade result = Activator.CreateInstance(settingsFacadeType, container, this._scheduler, this._manager) as ISettingsFacade;
            this._sessionRelatedFacades.Add(result, container);
            return result;
        }
    }
}
