/*
 * Downloads a remote URL to a file path asynchronously and reports received bytes through an
 * event.
 */
using System.Threading.Tasks;

namespace WelteTix.Services
{
    public interface IFileDownloadService
    {
        public delegate void DownloadProgress(double bytesReceived);
        public event DownloadProgress DownloadProgressEvent;

        public Task DownloadFileAsync(string remoteUrl, string filePath);
    }
}
