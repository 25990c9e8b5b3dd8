/*
 * An event with its image reference, place, description and start and end times, deserialized by
 * EventosDataStore.
 */
using System;

namespace AppEmbaixada.Models
{
    public class Eventos
    {
        public string Nome { get; set; }
        public string Imagem { get; set; }
        public string Descricao { get; set; }
        public string Local { get; set; }
        public DateTime DataInicioEvento { get; set; }
        public DateTime DataFimEvento { get; set; }
    }
}
