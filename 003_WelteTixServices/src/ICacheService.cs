/*
 * Stores and retrieves string items by string key.
 */
namespace WelteTix.Services
{
    public interface ICacheService
    {
        void StoreItem(string key, string item);
        string RetrieveItem(string key);
    }
}
