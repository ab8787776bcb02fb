using System.IO;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms keeps static state (Application.Current, Device.PlatformServices)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElleVo
{
    public class AppTests
    {
        static Program Start() => new Program(new StringWriter());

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
            Assert.True(host.Command("back"));
            Assert.IsType<MainPage>(host.Shown);
        }
    }
}
