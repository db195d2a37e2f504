using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.ExecutionEngine
{
    /// <summary>
    /// Processes the results of executed commands.
    /// </summary>
    public class ResultProcessing : IResultProcessor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResultProcessing"/> class.
        /// </summary>
        /// <param name="mapper">The command mapper.</param>
        public ResultProcessing(ICommandMapper mapper)
        {
        }
    }
}
