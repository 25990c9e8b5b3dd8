/*
 * A category's name, read from the web API's JSON nested inside a Participacao.
 */
namespace AppEmbaixada.Models
{
    public class Categoria
    {
        public string Name { get; set; }
    }
}
