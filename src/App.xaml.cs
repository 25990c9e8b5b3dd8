/*
 * Starts the app: registers the four data stores with DependencyService so that list view models
 * can find them by their IDataStore interface, then opens on the splash page.
 */
using AppEmbaixada.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace AppEmbaixada
{
    public partial class App : Application
    {
        /// <summary>
        /// The web API's address: scheme and host, without the /mobile/ paths.
        /// </summary>
        public static string ApiUrl = "https://api.example";

        public App()
        {
            InitializeComponent();

            // ItemsViewModel later asks DependencyService for IDataStore of its element type, and
            // it is answered by whichever of these stores implements that interface.
            DependencyService.Register<EmbaixadaDataStore>();
            DependencyService.Register<EventosDataStore>();
            DependencyService.Register<EstudoDataStore>();
            DependencyService.Register<Ranking_EmbaixadaDataStore>();

            MainPage = new SplashPage();
        }
    }
}
