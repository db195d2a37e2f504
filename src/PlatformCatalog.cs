/*
 * Builds a MEF type catalog for the platform. One RegistrationBuilder gets export conventions for
 * the platform service types, and SharedCatalog adds its own conventions to the same builder. The
 * platform and shared type lists are then joined and passed with that builder into a TypeCatalog.
 * Only types in the list become parts, and the builder decides how each part is exported.
 */
namespace Brimerel.MIP.Platform.Container
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Registration;
    using ApplicationServices;
    using Domain;
    using ExecutionEngine;
    using Instrument;
    using Reporting;
    using SharedComponents;


    /// <summary>
    /// The platform catalog.
    /// </summary>
    public class PlatformCatalog : ICatalog
    {
        /// <summary>
        /// Gets the catalog.
        /// </summary>
        public static TypeCatalog Catalog
        {
            // Each read builds a new builder and catalog, so two reads give two separate catalogs
            // that share no part definitions.
            get
            {
                RegistrationBuilder registration = new RegistrationBuilder();

                // NonShared gives every import of IInstrument its own new BaseInstrument; the
                // other platform services below use the same policy.
                registration.ForType<BaseInstrument>()
                            .Export<IInstrument>()
                            .SetCreationPolicy(CreationPolicy.NonShared);

                registration.ForType<SessionService>()
                            .Export<ISessionService>()
                            .SetCreationPolicy(CreationPolicy.NonShared);

                registration.ForType<ExecutionService>()
                            .Export<IExecutionService>()
                            .SetCreationPolicy(CreationPolicy.NonShared);

                registration.ForType<ReportingService>()
                            .Export<IReportingService>()
                            .SetCreationPolicy(CreationPolicy.NonShared);

                registration.ForType<ReportingProviderCreator>()
                            .Export<IReportingProviderCreator>()
                            .SetCreationPolicy(CreationPolicy.NonShared);

                // The shared conventions go onto this same builder, so one registration context
                // covers both platform and shared types.
                SharedCatalog.AddRegistrations(registration);

                List<Type> registeredTypes = new List<Type>
                                                 {
                                                     typeof(SessionService),
                                                     typeof(ExecutionService),
                                                     typeof(ReportingService),
                                                     typeof(BaseInstrument),
                                                     typeof(ReportingProviderCreator)
                                                 };

                // Adding the shared type list pairs each shared convention with its type, just as
                // the five platform types above match the five conventions at the top.
                registeredTypes.AddRange(SharedCatalog.Types());

                return new TypeCatalog(registeredTypes, registration);
            }
        }
    }
}
