/*
 * Shows one embassy as a tabbed page, with its ambassadors in a list and a radial gauge chart of
 * how many ambassadors hold each rank. The embassy id comes from a fresh LoginViewModel and is
 * used both for the page's binding context and for loading the ambassador list. Selecting a list
 * row, or pressing the image button, pushes the edit page with a view model that wraps either the
 * selected ambassador or a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppEmbaixada.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microcharts;
using SkiaSharp;
using Microcharts.Forms;

using AppEmbaixada.Services;
using AppEmbaixada.Models;

using Entry = Microcharts.Entry;

namespace AppEmbaixada.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Home : TabbedPage
    {
        /// <summary>
        /// Loaded once in the constructor and shared by the list view and the chart counts.
        /// </summary>
        List<Models.Embaixador> listEmbaixador;
        EmbaixadorDataStore embStore;

        public Home()
		{
			InitializeComponent();

			var loginView = new LoginViewModel();
			var EmbaixadaStore = new EmbaixadaDataStore();
			embStore = new EmbaixadorDataStore();
			// The embassy becomes the binding context, so the XAML bindings on this page resolve
			// against it.
			BindingContext = EmbaixadaStore.GetEmbaixadaPorId(Convert.ToInt32(loginView.EmbaixadaId));


			listEmbaixador = embStore.GetPorNomeEmbaixada(Convert.ToInt32(loginView.EmbaixadaId));
			EmbaixadorListView.ItemsSource = listEmbaixador;


            // Builds one entry per PostoId from 2 to 9, each valued at the number of ambassadors
            // with that PostoId. For example, three ambassadors with PostoId 4 give the
            // "Cavaleiro" entry a value of 3 and a value label of "3". Ambassadors with a PostoId
            // outside 2–9 are not counted.
            var entries = new List<Entry> {

                new Entry(listEmbaixador.FindAll(p=> p.PostoId == 2).Count)
                {
                    Color = SKColor.Parse("#73003E"),
                    Label= "Arauto",
                    ValueLabel = listEmbaixador.FindAll(p=> p.PostoId == 2).Count.ToString()
                },

                new Entry(listEmbaixador.FindAll(p=> p.PostoId == 3).Count)
                {
                    Color = SKColor.Parse("#00BFFF"),
                    Label= "Escudeiro",
                    ValueLabel = listEmbaixador.FindAll(p=> p.PostoId == 3).Count.ToString()
                },

                new Entry(listEmbaixador.FindAll(p=> p.PostoId == 4).Count)
                {
                    Color = SKColor.Parse("#D20000"),
                    Label= "Cavaleiro",
                    ValueLabel = listEmbaixador.FindAll(p=> p.PostoId == 4).Count.ToString()
                },

                new Entry(listEmbaixador.FindAll(p=> p.PostoId == 5).Count)
                {
                    Color = SKColor.Parse("#FFA707"),
                    Label= "Sênior",
                    ValueLabel = listEmbaixador.FindAll(p=> p.PostoId == 5).Count.ToString()
                },

                new Entry(listEmbaixador.FindAll(p=> p.PostoId == 6).Count)
                {
                    Color = SKColor.Parse("#0087CE"),
                    Label= "Master",
                    ValueLabel = listEmbaixador.FindAll(p=> p.PostoId == 6).Count.ToString()
                },

                new Entry(listEmbaixador.FindAll(p=> p.PostoId == 7).Count)
                {
                    Color = SKColor.Parse("#009D03"),
                    Label= "Emérito",
                    ValueLabel = listEmbaixador.FindAll(p=> p.PostoId == 7).Count.ToString()
                },

                new Entry(listEmbaixador.FindAll(p=> p.PostoId == 8).Count)
                {
                    Color = SKColor.Parse("#001432"),
                    Label= "Candidato",
                    ValueLabel = listEmbaixador.FindAll(p=> p.PostoId == 8).Count.ToString()
                },

                new Entry(listEmbaixador.FindAll(p=> p.PostoId == 9).Count)
                {
                    Color = SKColor.Parse("#000000"),
                    Label= "Aspirante",
                    ValueLabel = listEmbaixador.FindAll(p=> p.PostoId == 9).Count.ToString()
                }
            };

            // Only entries with a count above zero reach the gauge, so ranks with no ambassadors
            // are left out. If every count is zero, the chart gets an empty entry list.
            chEmbaixadores.Chart = new RadialGaugeChart() { Entries = entries.FindAll(p => p.Value > 0) };
        }

		async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
		{
			// The cast yields null when the selection is cleared at the end of this handler, which
			// raises the event again. The null check keeps that second call from navigating.
			var item = args.SelectedItem as Models.Embaixador;
			if(item == null)
			{
				
				return;
			}

			await Navigation.PushAsync(new Embaixador.EmbaixadorEditar(new DetalheEmbaixadorViewModel(item)));


			//Deselect Item
			((ListView)sender).SelectedItem = null;
		}

		async void OnImageButtonClicked(object sender, EventArgs e)
		{
			var vm = new LoginViewModel();
            Models.Embaixador emb = new Models.Embaixador();

            // The new ambassador takes the same embassy id as the page. PostoId 8 is the rank the
            // chart labels "Candidato", and the birth date starts at the current time.
            emb.EmbaixadaId = Convert.ToInt32(vm.EmbaixadaId);
            emb.PostoId = 8;
            emb.DataNascimento = DateTime.Now;

            await Navigation.PushAsync(new Embaixador.EmbaixadorEditar(new DetalheEmbaixadorViewModel(emb)));
        }
	}
}
