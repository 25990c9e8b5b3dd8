/*
 * Wraps one group for a detail page's bindings; replacing Embaixada later raises no
 * PropertyChanged.
 */
using AppEmbaixada.Models;

namespace AppEmbaixada.ViewModels
{
    public class DetalheEmbaixadaViewModel : BaseViewModel
    {
        public Embaixada Embaixada { get; set; }

        public DetalheEmbaixadaViewModel(Embaixada embaixada)
        {
            Embaixada = embaixada;
        }
    }
}
