/*
 * Walks the main path of each menu item through the host, checking the rendered text against the
 * API's seed data. Pedro is a plain member and Marcos leads a group, which matters for the menu
 * and for the editor screens. Several tests also call the data stores directly, to check behaviour
 * that the screens do not show.
 */
using System.Linq;
using System.Threading.Tasks;
using AppEmbaixada.Models;
using AppEmbaixada.Services;
using Xunit;

namespace AppEmbaixada.Tests
{
    public class JobTests : Tela
    {
        const string Pedro = "pedro@example.com", Marcos = "marcos@example.com";

        [Fact]
        public void TheStartPassesTheSplashToLogin()
        {
            // No command is run here, because the base class's setup already starts the app and
            // moves it past the splash screen.
            var screen = Screen.Render();

            Assert.Contains("entry E-mail: ", screen);
            Assert.Contains("entry Carteirinha: ", screen);
            Assert.Contains("button: Entrar", screen);
        }

        [Fact]
        public void SignInOpensHomeWithTheMembersHeaderAndScores()
        {
            var screen = Entrar(Pedro, "1002");

            Assert.StartsWith("== Home", screen);
            // The header's fields render as consecutive lines: name, rank, group, then the scores
            // heading.
            Assert.Contains("Pedro Santos\nArauto\nEmbaixada Luz do Mundo\nMinha Pontuação\n", screen);
            Assert.Contains("row: 1 | º | Acampamento Regional | Corrida | Junior | 100 | Pontos", screen);
            Assert.Contains("row: 2 | º | Olimpíada das Embaixadas | Conhecimento Bíblico | Junior | 80 | Pontos", screen);
        }

        [Theory]
        [InlineData(Pedro, "1002", false)]
        [InlineData(Marcos, "1001", true)]
        [InlineData("paulo@example.com", "1011", true)]
        public void TheMenuShowsMinhaEmbaixadaToLeadersAlone(string email, string codigo, bool leader)
        {
            // The two menus differ only in the Minha Embaixada item, so the third case checks that
            // a second leader account gets it too.
            var menu = leader
                ? "menu: Home | Embaixadas | Minha Embaixada | Ranking Embaixadas | Ranking Embaixadores | Eventos | Estudos | Sobre"
                : "menu: Home | Embaixadas | Ranking Embaixadas | Ranking Embaixadores | Eventos | Estudos | Sobre";

            Assert.Contains(menu, Entrar(email, codigo));
        }

        [Fact]
        public void EmbaixadasListsTheGroupsAndSearchesByName()
        {
            Entrar(Pedro, "1002");

            var screen = Run("tap Embaixadas");
            Assert.Contains("row: Embaixada Luz do Mundo | DAER Serra Azul | Igreja Batista Central", screen);
            Assert.Contains("row: Embaixada Boas Novas | DAER Vale Verde | Igreja Batista Memorial", screen);

            // The query is in upper case and still matches, which shows that the group search
            // ignores case.
            screen = Run("type EstadoSearchBar SAL");
            Assert.Contains("row: Embaixada Sal da Terra", screen);
            Assert.DoesNotContain("Luz do Mundo", screen);
        }

        [Fact]
        public async Task AGroupShowsItsDataMembersAndScores()
        {
            Entrar(Pedro, "1002");

            var screen = Run("tap Embaixadas", "tap Embaixada Sal da Terra");
            Assert.StartsWith("== Embaixada Sal da Terra", screen);
            Assert.Contains("tabs: [Dados] | Embaixadores | Pontuação", screen);
            Assert.Contains("DAER Serra Azul\nIgreja Batista da Esperança\nVós sois o sal da terra. Mateus 5:13\n", screen);

            screen = Run("tap Embaixadores");
            Assert.Contains("row: Tiago Ribeiro | Sênior", screen);
            Assert.Contains("row: Daniel Gomes | Arauto", screen);
            screen = Run("type EstadoSearchBar dan");
            Assert.Contains("row: Daniel Gomes | Arauto", screen);
            Assert.DoesNotContain("Tiago", screen);

            screen = Run("tap Pontuação");
            // These rows give the group's placing in each event, so a lower score can carry a
            // worse position. The order of the rows is not checked.
            Assert.Contains("row: 2 | º | Acampamento Regional | 250 | Pontos", screen);
            Assert.Contains("row: 1 | º | Olimpíada das Embaixadas | 300 | Pontos", screen);

            // Filtering a fresh store by group must not shrink what GetItemsAsync returns
            // afterwards: the count before and after the GetPorEmbaixada call has to match.
            var membros = new EmbaixadorDataStore();
            var todos = (await membros.GetItemsAsync()).Count();
            membros.GetPorEmbaixada(3);
            Assert.Equal(todos, (await membros.GetItemsAsync()).Count());
        }

        [Fact]
        public void ComoChegarAnswersWithTheGroupsAddressWhenNoMapsAppOpens()
        {
            Entrar(Pedro, "1002");

            Run("tap Embaixadas", "tap Embaixada Sal da Terra", "tap Como chegar !");

            // The host opens no maps app, so the tap ends in the error alert, whose text ends with
            // the group's address.
            Assert.Equal("Aviso: Não foi possível executar a operação ! Erro: Avenida Brasil, 250, Contagem", Assert.Single(Screen.Alerts));
        }

        [Fact]
        public void AMemberOfAGroupOpensWithRankAndScores()
        {
            Entrar(Pedro, "1002");

            var screen = Run("tap Embaixadas", "tap Embaixada Luz do Mundo", "tap Embaixadores", "tap João Pereira");

            Assert.StartsWith("== João Pereira\n", screen);
            Assert.Contains("Cavaleiro\nPontuação\n", screen);
            Assert.Contains("row: 1 | º | Acampamento Regional | Nós e Amarras | Adolescente | 100 | Pontos", screen);
            Assert.Contains("row: 3 | º | Olimpíada das Embaixadas | Corrida | Adolescente | 60 | Pontos", screen);
        }

        [Fact]
        public void RankingEmbaixadasOrdersTheGroupsByTheirPoints()
        {
            Entrar(Pedro, "1002");

            // The three rows are asserted as one string, so their order is checked too: 550, then
            // 500, then 350 points.
            Assert.Contains(
                "row: 1 | º | Embaixada Sal da Terra | 550 | Pontos\n" +
                "row: 2 | º | Embaixada Luz do Mundo | 500 | Pontos\n" +
                "row: 3 | º | Embaixada Boas Novas | 350 | Pontos\n",
                Run("tap Ranking Embaixadas"));
        }

        [Fact]
        public void RankingEmbaixadoresHasOneTabForEachCategory()
        {
            Entrar(Pedro, "1002");

            var screen = Run("tap Ranking Embaixadores");
            // The selected tab is the one in brackets. Row 10 of the absolute ranking shows that
            // it lists members from every group.
            Assert.Contains("tabs: [Absoluto] | Junior | Adolescente | Juvenil", screen);
            Assert.Contains("row: 1 | º | Pedro Santos | 180 | Pontos | Embaixada Luz do Mundo", screen);
            Assert.Contains("row: 10 | º | Samuel Rocha | 60 | Pontos | Embaixada Boas Novas", screen);

            // Each category tab ranks again from 1 within its own members, so places here differ
            // from the absolute tab.
            Assert.Contains("row: 2 | º | Davi Martins | 100 | Pontos", Run("tap Junior"));
            Assert.Contains("row: 1 | º | João Pereira | 160 | Pontos", Run("tap Adolescente"));
            screen = Run("tap Juvenil");
            Assert.Contains("row: 1 | º | Tiago Ribeiro | 160 | Pontos", screen);
            // The Juvenil tab must leave out members of other categories, such as Pedro, who
            // scores in Junior.
            Assert.DoesNotContain("Pedro", screen);
        }

        [Fact]
        public void EventosListsTheEventsAndOpensOne()
        {
            Entrar(Pedro, "1002");

            var screen = Run("tap Eventos");
            Assert.Contains("row: Acampamento Regional | Sítio Boa Vista | 10/01/2026 | a | 12/01/2026", screen);

            screen = Run("tap Congresso Estadual");
            Assert.StartsWith("== Congresso Estadual", screen);
            // The detail page puts each label and each value on its own line, with the start and
            // end dates joined by "a".
            Assert.Contains("Encontro de todas as embaixadas do estado.\nLocal:\nCentro de Convenções\nDe\n15/07/2026\na\n17/07/2026", screen);
        }

        [Fact]
        public async Task EstudosListsTheStudies()
        {
            Entrar(Pedro, "1002");

            var screen = Run("tap Estudos");
            Assert.Contains("row: O Fruto do Espírito | Estudo de Gálatas 5 para as embaixadas.", screen);
            Assert.Contains("row: Heróis da Fé | Estudo de Hebreus 11.", screen);

            // Adds to a fresh store and checks that the new study comes back from GetItemsAsync.
            var estudos = new EstudoDataStore();
            await estudos.AddItemAsync(new Estudo { Id = 3, Nome = "Estudo novo" });
            Assert.Contains(await estudos.GetItemsAsync(), e => e.Nome == "Estudo novo");
        }

        [Fact]
        public void SobreSaysWhatTheAppIs()
        {
            Entrar(Pedro, "1002");

            var screen = Run("tap Sobre");
            Assert.StartsWith("== Sobre", screen);
            Assert.Contains("AppEmbaixada", screen);
        }

        [Fact]
        public void MinhaEmbaixadaShowsTheGroupItsChartAndMembers()
        {
            Entrar(Marcos, "1001");

            var screen = Run("tap Minha Embaixada");
            Assert.Contains("Embaixada Luz do Mundo\nDAER Serra Azul\nIgreja Batista Central\n", screen);
            // The chart counts the group's members by rank: 1 + 2 + 1 gives the four members
            // listed below, and the leader is not among them.
            Assert.Contains("chart: Arauto 1, Escudeiro 2, Cavaleiro 1\n", screen);

            screen = Run("tap Embaixadores");
            Assert.Contains("row: Pedro Santos | Arauto\nrow: Lucas Almeida | Escudeiro\nrow: João Pereira | Cavaleiro\nrow: Mateus Costa | Escudeiro\n", screen);
            Assert.DoesNotContain("Marcos", screen);
        }

        [Fact]
        public void EditingAMemberSavesItAndTheListShowsTheChange()
        {
            Entrar(Marcos, "1001");

            var screen = Run("tap Minha Embaixada", "tap Embaixadores", "tap Lucas Almeida");
            Assert.Contains("entry Nome: Lucas Almeida\n", screen);
            Assert.Contains("picker Posto: Escudeiro\n", screen);
            // The birth date renders as day/month/year.
            Assert.Contains("date DataNascimento: 02/07/2011\n", screen);

            // ApiUrl is pointed at an unknown path for the first save so that it fails with 404,
            // then set back so that the second save succeeds. The alert list must hold both
            // results in that order.
            var apiUrl = App.ApiUrl;
            App.ApiUrl = apiUrl + "/fora";
            Run("type Nome Lucas Alves", "type Posto Master", "tap Salvar");
            App.ApiUrl = apiUrl;
            screen = Run("tap Salvar");
            Assert.Equal(new[]
            {
                "Alterar: Response status code does not indicate success: 404 (Not Found).",
                "Alterar: Embaixador alterado com sucesso!"
            }, Screen.Alerts);
            // The edit moves one member from Escudeiro to Master, so Escudeiro drops from 2 to 1
            // and Master appears last with 1.
            Assert.Contains("chart: Arauto 1, Escudeiro 1, Cavaleiro 1, Master 1\n", screen);
            Assert.Contains("row: Lucas Alves | Master", Run("tap Embaixadores"));
        }

        [Fact]
        public void AddingAMemberInsertsItAndTheListShowsIt()
        {
            Entrar(Marcos, "1001");

            var screen = Run("tap Minha Embaixada", "tap Embaixadores", "tap Novo Embaixador");
            // A new member's rank picker starts at Candidato, and since the test never changes it,
            // the saved row shows that rank.
            Assert.Contains("picker Posto: Candidato\n", screen);

            Run("type Nome Ana Clara", "type Email ana@example.com", "type Carteirinha 1020", "type DataNascimento 05/03/2012", "tap Salvar");
            Assert.Equal("Alterar: Embaixador inserido com sucesso!", Assert.Single(Screen.Alerts));
            Assert.Contains("row: Ana Clara | Candidato", Run("tap Embaixadores"));
        }
    }
}
