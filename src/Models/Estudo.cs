/*
 * A study's id, name and description, as listed by the web API.
 */
namespace AppEmbaixada.Models
{
    public class Estudo
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
    }
}
