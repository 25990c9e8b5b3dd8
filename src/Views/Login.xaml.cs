/*
 * Sign-in page: it checks that both fields have text after trimming, asks LoginViewModel to sign
 * in with the trimmed values, and on success replaces the whole MainPage with Master. Each failure
 * is shown in an alert, including exceptions from the sign-in.
 */
using System;
using System.Linq;
using AppEmbaixada.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        LoginViewModel viewModel;

        public Login()
        {
            InitializeComponent();
            BindingContext = viewModel = new LoginViewModel();
        }

        async void OnEntrarClicked(object sender, EventArgs e)
        {
            try
            {
                // Null text counts as empty, and whitespace such as "  " is rejected too.
                if ((Email.Text ?? "").Trim().Count() == 0)
                    await DisplayAlert("Entrar", "Email é obrigatório!", "OK");
                else if ((Codigo.Text ?? "").Trim().Count() == 0)
                    await DisplayAlert("Entrar", "Carteirinha é obrigatória!", "OK");
                else if (!viewModel.Entrar(Email.Text.Trim(), Codigo.Text.Trim()))
                    await DisplayAlert("Entrar", "Email ou carteirinha incorretos!", "OK");
                else
                    Application.Current.MainPage = new Master();
            }
            catch (Exception ex)
            {
                // Entrar is synchronous, so this handler waits for both of its web requests; any
                // error status other than 404, or a missing group, shows up here as the
                // exception's message.
                await DisplayAlert("Entrar", ex.Message, "OK");
            }
        }
    }
}
