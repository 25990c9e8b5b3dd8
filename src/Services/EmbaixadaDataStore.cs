using AppEmbaixada.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace AppEmbaixada.Services
{
    /// <summary>
    /// Keeps the groups in a cached list and also offers direct fetches of all groups, of one
    /// group by Id and of a group's event scores.
    /// </summary>
    public class EmbaixadaDataStore : IDataStore<Embaixada>
    {
        bool isInitialized;
        List<Embaixada> items;

        public async Task<bool> AddItemAsync(Embaixada item)
        {
            await InitializeAsync();

            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Embaixada item)
        {
            await InitializeAsync();

            var _item = items.Where((Embaixada arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);

            return await Task.FromResult(true);
        }

        public async Task<Embaixada> GetItemAsync(string id)
        {
            await InitializeAsync();

            var item = await Task.FromResult(items.FirstOrDefault(s => s.Id.ToString() == id));

            return item;
        }

        public async Task<IEnumerable<Embaixada>> GetItemsAsync(bool forceRefresh = false)
        {
            await InitializeAsync();

            var itemlist = await Task.FromResult(items);

            return itemlist;
        }

        public async Task InitializeAsync()
        {
            if (isInitialized)
                return;

            items = GetEmbaixada();

            isInitialized = true;
        }

        public List<Embaixada> GetEmbaixada()
        {
            try
            {
                //Gets the list of items 
                var request = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/listaEmbaixada");
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream());

                return JsonConvert.DeserializeObject<List<Embaixada>>(reader.ReadToEnd());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public Embaixada GetEmbaixadaPorId(int idEmbaixada)
        {
            return GetEmbaixada().FirstOrDefault(e => e.Id == idEmbaixada);
        }

        public List<Embaixada_Evento> GetPontuacao(int idEmbaixada)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(string.Format(App.ApiUrl + "/mobile/ListaPontuacaoEmbaixada/?id={0}", idEmbaixada));
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream());

                return JsonConvert.DeserializeObject<List<Embaixada_Evento>>(reader.ReadToEnd());
            }
            catch (Exception ex)
            {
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

        public async Task<bool> UpdateItemAsync(Embaixada item)
        {
            await InitializeAsync();

            var _item = items.Where((Embaixada arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            items.Add(item);

            return await Task.FromResult(true);
        }
    }
}
