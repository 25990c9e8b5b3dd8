/*
 * Caches the embassy ranking fetched once from the rankingEmbaixada endpoint and serves IDataStore
 * calls from that list, keeping every change in memory only. Each method awaits InitializeAsync
 * first, and all records are kept in server order with no filtering.
 */
using AppEmbaixada.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace AppEmbaixada.Services
{
    public class Ranking_EmbaixadaDataStore : IDataStore<Ranking_Embaixada>
    {
        /// <summary>
        /// Becomes true only after a successful download, so a failed load is retried on the next
        /// call.
        /// </summary>
        bool isInitialized;
        List<Ranking_Embaixada> items;
        HttpClient client = new HttpClient();
        public async Task<bool> AddItemAsync(Ranking_Embaixada item)
        {
            await InitializeAsync();

            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Ranking_Embaixada item)
        {
            await InitializeAsync();

            // Matches on Id and removes only the first hit. With no match, nothing changes and
            // true is still returned.
            var _item = items.Where((Ranking_Embaixada arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);

            return await Task.FromResult(true);
        }

        public async Task<Ranking_Embaixada> GetItemAsync(string id)
        {
            await InitializeAsync();

            // Id is compared in string form, so an Id of 7 matches "7". No match yields null.
            return await Task.FromResult(items.FirstOrDefault(s => s.Id.ToString() == id));
        }

        public async Task<IEnumerable<Ranking_Embaixada>> GetItemsAsync(bool forceRefresh = false)
        {
            await InitializeAsync();

            return await Task.FromResult(items);
        }

        public async Task InitializeAsync()
        {
            try
            {
                if (isInitialized)
                    return;

                // The list is cleared before the request, so a failed fetch leaves an empty list
                // while isInitialized stays false.
                items = new List<Ranking_Embaixada>();

                //Gets the list of items 
                var request = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/rankingEmbaixada");

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    List<Ranking_Embaixada> ranking = JsonConvert.DeserializeObject<List<Ranking_Embaixada>>(reader.ReadToEnd());

                    foreach (var item in ranking)
                    {
                        items.Add(item);
                    }
                }

                isInitialized = true;

            }
            catch (Exception ex)
            {
                // Only the message survives the rewrap; the original exception type and stack
                // trace are dropped.
                throw new Exception(ex.Message);
            }
        }

        public Task<bool> PullLatestAsync()
        {
            throw new NotImplementedException();
        }

        public Task<bool> SyncAsync()
        {
            throw new NotImplementedException();
        }

        public async Task<bool> UpdateItemAsync(Ranking_Embaixada item)
        {
            await InitializeAsync();

            // Removes the first entry with the same Id and appends the new one, which moves it to
            // the end of the ranking order. With no match, the item is just added.
            var _item = items.Where((Ranking_Embaixada arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            items.Add(item);

            return await Task.FromResult(true);
        }
    }
}
