/*
 * Main page that opens one of three LinkPage pages when its order, info or find views are tapped.
 * Each tap passes a fixed key to a single handler, which picks the address to push onto the
 * navigation stack.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElleVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            // This runs after InitializeComponent, because the XAML-named views are only assigned
            // there and would be null before it.
            order.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => OnOrderClicked("order"))
            });
            info.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => OnOrderClicked("info"))
            });
            find.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => OnOrderClicked("find"))
            });
        }

        void OnOrderClicked(string page)
        {
            // Any key other than the three listed hits default and does nothing. PushAsync is not
            // awaited, so the handler returns before navigation finishes.
            switch (page)
            {
                case "order":
                    Navigation.PushAsync(new LinkPage("https://ordering.example/menu.asp?id_r=1734"));
                    break;
                case "info":
                    Navigation.PushAsync(new LinkPage("https://ordering.example/info.asp?id_c=1673"));
                    break;
                case "find":
                    Navigation.PushAsync(new LinkPage("https://ordering.example/direction.asp?id_c=1673"));
                    break;
                default:
                    break;
            }
        }
    }
}
