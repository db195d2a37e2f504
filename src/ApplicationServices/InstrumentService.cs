using System;
using System.Collections.Generic;
using Brimerel.MIP.Platform.Domain;
using Brimerel.MIP.Platform.FileStorage;

namespace Brimerel.MIP.Platform.ApplicationServices
{
    /// <summary>
    /// Connects the instruments listed in the application settings and keeps their engines.
    /// </summary>
    public class InstrumentService : IInstrumentService
    {
        /// <summary>
        /// Guards the engines against the poller's thread.
        /// </summary>
        private readonly object _lock = new object();

        private IInstrumentPoller _poller;
        private IEngineCreator _engineCreator;
        private ILog _log;
        private Dictionary<string, string> _appSettings;
        private Dictionary<string, IExecutionEngine> _engines = new Dictionary<string, IExecutionEngine>();

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentService"/> class.
        /// </summary>
        /// <param name="poller">The poller.</param>
        /// <param name="engineCreator">The engine creator.</param>
        /// <param name="log">The log.</param>
        /// <param name="eventPublisher">The event publisher.</param>
        /// <param name="authorization">The authorization.</param>
        /// <param name="appSettings">The application settings, with the key Instruments.</param>
        /// <param name="connect">Whether to connect at once; the instruments are connected by polling.</param>
        public InstrumentService(IInstrumentPoller poller, IEngineCreator engineCreator, ILog log, IEventPublisher eventPublisher, IAuthorization authorization, Dictionary<string, string> appSettings, bool connect)
        {
            this._poller = poller;
            this._engineCreator = engineCreator;
            this._log = log;
            this._appSettings = appSettings;

            // the global setting is always created and set to true here
            Repository.Instance.StoredApplicationSettings.GenerateIntrumentCommunicationLog = true;
        }

        /// <summary>
        /// Starts polling the instruments listed under Instruments as "product,serialNumber,commProtocol;...".
        /// </summary>
        public void StartPolling()
        {
            // The list is read here, so a wrong entry fails the caller and not the poller's thread.
            List<string[]> instruments = new List<string[]>();
            string list;
            if (this._appSettings.TryGetValue("Instruments", out list))
            {
                foreach (string entry in list.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    string[] instrument = entry.Split(',', StringSplitOptions.TrimEntries);
                    if (instrument.Length != 3)
                    {
                        throw new FormatException("Instruments entry '" + entry + "' is not product,serialNumber,commProtocol");
                    }

                    instruments.Add(instrument);
                }
            }

            this._poller.Start(() => this.Poll(instruments));
        }

        /// <summary>
        /// Gets the engine of a connected instrument.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="connect">Whether to connect a missing instrument; it is connected only by polling.</param>
        /// <returns>The engine, or null when the instrument is not connected.</returns>
        public IExecutionEngine GetExistingEngine(string serialNumber, bool connect)
        {
            lock (this._lock)
            {
                IExecutionEngine engine;
                this._engines.TryGetValue(serialNumber, out engine);
                return engine;
            }
        }

        /// <summary>
        /// Sets whether the instruments log their communication.
        /// </summary>
        /// <param name="generate">True to log the communication.</param>
        public void SetGenerateInstrumentCommunicationsLog(bool generate)
        {
            Repository.Instance.StoredApplicationSettings.GenerateIntrumentCommunicationLog = generate;
        }

        /// <summary>
        /// Drops the engines.
        /// </summary>
        public void Dispose()
        {
            lock (this._lock)
            {
                this._engines.Clear();
            }
        }

        /// <summary>
        /// Creates an engine for every listed instrument that has none yet.
        /// </summary>
        private void Poll(List<string[]> instruments)
        {
            lock (this._lock)
            {
                foreach (string[] instrument in instruments)
                {
                    if (this._engines.ContainsKey(instrument[1]))
                    {
                        continue;
                    }

                    bool generateLog = Repository.Instance.StoredApplicationSettings.GenerateIntrumentCommunicationLog;
                    IExecutionEngine engine = this._engineCreator.Create(instrument[0], instrument[1], instrument[2], generateLog);
                    if (engine == null)
                    {
                        // the operator is informed, and the next poll tries again
                        this._log.Error("Instrument " + instrument[1] + " of product " + instrument[0] + " could not be connected");
                        continue;
                    }

                    this._engines.Add(instrument[1], engine);
                }
            }
        }
    }
}
