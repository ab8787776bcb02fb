/*
 * Runs the app through the text host and checks its navigation. It checks that each icon on
 * MainPage opens a LinkPage on a fixed url, that the home and back buttons return to MainPage, and
 * that reload and in-site back raise the expected Navigated urls. It also checks that the loading
 * state shows only mid-load. Each test builds its own Program, which sets Device.PlatformServices
 * and makes a new App, so tests run one at a time.
 */
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms keeps static state (Application.Current, Device.PlatformServices)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElleVo
{
    public class AppTests
    {
        /// <summary>
        /// Output is thrown away; tests read state through Shown and App, except the spinner test,
        /// which keeps its own writer.
        /// </summary>
        static Program Start() => new Program(new StringWriter());

        /// <summary>
        /// Reads the Source the page gave its WebView, not the renderer's history, so it stays the
        /// starting url after links are followed.
        /// </summary>
        static string Url(Page page) => ((UrlWebViewSource)page.FindByName<WebView>("WebView").Source).Url;

        [Fact]
        public void StartShowsMainPageInsideNavigationPage()
        {
            var host = Start();
            Assert.IsType<NavigationPage>(host.App.MainPage);
            Assert.IsType<MainPage>(host.Shown);
        }

        [Fact]
        public void EachIconOpensLinkPageOnItsUrl()
        {
            // A fresh host for each icon, since a tap pushes a LinkPage and the next icon can only
            // be found on MainPage.
            foreach (var (icon, url) in new[] {
                ("order", "https://ordering.example/menu.asp?id_r=1734"),
                ("info", "https://ordering.example/info.asp?id_c=1673"),
                ("find", "https://ordering.example/direction.asp?id_c=1673") })
            {
                var host = Start();
                host.Command(icon);
                Assert.IsType<LinkPage>(host.Shown);
                Assert.Equal(url, Url(host.Shown));
            }
        }

        [Fact]
        public void HomeButtonReturnsToMainPage()
        {
            var host = Start();
            host.Command("order");
            host.Command("HomeButton");
            Assert.IsType<MainPage>(host.Shown);
        }

        [Fact]
        public void BackOnLinkPageThatCannotGoBackReturnsToMainPage()
        {
            var host = Start();
            host.Command("info");
            // The app stays open only if the page handled the back press, here by popping back to
            // MainPage.
            Assert.True(host.Command("back"));
            Assert.IsType<MainPage>(host.Shown);
        }

        [Fact]
        public void SpinnerShowsAndWebViewIsDisabledOnlyWhileAPageLoads()
        {
            var output = new StringWriter();
            new Program(output).Command("order");
            // Print runs once mid-load, between Navigating and Navigated, and again after the
            // command, so the split gives: [0] MainPage at start, [1] LinkPage while loading, [2]
            // LinkPage after loading.
            var screens = output.ToString().Split("LinkPage");
            Assert.Contains("menu.asp?id_r=1734 (disabled)", screens[1]);
            Assert.Contains("ActivityIndicator", screens[1]);
            Assert.DoesNotContain("(disabled)", screens[2]);
            Assert.DoesNotContain("ActivityIndicator", screens[2]);
        }

        [Fact]
        public void ReloadButtonLoadsTheSameUrlAgain()
        {
            var host = Start();
            host.Command("order");
            var loaded = new List<string>();
            // Subscribed after the first load, so only the reload's navigation is recorded;
            // exactly one, on the same url, is expected.
            host.Shown.FindByName<WebView>("WebView").Navigated += (sender, e) => loaded.Add(e.Url);
            host.Command("ReloadButton");
            Assert.Equal(new[] { "https://ordering.example/menu.asp?id_r=1734" }, loaded);
        }

        [Fact]
        public void BackStepsBackThroughTheSiteThenReturnsToMainPage()
        {
            var host = Start();
            host.Command("order");
            var page = host.Shown;
            var loaded = new List<string>();
            page.FindByName<WebView>("WebView").Navigated += (sender, e) => loaded.Add(e.Url);
            // Adds cart.asp to the renderer's history, making CanGoBack true, so the next back is
            // expected to stay on this page and load menu.asp again.
            host.Command("go https://ordering.example/cart.asp");
            host.Command("back");
            Assert.Same(page, host.Shown);
            Assert.Equal("https://ordering.example/menu.asp?id_r=1734", loaded[loaded.Count - 1]);
            // History is down to one url and CanGoBack is false, so this back is expected to leave
            // the LinkPage.
            host.Command("back");
            Assert.IsType<MainPage>(host.Shown);
        }
    }
}
