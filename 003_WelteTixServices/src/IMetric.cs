using System.Threading.Tasks;

namespace WelteTix.Services
{
    /// <summary>
    /// A unit of metric work with a blocking and an awaitable form.
    /// </summary>
    public interface IMetric
    {
        // Synchronous stuff
        public void Process();

        // so called async version
        public Task ProcessAsync();
    }
}
