using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.SharedComponents
{
    /// <summary>
    /// Copies domain entities.
    /// </summary>
    public class EntityCopier : IEntityCopier
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityCopier"/> class.
        /// </summary>
        /// <param name="domainTypeCatalog">The domain types of the products.</param>
        public EntityCopier(IDomainTypeCatalog domainTypeCatalog)
        {
        }
    }
}
