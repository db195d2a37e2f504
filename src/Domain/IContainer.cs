using System;
using System.ComponentModel.Composition.Primitives;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// A dependency injection container of the platform.
    /// </summary>
    public interface IContainer : IDisposable
    {
        /// <summary>
        /// Satisfies the imports of a part once.
        /// </summary>
        /// <param name="part">The part.</param>
        void SatisfyImportsOnce(ComposablePart part);

        /// <summary>
        /// Composes attributed parts.
        /// </summary>
        /// <param name="attributedParts">The attributed parts.</param>
        void ComposeParts(params object[] attributedParts);

        /// <summary>
        /// Changes the catalog of the container.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        void ChangeCatalog(ComposablePartCatalog catalog);

        /// <summary>
        /// Gets the exported value of a contract.
        /// </summary>
        /// <typeparam name="T">The contract.</typeparam>
        /// <returns>The value.</returns>
        T GetExportedValue<T>();

        /// <summary>
        /// Gets the class that exports a contract, without creating it.
        /// </summary>
        /// <typeparam name="T">The contract.</typeparam>
        /// <returns>The class, or null when nothing exports the contract.</returns>
        Type GetDefinedType<T>();

        /// <summary>
        /// Gets the exported value of a contract name.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="contractName">Name of the contract.</param>
        /// <returns>The value.</returns>
        T GetExportedValue<T>(string contractName);

        /// <summary>
        /// Gets the export of a contract.
        /// </summary>
        /// <typeparam name="T">The contract.</typeparam>
        /// <returns>The lazy export.</returns>
        Lazy<T> GetExport<T>();

        /// <summary>
        /// Gets the export of a contract name.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="contractName">Name of the contract.</param>
        /// <returns>The lazy export.</returns>
        Lazy<T> GetExport<T>(string contractName);

        /// <summary>
        /// Injects a single instance into the container.
        /// </summary>
        /// <typeparam name="T">The contract.</typeparam>
        /// <param name="exportedValue">The value.</param>
        void ComposeExportedValue<T>(T exportedValue);

        /// <summary>
        /// Injects a single instance into the container under a contract name.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="contractName">Name of the contract.</param>
        /// <param name="exportedValue">The value.</param>
        void ComposeExportedValue<T>(string contractName, T exportedValue);
    }
}
