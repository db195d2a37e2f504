using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ExecutionEngine
{
    /// <summary>
    /// Executes commands and protocols on one instrument.
    /// </summary>
    public class ExecutionEngine : IExecutionEngine
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionEngine"/> class.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="mapper">The command mapper.</param>
        /// <param name="executor">The command executor.</param>
        /// <param name="processor">The result processor.</param>
        /// <param name="protocolRunner">The protocol runner.</param>
        /// <param name="catalog">The domain type catalog.</param>
        /// <param name="applicationVersion">The application version.</param>
        public ExecutionEngine(IInstrument instrument, ICommandMapper mapper, ICommandExecutor executor, IResultProcessor processor, IProtocolRunner protocolRunner, IDomainTypeCatalog catalog, ApplicationVersion applicationVersion)
        {
            this.Instrument = instrument;
        }

        /// <summary>
        /// Gets the instrument.
        /// </summary>
        public IInstrument Instrument { get; private set; }
    }
}
