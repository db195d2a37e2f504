/*
 * Exposes a held-by-reference map of product ids to type arrays, so later changes to that
 * dictionary show through; GetAllTypes merges every product into one duplicate-free array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.Container
{
    public class DomainTypeCatalog : IDomainTypeCatalog
    {
        private Dictionary<short, Type[]> _catalog;

        public DomainTypeCatalog(Dictionary<short, Type[]> typeCatalog)
        {
            _catalog = typeCatalog;
        }

        public Type[] GetAllTypes()
        {
            return _catalog.SelectMany(kvp => kvp.Value).Distinct().ToArray();
        }

        public Type[] GetCatalog(short productId)
        {
            // An unknown product id throws KeyNotFoundException from the dictionary indexer.
            return _catalog[productId];
        }
    }
}
