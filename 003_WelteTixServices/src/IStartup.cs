/*
 * Exposes a single parameterless Start method.
 */
namespace WelteTix.Services
{
    public interface IStartup
    {
        public void Start();
    }
}
