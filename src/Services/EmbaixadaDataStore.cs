using AppEmbaixada.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace AppEmbaixada.Services
{
    /// <summary>
    /// Keeps the groups in a cached list and also offers direct fetches of all groups, of one
    /// group by Id and of a group's event scores.
    /// </summary>
    public class EmbaixadaDataStore : ListaDataStore<Embaixada>
    {
        protected override List<Embaixada> Carregar() => GetEmbaixada();

        protected override int Id(Embaixada item) => item.Id;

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
    }
}
