/*
 * Tabbed page of four ranking lists: the constructor binds a new view model and fills each tab's
 * list straight from a data store by category number 1 to 4, while each appearance asks the view
 * model to load only if its Items are empty.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views.Ranking {
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RankingEmbaixador : TabbedPage {
        
        private AppEmbaixada.ViewModels.Ranking_EmbaixadorViewModel viewModel;
        
        public RankingEmbaixador() {
            this.InitializeComponent();
		
			BindingContext = viewModel = new AppEmbaixada.ViewModels.Ranking_EmbaixadorViewModel();

			var ds = new AppEmbaixador.Services.Ranking_EmbaixadorDataStore();

			ItemsListView.ItemsSource = ds.listaRanking(1);
			ItemsListViewJunior.ItemsSource = ds.listaRanking(2);
			ItemsListViewAdolescente.ItemsSource = ds.listaRanking(3);
			ItemsListViewJuvenil.ItemsSource = ds.listaRanking(4);
		}
        
        protected override void OnAppearing() {
			base.OnAppearing();

			// Returning to the page after Items has entries skips the load, so it does not repeat.
			if (viewModel.Items.Count == 0)
			{ 
				viewModel.LoadItemsCommand.Execute(null);
			}
		}
    }
}
