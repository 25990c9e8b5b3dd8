/*
 * Xamarin.Forms page for editing or inserting an Embaixador record held by a
 * DetalheEmbaixadorViewModel. The view-model constructor binds the page, fills the picker with a
 * fixed Posto list and wires the save button. On save, the handler checks the required fields,
 * copies the inputs into the view model's Embaixador, saves it through EmbaixadorDataStore and
 * then navigates to Home.
 */
using AppEmbaixada.Models;
using AppEmbaixada.Services;
using AppEmbaixada.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Microcharts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using SkiaSharp;
using static Xamarin.Essentials.Permissions;

namespace AppEmbaixada.Views.Embaixador
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmbaixadorEditar : ContentPage
    {
        /// <summary>
        /// Both fields are assigned only by the constructor that takes a view model, and the save
        /// handler reads both.
        /// </summary>
        DetalheEmbaixadorViewModel viewModel;
        EmbaixadorDataStore embStore;

        public EmbaixadorEditar()
        {
            InitializeComponent();
        }

        private async void btnSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                Act1.IsRunning = true;
                // The checks are nested, so only the first blank field triggers an alert. For
                // example, with empty name and email, only the name message appears.
                bool verificar = true;
                // Null text becomes empty, and text made only of whitespace also counts as blank.
                if ((UserName.Text ?? "").Trim().Count() == 0)
                {
                    verificar = false;
                    await DisplayAlert("Alterar", "Nome é obrigatório!", "OK");
                }
                else
                {
                    if ((Email.Text ?? "").Trim().Count() == 0)
                    {
                        verificar = false;
                        await DisplayAlert("Alterar", "Email é obrigatório!", "OK");
                    }
                    else
                    {
                        if ((Codigo.Text ?? "").Trim().Count() == 0)
                        {
                            verificar = false;
                            await DisplayAlert("Alterar", "Carteirinha é obrigatória!", "OK");
                        }

                    }
                }


                if (verificar == true)
                {
                    viewModel.Embaixador.Nome = UserName.Text;
                    viewModel.Embaixador.Email = Email.Text;
                    viewModel.Embaixador.DataNascimento = DataNascimento.Date;
                    // Picker position maps to PostoId by adding 2, so index 0 gives 2 (Arauto) and
                    // index 7 gives 9 (Aspirante).
                    viewModel.Embaixador.PostoId = PickerPosto.SelectedIndex + 2;
                    // Non-numeric text makes Convert.ToInt32 throw, and the catch block below
                    // shows that error message.
                    viewModel.Embaixador.Codigo = Convert.ToInt32(Codigo.Text);
                    await embStore.SalvarEmbaixador(viewModel.Embaixador);
                    string msgRetorno = "Embaixador inserido com sucesso!";
                    // The Id is read after SalvarEmbaixador returns, so whatever Id the record
                    // holds at that point picks the message.
                    if (viewModel.Embaixador.Id != 0)
                        msgRetorno = "Embaixador alterado com sucesso!";
                    await DisplayAlert("Alterar", msgRetorno, "OK");
                    await Navigation.PushAsync(new Views.Home());
                }

            }
            catch (Exception ex)
            {
                await DisplayAlert("Alterar", ex.Message, "OK");
            }
            finally
            {
                // Runs on every path, so the activity indicator stops after a validation alert, a
                // success or an exception.
                Act1.IsRunning = false;
            }

        }

        public EmbaixadorEditar(DetalheEmbaixadorViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = this.viewModel = viewModel;
            PickerPosto.ItemsSource = ListPosto();
            // This is the inverse of the save mapping: PostoId 2 selects index 0.
            PickerPosto.SelectedIndex = viewModel.Embaixador.PostoId - 2;
            embStore = new EmbaixadorDataStore();
            btnSalvar.Clicked += btnSalvar_Click;
        }

        /// <summary>
        /// The order is load-bearing, because position i must hold Id i+2 for the offset used when
        /// loading and saving.
        /// </summary>
        public List<Posto> ListPosto()
        {
            List<Posto> listPosto = new List<Posto>();
            listPosto.Add(new Posto { Id = 2, Nome = "Arauto" });
            listPosto.Add(new Posto { Id = 3, Nome = "Escudeiro" });
            listPosto.Add(new Posto { Id = 4, Nome = "Cavaleiro" });
            listPosto.Add(new Posto { Id = 5, Nome = "Sênior" });
            listPosto.Add(new Posto { Id = 6, Nome = "Master" });
            listPosto.Add(new Posto { Id = 7, Nome = "Emérito" });
            listPosto.Add(new Posto { Id = 8, Nome = "Candidato" });
            listPosto.Add(new Posto { Id = 9, Nome = "Aspirante" });
            return listPosto;
        }
    }
}
