/*
 * A member as the login call returns it, carrying both PostoId and the nested Posto;
 * LoginViewModel reads Posto.Nome and looks up the group's name by EmbaixadaId.
 */
using System;

namespace AppEmbaixada.Models
{
    public class Embaixador
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public DateTime DataNascimento { get; set; }
        public int Codigo { get; set; }
        public int PostoId { get; set; }
        public Posto Posto { get; set; }
        public int EmbaixadaId { get; set; }
    }
}
