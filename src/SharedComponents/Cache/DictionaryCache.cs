using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.SharedComponents.Cache
{
    /// <summary>
    /// Caches domain entities in a dictionary.
    /// </summary>
    public class DictionaryCache : ICacheProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DictionaryCache"/> class.
        /// </summary>
        /// <param name="entityCopier">The entity copier.</param>
        public DictionaryCache(IEntityCopier entityCopier)
        {
        }
    }
}
