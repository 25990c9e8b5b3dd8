/*
 * A Posto's id and name, nested in Embaixador.
 */
namespace AppEmbaixada.Models
{
    public class Posto
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
