/*
 * Accepts an IMetric, which offers Process and ProcessAsync, for processing.
 */
namespace WelteTix.Services
{
    public interface IMetricsService
    {

        void ProcessMetric(IMetric metric);
    }
}
