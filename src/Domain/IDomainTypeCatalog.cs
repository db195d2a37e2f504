using System;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// The domain types of each product, used for XML serialization.
    /// </summary>
    public interface IDomainTypeCatalog
    {
        /// <summary>
        /// Gets the domain types of all products.
        /// </summary>
        /// <returns>The types.</returns>
        Type[] GetAllTypes();

        /// <summary>
        /// Gets the domain types of one product.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <returns>The types.</returns>
        Type[] GetCatalog(short productId);
    }
}
