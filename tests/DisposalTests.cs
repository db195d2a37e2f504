using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brimerel.MIP.Platform.ApplicationServices;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.Instrument;
using Xunit;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// Disposal of containers and of ContainerCreator.DefaultInstance; run last by DisposalLastOrderer.
    /// </summary>
    [Collection(Collection)]
    public class DisposalTests
    {
        /// <summary>
        /// The name of the collection that runs last.
        /// </summary>
        public const string Collection = "Disposal";

        /// <summary>
        /// DisposeContainer disposes the container and the creator forgets it.
        /// </summary>
        [Fact]
        public void DisposeContainerDisposesAndForgetsIt()
        {
            ContainerCreator creator = ContainerCreator.DefaultInstance;
            IContainer container = creator.Create("1");

            creator.DisposeContainer(container);

            Assert.Throws<ObjectDisposedException>(() => container.GetExportedValue<ILog>());
            Assert.DoesNotContain(container, Private.Field<List<IContainer>>(creator, "_containers"));
        }

        /// <summary>
        /// Dispose disposes the containers, stops the poller and drops the engines of the instrument service.
        /// </summary>
        [Fact]
        public void DisposeReleasesContainersPollerAndInstrumentService()
        {
            ContainerCreator creator = ContainerCreator.DefaultInstance;
            IContainer container = creator.Create("1");
            InstrumentService service = (InstrumentService)container.GetExportedValue<IInstrumentService>();
            creator.ApplicationLoaded();
            Assert.True(SpinWait.SpinUntil(() => service.GetExistingEngine("READER-01", false) != null, 5000));

            creator.Dispose();
            Thread.Sleep(2 * InstrumentPoller.Interval);

            Assert.Throws<ObjectDisposedException>(() => container.GetExportedValue<ILog>());
            Assert.Null(service.GetExistingEngine("READER-01", false));
        }

        /// <summary>
        /// Disposing the facade factory disposes ContainerCreator.DefaultInstance.
        /// </summary>
        [Fact]
        public void FacadeFactoryDisposeDisposesTheContainerCreator()
        {
            FacadeFactory factory = new FacadeFactory(TaskScheduler.Default);
            IContainer container = ContainerCreator.DefaultInstance.Create("1");

            factory.Dispose();

            Assert.Throws<ObjectDisposedException>(() => container.GetExportedValue<ILog>());
        }
    }
}
