/*
 * Signs a member in against the web API by e-mail and card number, then stores the member's id,
 * name, Posto name, group id and group name as strings in Application.Current.Properties. The
 * read-only properties read those keys back, so they are null until Entrar succeeds. Only a 404
 * answer counts as a failed sign-in; every other error goes up to the caller. After the login
 * call, a second request downloads all groups to find the name of the member's group.
 */
using System;
using System.IO;
using System.Net;
using AppEmbaixada.Models;
using AppEmbaixada.Services;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace AppEmbaixada.ViewModels
{
    /// <summary>
    /// The member who signed in, kept as text in Application.Current.Properties so that every
    /// instance reads the same member.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        /// <summary>
        /// nameof makes each key equal to the property's name, the same keys Entrar writes, so
        /// renaming a property also changes its key.
        /// </summary>
        public string Id => Ler(nameof(Id));
        public string Nome => Ler(nameof(Nome));
        public string Posto => Ler(nameof(Posto));
        public string Embaixada => Ler(nameof(Embaixada));
        public string EmbaixadaId => Ler(nameof(EmbaixadaId));

        static string Ler(string chave)
        {
            Application.Current.Properties.TryGetValue(chave, out object valor);
            // A missing key or a value that is not a string both give null.
            return valor as string;
        }

        /// <summary>
        /// Signs in with e-mail and card number; false when no member has that pair.
        /// </summary>
        public bool Entrar(string email, string codigo)
        {
            Embaixador embaixador;
            try
            {
                // EscapeDataString keeps characters like + and @ from changing the query, e.g.
                // "a+b@x" is sent as "a%2Bb%40x".
                var request = (HttpWebRequest)WebRequest.Create(App.ApiUrl + "/mobile/Login?email=" + Uri.EscapeDataString(email) + "&codigo=" + Uri.EscapeDataString(codigo));
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    embaixador = JsonConvert.DeserializeObject<Embaixador>(reader.ReadToEnd());
                }
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                // Only a 404 status means wrong credentials; any other WebException or failure
                // goes up to Login's catch.
                return false;
            }

            var properties = Application.Current.Properties;
            properties[nameof(Id)] = embaixador.Id.ToString();
            properties[nameof(Nome)] = embaixador.Nome;
            // This needs the response to carry a nested Posto; PostoId is not used here.
            properties[nameof(Posto)] = embaixador.Posto.Nome;
            properties[nameof(EmbaixadaId)] = embaixador.EmbaixadaId.ToString();
            // A second request fetches all groups; if none has this id, GetEmbaixadaPorId gives
            // null and .Name throws, after the four keys above are already written.
            properties[nameof(Embaixada)] = new EmbaixadaDataStore().GetEmbaixadaPorId(embaixador.EmbaixadaId).Name;
            return true;
        }
    }
}
