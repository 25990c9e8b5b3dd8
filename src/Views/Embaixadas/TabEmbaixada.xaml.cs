/*
 * Shows one embassy in tabs: its ambassadors and its scores, both loaded once in the constructor
 * from the data stores by the embassy's Id. Typing text filters the ambassador list by name.
 * Selecting an ambassador opens its detail page. The button opens the device's map app at the
 * embassy's address.
 */
using System;
using System.Collections.Generic;
using AppEmbaixada.Models;
using AppEmbaixada.ViewModels;
using AppEmbaixada.Services;

using Xamarin.Forms;

using Xamarin.Essentials;

namespace AppEmbaixada.Views.Embaixadas
{
    public partial class TabEmbaixada : TabbedPage
    {
        DetalheEmbaixadaViewModel viewModel;
        /// <summary>
        /// Full ambassador list for this embassy; OnTextChanged always filters from it, so each
        /// search starts from every ambassador.
        /// </summary>
        List<Models.Embaixador> listEmbaixador;
        List<Embaixada_Evento> listaPontucao;

        public TabEmbaixada(DetalheEmbaixadaViewModel viewModel)
        {
            InitializeComponent();

            var embaixadorDataStore = new EmbaixadorDataStore();
            var embaixadaDataStore = new EmbaixadaDataStore();

            listEmbaixador = embaixadorDataStore.GetPorEmbaixada(viewModel.Embaixada.Id);
            listaPontucao = embaixadaDataStore.GetPontuacao(viewModel.Embaixada.Id);

            EmbaixadorListView.ItemsSource = listEmbaixador;

            PontucaoListView.ItemsSource = listaPontucao;

            // The field is set here because OnButtonClicked reads the embassy from it.
            BindingContext = this.viewModel = viewModel;
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as Models.Embaixador;

            // Clearing the selection below raises this event again with null, which this guard
            // ignores.
            if (item == null)
                return;

            await Navigation.PushAsync(new Embaixador.EmbaixadorDetalhe(new DetalheEmbaixadorViewModel(item)));

            // Limpa item selecionado.
            ((ListView)sender).SelectedItem = null;

        }

        async void OnButtonClicked(object sender, EventArgs args)
        {

            try
            {
                // The whole address goes into Locality, with the country fixed to Brasil.
                var placemark = new Placemark
                {
                    CountryName = "Brasil",
                    Thoroughfare = "",
                    Locality = viewModel.Embaixada.Endereço
                };

                var options = new MapLaunchOptions { Name = viewModel.Embaixada.Name };

                await Map.OpenAsync(placemark, options);

            } catch (Exception e)
            {
                // Any failure to open the map shows this alert with the address that was tried.
                await DisplayAlert("Aviso", "Não foi possível executar a operação ! Erro: " + viewModel.Embaixada.Endereço, "OK");
                
            }
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            EmbaixadorListView.BeginRefresh();

            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                // Case-insensitive substring match on Nome; for example "ana" matches "Mariana".
                EmbaixadorListView.ItemsSource = listEmbaixador.FindAll(x => x.Nome.ToLower().Contains(e.NewTextValue.ToLower()));
            }
            else
            {
                // Blank or whitespace-only text restores the full list.
                EmbaixadorListView.ItemsSource = listEmbaixador;
            }

            EmbaixadorListView.EndRefresh();
        }
    }
}
