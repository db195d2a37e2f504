// Stand-in for the type catalog of a reader plug-in.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Registration;
using Brimerel.MIP.Platform.ApplicationServices;
using Brimerel.MIP.Platform.Container;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.Facade;
using Brimerel.MIP.Platform.Instrument;

namespace Brimerel.MIP.Reader.Container
{
    /// <summary>
    /// The catalog of the reader.
    /// </summary>
    public class ReaderCatalog : ICatalog
    {
        /// <summary>
        /// Gets the catalog.
        /// </summary>
        public static TypeCatalog Catalog
        {
            get
            {
                RegistrationBuilder registration = new RegistrationBuilder();
                registration.ForType<BaseInstrument>().Export<IInstrument>().SetCreationPolicy(CreationPolicy.NonShared);
                registration.ForType<BaseCommandMapper>().Export<ICommandMapper>().SetCreationPolicy(CreationPolicy.NonShared);
                registration.ForType<SessionFacade>().Export<ISessionFacade>().SetCreationPolicy(CreationPolicy.NonShared);
                registration.ForType<SettingsFacade>().Export<ISettingsFacade>().SetCreationPolicy(CreationPolicy.NonShared);
                registration.ForType<ExecutionService>().Export<IExecutionService>().SetCreationPolicy(CreationPolicy.NonShared);
                registration.ForType<ReaderCommunication>().Export<IInstrumentCommunication>().SetCreationPolicy(CreationPolicy.NonShared);
                registration.ForType<ReaderSimulator>().Export<ISimulator>().SetCreationPolicy(CreationPolicy.NonShared);
                registration.ForType<ReaderProtocolRunner>().Export<IProtocolRunner>().SetCreationPolicy(CreationPolicy.NonShared);
                SharedCatalog.AddRegistrations(registration);

                List<Type> registeredTypes = new List<Type>
                                                 {
                                                     typeof(BaseInstrument),
                                                     typeof(BaseCommandMapper),
                                                     typeof(SessionFacade),
                                                     typeof(SettingsFacade),
                                                     typeof(ExecutionService),
                                                     typeof(ReaderCommunication),
                                                     typeof(ReaderSimulator),
                                                     typeof(ReaderProtocolRunner)
                                                 };
                registeredTypes.AddRange(SharedCatalog.Types());

                return new TypeCatalog(registeredTypes, registration);
            }
        }
    }
}
