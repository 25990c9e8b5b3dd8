/*
 * Lists events, loading on appearance while the list is empty, and opens EventoDetalhe for the
 * tapped event with a DetalheEventosViewModel built from it.
 */
using AppEmbaixada.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views.Eventos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaEventos : ContentPage
    {
        ItemsViewModel<Models.Eventos> viewModel;

        public ListaEventos()
        {
            InitializeComponent();

            BindingContext = viewModel = new ItemsViewModel<Models.Eventos>();
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as Models.Eventos;
            // Clearing the selection below raises ItemSelected again with null, which this check
            // ignores.
            if (item == null)
                return;

            // The selection is cleared only after the push, so the same row can be tapped again
            // after coming back.
            await Navigation.PushAsync(new EventoDetalhe(new DetalheEventosViewModel(item)));

            ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (viewModel.Items.Count == 0)
                viewModel.LoadItemsCommand.Execute(null);
        }
    }
}
