namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Maps protocol steps to instrument commands.
    /// </summary>
    public interface ICommandMapper
    {
    }
}
