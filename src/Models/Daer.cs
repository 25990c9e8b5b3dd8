/*
 * The name of an Embaixada's Daer, read nested inside the Embaixada JSON.
 */
namespace AppEmbaixada.Models
{
    public class Daer
    {
        public string Name { get; set; }
    }
}
