using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Brimerel.MIP.Platform.Container.Tests.DisposalLastOrderer", "MIP.Platform.Container.Tests")]

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// ContainerCreator.DefaultInstance is one per process, so the tests that dispose it run last.
    /// </summary>
    public class DisposalLastOrderer : ITestCollectionOrderer
    {
        /// <summary>
        /// Puts the disposal collection after the others.
        /// </summary>
        /// <param name="testCollections">The test collections.</param>
        /// <returns>The ordered collections.</returns>
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == DisposalTests.Collection);
        }
    }
}
