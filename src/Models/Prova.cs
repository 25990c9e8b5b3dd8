/*
 * A Prova's name, nested in Participacao.
 */
namespace AppEmbaixada.Models
{
    public class Prova
    {
        public string Name { get; set; }
    }
}
