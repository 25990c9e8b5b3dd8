namespace AppEmbaixada.Models
{
    public class Ranking_Embaixada
    {
        /// <summary>The position in the ranking.</summary>
        public int Id { get; set; }
        public string Nome { get; set; }
        public int Pontuacao { get; set; }
    }
}
