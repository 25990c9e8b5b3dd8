/*
 * Keeps an in-memory list of Ranking_Embaixador entries that is filled on first use by an HTTP GET
 * to the app's API at /mobile/rankingEmbaixador, with the JSON body deserialized through
 * Newtonsoft.Json. Each add, get, delete and update method first awaits InitializeAsync, so
 * whichever runs first loads the list and later calls share it. Those changes touch only the local
 * list, never the server. listaRanking fetches a separate list for one Id and leaves the shared
 * list as it was. The assembly attribute registers the class with Xamarin.Forms'
 * DependencyService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppEmbaixada.Models;
using AppEmbaixada.Services;
using Xamarin.Forms;
using System.Net.Http;
using AppEmbaixador.Services;
using Newtonsoft.Json;
using System.Net;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(Ranking_EmbaixadorDataStore))]
namespace AppEmbaixador.Services
{
    public class Ranking_EmbaixadorDataStore : IDataStore<Ranking_Embaixador>
    {

        /// <summary>
        /// Set only after a load succeeds, so a failed request leaves it false and the next call
        /// tries again.
        /// </summary>
        bool isInitialized;
        HttpClient client = new HttpClient();
        List<Ranking_Embaixador> items;
        public async Task<bool> AddItemAsync(Ranking_Embaixador item)
        {
            await InitializeAsync();

            items.Add(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Ranking_Embaixador item)
        {
            await InitializeAsync();

            // If no entry has this Id, _item is null, Remove finds nothing, and the method still
            // returns true.
            var _item = items.Where((Ranking_Embaixador arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);

            return await Task.FromResult(true);
        }

        public async Task<Ranking_Embaixador> GetItemAsync(string id)
        {
            await InitializeAsync();

            // Compares the string form of Id, so an Id of 7 matches "7"; with no match the result
            // is null.
            return await Task.FromResult(items.FirstOrDefault(s => s.Id.ToString() == id));
        }

        public async Task<IEnumerable<Ranking_Embaixador>> GetItemsAsync(bool forceRefresh = false)
        {
            await InitializeAsync();

            // Returns the shared list itself, so callers see later adds, deletes and updates.
            return await Task.FromResult(items);
        }
        public async Task InitializeAsync()
        {
            if (isInitialized)
                return;
            try
            {
                // Reset before the request, so after a failure items is empty rather than null
                // while isInitialized stays false.
                items = new List<Ranking_Embaixador>();

                // GetResponse is synchronous, so the awaiting caller's thread waits for the server
                // here.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(AppEmbaixada.App.ApiUrl + "/mobile/rankingEmbaixador");

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    var newRanking = JsonConvert.DeserializeObject<List<Ranking_Embaixador>>(reader.ReadToEnd());


                    foreach (Ranking_Embaixador ranking in newRanking)
                    {
                        items.Add(ranking);
                    }
                }

                isInitialized = true;
            }
            catch (Exception ex)
            {
                // Only the message is carried over into the new exception.
                throw new Exception(ex.Message);
            }
        }

        public Task<bool> PullLatestAsync()
        {
            throw new NotSupportedException();
        }

        public List<Ranking_Embaixador> listaRanking(int Id)
        {

            try
            {
                // A list of its own, so the shared list that GetItemsAsync returns keeps the full
                // ranking.
                var lista = new List<Ranking_Embaixador>();

                // The Id is appended as a query string; for example, Id 3 requests
                // ".../rankingEmbaixador/?Id=3".
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(AppEmbaixada.App.ApiUrl + "/mobile/rankingEmbaixador/?Id=" + Id);

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    var newRanking = JsonConvert.DeserializeObject<List<Ranking_Embaixador>>(reader.ReadToEnd());


                    foreach (Ranking_Embaixador ranking in newRanking)
                    {
                        lista.Add(ranking);
                    }
                }

                return lista;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public Task<bool> SyncAsync()
        {
            throw new NotSupportedException();
        }

        public async Task<bool> UpdateItemAsync(Ranking_Embaixador item)
        {
            await InitializeAsync();

            // Update is a remove followed by an add, so the updated entry moves to the end of the
            // list, and an item with no match is simply appended.
            var _item = items.Where((Ranking_Embaixador arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            items.Add(item);

            return await Task.FromResult(true);
        }
    }
}
