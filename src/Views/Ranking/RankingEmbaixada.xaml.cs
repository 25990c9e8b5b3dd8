/*
 * Shows the groups' ranking through ItemsViewModel of Ranking_Embaixada, which uses the registered
 * Ranking_EmbaixadaDataStore. A load starts on appearance while the list is empty, so a page whose
 * load failed tries again the next time it appears.
 */
using AppEmbaixada.Models;
using AppEmbaixada.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views.Ranking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RankingEmbaixada : ContentPage
    {
        ItemsViewModel<Ranking_Embaixada> viewModel;

        public RankingEmbaixada()
        {
            InitializeComponent();

            BindingContext = viewModel = new ItemsViewModel<Ranking_Embaixada>();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (viewModel.Items.Count == 0)
                viewModel.LoadItemsCommand.Execute(null);
        }
    }
}
