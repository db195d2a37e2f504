using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.IO;
using Brimerel.MIP.Platform.ApplicationServices;
using Brimerel.MIP.Platform.ApplicationServices.ReportingService;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.Facade;
using Brimerel.MIP.Platform.Instrument;
using Brimerel.MIP.Platform.Simulator;
using Brimerel.MIP.Platform.SharedComponents;
using Brimerel.MIP.Platform.SharedComponents.Cache;
using Brimerel.MIP.Platform.FileStorage;
using Brimerel.MIP.Platform.ExecutionEngine;

namespace Brimerel.MIP.Platform.Container
{
    /// <summary>
    /// Creates and tracks the DI containers for the platform and for each instrument plug-in, and
    /// supplies the shared service objects that every container receives. It also builds execution
    /// engines for instrument serial numbers.
    /// </summary>
    public class ContainerCreator : IContainerCreator, IEngineCreator
    {
        /// <summary>
        /// Each lazily created object has its own lock, so creating the platform container never
        /// waits on the reader container or on the singleton.
        /// </summary>
        private static readonly object DefaultLock = new object();
        private static readonly object PlatformLock = new object();
        private static readonly object ReaderLock = new object();

        /// <summary>
        /// The log is created on first access and is shared by all containers through
        /// AddSingleInstanceObjects.
        /// </summary>
        private static Lazy<ILog> _lazyLog = new Lazy<ILog>(() => new Log());

        private static ContainerCreator _defaultInstance;
        private IContainer _platformContainer;
        private IContainer _readerContainer;
        private List<IContainer> _containers = new List<IContainer>();
        private Dictionary<string, TypeCatalog> _loadedTypes = new Dictionary<string, TypeCatalog>();
        private Dictionary<short, Type[]> _domainTypes = new Dictionary<short, Type[]>();
        private IAuthorization _authorization;
        private IInstrumentService _instrumentService;
        private IInstrumentPoller _poller;
        private IEventPublisher _eventPublisher;
        private ICacheProvider _cache;
        private IServiceCreatorForReporting _serviceCreator;
        private ApplicationVersion _applicationVersion;
        private Dictionary<string, string> _versions = new Dictionary<string, string>();
        private Dictionary<string, string> _appSettings = new Dictionary<string, string>();
        private string _applicationFamilyType;

        /// <summary>
        /// The constructor is private, so the only instance comes from DefaultInstance.
        /// Constructing it runs the whole plug-in scan and service setup.
        /// </summary>
        private ContainerCreator()
        {
            OnInitialize();
        }

        /// <summary>
        /// Gets the Log object for MIP messages
        /// </summary>
        public static ILog Log
        {
            get { return _lazyLog.Value; }
        }

        /// <summary>
        /// Gets the default instance of the container creator (design pattern singleton).
        /// </summary>
        public static ContainerCreator DefaultInstance
        {
            get
            {
                // Double-checked locking. The first check skips the lock once the instance exists,
                // and the second check stops two threads that both saw null from each building an
                // instance.
                if (_defaultInstance == null)
                {
                    lock (DefaultLock)
                    {
                        if (_defaultInstance == null)
                        {
                            _defaultInstance = new ContainerCreator();
                        }
                    }
                }

                return _defaultInstance;
            }
        }

        /// <summary>
        /// Gets or sets if the application is running as a Windows Service
        /// </summary>
        public static bool RunningAsService { get; set; }

        /// <summary>
        /// Gets the platform container.
        /// </summary>
        public IContainer PlatformContainer
        {
            get
            {
                if (_platformContainer == null)
                {
                    lock (PlatformLock)
                    {
                        if (_platformContainer == null)
                        {
                            // This builds through DefaultInstance rather than this, so the shared
                            // objects always come from the singleton.
                            _platformContainer = DefaultInstance.CreatePlatformContainer();
                        }
                    }
                }

                return _platformContainer;
            }
        }

        /// <summary>
        /// Gets the reader container
        /// </summary>
        public IContainer ReaderContainer
        {
            get
            {
                if (_readerContainer == null)
                {
                    lock (ReaderLock)
                    {
                        if (_readerContainer == null)
                        {
                            // The result can be null when no plug-in was registered under the key
                            // "1". A null result is not cached, so the next access tries again.
                            _readerContainer = DefaultInstance.CreateReaderContainer();
                        }
                    }
                }

                return _readerContainer;
            }
        }

        /// <summary>
        /// Gets the supported product ids.
        /// </summary>
        public IEnumerable<string> SupportedProductIds
        {
            get
            {
                // Keys look like "<productId>" or "<productId>_<suffix>", as built in Load.
                // Callers must pass these exact strings to Create.
                return _loadedTypes.Keys;
            }
        }

        /// <summary>
        /// Gets the loaded assembly catalogs
        /// </summary>
        public Dictionary<string, TypeCatalog> Catalogs
        {
            get
            {
                return _loadedTypes;
            }
        }

        /// <summary>
        /// Gets the application version
        /// </summary>
        public ApplicationVersion ApplicationVersion
        {
            get
            {
                return _applicationVersion;
            }
        }

        /// <summary>
        /// Gets the version information of the families
        /// </summary>
        public Dictionary<string, string> Versions
        {
            get
            {
                return _versions;
            }
        }

        /// <summary>
        /// Gets the back end information
        /// </summary>
        public BackEndInformation Information
        {
            get
            {
                return new BackEndInformation() { ApplicationVersion = this.ApplicationVersion, VersionInfos = this.Versions, UILanguage = UILanguage };
            }
        }

        /// <summary>
        /// Gets or sets the language of the UI for specific localization on the UI
        /// </summary>
        public string UILanguage { get; private set; }

        /// <summary>
        /// Raw create platform container for internal usage. By default the container will be
        /// stored in the registered container collection of the container creator.
        /// </summary>
        /// <returns>Platform container to be created</returns>
        /// <seealso cref="Brimerel.MIP.Platform.Container.ContainerCreator.PlatformContainer"/>
        /// <seealso cref="Brimerel.MIP.Platform.Container.ContainerCreator.ReaderContainer"/>
        public IContainer CreatePlatformContainer()
        {
            return CreateContainer(PlatformCatalog.Catalog);
        }

        /// <summary>
        /// Raw create reader container for internal usage. By default the container will be
        /// stored in the registered container collection of the container creator.
        /// </summary>
        /// <returns>Reader container to be created</returns>
        /// <seealso cref="Brimerel.MIP.Platform.Container.ContainerCreator.ReaderContainer"/>
        /// <seealso cref="Brimerel.MIP.Platform.Container.ContainerCreator.PlatformContainer"/>
        public IContainer CreateReaderContainer()
        {
            // Load keys a plug-in with id 1 as plain "1" because 1 is not in its suffix lists.
            // Create("1") therefore finds it.
            const short id = 1;

            // Reader container is a preconfigured product container, so reuse the method 
            // that does everything for that type of container
            return this.Create(id.ToString());
        }

        /// <summary>
        /// Raw create container for universal container creation. By default the container will be
        /// stored in the registered container collection of the container creator.
        /// </summary>
        /// <param name="catalog">Catalog to use for the container recomposition.</param>
        /// <returns>
        /// Container ready to use
        /// </returns>
        /// <seealso cref="Brimerel.MIP.Platform.Container.ContainerCreator.Create(string)"/>
        public IContainer CreateContainer(ComposablePartCatalog catalog)
        {
            // The container already exports itself as IContainer before the shared objects below
            // are added.
            DIContainer container = new DIContainer(catalog);

            // auto include single instance objects in the new container
            this.AddSingleInstanceObjects(container);

            // The container is registered so that Dispose can release it later. The lock guards
            // the list against concurrent creation and disposal.
            lock (_containers)
            {
                _containers.Add(container);
            }

            return container;
        }

        /// <summary>
        /// Adds singleinstance objects to a container
        /// </summary>
        /// <param name="container">Container to add single instance objects to</param>
        public void AddSingleInstanceObjects(IContainer container)
        {
            // Only objects that are still null are created, so every container gets the same
            // service instances.
            CreateSingleInstanceObjects();

            ApplicationInformation applicationInformation = new ApplicationInformation();
            applicationInformation.ApplicationVersion = this._applicationVersion;
            // This is the dictionary reference, not a copy. Every container sees the same version
            // map.
            applicationInformation.VersionInfos = this._versions;
            applicationInformation.FamilyType = this._applicationFamilyType;
            applicationInformation.AppSettings = _appSettings;
            container.ComposeExportedValue<ApplicationInformation>(applicationInformation);
            container.ComposeExportedValue<IAuthorization>(_authorization);
            container.ComposeExportedValue<ICacheProvider>(_cache);
            container.ComposeExportedValue<ILog>(Log);
            container.ComposeExportedValue<IInstrumentPoller>(_poller);
            container.ComposeExportedValue<IInstrumentService>(_instrumentService);
            container.ComposeExportedValue<IEventPublisher>(_eventPublisher);

            container.ComposeExportedValue<IServiceCreatorForReporting>(_serviceCreator);
            // Each container gets its own wrapper, but all wrappers share the single _domainTypes
            // dictionary. Types added later are visible to all of them.
            container.ComposeExportedValue<IDomainTypeCatalog>(new DomainTypeCatalog(_domainTypes));
        }

        /// <summary>
        /// Method that manages disposing of all resources created by the container creator.
        /// </summary>
        public void Dispose()
        {
            //// dispose of direct attachted containers (create by the creator)
            lock (_containers)
            {
                // Containers are disposed before the shared poller and service below.
                _containers.ForEach(c => c.Dispose());
                _containers.Clear();
            }

            //// cleanup main containers
            _platformContainer = null;
            _readerContainer = null;

            // The poller is disposed before the instrument service that was built with it.
            if (_poller != null)
            {
                _poller.Dispose();
                _poller = null;
            }

            if (_instrumentService != null)
            {
                _instrumentService.Dispose();
                _instrumentService = null;
            }
        }

        /// <summary>
        /// Disposes the container.
        /// </summary>
        /// <param name="container">The container.</param>
        public void DisposeContainer(IContainer container)
        {
            // The container is removed from the list first, so a later Dispose of the creator does
            // not dispose it a second time.
            lock (_containers)
            {
                _containers.Remove(container);
            }

            container.Dispose();
        }

        /// <summary>
        /// Create a container for the defined instrument. By default the container will be
        /// stored in the registered container collection of the container creator (this can be changed by setting the store when calling CreateContainer)
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns>
        /// Container for the instrument
        /// </returns>
        /// <seealso cref="Brimerel.MIP.Platform.Container.ContainerCreator.CreateContainer(System.ComponentModel.Composition.Primitives.ComposablePartCatalog)"/>
        public IContainer Create(string product)
        {
            // An unknown product returns null instead of throwing. Both callers check for null.
            if (!_loadedTypes.ContainsKey(product))
            {
                return null;
            }

            TypeCatalog catalog = _loadedTypes[product];

            // Every call builds a new container from the same cached catalog.
            return CreateContainer(catalog);
        }

        /// <summary>
        /// Create a execution engine if container has the instrument with given serial number and can connect with it.
        /// Initializes the application if is first instance of an instrument, otherwise it will use the existing instance.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="commProtocol">The instrument communication protocol. This parameter is used only for creating instrument communication objects</param>
        /// <returns>
        /// Instrument instance
        /// </returns>
        public IExecutionEngine Create(string product, string serialNumber, string commProtocol = "", bool generateInstrumentCommunicationsLog = false)
        {
            // Each engine gets its own new container.
            IContainer container = Create(product);

            if (container == null)
            {
                return null;
            }

            // Get the defined type for the instrument, need this to create the command mapper and the result processor
            Type definedType = container.GetDefinedType<IInstrument>();

            IInstrumentCommunication instrumentCommunication;

            // A serial number that starts with "SIMULATOR" in any letter case, for example
            // "simulator-01", selects the simulator path. commProtocol is then ignored.
            if (serialNumber.StartsWith("SIMULATOR", StringComparison.InvariantCultureIgnoreCase))
            {
                // Yes, the real instrument was replaced by a simulator -> use WCF client
                ISimulator simulator = container.GetExportedValue<ISimulator>();
                ConfigureSimulator(simulator);
                instrumentCommunication = new WCFCommunication(this.ApplicationVersion.ToString(), serialNumber, simulator, true, true);
            }
            else
            {
                // No, the real instrument -> use real communication object
                instrumentCommunication = container.GetExportedValue<IInstrumentCommunication>();
                instrumentCommunication.SetConnectionParameters(commProtocol);
            }

            ILog log = container.GetExportedValue<ILog>();
            // If definedType is not an IInstrument, the as cast yields null and the next line
            // throws.
            IInstrument instrument = Activator.CreateInstance(definedType, new object[] { instrumentCommunication, log }) as IInstrument;
            instrument.SerialNumber = serialNumber;
            instrument.SetGenerateCommunicationsLog(generateInstrumentCommunicationsLog);

            Type mapperType = container.GetDefinedType<ICommandMapper>();
            // The mapper is constructed before the handshake check because the handshake outcome
            // is only known from the mapper.
            ICommandMapper mapper = Activator.CreateInstance(mapperType, new object[] { instrument }) as ICommandMapper;

            // if there were errors during communication handshake the instrument connection is not established and operator will be
            // informed in InstrumentService.Initialize about that
            if (mapper is BaseCommandMapper baseMapper && baseMapper.ErrorDuringHandshake)
            {
                // The engine's container is released at once, so failed connects do not pile up.
                this.DisposeContainer(container);
                return null;
            }

            ICommandExecutor executor = container.GetExportedValue<ICommandExecutor>();
            Type processorType = container.GetDefinedType<IResultProcessor>();
            // The processor depends on the mapper, and the engine depends on all of these, so the
            // creation order is fixed.
            IResultProcessor processor = Activator.CreateInstance(processorType, new object[] { mapper }) as IResultProcessor;
            IProtocolRunner protocolRunner = container.GetExportedValue<IProtocolRunner>();
            IDomainTypeCatalog catalog = container.GetExportedValue<IDomainTypeCatalog>();

            return Activator.CreateInstance(container.GetDefinedType<IExecutionEngine>(), new object[] { instrument, mapper, executor, processor, protocolRunner, catalog, this.ApplicationVersion }) as IExecutionEngine;
        }

        public void GetInstumentCommunicationWindow(string serial)
        {           
            // This only works when _instrumentService is an InstrumentService and the engine for this
            // serial is an ExecutionEngine. Otherwise the cast throws or yields null.
            var instrumentCommunication = ((((InstrumentService)_instrumentService).GetExistingEngine(serial, false) as ExecutionEngine.ExecutionEngine).Instrument.Communication);
            WCFStarter starter = new WCFStarter();
            starter.ShowWindow(serial, instrumentCommunication);
        }

        /// <summary>
        /// Application has been loaded. Start instrument polling and listening
        /// </summary>
        public void ApplicationLoaded()
        {
            // Polling starts only when this method is called, not at construction. The service is
            // created with its no-connect constructor.
            _instrumentService.StartPolling();
        }

        /// <summary>
        /// Loads the version information and file description from the local application configuration
        /// </summary>
        /// <returns>Platform version</returns>
        private static NameValueCollection GetVersionConfigurationSection()
        {
            // Returns null when the configuration has no "version" section.
            return ConfigurationManager.GetSection("version") as NameValueCollection;
        }

        /// <summary>
        /// Configure the simulator to get the instrument configuration
        /// </summary>
        /// <param name="simulator">Simulator object to configure</param>
        private static void ConfigureSimulator(ISimulator simulator)
        {
            NameValueCollection versionInfo = GetVersionConfigurationSection();

            string instrumentFilesPath = versionInfo["path"];
            string subFolderName = versionInfo["type"];
            // The folder is CommonApplicationData\<path>\<type>. For example, path "MIP" and type
            // "Reader" give "C:\ProgramData\MIP\Reader" on a default install. Both keys must be
            // present in the "version" section.
            string combinedPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), instrumentFilesPath, subFolderName);

            simulator.SetProperty("ConfigurationFileFolderPath", combinedPath);
        }

        /// <summary>
        /// Called as initialization of container creator when its default instance is created.
        /// </summary>
        private void OnInitialize()
        {
            // The order matters. The version feeds the authorization object, the settings feed the
            // instrument service, and the plug-in scan fills _domainTypes before the cache's
            // catalog wraps that dictionary.
            SetApplicationVersion();
            LoadConfigurations();
            LoadPlugInContainers();
            CreateSingleInstanceObjects();
        }

        /// <summary>
        /// Sets the version for the application taken from the assembly
        /// </summary>
        private void SetApplicationVersion()
        {
            // this needs to be obtained from Repository, as right, MIP.Platform.Container is version-less assembly
            this._applicationVersion = Repository.Instance.ApplicationVersion;
            // Family type and UI language are read once, here. Later changes in Repository are not
            // picked up.
            this._applicationFamilyType = Repository.Instance.InstrumentFamilyType;
            this.UILanguage = Repository.Instance.UILanguage;
        }

        /// <summary>
        /// Loads local configuration to the container creator
        /// </summary>
        private void LoadConfigurations()
        {
            var section = ConfigurationManager.GetSection("applicationSettings") as NameValueCollection;
            if (section != null)
            {
                foreach (var key in section.AllKeys)
                {
                    // Add throws if a key is already present. This method runs only once, from the
                    // constructor.
                    _appSettings.Add(key, section[key]);
                }
            }
        }

        /// <summary>
        /// Creates single instance object of the container creator
        /// </summary>
        private void CreateSingleInstanceObjects()
        {
            // Every block below creates its object only if it is still null, so repeated calls
            // from AddSingleInstanceObjects reuse the instances.
            if (this._authorization == null)
            {
                // now only main applications should know that they are running as service, taking it into account when evaluatind 
                // communication timeout times
                if (RunningAsService)
                    this._authorization = new MIPAuthorizationForService(this._applicationVersion);
                else
                    this._authorization = new MIPAuthorization(this._applicationVersion);
            }

            if (this._cache == null)
            {
                // The cache copier shares the _domainTypes dictionary with every
                // DomainTypeCatalog.
                this._cache = new DictionaryCache(new EntityCopier(new DomainTypeCatalog(_domainTypes)));
            }

            if (this._eventPublisher == null)
            {
                this._eventPublisher = new EventPublisher();
            }

            if (this._poller == null)
            {
                this._poller = new InstrumentPoller();
            }

            // The service needs the poller, publisher and authorization, so it is created after
            // them. The settings dictionary is passed by reference.
            if (this._instrumentService == null)
            {
                // Cache current setting for generating instrument communication log for the global 
                // setting always created and set to true in InstrumentService constructor
                bool save = Repository.Instance.StoredApplicationSettings.GenerateIntrumentCommunicationLog;

                // use constructor that is not making connection to the instrumnet
                this._instrumentService = new InstrumentService(this._poller, this, Log, this._eventPublisher, this._authorization, this._appSettings, false);

                // restore the setting
                this._instrumentService.SetGenerateInstrumentCommunicationsLog(save);
            }

            if (this._serviceCreator == null)
            {
                // ServiceCreator receives this creator, so reporting services can ask it for
                // containers.
                this._serviceCreator = new ServiceCreator(this);
            }
        }

        /// <summary>
        /// Loads the plug in containers based on the container and instrument files found from the application installation
        /// </summary>
        private void LoadPlugInContainers()
        {
            // to get container dlls we need to take into account AnyCPU build that defines building location for container dlls
            // taking into account folder structure

            // get the current application folder
            var currentAssembly = Assembly.GetExecutingAssembly();
            // This takes everything before the last directory separator, which is the folder of this
            // assembly. Plug-ins are searched in that folder and all of its subfolders.
            var containerDir = currentAssembly.Location.Substring(0, currentAssembly.Location.LastIndexOf(Path.DirectorySeparatorChar));

            foreach (var containerFile in System.IO.Directory.GetFiles(containerDir, "*.Container.dll", System.IO.SearchOption.AllDirectories))
            {
                var assembly = System.Reflection.Assembly.LoadFrom(containerFile);
                // This assembly's own name matches the *.Container.dll pattern, so it is skipped
                // here.
                if (assembly == currentAssembly) continue;

                var assemblyTypes = assembly.GetTypes().ToList();

                // Only the first matching type is used. An assembly that lacks either type is
                // skipped without an error.
                var moduleInfoType = assemblyTypes.FirstOrDefault(t => t.GetInterfaces().Contains(typeof(IModuleInfo)));
                var catalogType = assemblyTypes.FirstOrDefault(t => t.GetInterfaces().Contains(typeof(ICatalog)));

                if (moduleInfoType == null || catalogType == null) continue;

                var module = Activator.CreateInstance(moduleInfoType) as IModuleInfo;
                var catalog = Activator.CreateInstance(catalogType);

                if (module != null && catalog != null)
                {
                    // Catalog is read as a static property. The instance passed to GetValue is
                    // ignored for static properties.
                    var property = catalog.GetType().GetProperty("Catalog", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                    if (property != null)
                    {
                        var catalogValue = property.GetValue(catalog) as TypeCatalog;
                        if (catalogValue != null)
                        {
                            var productId = module.InstrumentPid;
                            // Load uses Dictionary.Add, so two plug-ins that map to the same key
                            // make the constructor throw.
                            this.Load(productId, catalogValue);
                            this.LoadDomainTypes(productId, assembly);
                        }
                    }
                }
            }

            var files = System.IO.Directory.GetFiles(containerDir, "MIP*.Domain.dll", System.IO.SearchOption.AllDirectories);
            // This replaces the dictionary. ApplicationInformation objects built afterwards hold
            // the new instance.
            this._versions = this.GetProductFamilies(files.ToList());
        }

        /// <summary>
        /// Loads the domain types required for the XML serialization
        /// </summary>
        private void LoadDomainTypes(short productId, Assembly assembly)
        {
            // The referenced assemblies can repeat, and Distinct below removes the duplicates
            // before any assembly is loaded.
            List<AssemblyName> referencedAssemblies = new List<AssemblyName>();
            GetReferencedAssemblies(referencedAssemblies, assembly.GetName());

            foreach (var assemblyName in referencedAssemblies.Distinct())
            {
                // SingleOrDefault throws if an assembly declares more than one type named
                // AssemblyTypes.
                Type type = Assembly.Load(assemblyName).GetTypes().SingleOrDefault(t => t.Name.Equals("AssemblyTypes"));
                if (type != null)
                {
                    var methodInfo = type.GetMethod("GetTypeArrayForXMLSerialization");
                    // GetTypeArrayForXMLSerialization must be public and static, because it is
                    // invoked with a null target. If it returns something other than Type[], types
                    // is null and AddRange throws.
                    Type[] types = methodInfo.Invoke(null, null) as Type[];

                    if (!this._domainTypes.ContainsKey(productId))
                    {
                        // if the list is empty. initialize the list to avoid null typess
                        this._domainTypes.Add(productId, new Type[] { });
                    }
                    //// add the types to the existing ones
                    List<Type> domainTypes = new List<Type>();
                    domainTypes.AddRange(this._domainTypes[productId]);
                    domainTypes.AddRange(types);

                    // of course no duplicaties
                    this._domainTypes[productId] = domainTypes.Distinct().ToArray();
                }
            }
        }

        /// <summary>
        /// Walks the MIP.* reference tree depth-first and collects the ".Domain" references found
        /// at each level.
        /// </summary>
        List<AssemblyName> GetReferencedAssemblies(List<AssemblyName> values, AssemblyName assemblyName)
        {
            var assemblies = Assembly.Load(assemblyName).GetReferencedAssemblies().Where(a => a.Name.StartsWith("MIP."));
            foreach (var assembly in assemblies)
            {
                // For every child this adds all ".Domain" siblings, so the same names are added
                // repeatedly. The caller's Distinct handles that.
                values.AddRange(assemblies.Where(a => a.Name.EndsWith(".Domain")).ToList());
                this.GetReferencedAssemblies(values, assembly);
            }
            return values;
        }

        /// <summary>
        /// Loads the specified product id and the type catalog to local collections.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <param name="catalog">The catalog.</param>
        private void Load(short productId, TypeCatalog catalog)
        {
            // The key suffix comes either from the catalog's text or from the instrument
            // identifier, depending on the product id.
            string catalogName = catalog.ToString();
            string cropped = string.Empty;

            if (productId == 3233 || productId == 374 || productId == 392)
            {
                // reader family names, have different instrument id
                cropped = catalogName.Substring(catalogName.IndexOf("Brimerel.MIP.Reader.") + "Brimerel.MIP.Reader.".Length);
                cropped = cropped.Substring(0, cropped.IndexOf("."));
            }
            else if (productId == 3020 ||
                    productId == 3001 || productId == 357 ||
                    productId == 1510 ||  productId == 1540 ||  productId == 1530)
            {
                // instrument id based identifier
                cropped = InstrumentIdentification.GetInstrumentIdentifier(productId).Replace("&", string.Empty);
            }

            string key = productId.ToString();
            if (!string.IsNullOrEmpty(cropped))
            {
                // For example, product 374 with suffix "Foo" gives the key "374_Foo". Other ids
                // use only the number, such as "1".
                key = key + "_" + cropped;
            }

            this._loadedTypes.Add(key, catalog);
        }

        /// <summary>
        /// Gets the product families from the files.
        /// </summary>
        /// <param name="files">The files.</param>
        /// <returns></returns>
        private Dictionary<string, string> GetProductFamilies(List<string> files)
        {
            Dictionary<string, string> versions = new Dictionary<string, string>();
            // NOTE: it is not necessary to get versions of reasons specific assemblies fitfor purpose of same version getting
            // these are independent files and do not reflect products - for that instrument factories/container alogo should have version info
            // reason specifc assembies should have same version anyhow
            foreach (string file in files)
            {
                // The regex takes the text between "MIP." and the next dot. For example,
                // "MIP.Reader.Domain.dll" gives "Reader". A name without that text yields an empty
                // match and is skipped.
                Match match = Regex.Match(Path.GetFileName(file), @"(?<=MIP\.)([^.]*)(?=\.)");
                // When two files map to the same family, only the first file found keeps its
                // version.
                if (!string.IsNullOrEmpty(match.Value) && !versions.ContainsKey(match.Value))
                {
                    // Each file is loaded into the process so that its file version can be read.
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.LoadFrom(file).Location);
                    versions.Add(match.Value, versionInfo.FileVersion);
                }
            }

            return versions;
        }
    }
}
