/*
 * Checks that ApplicationLoaded on the shared ContainerCreator starts polling, which fills the
 * InstrumentService of a product container with engines for the listed instruments. Both tests
 * start through StartPolling and then wait up to five seconds with SpinWait, because engines and
 * failure reports show up later rather than during the call.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Brimerel.MIP.Platform.ApplicationServices;
using Brimerel.MIP.Platform.Domain;
using Xunit;
using Engine = Brimerel.MIP.Platform.ExecutionEngine.ExecutionEngine;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// Instrument polling after ApplicationLoaded, and the communication window of a polled serial.
    /// </summary>
    public class PollingTests
    {
        /// <summary>
        /// The listed instruments get engines; one that fails is reported and tried again.
        /// </summary>
        [Fact]
        public void PollingConnectsTheListedInstrumentsAndRetriesFailures()
        {
            using (TraceCapture trace = new TraceCapture())
            {
                InstrumentService service = StartPolling();

                // Two or more traced lines beginning "Instrument READER-02 " show that the failing
                // instrument was reported and then tried again, not dropped after one attempt.
                Assert.True(SpinWait.SpinUntil(() => Regex.Matches(trace.Text, "Instrument READER-02 ").Count >= 2, 5000));
                Assert.Equal("SIMULATOR-01", (service.GetExistingEngine("SIMULATOR-01", false) as Engine).Instrument.SerialNumber);
                Assert.Equal("READER-01", (service.GetExistingEngine("READER-01", false) as Engine).Instrument.SerialNumber);
                Assert.Null(service.GetExistingEngine("READER-02", false));
                Assert.Null(service.GetExistingEngine("READER-99", false));
            }
        }

        /// <summary>
        /// The window is handed the communication of the polled serial's engine.
        /// </summary>
        [Fact]
        public void CommunicationWindowGetsThePolledSerialsCommunication()
        {
            InstrumentService service = StartPolling();
            // The window is asked for only after the simulator's engine exists, so there is a
            // communication to hand it.
            Assert.True(SpinWait.SpinUntil(() => service.GetExistingEngine("SIMULATOR-01", false) != null, 5000));
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;

            // The window writes its text to Console.Out, so output is redirected to catch it, and
            // the finally block puts the real console back even if the call throws.
            Console.SetOut(output);
            try
            {
                ContainerCreator.DefaultInstance.GetInstumentCommunicationWindow("SIMULATOR-01");
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("SIMULATOR-01 over WCFCommunication", output.ToString());
        }

        private static InstrumentService StartPolling()
        {
            ContainerCreator creator = ContainerCreator.DefaultInstance;
            // The service is taken from a new product container before polling starts, so the
            // engines that polling creates can be looked up in it.
            InstrumentService service = (InstrumentService)creator.Create("1").GetExportedValue<IInstrumentService>();
            creator.ApplicationLoaded();
            return service;
        }
    }
}
