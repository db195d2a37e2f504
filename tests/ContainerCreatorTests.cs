/*
 * Checks what ContainerCreator.DefaultInstance gives with the reader plug-in loaded: the supported
 * product id "1" and its catalog, the file versions keyed by family, the application version, and
 * the Instruments setting and family type seen from both the platform container and a product
 * container. The other facts check that each Create("1") call gives a new container whose
 * contracts resolve to the reader's registered classes, while the log, instrument service, event
 * publisher, authorization and cache are one shared instance. They also check that product 1's
 * domain types are exactly the reader's AssemblyTypes. Every fact reads the same DefaultInstance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.Facade;
using Brimerel.MIP.Platform.Instrument;
using Brimerel.MIP.Reader.Domain;
using Xunit;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// The start-up scan of ContainerCreator and the containers it makes with the reader plug-in.
    /// </summary>
    public class ContainerCreatorTests
    {
        /// <summary>
        /// Compared as a whole string with AppSettings["Instruments"], so it must match the
        /// configured entry character for character.
        /// </summary>
        private const string Instruments = "1,SIMULATOR-01,;1,READER-01,USB;1,READER-02,";

        /// <summary>
        /// Start-up finds the plug-in, the family versions, the version section and the settings.
        /// </summary>
        [Fact]
        public void StartUpLoadsPlugInVersionsAndSettings()
        {
            ContainerCreator creator = ContainerCreator.DefaultInstance;

            Assert.Equal(new[] { "1" }, creator.SupportedProductIds);
            Assert.True(creator.Catalogs.ContainsKey("1"));
            // Each version is the file version of an assembly: "Platform" from the one defining
            // ApplicationInformation, "Reader" from the one defining Reading.
            Assert.Equal(FileVersion(typeof(ApplicationInformation)), creator.Versions["Platform"]);
            Assert.Equal(FileVersion(typeof(Reading)), creator.Versions["Reader"]);
            Assert.Equal("2.4.1", creator.ApplicationVersion.ToString());

            BackEndInformation information = creator.Information;
            // Assert.Same requires Information to hold the creator's own objects; a copied version
            // or dictionary would fail here.
            Assert.Same(creator.ApplicationVersion, information.ApplicationVersion);
            Assert.Same(creator.Versions, information.VersionInfos);
            Assert.Equal(CultureInfo.CurrentUICulture.Name, information.UILanguage);

            // The platform container and a product container must both export the same settings
            // and the "Reader" family type.
            foreach (IContainer container in new[] { creator.PlatformContainer, creator.Create("1") })
            {
                ApplicationInformation applicationInformation = container.GetExportedValue<ApplicationInformation>();
                Assert.Equal(Instruments, applicationInformation.AppSettings["Instruments"]);
                Assert.Equal("Reader", applicationInformation.FamilyType);
            }
        }

        /// <summary>
        /// Every product container is new, holds the plug-in's registrations and shares the single objects.
        /// </summary>
        [Fact]
        public void ProductContainersAreNewAndShareTheSingleObjects()
        {
            ContainerCreator creator = ContainerCreator.DefaultInstance;
            IContainer first = creator.Create("1");
            IContainer second = creator.Create("1");

            // Create builds a fresh container on each call; the shared services below must still
            // be the identical instance in both.
            Assert.NotSame(first, second);
            // Compared through UnderlyingSystemType, so a Type object that wraps the class still
            // matches the class itself.
            Assert.Equal(typeof(BaseInstrument), first.GetDefinedType<IInstrument>().UnderlyingSystemType);
            Assert.Equal(typeof(SessionFacade), first.GetDefinedType<ISessionFacade>().UnderlyingSystemType);
            Assert.Equal(typeof(BaseCommandMapper), first.GetDefinedType<ICommandMapper>().UnderlyingSystemType);
            Assert.Same(ContainerCreator.Log, first.GetExportedValue<ILog>());
            Assert.Same(first.GetExportedValue<IInstrumentService>(), second.GetExportedValue<IInstrumentService>());
            // The event publisher is shared with the platform container too, not only between
            // product containers.
            Assert.Same(first.GetExportedValue<IEventPublisher>(), creator.PlatformContainer.GetExportedValue<IEventPublisher>());
            Assert.Same(first.GetExportedValue<IAuthorization>(), second.GetExportedValue<IAuthorization>());
            Assert.Same(first.GetExportedValue<ICacheProvider>(), second.GetExportedValue<ICacheProvider>());

            // Unlike Create, ReaderContainer gives the same container on every read.
            Assert.Same(creator.ReaderContainer, creator.ReaderContainer);
            Assert.Equal(typeof(SessionFacade), creator.ReaderContainer.GetDefinedType<ISessionFacade>().UnderlyingSystemType);
            // An unknown product id gives null rather than throwing.
            Assert.Null(creator.Create("99"));
        }

        /// <summary>
        /// The domain types of product 1 are the plug-in's AssemblyTypes.
        /// </summary>
        [Fact]
        public void DomainTypesComeFromThePlugInsAssemblyTypes()
        {
            IDomainTypeCatalog catalog = ContainerCreator.DefaultInstance.Create("1").GetExportedValue<IDomainTypeCatalog>();

            // GetCatalog takes the product id as the number 1, while Create takes the string "1".
            Assert.Equal(AssemblyTypes.GetTypeArrayForXMLSerialization(), catalog.GetCatalog(1));
            Type[] all = catalog.GetAllTypes();
            Assert.Contains(typeof(Reading), all);
            // GetAllTypes must list each type once: its distinct count must equal its length.
            Assert.Equal(all.Distinct().Count(), all.Length);
            // Unlike Create, an unknown product id here throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => catalog.GetCatalog(99));
        }

        /// <summary>
        /// Reads the file version from the file of the assembly that defines the type, so that
        /// assembly must have been loaded from a file path.
        /// </summary>
        private static string FileVersion(Type type)
        {
            return FileVersionInfo.GetVersionInfo(type.Assembly.Location).FileVersion;
        }
    }
}
