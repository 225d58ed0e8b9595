// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init and the Forms activity with
// LoadApplication. Behind them, a headless Xamarin.Forms platform that draws nothing: the main
// thread is whichever thread calls, every page and view of the loaded application counts as shown
// (so alerts reach the screen), and alerts and action sheets are answered from
// DeviceSettings.AlertAnswers and kept in DeviceSettings.AlertsShown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using DeviceSettings = Android.App.DeviceSettings;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly object AlertSubscriber = new object();

        /// <summary>Sets up the headless platform; call before creating the Application.</summary>
        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Device.PlatformServices = new Platform.Android.HeadlessPlatformServices();
            Device.Info = new Platform.Android.HeadlessDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.HeadlessResources>();
            DependencyService.Register<IDeserializer, Platform.Android.PropertiesFile>();

            MessagingCenter.Unsubscribe<Page, AlertArguments>(AlertSubscriber, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(AlertSubscriber, Page.AlertSignalName, (page, alert) =>
                Answer(alert.Result, () => DeviceSettings.Show(alert.Title, alert.Message,
                    new[] { alert.Accept, alert.Cancel }.Where(b => b != null).ToArray(), alert.Cancel) == alert.Accept));
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(AlertSubscriber, Page.ActionSheetSignalName);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(AlertSubscriber, Page.ActionSheetSignalName, (page, sheet) =>
            {
                var buttons = sheet.Buttons.Concat(new[] { sheet.Destruction, sheet.Cancel }).Where(b => b != null).ToArray();
                Answer(sheet.Result, () => DeviceSettings.Show(sheet.Title, null, buttons, sheet.Cancel ?? buttons.FirstOrDefault()));
            });
        }

        // A queued tap that is no button of the alert fails the Display* task with the reason.
        static void Answer<T>(TaskCompletionSource<T> result, Func<T> tap)
        {
            try
            {
                result.SetResult(tap());
            }
            catch (InvalidOperationException e)
            {
                result.SetException(e);
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application _application;
        bool _started, _resumed, _updating, _again;
        List<Page> _onScreen = new List<Page>();

        /// <summary>Shows the application: every page and view in it, and each one added later or
        /// pushed modally, counts as shown (its renderer is made). While the activity is resumed,
        /// the pages on screen (PagesOnScreen) get Appearing, as their renderers give it on a
        /// phone when attached, and Disappearing when they leave the screen.</summary>
        protected void LoadApplication(Application application)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            application.DescendantAdded += (sender, e) => ShowAll(e.Element);
            application.DescendantRemoved += (sender, e) => UpdateScreen();
            application.ModalPushed += (sender, e) => ShowAll(e.Modal);
            application.ModalPopped += (sender, e) => UpdateScreen();
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    ShowAll(application.MainPage);
            };
            ShowAll(application);
        }

        /// <summary>The pages the user sees, outermost first: the top modal page, or else the
        /// main page; inside a flyout (master-detail) page its detail, or its flyout while the menu
        /// is out; inside a navigation or tabbed page its current page.</summary>
        public static IEnumerable<Page> PagesOnScreen(Application application)
        {
            var main = application?.MainPage;
            for (var page = main?.Navigation.ModalStack.LastOrDefault() ?? main; page != null; page = Inside(page))
                yield return page;
        }

        static Page Inside(Page page) => page switch
        {
            FlyoutPage flyout => flyout.IsPresented ? flyout.Flyout : flyout.Detail, // MasterDetailPage too
            NavigationPage nav => nav.CurrentPage,
            MultiPage<Page> tabs => tabs.CurrentPage,
            _ => null,
        };

        void ShowAll(Element element)
        {
            Show(element);
            foreach (var child in element.Descendants())
                Show(child);
            UpdateScreen();
        }

        void Show(Element element)
        {
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
            {
                visual.IsPlatformEnabled = true;
                // A tab picked, the menu pulled out or pushed in: another page comes on screen.
                if (element is Page)
                    element.PropertyChanged += (sender, e) =>
                    {
                        if (e.PropertyName == "CurrentPage" || e.PropertyName == "IsPresented")
                            UpdateScreen();
                    };
            }
        }

        // Pages that left the screen get Disappearing, then those on it Appearing (Xamarin.Forms
        // sends each once until it disappears). A page that navigates while appearing starts
        // the round again.
        void UpdateScreen()
        {
            if (_application == null)
                return;
            lock (this)
            {
                if (_updating)
                {
                    _again = true;
                    return;
                }
                _updating = true;
                try
                {
                    do
                    {
                        _again = false;
                        var now = _resumed ? PagesOnScreen(_application).ToList() : new List<Page>();
                        foreach (var gone in _onScreen.Except(now).Reverse().ToList())
                            gone.SendDisappearing();
                        _onScreen = now;
                        foreach (var page in now.TakeWhile(p => !_again))
                            page.SendAppearing();
                    }
                    while (_again);
                }
                finally
                {
                    _updating = false;
                }
            }
        }

        // As on Android: the first start starts the application, a stop puts it to sleep, a later
        // start resumes it.
        protected override void OnStart()
        {
            base.OnStart();
            if (_started)
                _application?.SendResume();
            else
                _application?.SendStart();
            _started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _application?.SendSleep();
        }

        // The pages come on screen when the activity is resumed and leave it when it is paused.
        protected override void OnResume()
        {
            base.OnResume();
            _resumed = true;
            UpdateScreen();
        }

        protected override void OnPause()
        {
            base.OnPause();
            _resumed = false;
            UpdateScreen();
        }
    }

    sealed class HeadlessPlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();
        // Running timers, kept here so the garbage collector leaves them alone.
        static readonly HashSet<Timer> Timers = new HashSet<Timer>();

        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => new HeadlessTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        // Android's sizes, in scaled pixels.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Header => 96,
            NamedSize.Title => 24,
            NamedSize.Subtitle => 16,
            NamedSize.Caption => 12,
            _ => 14,
        };

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() =>
            throw new NotSupportedException("The headless device has no isolated store.");

        public void OpenUriAction(Uri uri) => throw new NotSupportedException("The headless device has no browser.");

        public void QuitApplication() => throw new NotSupportedException("The headless device quits with its launcher.");

        // Runs the callback every interval, on a pool thread, until it returns false.
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (callback())
                    return;
                lock (Timers) Timers.Remove(timer);
                timer.Dispose();
            });
            lock (Timers) Timers.Add(timer);
            timer.Change(interval, interval);
        }

        // Nothing is drawn, so a view takes no room.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(Size.Zero);
    }

    /// <summary>Animation ticks every 16 ms on a pool thread while an animation runs. A phone
    /// ticks, starts and stops animations on its one main thread; here they come from any thread,
    /// so they take turns.</summary>
    sealed class HeadlessTicker : Ticker
    {
        readonly object _turn = new object();
        Timer _timer;

        public override int Insert(Func<long, bool> timeout)
        {
            lock (_turn) return base.Insert(timeout);
        }

        public override void Remove(int handle)
        {
            lock (_turn) base.Remove(handle);
        }

        public override void Remove(int handle, IDispatcher dispatcher)
        {
            lock (_turn) base.Remove(handle, dispatcher);
        }

        protected override void EnableTimer() => _timer = new Timer(_ =>
        {
            lock (_turn) SendSignals();
        }, null, 16, 16);

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    /// <summary>A phone of 360 x 640 scaled pixels, 1080 x 1920 pixels.</summary>
    sealed class HeadlessDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    /// <summary>The system's resources: none (Device.Styles keys are not set).</summary>
    sealed class HeadlessResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>Application.Properties, kept in PropertyStore.forms in the app's files folder, as
    /// Xamarin.Forms keeps them on a phone.</summary>
    sealed class PropertiesFile : IDeserializer
    {
        static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        static string FilePath => Path.Combine(DeviceSettings.FilesFolder, "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!File.Exists(FilePath))
                return Task.FromResult<IDictionary<string, object>>(null);
            using (var stream = File.OpenRead(FilePath))
                return Task.FromResult((IDictionary<string, object>)Serializer.ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            Directory.CreateDirectory(DeviceSettings.FilesFolder);
            using (var stream = File.Create(FilePath))
                Serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }
}
