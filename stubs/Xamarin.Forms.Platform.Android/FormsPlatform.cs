// Stand-in for Xamarin.Forms' Android platform (Forms.Init and the activity's LoadApplication), which
// needs Xamarin.Android. It gives Forms its platform services and system resources, answers alerts as
// the platform's dialog does, on the console, and shows pages as the renderers do: a page that comes into
// view is marked as shown (IsPlatformEnabled) and gets Appearing, one that leaves gets Disappearing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class FormsPlatform
    {
        static List<Page> shown = new List<Page>();

        // The button that alerts are answered with: accept, or cancel when false.
        public static bool AlertAnswer { get; set; } = true;

        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(FormsPlatform), Page.AlertSignalName, (page, args) =>
            {
                Console.WriteLine($"Alert: {args.Title.Trim()} | {args.Message.Trim()}");
                args.SetResult(AlertAnswer && args.Accept != null);
            });
        }

        public static void LoadApplication(Application application)
        {
            shown = new List<Page>();
            application.PropertyChanged += (sender, e) => Refresh();
            application.SendStart();
            Refresh();
        }

        // Shows a page, as its renderer does: the application's pages as they come into view, and popups
        // above them.
        public static void Show(Page page)
        {
            page.IsPlatformEnabled = true;
            ((IPageController)page).SendAppearing();
        }

        public static void Hide(Page page)
        {
            ((IPageController)page).SendDisappearing();
        }

        static void Refresh()
        {
            var visible = new List<Page>();
            Collect(Application.Current?.MainPage, visible);
            foreach (var page in shown.Except(visible))
                Hide(page);
            foreach (var page in visible.Except(shown))
                Show(page);
            shown = visible;
        }

        static void Collect(Page page, List<Page> visible)
        {
            if (page == null)
                return;
            visible.Add(page);
            page.PropertyChanged -= OnPageChanged;
            page.PropertyChanged += OnPageChanged;
            if (page is MasterDetailPage masterDetail)
            {
                Collect(masterDetail.Master, visible);
                Collect(masterDetail.Detail, visible);
            }
            else if (page is NavigationPage navigation)
                Collect(navigation.CurrentPage, visible);
            else if (page is TabbedPage tabbed)
                Collect(tabbed.CurrentPage, visible);
        }

        static void OnPageChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Detail" || e.PropertyName == "CurrentPage")
                Refresh();
        }

        // A phone in portrait, 1080 by 1920 pixels.
        class PhoneInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);
            public override double ScalingFactor => 2.5;
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// Gives an empty dictionary, whereas Android's provider fills it with system styles,
            /// so Device.Styles keys find no value here.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;

            public string RuntimePlatform => Device.Android;

            /// <summary>
            /// Always light, whereas Android follows the device's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            /// <summary>
            /// Runs the action at once on the calling thread, whereas Android posts it to the main
            /// looper and returns first; IsInvokeRequired is likewise always false here, where
            /// Android checks the current thread.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            // Android's text sizes in device-independent pixels.
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    default: return 14;
                }
            }

            /// <summary>
            /// These throw here, whereas the Android platform implements them, so app code using
            /// Device.StartTimer, Device.OpenUri, named colors or animations fails under this stub.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException();
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public Color GetNamedColor(string name) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => throw new NotSupportedException();
            public void QuitApplication() => throw new NotSupportedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        }
    }
}
