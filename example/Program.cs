/*
 * Exercises the platform as an application would: inside one facade factory's lifetime it prints
 * what the default container creator reports, gets seven facades and two engines, then calls
 * ApplicationLoaded and waits past one poll interval before asking for an instrument's
 * communication window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Brimerel.MIP.Platform.Container;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.Instrument;

namespace Brimerel.MIP.Platform.Example
{
    /// <summary>
    /// Uses the platform the way an application does.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Starts the platform, gets its facades and engines, polls the listed instruments and disposes it.
        /// </summary>
        public static void Main()
        {
            // Copies Trace output to the console so it appears among the lines written below.
            Trace.Listeners.Add(new ConsoleTraceListener());

            // The using block disposes the factory only after the wait and the window request at
            // the end.
            using (FacadeFactory factory = new FacadeFactory(TaskScheduler.Default))
            {
                ContainerCreator creator = ContainerCreator.DefaultInstance;
                Console.WriteLine("Products: " + string.Join(", ", creator.SupportedProductIds));
                BackEndInformation information = creator.Information;
                Console.WriteLine("Application version " + information.ApplicationVersion + ", UI language '" + information.UILanguage + "'");
                foreach (KeyValuePair<string, string> family in information.VersionInfos)
                {
                    Console.WriteLine("Family " + family.Key + " " + family.Value);
                }

                // The last two calls make facades for product "1", unlike the parameterless calls
                // before them.
                IFacade[] facades =
                {
                    factory.GetLoginFacade(), factory.GetSessionBrowserFacade(), factory.GetSettingsFacade(),
                    factory.GetSessionFacade(), factory.GetInstrumentFacade(),
                    factory.GetSessionFacade("1"), factory.GetExecutionFacade("1")
                };
                foreach (IFacade facade in facades)
                {
                    Console.WriteLine("Facade " + facade.GetType().Name);
                }

                // When Create returns null, ?. and ?? print "none" instead of throwing.
                Console.WriteLine("Engine for SIMULATOR-42: " + (creator.Create("1", "SIMULATOR-42")?.ToString() ?? "none"));
                Console.WriteLine("Engine for READER-42 over USB: " + (creator.Create("1", "READER-42", "USB", true)?.ToString() ?? "none"));

                creator.ApplicationLoaded();
                // The int overload of Thread.Sleep takes milliseconds, so this waits one full
                // poller interval plus half a second.
                Thread.Sleep(InstrumentPoller.Interval + 500);
                creator.GetInstumentCommunicationWindow("SIMULATOR-01");
            }
        }
    }
}
