/*
 * One row of the members' ranking: position, member name, points and the member's group name.
 */
namespace AppEmbaixada.Models
{
    public class Ranking_Embaixador
    {
        /// <summary>The position in the ranking.</summary>
        public int Id { get; set; }
        public string Nome { get; set; }
        public int Pontuacao { get; set; }
        public string NomeEmbaixada { get; set; }
    }
}
