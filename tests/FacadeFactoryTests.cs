using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.Facade;
using Xunit;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// The facades that FacadeFactory hands out to an application.
    /// </summary>
    public class FacadeFactoryTests
    {
        /// <summary>
        /// The login, session browser and settings facades are built once and attached.
        /// </summary>
        [Fact]
        public void SharedFacadesAreBuiltOnceAndAttached()
        {
            FacadeFactory factory = new FacadeFactory(TaskScheduler.Default);
            List<IFacade> attached = Attached(factory);

            Assert.IsType<LoginFacade>(factory.GetLoginFacade());
            Assert.IsType<SessionBrowserFacade>(factory.GetSessionBrowserFacade());
            Assert.IsType<SettingsFacade>(factory.GetSettingsFacade());
            Assert.Same(factory.GetSettingsFacade(), factory.GetSettingsFacade(string.Empty));
            Assert.Equal(new IFacade[] { factory.GetLoginFacade(), factory.GetSessionBrowserFacade(), factory.GetSettingsFacade() }, attached);
        }

        /// <summary>
        /// The session and instrument facades are made on first use and kept.
        /// </summary>
        [Fact]
        public void SessionAndInstrumentFacadesAreMadeOnFirstUse()
        {
            FacadeFactory factory = new FacadeFactory(TaskScheduler.Default);

            Assert.IsType<SessionFacade>(factory.GetSessionFacade());
            Assert.Same(factory.GetSessionFacade(), factory.GetSessionFacade());
            Assert.IsType<InstrumentFacade>(factory.GetInstrumentFacade());
            Assert.Same(factory.GetInstrumentFacade(), factory.GetInstrumentFacade());
        }

        /// <summary>
        /// A product's facades are new on every call, each on a new container; an unknown product fails.
        /// </summary>
        [Fact]
        public void ProductFacadesAreNewOnEveryCall()
        {
            FacadeFactory factory = new FacadeFactory(TaskScheduler.Default);

            ISessionFacade session = factory.GetSessionFacade("1");
            Assert.IsType<SessionFacade>(session);
            Assert.NotSame(session, factory.GetSessionFacade("1"));
            Assert.IsType<SettingsFacade>(factory.GetSettingsFacade("1"));
            Assert.NotSame(factory.GetSettingsFacade("1"), factory.GetSettingsFacade());
            Assert.IsType<ExecutionFacade>(factory.GetExecutionFacade("1"));

            Dictionary<IFacade, IContainer> containers = Private.Field<Dictionary<IFacade, IContainer>>(factory, "_sessionRelatedFacades");
            Assert.Equal(5, new HashSet<IContainer>(containers.Values).Count);
            Assert.Throws<NullReferenceException>(() => factory.GetSessionFacade("99"));
        }

        /// <summary>
        /// DisposeFacade releases a product facade with its container, once; shared facades stay.
        /// </summary>
        [Fact]
        public void DisposeFacadeReleasesAProductFacadeAndItsContainer()
        {
            FacadeFactory factory = new FacadeFactory(TaskScheduler.Default);
            ISessionFacade session = factory.GetSessionFacade("1");
            IContainer container = Private.Field<Dictionary<IFacade, IContainer>>(factory, "_sessionRelatedFacades")[session];

            factory.DisposeFacade(session);
            factory.DisposeFacade(session);
            factory.DisposeFacade(factory.GetLoginFacade());

            Assert.DoesNotContain(session, Attached(factory));
            Assert.Contains(factory.GetLoginFacade(), Attached(factory));
            Assert.Throws<ObjectDisposedException>(() => container.GetExportedValue<ILog>());
        }

        private static List<IFacade> Attached(FacadeFactory factory)
        {
            return Private.Field<List<IFacade>>(Private.Field<IFacadeActionManager>(factory, "_manager"), "_facades");
        }
    }
}
