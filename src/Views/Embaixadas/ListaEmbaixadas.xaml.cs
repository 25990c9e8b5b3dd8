/*
 * Lists embassies and lets the user filter them by name or open one. The constructor loads the
 * full list once and keeps it as the unfiltered source; the search handler only swaps ItemsSource
 * between that list and filtered copies. Picking an item pushes a TabEmbaixada built around a
 * detail view model. The page is also bound to an EmbaixadaViewModel, whose load command runs when
 * the page appears.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using AppEmbaixada.Models;
using AppEmbaixada.Views;
using AppEmbaixada.ViewModels;
using AppEmbaixada.Services;
using System.ComponentModel;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views.Embaixadas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaEmbaixadas : ContentPage, INotifyPropertyChanged
    {
        private EmbaixadaViewModel viewModel;
        private List<Embaixada> listEmbaixada;
        public ListaEmbaixadas()
        {
            InitializeComponent();
            EmbaixadaDataStore store = new EmbaixadaDataStore();
            listEmbaixada = store.GetEmbaixada();
            ItemsListView.ItemsSource = listEmbaixada;
            BindingContext = viewModel = new EmbaixadaViewModel();
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var item = args.SelectedItem as Embaixada;
            // Resetting SelectedItem to null after navigation fires this handler again with a null
            // item, which returns here.
            if (item == null)
            {
                return;
            }

                       await Navigation.PushAsync(new TabEmbaixada(new DetalheEmbaixadaViewModel(item)));
            // Manually deselect item.
           ((ListView)sender).SelectedItem = null;
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            ItemsListView.BeginRefresh();

            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                // The match is a case-insensitive substring test, so "bra" keeps "Brasil". FindAll
                // returns a new list, leaving listEmbaixada whole for later searches.
                ItemsListView.ItemsSource = listEmbaixada.FindAll(x => x.Name.ToLower().Contains(e.NewTextValue.ToLower()));
            }
            else
            {
                ItemsListView.ItemsSource = listEmbaixada;
            }

            ItemsListView.EndRefresh();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Items load only while the collection is empty, so coming back to this page does not
            // reload them.
            if (viewModel.Items.Count == 0)
                viewModel.LoadItemsCommand.Execute(null);
        }
    }
}
