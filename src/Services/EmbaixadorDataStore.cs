/*
 * Keeps an in-memory cache of representatives that is fetched once from the API, and serves the
 * IDataStore add, delete, get and update calls from that cache. Changes made through those calls
 * stay local to the app. Each cache method first awaits InitializeAsync, which downloads the list
 * on the first successful call and sets a flag so later calls reuse it. The office and score
 * lookups bypass the cache and make their own blocking HTTP GET each time. SalvarEmbaixador posts
 * one record to the server.
 */
using AppEmbaixada.Models;
using AppEmbaixada.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace AppEmbaixada.Services
{
    public class EmbaixadorDataStore : IDataStore<Embaixador>
    {
        /// <summary>
        /// Set only after a complete, successful download, so a failed load leaves it false and the
        /// next cache call tries again.
        /// </summary>
        bool isInitialized;
        /// <summary>
        /// Null until InitializeAsync first runs. Add, Delete and Update change only this list and
        /// send nothing to the server.
        /// </summary>
        List<Embaixador> items;

        public async Task<bool> AddItemAsync(Embaixador item)
        {
            await InitializeAsync();

            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(Embaixador item)
        {
            await InitializeAsync();

            // Matching is by Id, not by reference, and only the first match is removed. With no
            // match, _item is null, Remove finds nothing, and true is still returned.
            var _item = items.Where((Embaixador arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);

            return await Task.FromResult(true);
        }

        public async Task<Embaixador> GetItemAsync(string id)
        {
            await InitializeAsync();

            // Compares the string form of each Id with the argument, so an Id of 42 matches "42".
            // Returns null when nothing matches.
            return await Task.FromResult(items.FirstOrDefault(s => s.Id.ToString() == id));
        }

        public async Task<IEnumerable<Embaixador>> GetItemsAsync(bool forceRefresh = false)
        {
            await InitializeAsync();

            // Returns the cached list itself, so a caller holding it sees later Add, Delete and
            // Update changes.
            return await Task.FromResult(items);
        }

        public async Task InitializeAsync()
        {
            try
            {
                if (isInitialized)
                    return;

                // The list is replaced before the request, so if the download throws, the cache is
                // left empty and isInitialized stays false.
                items = new List<Embaixador>();

                //Gets the list of items 
                var request = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/listaEmbaixador");
                // GetResponse blocks, and there is no await before it, so the caller's thread
                // waits for the whole download.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    var embaixadores = JsonConvert.DeserializeObject<List<Embaixador>>(reader.ReadToEnd());

                    // Entries whose PostoId is 1 or 10 are left out of the cache.
                    foreach (var item in embaixadores.Where(p => p.PostoId != 1 && p.PostoId != 10))
                        items.Add(item);
                }


                isInitialized = true;

            }
            catch (Exception ex)
            {
                // The new Exception keeps only the message text; the original exception type and
                // stack trace are not carried along.
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Builds this office's filtered list on each call and never touches the cache.
        /// </summary>
        public List<Embaixador> GetPorNomeEmbaixada(int idEmbaixada)

        {
            try
            {
                var itens = new List<Embaixador>();

                //Gets the list of items 
                var request = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/ListaEmbaixadorPorEmbaixada?EmbaixadaID=" + idEmbaixada);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    var embaixadores = JsonConvert.DeserializeObject<List<Embaixador>>(reader.ReadToEnd());


                    foreach (var item in embaixadores.Where(p => p.PostoId != 1 && p.PostoId != 10))
                        itens.Add(item);
                }

                return itens;
            }


            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns the unfiltered office list, positions 1 and 10 included, and never touches the
        /// cache.
        /// </summary>
        public List<Embaixador> GetPorEmbaixada(int idEmbaixada)

        {
            try
            {
                //Gets the list of items 
                var request = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/ListaEmbaixadorPorEmbaixada?EmbaixadaID=" + idEmbaixada);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return JsonConvert.DeserializeObject<List<Embaixador>>(reader.ReadToEnd());
                }
            }


            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Fetches one representative's participation records by id on every call and copies them
        /// into a new list in server order.
        /// </summary>
        public List<Participacao> GetPorPontuacao(int idEmbaixador)
        {
            try
            {
                var itens = new List<Participacao>();

                //Gets the list of items 
                var request = (HttpWebRequest)WebRequest.Create(string.Format(App.ApiUrl + "/mobile/ListaPontuacaoEmbaixador/?id={0}", idEmbaixador));

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    List<Participacao> resultado = JsonConvert.DeserializeObject<List<Participacao>>(reader.ReadToEnd());
                    foreach (var item in resultado)
                    {
                        itens.Add(item);
                    }
                }

                return itens;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Posts the serialized representative. .Result blocks until the server answers, and a
        /// non-success status is raised, so callers can tell whether the edit was saved.
        /// </summary>
        public async Task SalvarEmbaixador(Embaixador embaixador)
        {
            // With no await inside, the whole post runs synchronously on the caller's thread
            // before the returned Task completes. Any exception ends up stored in that Task.
            try
            {
                //Convert o objeto para Json
                string serializedEmbaixador = JsonConvert.SerializeObject(embaixador);
                var conteudo = new StringContent(serializedEmbaixador, Encoding.UTF8, "application/json");

                //HTTPClient da forma Tradicional
                using (HttpClient client = new HttpClient())
                using (HttpResponseMessage response = client.PostAsync(App.ApiUrl + "/mobile/AlterarEmbaixador",
                conteudo).Result)
                {
                    // On a non-success status, EnsureSuccessStatusCode throws
                    // HttpRequestException, which the catch below rewraps as a plain Exception.
                    if (response.IsSuccessStatusCode)
                    {
                        //recupera o resultado da chamada WEB API
                        string retorno = response.Content.ReadAsStringAsync().Result;
                    }
                    else
                        response.EnsureSuccessStatusCode();
                }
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

        public async Task<bool> UpdateItemAsync(Embaixador item)
        {
            await InitializeAsync();

            // Removes the first entry with the same Id and appends the new item at the end, so its
            // position changes. With no match, the item is simply appended.
            var _item = items.Where((Embaixador arg) => arg.Id == item.Id).FirstOrDefault();
            items.Remove(_item);
            items.Add(item);

            return await Task.FromResult(true);
        }
    }
}
