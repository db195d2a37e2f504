using System;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.SharedComponents;
using Brimerel.MIP.Reader.Container;
using Xunit;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// The MEF wrapper of the platform.
    /// </summary>
    public class DIContainerTests
    {
        /// <summary>
        /// GetDefinedType gives the exporting class without creating it, and null when nothing exports the contract.
        /// </summary>
        [Fact]
        public void GetDefinedTypeGivesTheExportingClass()
        {
            DIContainer container = new DIContainer();

            // MEF can't create ContainerCreator, whose constructor is private.
            Assert.Equal(typeof(ContainerCreator), container.GetDefinedType<IEngineCreator>().UnderlyingSystemType);
            Assert.Null(container.GetDefinedType<ISimulator>());
        }

        /// <summary>
        /// The container exports itself, and composed values win over the catalog's parts.
        /// </summary>
        [Fact]
        public void ContainerExportsItselfAndComposedValues()
        {
            DIContainer container = new DIContainer();
            ILog log = new Log();

            container.ComposeExportedValue<ILog>(log);
            container.ComposeExportedValue<string>("Greeting", "hello");

            Assert.Same(container, container.GetExportedValue<IContainer>());
            Assert.Same(log, container.GetExportedValue<ILog>());
            Assert.Equal("hello", container.GetExportedValue<string>("Greeting"));
        }

        /// <summary>
        /// After ChangeCatalog the container keeps its id and answers from the new catalog.
        /// </summary>
        [Fact]
        public void ChangeCatalogKeepsIdAndAnswersFromTheNewCatalog()
        {
            DIContainer container = new DIContainer();
            Guid id = container.Id;

            container.ChangeCatalog(ReaderCatalog.Catalog);

            Assert.Equal(id, container.Id);
            Assert.Equal(typeof(ReaderSimulator), container.GetDefinedType<ISimulator>().UnderlyingSystemType);
            Assert.Same(container, container.GetExportedValue<IContainer>());
        }
    }
}
