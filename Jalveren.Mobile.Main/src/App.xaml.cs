/*
 * Sets up the app at launch. The constructor logs the start, marks the user as logged out and
 * shows RootPage as the main page. The lifecycle hooks do nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Jalveren.Mobile.Main.Pages;

namespace Jalveren.Mobile.Main {
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            Core.Mobile.MobileLogService.logInfo(Core.LogDetails.other("App Starting"), "App ctor");
            // Set to false on every construction, so any login flag kept from an earlier session
            // never carries into a new launch.
            App.Current.Properties["isloggedin"] = false;
            MainPage = new RootPage();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
        public string Test()
        {
            return "woo";
        }
    }
}
