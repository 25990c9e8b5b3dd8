/*
 * Page code-behind that loads its compiled XAML layout and, when given a view model, keeps it and
 * binds the page to it.
 */
using AppEmbaixada.Services;
using AppEmbaixada.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microcharts;
using SkiaSharp;
using Microcharts.Forms;

namespace AppEmbaixada.Views.Eventos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventoDetalhe : ContentPage
    {
        DetalheEventosViewModel viewModel;

        public EventoDetalhe()
        {
            InitializeComponent();
        }
        public EventoDetalhe(DetalheEventosViewModel viewModel)
        {
            InitializeComponent();

            // The parameterless constructor leaves BindingContext unset, so its XAML bindings have
            // no view model to resolve against.
            BindingContext = this.viewModel = viewModel;
        }
    }
}
