using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElleVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinkPage : ContentPage
    {
        public LinkPage(String URL)
        {
            InitializeComponent();
            // Loader starts visible and running from the XAML, so the spinner shows until the
            // first Navigated.
            WebView.Source = URL;
            // Prepare action for Home Page
            HomeButton.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => OnHomeClicked())
            });
            // Prepare action for Reload button
            ReloadButton.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => OnRefreshClicked())
            });
        }

        void OnHomeClicked()
        {
            Navigation.PopAsync();
        }

        void OnRefreshClicked()
        {
            // Reload web page
            WebView.Reload();
        }

        void Handle_Navigated(object sender, Xamarin.Forms.WebNavigatedEventArgs e)
        {
            Loader.IsVisible = false;
            WebView.IsEnabled = true;
        }

        void Handle_Navigating(object sender, Xamarin.Forms.WebNavigatingEventArgs e)
        {
            Loader.IsVisible = true;
            // The page stays disabled until Navigated fires; nothing else turns it back on.
            WebView.IsEnabled = false;
        }

        // Custom back button handling
        protected override bool OnBackButtonPressed()
        {
            // Back button handle when clicked
            if (WebView.CanGoBack)
            {
                // Go back to the previous page
                WebView.GoBack();
            }
            else
            {
                // Go back to the previous navigation page
                Navigation.PopAsync();
            }
            // Returning true always consumes the back press, so the page is left only through
            // PopAsync.
            return true;
        }
    }
}
