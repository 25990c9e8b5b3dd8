using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace AppEmbaixada.Services
{
    /// <summary>
    /// Keeps the items in a list loaded once from the web API by Carregar; add, delete and update
    /// change only that list, as in the project's other stores.
    /// </summary>
    public abstract class ListaDataStore<T> : IDataStore<T>
    {
        bool isInitialized;
        List<T> items;

        protected abstract List<T> Carregar();

        protected abstract int Id(T item);

        public async Task<bool> AddItemAsync(T item)
        {
            await InitializeAsync();

            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(T item)
        {
            await InitializeAsync();

            items.RemoveAll(arg => Id(arg) == Id(item));

            return await Task.FromResult(true);
        }

        public async Task<T> GetItemAsync(string id)
        {
            await InitializeAsync();

            return items.FirstOrDefault(s => Id(s).ToString() == id);
        }

        public async Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false)
        {
            await InitializeAsync();

            return items;
        }

        public async Task InitializeAsync()
        {
            if (isInitialized)
                return;

            items = Carregar();

            isInitialized = true;
        }

        public Task<bool> PullLatestAsync()
        {
            throw new NotImplementedException();
        }

        public Task<bool> SyncAsync()
        {
            throw new NotImplementedException();
        }

        public async Task<bool> UpdateItemAsync(T item)
        {
            await DeleteItemAsync(item);
            items.Add(item);

            return true;
        }
    }
}
