using Brimerel.MIP.Platform.ApplicationServices;
using Brimerel.MIP.Platform.Domain;
using Xunit;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// The platform container that ContainerCreator hands out.
    /// </summary>
    public class PlatformContainerTests
    {
        /// <summary>
        /// The platform container resolves its services and shares the creator's log.
        /// </summary>
        [Fact]
        public void PlatformContainerResolvesServicesAndSharesTheLog()
        {
            IContainer container = ContainerCreator.DefaultInstance.PlatformContainer;

            Assert.IsType<SessionService>(container.GetExportedValue<ISessionService>());
            Assert.Same(ContainerCreator.Log, container.GetExportedValue<ILog>());
        }
    }
}
