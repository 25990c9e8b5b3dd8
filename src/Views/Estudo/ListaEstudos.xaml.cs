/*
 * Lists studies through its own ItemsViewModel for Estudo, which resolves the registered
 * IDataStore of Estudo. A load starts whenever the page appears with an empty list.
 */
using AppEmbaixada.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views.Estudo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaEstudos : ContentPage
    {
        ItemsViewModel<Models.Estudo> viewModel;

        public ListaEstudos()
        {
            InitializeComponent();

            BindingContext = viewModel = new ItemsViewModel<Models.Estudo>();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // An empty list, including one left empty by a failed load, starts another load; one
            // still running is not doubled, because IsBusy drops the second request.
            if (viewModel.Items.Count == 0)
                viewModel.LoadItemsCommand.Execute(null);
        }
    }
}
