/*
 * One event result of a group: its position and points, with the event nested.
 */
namespace AppEmbaixada.Models
{
    public class Embaixada_Evento
    {
        public int Posicao { get; set; }
        public int Pontuacao { get; set; }
        public Eventos Eventos { get; set; }
    }
}
