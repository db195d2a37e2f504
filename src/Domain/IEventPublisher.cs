namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Publishes platform events to their subscribers.
    /// </summary>
    public interface IEventPublisher
    {
    }
}
