namespace Brimerel.MIP.Platform.Container
{
    /// <summary>
    /// The InfoModule interface.
    /// </summary>
    public interface IModuleInfo
    {
        /// <summary>
        /// Gets the instrument pid.
        /// </summary>
        short InstrumentPid { get; }
    }
}
