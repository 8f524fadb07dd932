/*
 * Gets a port for a game name and frees it, each optionally changing the firewall.
 */
namespace WelteTix.Services
{
    public interface IServerControlService
    {
        int GetServerPort(string gameName, bool openFW);
        void FreeServerPort(int port, bool closeFW);
    }
}
