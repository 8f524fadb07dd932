/*
 * Attaches handlers per event type and triggers events; Game sends method id 1 on start and 2 on
 * stop.
 */
using WelteTix.Enums;

namespace WelteTix.Services
{
    public interface IEventManager
    {
        void RegisterEventHandler(EventTypes eventId, IEventHandler handler);
        void UnregisterEventHandler(EventTypes eventId, IEventHandler handler);

        void TriggerEvent(EventTypes eventId, uint methodId, string data);
    }
}
