/*
 * Registers handlers under a top number and triggers notifications by top and bottom numbers with
 * arguments.
 */
namespace WelteTix.Services
{
    public interface INotificationService
    {

        void RegisterNotificationHandler(int top, INotificationHandler handler);
        void TriggerNotification(int top, int bottom, string strArg, int intArg);
    }
}
