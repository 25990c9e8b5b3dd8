/*
 * A group as the web API lists it, with its Daer nested; GetEmbaixadaPorId matches on Id.
 */
namespace AppEmbaixada.Models
{
    public class Embaixada
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Igreja { get; set; }
        public string Versiculo { get; set; }
        public string Endereço { get; set; }
        public Daer Daer { get; set; }
    }
}
