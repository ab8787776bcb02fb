// Stand-in for the phone platform's services (an Android or iOS head's IPlatformServices and
// ISystemResourcesProvider): only what running the app calls does real work.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ElleVo
{
    class PlatformServices : IPlatformServices
    {
        /// <summary>
        /// Members that throw here do real work on a phone, such as posting to the UI thread or
        /// running timers; this stub fails on any call to them.
        /// </summary>
        public bool IsInvokeRequired => throw new NotImplementedException();
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
        public string RuntimePlatform => throw new NotImplementedException();
        public void BeginInvokeOnMainThread(Action action) => throw new NotImplementedException();
        public Ticker CreateTicker() => throw new NotImplementedException();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => throw new NotImplementedException();
        public string GetMD5Hash(string input) => throw new NotImplementedException();
        public Color GetNamedColor(string name) => throw new NotImplementedException();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            // Text sizes in points, as a phone's default styles give them
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotImplementedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotImplementedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotImplementedException();
        public void OpenUriAction(Uri uri) => throw new NotImplementedException();
        public void QuitApplication() => throw new NotImplementedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotImplementedException();
    }

    class SystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// Empty here, where a phone head fills it with the platform's named text styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
