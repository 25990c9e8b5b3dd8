// Stand-in for the app's web API server (the paths under /mobile/), which can't be had here.
// It keeps its data in memory, loaded from data.json beside it, and computes every answer from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace AppEmbaixada.Api
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// Builds the server on the address given by --urls, http://127.0.0.1:5080 without it.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Services.ConfigureHttpJsonOptions(o =>
            {
                o.SerializerOptions.PropertyNamingPolicy = null;
                o.SerializerOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            });
            var app = builder.Build();

            var dados = JsonSerializer.Deserialize<Dados>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));

            object Embaixada(Embaixada e) => new { e.Id, e.Name, e.Igreja, e.Versiculo, e.Endereço, Daer = dados.Daer.Find(d => d.Id == e.DaerId) };
            object Embaixador(Embaixador e) => new { e.Id, e.Nome, e.Email, e.DataNascimento, e.Codigo, e.PostoId, Posto = dados.Postos.Find(p => p.Id == e.PostoId), e.EmbaixadaId };
            Eventos Evento(int id) => dados.Eventos.Find(e => e.Id == id);

            var mobile = app.MapGroup("/mobile");
            mobile.MapGet("/Login", (string email, string codigo) =>
            {
                var embaixador = dados.Embaixadores.Find(e => string.Equals(e.Email, email, StringComparison.OrdinalIgnoreCase) && e.Codigo.ToString() == codigo);
                return embaixador == null ? Results.NotFound() : Results.Ok(Embaixador(embaixador));
            });
            mobile.MapGet("/listaEmbaixada", () => dados.Embaixadas.Select(Embaixada));
            mobile.MapGet("/listaEmbaixador", () => dados.Embaixadores.Select(Embaixador));
            mobile.MapGet("/ListaEmbaixadorPorEmbaixada", (int embaixadaId) =>
                dados.Embaixadores.Where(e => e.EmbaixadaId == embaixadaId).Select(Embaixador));
            mobile.MapGet("/ListaPontuacaoEmbaixador", (int id) =>
                dados.Participacoes.Where(p => p.EmbaixadorId == id).Select(p => new
                {
                    p.Posicao,
                    p.Pontuacao,
                    Eventos = Evento(p.EventosId),
                    Prova = dados.Provas.Find(x => x.Id == p.ProvaId),
                    Categoria = dados.Categorias.Find(x => x.Id == p.CategoriaId)
                }));
            mobile.MapGet("/ListaPontuacaoEmbaixada", (int id) =>
                dados.EmbaixadaEventos.Where(p => p.EmbaixadaId == id).Select(p => new { p.Posicao, p.Pontuacao, Eventos = Evento(p.EventosId) }));
            mobile.MapPost("/AlterarEmbaixador", (Embaixador embaixador) =>
            {
                if (embaixador.Id == 0)
                    embaixador.Id = dados.Embaixadores.Max(e => e.Id) + 1;
                else
                    dados.Embaixadores.RemoveAll(e => e.Id == embaixador.Id);
                dados.Embaixadores.Add(embaixador);
                return Embaixador(embaixador);
            });
            mobile.MapGet("/rankingEmbaixada", () =>
                Ranking(dados.EmbaixadaEventos.GroupBy(p => p.EmbaixadaId, p => p.Pontuacao))
                    .Select(r => new { r.Id, Nome = dados.Embaixadas.Find(e => e.Id == r.Chave).Name, r.Pontuacao }));
            // Id 1 (or none) is the absolute ranking; 2 to 4 keep one Categoria.
            mobile.MapGet("/rankingEmbaixador", (int? id) =>
                Ranking(dados.Participacoes.Where(p => id is null or 1 || p.CategoriaId == id).GroupBy(p => p.EmbaixadorId, p => p.Pontuacao))
                    .Select(r =>
                    {
                        var embaixador = dados.Embaixadores.Find(e => e.Id == r.Chave);
                        return new { r.Id, embaixador.Nome, r.Pontuacao, NomeEmbaixada = dados.Embaixadas.Find(e => e.Id == embaixador.EmbaixadaId).Name };
                    }));
            mobile.MapGet("/ListaEventos", () => dados.Eventos);
            mobile.MapGet("/ListaEstudos", () => dados.Estudos);
            return app;
        }

        /// <summary>
        /// Sums each group's points, highest first, and numbers the positions from 1.
        /// </summary>
        static IEnumerable<(int Id, int Chave, int Pontuacao)> Ranking(IEnumerable<IGrouping<int, int>> grupos) =>
            grupos.Select(g => (Chave: g.Key, Pontuacao: g.Sum()))
                .OrderByDescending(g => g.Pontuacao).ThenBy(g => g.Chave)
                .Select((g, i) => (i + 1, g.Chave, g.Pontuacao));
    }

    public class Dados
    {
        public List<Daer> Daer { get; set; }
        public List<Posto> Postos { get; set; }
        public List<Categoria> Categorias { get; set; }
        public List<Prova> Provas { get; set; }
        public List<Eventos> Eventos { get; set; }
        public List<Embaixada> Embaixadas { get; set; }
        public List<Embaixador> Embaixadores { get; set; }
        public List<Participacao> Participacoes { get; set; }
        public List<EmbaixadaEvento> EmbaixadaEventos { get; set; }
        public List<Estudo> Estudos { get; set; }
    }

    public record Daer(int Id, string Name);
    public record Posto(int Id, string Nome);
    public record Categoria(int Id, string Name);
    public record Prova(int Id, string Name);
    public record Estudo(int Id, string Nome, string Descricao);
    public record Eventos(int Id, string Nome, string Imagem, string Descricao, string Local, DateTime DataInicioEvento, DateTime DataFimEvento);
    public record Embaixada(int Id, string Name, string Igreja, string Versiculo, string Endereço, int DaerId);
    public record Participacao(int EmbaixadorId, int EventosId, int ProvaId, int CategoriaId, int Posicao, int Pontuacao);
    public record EmbaixadaEvento(int EmbaixadaId, int EventosId, int Posicao, int Pontuacao);

    public class Embaixador
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public DateTime DataNascimento { get; set; }
        public int Codigo { get; set; }
        public int PostoId { get; set; }
        public int EmbaixadaId { get; set; }
    }
}
