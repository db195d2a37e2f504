// Stand-in for the list of a reader plug-in's domain types, read by the platform's start-up scan.
using System;

namespace Brimerel.MIP.Reader.Domain
{
    /// <summary>
    /// The domain types of the reader.
    /// </summary>
    public static class AssemblyTypes
    {
        /// <summary>
        /// Gets the domain types for XML serialization.
        /// </summary>
        /// <returns>The types.</returns>
        public static Type[] GetTypeArrayForXMLSerialization()
        {
            return new[] { typeof(Reading) };
        }
    }
}
