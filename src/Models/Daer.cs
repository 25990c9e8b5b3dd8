namespace AppEmbaixada.Models
{
    public class Daer
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
