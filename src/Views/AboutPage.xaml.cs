/*
 * Code-behind that only builds the page from its compiled XAML; it sets no view model or data.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AppEmbaixada.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}
