/*
 * A generic asynchronous store contract for adding, updating, deleting and fetching items by
 * string id, reporting success as a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AnimalSounds
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(string id);
        Task<T> GetItemAsync(string id);
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
