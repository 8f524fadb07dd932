using System.Threading.Tasks;

namespace WelteTix.Services
{
    /// <summary>
    /// Calls out to the backend for uploads and prebuilt packets.
    /// </summary>
    public interface IBackendService
    {
        public Task SecureUpload(string key, string data);

        // We make a send for already prepared risen packet
        public Task SendRisenPacket(object packet);
    }
}
