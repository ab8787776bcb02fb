/*
 * Loads the app's XAML, then shows MainPage inside a NavigationPage; the start, sleep and resume
 * hooks do nothing.
 */
using ElleVo;

namespace ElleVo
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // The navigation stack lets pushed pages such as LinkPage return here with PopAsync.
            MainPage = new NavigationPage(new MainPage());
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
