namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Runs the protocols of an instrument.
    /// </summary>
    public interface IProtocolRunner
    {
    }
}
