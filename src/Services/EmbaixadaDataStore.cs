/*
 * Reads groups from the web API with blocking HttpWebRequest calls and parses the JSON with
 * Json.NET. GetItemsAsync only wraps the blocking list call in a finished task, so the request
 * runs on the caller's thread before any await. GetEmbaixadaPorId downloads the whole list on each
 * call and filters it locally. Any failure comes out as a plain Exception carrying only the
 * original message.
 */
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
    /// Fetches all groups, one group by Id and a group's event scores from the web API.
    /// </summary>
    public class EmbaixadaDataStore : IDataStore<Embaixada>
    {
        public async Task<IEnumerable<Embaixada>> GetItemsAsync(bool forceRefresh = false)
        {
            // GetEmbaixada finishes before Task.FromResult is reached; forceRefresh is ignored,
            // and every call fetches again.
            return await Task.FromResult(GetEmbaixada());
        }

        public List<Embaixada> GetEmbaixada()
        {
            try
            {
                //Gets the list of items 
                var request = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/listaEmbaixada");
                // GetResponse throws a WebException for an error status such as 404, so only a
                // success body reaches the deserializer.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return JsonConvert.DeserializeObject<List<Embaixada>>(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception holding only the message; the original type and
                // its Response are not kept, so no caller can catch a WebException or read its
                // status from here.
                throw new Exception(ex.Message);
            }
        }

        public Embaixada GetEmbaixadaPorId(int idEmbaixada)
        {
            // FirstOrDefault gives null when no group has that Id, e.g. id 99 against a list
            // holding ids 1 to 5.
            return GetEmbaixada().FirstOrDefault(e => e.Id == idEmbaixada);
        }

        public List<Embaixada_Evento> GetPontuacao(int idEmbaixada)
        {
            try
            {
                // The id is an int, so it goes into the query string without escaping, e.g. ?id=3.
                var request = (HttpWebRequest)WebRequest.Create(string.Format(App.ApiUrl + "/mobile/ListaPontuacaoEmbaixada/?id={0}", idEmbaixada));
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return JsonConvert.DeserializeObject<List<Embaixada_Evento>>(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
