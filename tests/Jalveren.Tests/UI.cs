using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Pages;
using Jalveren.Mobile.Main.Pages.Survey;
using Jalveren.Phone;
using Jalveren.SyncServer;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // What a user does on the phone, for the UI tests: launch the app into a fresh folder, wait
    // for a page, find its views, tap, pick, go back, read the screen.
    static class UI
    {
        /// <summary>Launches the app through the device's launcher into a fresh temp folder.</summary>
        internal static LaunchedApp Launch(LaunchOptions options = null)
        {
            options ??= new LaunchOptions();
            options.DataFolder ??= Directory.CreateTempSubdirectory("jalveren-phone").FullName;
            return Launcher.Launch(options);
        }

        /// <summary>Waits (up to 15 s) until the page on screen is a T and returns it.</summary>
        internal static async Task<T> OnScreen<T>(this LaunchedApp app) where T : Page
        {
            await Until(() => app.PageOnScreen() is T, () => $"{typeof(T).Name} on screen; it shows {app.PageOnScreen()?.GetType().Name}");
            return (T)app.PageOnScreen();
        }

        /// <summary>Waits (up to 15 s) until the condition holds.</summary>
        internal static async Task Until(Func<bool> condition, Func<string> what = null)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed > TimeSpan.FromSeconds(15))
                    Assert.Fail("Waited in vain for " + (what?.Invoke() ?? "the condition"));
                await Task.Delay(20);
            }
        }

        /// <summary>The view the page's XAML names (x:Name).</summary>
        internal static T View<T>(this Page page, string name) where T : Element =>
            page.FindByName<T>(name) ?? throw new InvalidOperationException($"{page.GetType().Name} has no {typeof(T).Name} {name}");

        /// <summary>Every view of type T in the element, its own included, depth first.</summary>
        internal static IEnumerable<T> Views<T>(this Element element) where T : Element =>
            (element is T t ? new[] { t } : Enumerable.Empty<T>())
                .Concat(((IElementController)element).LogicalChildren.SelectMany(Views<T>));

        /// <summary>Taps the button the page names.</summary>
        internal static void Tap(this Page page, string button) => ((IButtonController)page.View<Button>(button)).SendClicked();

        /// <summary>Taps the page's toolbar item with the text.</summary>
        internal static void Toolbar(this Page page, string text) =>
            ((IMenuItemController)page.ToolbarItems.Single(t => t.Text == text)).Activate();

        /// <summary>Picks the first item of the list the page names that matches.</summary>
        internal static void Pick<T>(this Page page, string list, Func<T, bool> which) =>
            page.View<ListView>(list).SelectedItem = page.View<ListView>(list).ItemsSource.Cast<object>()
                .SelectMany(i => i is IEnumerable<T> group ? group.Cast<object>() : new[] { i }).OfType<T>().First(which);

        /// <summary>Taps the first item of the (ungrouped) list the page names that matches.</summary>
        internal static void TapItem<T>(this Page page, string list, Func<T, bool> which) =>
            ((IListViewController)page.View<ListView>(list)).NotifyRowTapped(page.View<ListView>(list).ItemsSource.Cast<T>().ToList().FindIndex(new Predicate<T>(which)), null);

        /// <summary>Picks the entry of the picker the page names by its text.</summary>
        internal static void Pick(this Page page, string picker, string text) =>
            page.View<Picker>(picker).SelectedIndex = page.View<Picker>(picker).Items.IndexOf(text);

        /// <summary>Starts a new response to the survey from the list: New on its options page,
        /// then OK on each page asking for its route, location and respondent (the first route and
        /// location unless one is named, no respondent); waits for its screens.</summary>
        internal static async Task<ListScreens> StartResponse(this LaunchedApp app, ListSurveys surveys, string survey, string location = null)
        {
            surveys.Pick<Core.Mobile.ListSurveyItem>("listView", s => s.Name == survey);
            (await app.OnScreen<Survey_Options>()).Tap("btnCreateNew");
            await Until(() => app.PageOnScreen() is ResponseCreate_GetRoute or ListScreens, () => "the route or the screens");
            if (app.PageOnScreen() is ResponseCreate_GetRoute route)
            {
                route.Tap("btnOk");
                var place = await app.OnScreen<ResponseCreate_GetLocation>();
                if (location != null)
                    place.Pick("routeLocationPicker", location);
                place.Tap("btnOk");
                (await app.OnScreen<ResponseCreate_GetRespondent>()).Tap("BtnComplete");
            }
            return await app.OnScreen<ListScreens>();
        }

        /// <summary>Opens the side menu and picks the entry with the title.</summary>
        internal static void Menu(this LaunchedApp app, string title)
        {
            var menu = (MenuPage)((FlyoutPage)app.App.MainPage).Flyout;
            menu.Pick<Mobile.Main.Viewmodels.HomeMenuItem>("ListViewMenu", i => i.Title == title);
        }

        /// <summary>The phone's back button on the page on screen.</summary>
        internal static void Back(this LaunchedApp app) => app.PageOnScreen().SendBackButtonPressed();

        /// <summary>On LoginServer, as a user does: taps the logo, types the server's address and
        /// saves it; answers the LoginServer shown next.</summary>
        internal static async Task<LoginServer> SaveEndpoint(this LaunchedApp app, WebApplication server)
        {
            var login = await app.OnScreen<LoginServer>();
            var logo = login.View<Image>("img");
            logo.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(logo);
            login.View<Entry>("txtEndpoint").Text = server.Urls.First();
            login.Tap("btnSave");
            await Until(() => app.PageOnScreen() is LoginServer again && again != login, () => "a new LoginServer");
            return (LoginServer)app.PageOnScreen();
        }

        /// <summary>Logs in on LoginServer as a user does: saves the server's address, then types
        /// the seed scout's mobile and the PIN and taps Login; waits for the surveys list the
        /// download ends on.</summary>
        internal static async Task<ListSurveys> LogIn(this LaunchedApp app, WebApplication server, string pin = "1234")
        {
            var login = await app.SaveEndpoint(server);
            login.View<Entry>("txtMobile").Text = WithServer.ScoutMobile;
            login.View<Entry>("txtPin").Text = pin;
            login.Tap("btnLogin");
            return await app.OnScreen<ListSurveys>();
        }
    }

    // A test class whose tests each have the sync server's stand-in running in-process on a free
    // loopback port, its store in a fresh temp folder (seeded from its seed.json).
    public abstract class WithServer : IAsyncLifetime
    {
        /// <summary>The seed's scout Thandi's mobile (PIN 1234).</summary>
        internal const string ScoutMobile = "0821234567";

        protected readonly string dataDir = Directory.CreateTempSubdirectory("jalveren-server").FullName;
        protected readonly WebApplication server;

        protected WithServer() => server = SyncServerApp.Start("http://127.0.0.1:0", dataDir);

        public virtual Task InitializeAsync() => Task.CompletedTask;

        public Task DisposeAsync() => server.DisposeAsync().AsTask();

        /// <summary>The entities of one of the server's tables ({table}.json in its data folder).</summary>
        protected IEnumerable<T> OnServer<T>(string table) =>
            JArray.Parse(File.ReadAllText(Path.Combine(dataDir, table + ".json"))).Select(row => row["Entity"].ToObject<T>());

        /// <summary>Thandi logs in to the server below the pages (as LoginServer's Login does).</summary>
        protected Task<OperationResult<JalverenMobileSettingsFlat>> LoginToServer() =>
            MobileSettingsServiceM.LoginToServer(ScoutMobile, "1234", server.Urls.First());
    }
}
