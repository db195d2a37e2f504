/*
 * Supplies export conventions and a matching list of types that platform catalogs share.
 * AddRegistrations writes conventions onto the caller's RegistrationBuilder, and Types returns the
 * concrete types. A caller must use both, passing the same builder and the listed types into one
 * TypeCatalog, as PlatformCatalog does. Neither method keeps state, and Types returns a new array
 * on each call.
 */
namespace Brimerel.MIP.Platform.Container
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Registration;
    using ApplicationServices;
    using SharedComponents;
    using SharedComponents.Cache;
    using Domain;
    using ExecutionEngine;
    using Facade;

    /// <summary>
    /// The shared catalog.
    /// </summary>
    public static class SharedCatalog
    {
        /// <summary>
        /// register base types for this container
        /// </summary>
        /// <param name="registration"></param>
        public static void AddRegistrations(RegistrationBuilder registration)
        {
            // Conventions only decide how a type is exported once that type is in a catalog, so
            // calling this method alone adds no parts.
            registration.ForType<SessionBrowserService>()
                        .Export<ISessionBrowserService>()
                        .SetCreationPolicy(CreationPolicy.NonShared);

            registration.ForType<AuditTrailService>()
                        .Export<IAuditTrailService>()
                        .SetCreationPolicy(CreationPolicy.NonShared);

            registration.ForType<SettingsService>()
                        .Export<ISettingsService>()
                        .SetCreationPolicy(CreationPolicy.NonShared);

            // ContainerCreator gets two conventions, so its one part exports both IEngineCreator
            // and IContainerCreator, and with the Shared policy a container hands out one instance
            // for both contracts.
            registration.ForType<ContainerCreator>()
                        .Export<IEngineCreator>()
                        .SetCreationPolicy(CreationPolicy.Shared);

            registration.ForType<ContainerCreator>()
                            .Export<IContainerCreator>()
                            .SetCreationPolicy(CreationPolicy.Shared);

            // NonShared means each import of IExecutionEngine, IResultProcessor or
            // ICommandExecutor gets a new object, so no state carries over between the parts that
            // import them.
            registration.ForType<ExecutionEngine>()
                            .Export<IExecutionEngine>()
                            .SetCreationPolicy(CreationPolicy.NonShared);

            registration.ForType<ResultProcessing>()
                        .Export<IResultProcessor>()
                        .SetCreationPolicy(CreationPolicy.NonShared);

            registration.ForType<CommandExecutor>()
                        .Export<ICommandExecutor>()
                        .SetCreationPolicy(CreationPolicy.NonShared);

            // Log and EventPublisher are Shared, so every part in one container that imports ILog
            // or IEventPublisher gets the same instance.
            registration.ForType<Log>()
                        .Export<ILog>()
                        .SetCreationPolicy(CreationPolicy.Shared);

            registration.ForType<EventPublisher>()
                        .Export<IEventPublisher>()
                        .SetCreationPolicy(CreationPolicy.Shared);

            // Both facade types are NonShared, so each import gets its own facade object rather
            // than one shared with other consumers.
            registration.ForType<InstrumentFacade>()
                        .Export<IInstrumentFacade>()
                        .SetCreationPolicy(CreationPolicy.NonShared);

            registration.ForType<ExecutionFacade>()
                        .Export<IExecutionFacade>()
                        .SetCreationPolicy(CreationPolicy.NonShared);

            // EntityCopier is NonShared like the other service conventions, so each import gets a
            // separate copier.
            registration.ForType<EntityCopier>()
                        .Export<IEntityCopier>()
                        .SetCreationPolicy(CreationPolicy.NonShared);
        }

        /// <summary>
        /// The types.
        /// </summary>
        /// <returns>
        /// IEnumerable<System.Type>.
        /// </returns>
        public static IEnumerable<Type> Types()
        {
            // Every type given a convention in AddRegistrations has to be listed here, or its
            // export is never created. DictionaryCache has no convention in AddRegistrations.
            return new[]
            {
                typeof(SessionBrowserService),
                typeof(SettingsService),
                typeof(AuditTrailService),
                typeof(ResultProcessing),
                typeof(CommandExecutor),
                typeof(ExecutionEngine),
                typeof(ContainerCreator),
                typeof(DictionaryCache),
                typeof(Log),
                typeof(EventPublisher),
                typeof(InstrumentFacade),
                typeof(ExecutionFacade),
                typeof(EntityCopier),
            };
        }
    }
}
