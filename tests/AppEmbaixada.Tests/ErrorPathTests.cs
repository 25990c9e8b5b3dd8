/*
 * Feeds invalid input to the login form, the member editor and the search bars, then checks the
 * alerts gathered in Screen.Alerts and that the app stayed on the same screen. Each alert is
 * recorded as "title: message", so the expected lists also pin the order in which the checks fire.
 */
using Xunit;

namespace AppEmbaixada.Tests
{
    public class ErrorPathTests : Tela
    {
        [Fact]
        public void SignInWithAnEmptyFieldOrAWrongCardStaysOnLogin()
        {
            // Each sign-in attempt fills one more field than the last: nothing, then only the
            // e-mail, then both fields with a card that does not match that e-mail.
            Run("tap Entrar");
            Run("type E-mail pedro@example.com", "tap Entrar");
            var screen = Run("type Carteirinha 1003", "tap Entrar");

            Assert.Equal(new[]
            {
                "Entrar: Email é obrigatório!",
                "Entrar: Carteirinha é obrigatória!",
                "Entrar: Email ou carteirinha incorretos!"
            }, Screen.Alerts);
            Assert.Contains("button: Entrar", screen);
        }

        [Fact]
        public void TheEditorRefusesEmptyFieldsAndACardThatIsNotANumber()
        {
            Entrar("marcos@example.com", "1001");
            Run("tap Minha Embaixada", "tap Embaixadores", "tap Pedro Santos");

            // Each field is cleared with a bare "type", saved to raise its alert, then refilled,
            // so that the next save fails only on the next field.
            Run("type Nome", "tap Salvar", "type Nome Pedro Santos");
            Run("type Email", "tap Salvar", "type Email pedro@example.com");
            Run("type Carteirinha", "tap Salvar");
            var screen = Run("type Carteirinha 10x2", "tap Salvar");

            Assert.Equal(4, Screen.Alerts.Count);
            Assert.Equal("Alterar: Nome é obrigatório!", Screen.Alerts[0]);
            Assert.Equal("Alterar: Email é obrigatório!", Screen.Alerts[1]);
            Assert.Equal("Alterar: Carteirinha é obrigatória!", Screen.Alerts[2]);
            // Only the start of this alert is checked, because the rest is the number parser's own
            // message for the bad card text.
            Assert.StartsWith("Alterar: The input string '10x2'", Screen.Alerts[3]);
            Assert.Contains("button: Salvar", screen);
            // Going back to the list shows the member unchanged, so none of the rejected saves was
            // stored.
            Assert.Contains("row: Pedro Santos | Arauto", Run("back"));
        }

        [Fact]
        public void ASearchWithNoMatchEmptiesTheListAndClearingItRestoresAll()
        {
            Entrar("pedro@example.com", "1002");

            Assert.Contains("(empty list)", Run("tap Embaixadas", "type EstadoSearchBar zzz"));
            // A "type" with no text clears the filter, and the full list returns.
            var screen = Run("type EstadoSearchBar");
            Assert.Contains("Luz do Mundo", screen);
            Assert.Contains("Sal da Terra", screen);
            Assert.Contains("Boas Novas", screen);

            Assert.Contains("(empty list)", Run("tap Embaixada Luz do Mundo", "tap Embaixadores", "type EstadoSearchBar zzz"));
            Assert.Contains("row: Mateus Costa | Escudeiro", Run("type EstadoSearchBar"));
        }
    }
}
