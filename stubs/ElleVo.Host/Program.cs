// Stand-in for the phone platform (an Android or iOS head): starts the app, prints its screen as
// text, and passes on taps and the back button, one command a line from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ElleVo
{
    public class Program
    {
        readonly TextWriter output;
        readonly Dictionary<WebView, WebViewRenderer> webViews = new Dictionary<WebView, WebViewRenderer>();

        public App App { get; }

        public Page Shown => ((NavigationPage)App.MainPage).CurrentPage;

        public Program(TextWriter output)
        {
            this.output = output;
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            // As a phone head's LoadApplication would
            App = new App();
            ((NavigationPage)App.MainPage).Pushed += (sender, e) =>
            {
                foreach (var webView in Views(e.Page).OfType<WebView>())
                    (webViews[webView] = new WebViewRenderer(webView, Print)).Load();
            };
            Print();
        }

        // Returns false when the app closes
        public bool Command(string line)
        {
            if (line == "back")
            {
                // As on Android, where a back press the app does not handle closes the activity,
                // false here ends the command loop.
                if (!App.MainPage.SendBackButtonPressed())
                    return false;
            }
            else if (line.StartsWith("go ") && Views(Shown).OfType<WebView>().FirstOrDefault() is WebView webView)
            {
                // Stands in for tapping a link inside the web page: the url after "go " goes to
                // the shown page's first WebView.
                webViews[webView].Go(line.Substring(3));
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

        static IEnumerable<Element> Views(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Views));

        void Print()
        {
            output.WriteLine(Shown.GetType().Name);
            foreach (var element in Views(Shown))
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
                        output.WriteLine("  " + webViews[webView].Url + (webView.IsEnabled ? "" : " (disabled)"));
                        break;
                    case ActivityIndicator loader when loader.IsVisible:
                        output.WriteLine("  ActivityIndicator");
                        break;
                }
            }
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
