/*
 * Keeps an in-memory list of Estudo records, downloaded once as JSON from the API's
 * /mobile/ListaEstudos endpoint. Every read and write method first awaits InitializeAsync, which
 * fills the list on first use and returns at once after that. Adds, updates and deletes change
 * only this local list, matched by Id, and nothing is sent back to the server.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppEmbaixada.Models;
using Newtonsoft.Json;
using System.Net.Http;

namespace AppEmbaixada.Services
{
    public class EstudoDataStore : IDataStore<Estudo>
    {
        /// <summary>
        /// Becomes true only after the whole response has been parsed into items.
        /// </summary>
        bool isInitialized;
        List<Estudo> items;


        HttpClient client = new HttpClient();


        public async Task<bool> AddItemAsync(Estudo item)
        {
            await InitializeAsync();
            items.Add(item);
            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Estudo item)
        {
            await InitializeAsync();
            // If no item has the same Id, _item is null, Remove finds nothing and the list stays
            // unchanged, yet true is still returned.
            var _item = items.Where((Estudo arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            return await Task.FromResult(true);
        }

        public async Task<Estudo> GetItemAsync(string id)
        {
            await InitializeAsync();
            // Each Id is converted to text before comparing, so id must be in the same string form
            // that Id.ToString produces.
            return await Task.FromResult(items.FirstOrDefault(s => s.Id.ToString() == id));
        }

        public async Task<IEnumerable<Estudo>> GetItemsAsync(bool forceRefresh = false)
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

                // The list is replaced before the request, so a failed download leaves it empty,
                // and the next call fetches again.
                items = new List<Estudo>();

                // create request
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/ListaEstudos");
                // read response
                HttpWebResponse myResp = (HttpWebResponse)myReq.GetResponse();
                var respStream = myResp.GetResponseStream();
                using (StreamReader sr = new StreamReader(respStream))
                {
                    var txt = sr.ReadToEnd();
                    List<Estudo> result = JsonConvert.DeserializeObject<List<Estudo>>(txt);
                    foreach (Estudo e in result)
                    {
                        items.Add(e);
                    }
                }
                isInitialized = true;
            }
            catch (Exception e)
            {
                // Callers get a plain Exception that holds only the message, without the original
                // exception type or stack trace.
                throw new Exception(e.Message);
            }

        }

        public Task<bool> PullLatestAsync()
        {
            throw new NotSupportedException();
        }

        public Task<bool> SyncAsync()
        {
            throw new NotSupportedException();
        }

        public async Task<bool> UpdateItemAsync(Estudo item)
        {
            await InitializeAsync();
            var _item = items.Where((Estudo arg) => arg.Id == item.Id).FirstOrDefault();
            // The new item is appended at the end, so an update moves the item to the last
            // position; if nothing matched, the item is simply added.
            items.Remove(_item);
            items.Add(item);
            return await Task.FromResult(true);
        }
    }
}
