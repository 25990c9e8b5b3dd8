/*
 * Wraps one member for EmbaixadorDetalhe; replacing Embaixador later raises no PropertyChanged.
 */
using AppEmbaixada.Models;

namespace AppEmbaixada.ViewModels
{
    public class DetalheEmbaixadorViewModel : BaseViewModel
    {
        public Embaixador Embaixador { get; set; }

        public DetalheEmbaixadorViewModel(Embaixador embaixador)
        {
            Embaixador = embaixador;
        }
    }
}
