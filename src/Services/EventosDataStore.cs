/*
 * Loads the events list from the web API. The request and the wait for the response block the
 * caller; only reading the body is awaited. Any failure is rethrown as a plain Exception with just
 * the original message.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Threading.Tasks;
using AppEmbaixada.Models;
using Newtonsoft.Json;

namespace AppEmbaixada.Services
{
    public class EventosDataStore : IDataStore<Eventos>
    {
        public async Task<IEnumerable<Eventos>> GetItemsAsync(bool forceRefresh = false)
        {
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/ListaEventos");
                // This blocks the calling thread until the response arrives, and throws a
                // WebException for an error status.
                HttpWebResponse myResp = (HttpWebResponse)myReq.GetResponse();
                using (StreamReader sr = new StreamReader(myResp.GetResponseStream()))
                {
                    return JsonConvert.DeserializeObject<List<Eventos>>(await sr.ReadToEndAsync());
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
