/*
 * Read-only contract that ItemsViewModel resolves through DependencyService, one store per element
 * type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AppEmbaixada.Services
{
    public interface IDataStore<T>
    {
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
