using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using AppEmbaixada.Models;
using Newtonsoft.Json;

namespace AppEmbaixada.Services
{
    public class EventosDataStore : ListaDataStore<Eventos>
    {
        protected override int Id(Eventos item) => item.Id;

        protected override List<Eventos> Carregar()
        {
            try
            {
                HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/ListaEventos");
                HttpWebResponse myResp = (HttpWebResponse)myReq.GetResponse();
                using (StreamReader sr = new StreamReader(myResp.GetResponseStream()))
                {
                    return JsonConvert.DeserializeObject<List<Eventos>>(sr.ReadToEnd());
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
