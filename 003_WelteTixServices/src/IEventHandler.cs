/*
 * Receives an event type, a numeric method id and a string payload.
 */
using WelteTix.Enums;

namespace WelteTix.Services
{
    public interface IEventHandler
    {
        void HandleEvent(EventTypes eventId, uint methodId, string data);
    }
}
