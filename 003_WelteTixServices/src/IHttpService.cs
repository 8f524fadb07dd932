using System.Threading.Tasks;

namespace WelteTix.Services
{
    /**
     * IHttpService gives access to WelteTix API
     */
    public interface IHttpService
    {
        /// <summary>
        /// Blocking variant of GetStringAsync.
        /// </summary>
        string GetString(string url);
        Task<string> GetStringAsync(string url);
    }
}
