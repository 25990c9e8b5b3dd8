/*
 * Shows one member: the constructor fills the score list from EmbaixadorDataStore.GetPorPontuacao
 * for the member's Id, then binds the page to the given view model.
 */
using AppEmbaixada.Services;
using AppEmbaixada.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views.Embaixador
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmbaixadorDetalhe : ContentPage
    {
        DetalheEmbaixadorViewModel viewModel;

        public EmbaixadorDetalhe(DetalheEmbaixadorViewModel viewModel)
        {
            InitializeComponent();

            PontucaoListView.ItemsSource = new EmbaixadorDataStore().GetPorPontuacao(viewModel.Embaixador.Id);

            BindingContext = this.viewModel = viewModel;
        }
    }
}
