namespace AppEmbaixada.Models
{
    public class Prova
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
