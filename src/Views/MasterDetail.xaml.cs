/*
 * Code-behind for a page that binds a fresh LoginViewModel, then fills PontucaoListView with
 * participation records fetched by that view model's Id.
 */
using System;
using Xamarin.Essentials;
using AppEmbaixada.Views;
using AppEmbaixada.Services;
using AppEmbaixada.ViewModels;
using System.Collections.Generic;
using AppEmbaixada.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterDetail : ContentPage
    {
        List<Participacao> listaPontucao;
        EmbaixadorDataStore embStore;
        public MasterDetail()
        {
            InitializeComponent();

            var viewModel = new LoginViewModel();
            BindingContext = viewModel;
            
            embStore = new EmbaixadorDataStore();
            // Runs once in the constructor, so the list reflects only the Id present when the page
            // is created.
            listaPontucao = embStore.GetPorPontuacao(Convert.ToInt32(viewModel.Id));

            PontucaoListView.ItemsSource = listaPontucao;

        }
    }
}
