namespace AppEmbaixada.Models
{
    public class Categoria
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
