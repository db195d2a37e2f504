using Brimerel.MIP.Platform.Domain;

namespace Brimerel.MIP.Platform.SharedComponents
{
    /// <summary>
    /// Publishes platform events to their subscribers.
    /// </summary>
    public class EventPublisher : IEventPublisher
    {
    }
}
