// Stand-in for the phone platform's web view renderer: it keeps a history of urls and raises the
// WebView's navigation events, but fetches nothing, as the web site is outside and out of reach.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace ElleVo
{
    class WebViewRenderer
    {
        readonly WebView webView;
        readonly Action loading;
        readonly List<string> history = new List<string>();

        public string Url => history.LastOrDefault();

        public WebViewRenderer(WebView webView, Action loading)
        {
            this.webView = webView;
            this.loading = loading;
            webView.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == WebView.SourceProperty.PropertyName)
                    Load();
            };
            webView.ReloadRequested += (sender, e) => Navigate(WebNavigationEvent.Refresh, Url);
            webView.GoBackRequested += (sender, e) =>
            {
                history.RemoveAt(history.Count - 1);
                Navigate(WebNavigationEvent.Back, Url);
            };
        }

        // Loads the WebView's Source, as when its page is shown
        public void Load()
        {
            if (webView.Source is UrlWebViewSource source)
                Go(source.Url);
        }

        // Follows a link, as a tap in the web page would
        public void Go(string url)
        {
            history.Add(url);
            Navigate(WebNavigationEvent.NewPage, url);
        }

        void Navigate(WebNavigationEvent navigationEvent, string url)
        {
            var controller = (IWebViewController)webView;
            var source = new UrlWebViewSource { Url = url };
            controller.SendNavigating(new WebNavigatingEventArgs(navigationEvent, source, url));
            controller.CanGoBack = history.Count > 1;
            loading();
            controller.SendNavigated(new WebNavigatedEventArgs(navigationEvent, source, url, WebNavigationResult.Success));
        }
    }
}
