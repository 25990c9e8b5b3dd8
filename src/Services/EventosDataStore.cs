using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppEmbaixada.Models;
using Newtonsoft.Json;

namespace AppEmbaixada.Services
{
    public class EventosDataStore : IDataStore<Eventos>
    {
        bool isInitialized;
        List<Eventos> items;

        public async Task<bool> AddItemAsync(Eventos item)
        {
            await InitializeAsync();
            items.Add(item);
            var result = await Task.FromResult(true);
            return result;
        }

        public async Task<bool> DeleteItemAsync(Eventos item)
        {
            await InitializeAsync();
            var _item = items.Where((Eventos arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            var result = await Task.FromResult(true);
            return result;
        }

        public async Task<Eventos> GetItemAsync(string id)
        {
            await InitializeAsync();
            var item = items.FirstOrDefault(s => s.Id.ToString() == id);
            var result = await Task.FromResult(item);
            return result;
        }

        public async Task<IEnumerable<Eventos>> GetItemsAsync(bool forceRefresh = false)
        {
            await InitializeAsync();
            var item = await Task.FromResult(items);
            return item;
        }

        public async Task InitializeAsync()
        {
            if (isInitialized)
                return;
            try
            {
                items = new List<Eventos>();

                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/ListaEventos");
                HttpWebResponse myResp = (HttpWebResponse)myReq.GetResponse();
                using (StreamReader sr = new StreamReader(myResp.GetResponseStream()))
                {
                    items.AddRange(JsonConvert.DeserializeObject<List<Eventos>>(sr.ReadToEnd()));
                }
                isInitialized = true;
            }
            catch (Exception e)
            {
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

        public async Task<bool> UpdateItemAsync(Eventos item)
        {
            await InitializeAsync();
            var _item = items.Where((Eventos arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            items.Add(item);
            var result = await Task.FromResult(true);
            return result;
        }
    }
}
