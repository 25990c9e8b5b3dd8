/*
 * One result in an event: position and points, with the event, Prova and Categoria nested.
 */
namespace AppEmbaixada.Models
{
    public class Participacao
    {
        public int Posicao { get; set; }
        public int Pontuacao { get; set; }
        public Eventos Eventos { get; set; }
        public Prova Prova { get; set; }
        public Categoria Categoria { get; set; }
    }
}
