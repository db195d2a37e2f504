using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Linq;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Container
{
    /// <summary>
    /// MEF container for Dependency Injection. See http://msdn2.microsoft.com/en-us/library/dd460648.aspx
    /// </summary>
    public class DIContainer : ICompositionService, IContainer
    {
        /// <summary>
        /// This is replaced whenever ChangeCatalog runs.
        /// </summary>
        private CompositionContainer _container;
        private AggregateCatalog _aggregateCatalog;
        private Guid _guid;

        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DIContainer"/> class. This constructor creates the container
        /// from the application wide type catalog that holds all the types that MEF can see.
        /// </summary>
        public DIContainer()
            : this(PlatformCatalog.Catalog)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DIContainer"/> class with the specified catalog.
        /// </summary>
        /// <param name="catalog">The MEF catalog.</param>
        public DIContainer(ComposablePartCatalog catalog)
        {
            // The id is fixed for the object's lifetime and does not change when the catalog
            // changes.
            this._guid = Guid.NewGuid();
            this.ChangeCatalog(catalog);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="DIContainer"/> class.
        /// </summary>
        ~DIContainer()
        {
            // The finalizer passes false, so it never touches the managed composition container.
            Dispose(false);
        }

        /// <summary>
        /// Gets the guid for the container
        /// </summary>
        public Guid Id
        {
            get { return _guid; }
        }

        /// <summary>
        /// Gets the platform container for internal use
        /// </summary>
        public CompositionContainer Container
        {
            get
            {
                return this._container;
            }
        }

        #region IContainer

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Satisfies the imports once.
        /// </summary>
        /// <param name="part">The part.</param>
        public void SatisfyImportsOnce(ComposablePart part)
        {
            this._container.SatisfyImportsOnce(part);
        }

        /// <summary>
        /// Composes the parts.
        /// </summary>
        /// <param name="attributedParts">The attributed parts.</param>
        public void ComposeParts(params object[] attributedParts)
        {
            AttributedModelServices.ComposeParts(this.Container, attributedParts);
        }

        /// <summary>
        /// Changes the catalog without loosing the exported parts.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        public void ChangeCatalog(ComposablePartCatalog catalog)
        {
            if (this._container != null)
            {
                //// release the former composition
                this._container.Dispose();
            }

            this._aggregateCatalog = new AggregateCatalog();
            // The catalog is wrapped in an aggregate, so more catalogs could be added to it later.
            this._aggregateCatalog.Catalogs.Add(catalog);
            this._container = new CompositionContainer(this._aggregateCatalog);
            // Composes this object's own imports against the new container before the defaults are
            // exported.
            AttributedModelServices.ComposeParts(this._container, this);
            // The container then exports itself as IContainer, so its parts can import the
            // container they live in.
            this.ComposeExportedDefaults();
        }

        /// <summary>
        /// Gets the exported value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetExportedValue<T>()
        {
            return this._container.GetExportedValue<T>();
        }

        /// <summary>
        /// Gets the defined type of the selection.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public Type GetDefinedType<T>()
        {
            // Returns the concrete class of the first part that exports T, without creating an
            // instance. It returns null if no part exports T, and Activator callers then throw.
            return this._container.Catalog.Select(s => ComposablePartExportType<T>(s)).FirstOrDefault(s => s != null);
        }

        /// <summary>
        /// Gets the exported value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="contractName">Name of the contract.</param>
        /// <returns></returns>
        public T GetExportedValue<T>(string contractName)
        {
            return this._container.GetExportedValue<T>(contractName);
        }

        /// <summary>
        /// Gets the export.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public Lazy<T> GetExport<T>()
        {
            return this._container.GetExport<T>();
        }

        /// <summary>
        /// Gets the export.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="contractName">Name of the contract.</param>
        /// <returns></returns>
        public Lazy<T> GetExport<T>(string contractName)
        {
            return this._container.GetExport<T>(contractName);
        }

        /// <summary>
        /// Inject single instance into the container
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exportedValue">Value to inject</param>
        public void ComposeExportedValue<T>(T exportedValue)
        {
            // This adds a ready-made instance. MEF returns this same object for every import of T.
            AttributedModelServices.ComposeExportedValue<T>(this._container, exportedValue);
        }

        /// <summary>
        /// Inject single instance into the container with contract name
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="contractName">Name of container contract</param>
        /// <param name="exportedValue">Value to inject</param>
        public void ComposeExportedValue<T>(string contractName, T exportedValue)
        {
            AttributedModelServices.ComposeExportedValue<T>(this._container, contractName, exportedValue);
        }

        #endregion

        #region IDispose implementation

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // A second call does nothing, so Dispose is safe to call repeatedly.
            if (this._disposed)
            {
                return;
            }

            if (disposing)
            {
                //// dispose managed stuff
                this._container.Dispose();
            }

            this._disposed = true;
        }

        #endregion

        /// <summary>
        /// Composes a part export type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="part">part to compose</param>
        /// <returns>value of composed part</returns>
        private Type ComposablePartExportType<T>(ComposablePartDefinition part)
        {
            // The match is made on the exported contract type's full name in the
            // ExportTypeIdentity metadata, not on the part's own type.
            if (part.ExportDefinitions.Any(def => def.Metadata.ContainsKey("ExportTypeIdentity") && def.Metadata["ExportTypeIdentity"].Equals(typeof(T).FullName)))
            {
                return ReflectionModelServices.GetPartType(part).Value;
            }
            return null;
        }

        /// <summary>
        /// Composes the default exports like <see cref="IContainer"/> if the type information can be requested
        /// from the container creator.
        /// </summary>
        private void ComposeExportedDefaults()
        {
            // This export lets imports of IContainer resolve to this wrapper rather than to the
            // raw CompositionContainer.
            AttributedModelServices.ComposeExportedValue<IContainer>(this._container, this);
        }
    }
}
