namespace WelteTix.Services
{
    /// <summary>
    /// Handles notifications routed to it by number.
    /// </summary>
    public interface INotificationHandler
    {
        // for FUNCIDs not implemented by us but the scripting (linux stuff)
        void HandleNotification(int funcId, string strArg, int intArg);
    }
}
