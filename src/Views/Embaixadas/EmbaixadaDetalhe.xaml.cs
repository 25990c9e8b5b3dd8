/*
 * Shows the details of one embassy. The constructor that takes a view model fetches that embassy's
 * ambassadors and event scores from the two data stores by its Id, then binds the page to the view
 * model. The parameterless constructor only builds the XAML layout and leaves every field null.
 */
using System.Collections.Generic;
using AppEmbaixada.Models;
using AppEmbaixada.Services;
using AppEmbaixada.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views.Embaixadas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmbaixadaDetalhe : ContentPage
    {
        private DetalheEmbaixadaViewModel viewModel;
        private List<Models.Embaixador> listEmbaixador;
        private List<Embaixada_Evento> listaPontucao;
        public EmbaixadaDetalhe ()
		{
			InitializeComponent ();

        }

        public EmbaixadaDetalhe (DetalheEmbaixadaViewModel viewModel)
        {
            InitializeComponent();
            EmbaixadorDataStore dataEmbaixador = new EmbaixadorDataStore();
            EmbaixadaDataStore dataPontuacao = new EmbaixadaDataStore();
            // Both queries read viewModel.Embaixada.Id, so the view model must carry a non-null
            // Embaixada before this page is built.
            listEmbaixador = dataEmbaixador.GetPorEmbaixada(viewModel.Embaixada.Id);
            listaPontucao = dataPontuacao.GetPontuacao(viewModel.Embaixada.Id);
            BindingContext = this.viewModel = viewModel;
        }


    }
}
