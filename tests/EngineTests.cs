using System;
using System.Collections.Generic;
using System.IO;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.Simulator;
using Brimerel.MIP.Reader.Container;
using Xunit;
using Engine = Brimerel.MIP.Platform.ExecutionEngine.ExecutionEngine;

namespace Brimerel.MIP.Platform.Container.Tests
{
    /// <summary>
    /// The execution engines that ContainerCreator builds for simulators and real instruments.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// A SIMULATOR serial in any case talks to the plug-in's simulator, configured from the version section.
        /// </summary>
        [Fact]
        public void SimulatorSerialTalksToTheConfiguredSimulator()
        {
            Engine engine = ContainerCreator.DefaultInstance.Create("1", "simulator-07", "USB") as Engine;

            Assert.IsType<WCFCommunication>(engine.Instrument.Communication);
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MIP", "Reader");
            Assert.Equal(folder, engine.Instrument.Execute("ConfigurationFileFolderPath"));
            Assert.Equal("simulator-07 READ OK", engine.Instrument.Execute("READ"));
        }

        /// <summary>
        /// Any other serial talks through the plug-in's communication over the given protocol.
        /// </summary>
        [Fact]
        public void RealSerialTalksOverItsProtocol()
        {
            Engine engine = ContainerCreator.DefaultInstance.Create("1", "READER-07", "USB") as Engine;

            Assert.IsType<ReaderCommunication>(engine.Instrument.Communication);
            Assert.Equal("READER-07", engine.Instrument.SerialNumber);
            Assert.Equal("USB READ OK", engine.Instrument.Execute("READ"));
        }

        /// <summary>
        /// A failed handshake or an unknown product gives no engine and leaves no container behind.
        /// </summary>
        [Fact]
        public void FailedHandshakeOrUnknownProductGivesNoEngine()
        {
            List<IContainer> containers = Private.Field<List<IContainer>>(ContainerCreator.DefaultInstance, "_containers");
            int count = containers.Count;

            Assert.Null(ContainerCreator.DefaultInstance.Create("1", "READER-08", string.Empty));
            Assert.Null(ContainerCreator.DefaultInstance.Create("99", "READER-08", "USB"));
            Assert.Equal(count, containers.Count);
        }

        /// <summary>
        /// The handshake reaches the log with the serial number only when asked for.
        /// </summary>
        [Fact]
        public void HandshakeIsLoggedOnlyWhenAskedFor()
        {
            using (TraceCapture trace = new TraceCapture())
            {
                ContainerCreator.DefaultInstance.Create("1", "READER-LOGGED", "USB", true);
                ContainerCreator.DefaultInstance.Create("1", "READER-QUIET", "USB", false);

                Assert.Contains("READER-LOGGED > *IDN?", trace.Text);
                Assert.Contains("READER-LOGGED < USB *IDN? OK", trace.Text);
                Assert.DoesNotContain("READER-QUIET", trace.Text);
            }
        }
    }
}
