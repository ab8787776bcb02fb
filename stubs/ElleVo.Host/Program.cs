// Stand-in for the phone platform (an Android or iOS head): starts the app, prints its screen as
// text, and passes on taps and the back button, one command a line from standard input.
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ElleVo
{
    public class Program
    {
        readonly TextWriter output;

        public App App { get; }

        public Page Shown => ((NavigationPage)App.MainPage).CurrentPage;

        public Program(TextWriter output)
        {
            this.output = output;
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            // As a phone head's LoadApplication would
            App = new App();
            Print();
        }

        // Returns false when the app closes
        public bool Command(string line)
        {
            if (line == "back")
            {
                if (!App.MainPage.SendBackButtonPressed())
                    return false;
            }
            else if (Shown.FindByName(line) is View view)
            {
                foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
                    tap.SendTapped(view);
            }
            else
            {
                output.WriteLine($"No view named '{line}' on {Shown.GetType().Name}");
                return true;
            }
            Print();
            return true;
        }

        void Print()
        {
            output.WriteLine(Shown.GetType().Name);
            Print(Shown);
        }

        void Print(Element element)
        {
            switch (element)
            {
                case Image image:
                    output.WriteLine("  " + ((FileImageSource)image.Source).File);
                    break;
                case Label label:
                    output.WriteLine("  " + label.Text);
                    break;
                case WebView webView:
                    output.WriteLine("  " + ((UrlWebViewSource)webView.Source).Url);
                    break;
                case ActivityIndicator loader when loader.IsVisible:
                    output.WriteLine("  ActivityIndicator");
                    break;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Print(child);
        }

        static void Main()
        {
            var program = new Program(Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null && program.Command(line))
            {
            }
        }
    }
}
