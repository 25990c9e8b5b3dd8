/*
 * Shows the logo centred on a dark blue page without a navigation bar, animates it when the page
 * appears, then replaces the app's main page with the login view.
 */
using System;

using Xamarin.Forms;

namespace AppEmbaixada
{
    public class SplashPage : ContentPage
    {
        Image SplashImage;
        public SplashPage()
        {
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            var layout = new AbsoluteLayout();

            SplashImage = new Image
            {
                Source = "log_emb.png",
                WidthRequest = 100,
                HeightRequest = 100
            };

            AbsoluteLayout.SetLayoutFlags(SplashImage,
            AbsoluteLayoutFlags.PositionProportional);

            // Proportional position 0.5, 0.5 centres the image, and AutoSize keeps its requested
            // 100 by 100 size.
            AbsoluteLayout.SetLayoutBounds(SplashImage, new Rectangle(0.5, 0.5,
            AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            layout.Children.Add(SplashImage);

            BackgroundColor = Color.FromHex("#001832");

            Content = layout;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The image starts at scale 1, so this step is a 2-second pause before it shrinks to
            // 0.9 and then grows 150-fold, about 4.7 seconds in all.
            await SplashImage.ScaleTo(1, 2000);
            await SplashImage.ScaleTo(.9, 1500, Easing.Linear);
            await SplashImage.ScaleTo(150, 1200, Easing.Linear);
                 // MainPage is replaced rather than pushed, so the splash cannot be navigated back
                 // to.
                 Application.Current.MainPage = new Views.Login();
        }
    }
}
