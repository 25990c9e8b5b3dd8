/*
 * Wraps the event tapped in ListaEventos for its detail page.
 */
using AppEmbaixada.Models;

namespace AppEmbaixada.ViewModels
{
    public class DetalheEventosViewModel : BaseViewModel
    {
        public Eventos Eventos { get; set; }

        public DetalheEventosViewModel(Eventos eventos)
        {
            Eventos = eventos;
        }
    }
}
