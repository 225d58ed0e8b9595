using System.Threading.Tasks;
using Jalveren.Mobile.Main.Pages;
using Jalveren.Mobile.Main.Pages.Settings;
using Jalveren.Mobile.Main.Pages.UtilitiesSync;
using Jalveren.Phone;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // The app launched through the device's launcher into a fresh folder, logged
    // in on its login page against the sync server's stand-in, and used through its pages.
    public partial class PagesTests : WithServer
    {
        [Fact]
        public async Task The_account_pages_back_buttons_return_to_the_account_page()
        {
            var app = UI.Launch();
            await app.LogIn(server);
            app.Menu("Account");
            await AccountAdd<AddLocation_SelectParent, AddLocation_Edit>(app, "btnAddLocation", "Soweto");
            app.Back();
            (await app.OnScreen<SettingsOptions>()).Tap("btnChangePin");
            await app.OnScreen<SettingsChangePassword>();
            app.Back();
            await AccountAdd<AddRespondentSelectLocation, AddRespondent_Edit>(app, "btnAddRespondent", "Spaza 12");
            app.Back();
            await app.OnScreen<SettingsOptions>();
        }

        // An add page from the account page on screen: its button, the route and a location picked
        // on the add's first page, then its form.
        static async Task<T> AccountAdd<TPick, T>(LaunchedApp app, string button, string location) where TPick : Page where T : Page
        {
            (await app.OnScreen<SettingsOptions>()).Tap(button);
            var pick = await app.OnScreen<TPick>();
            pick.Pick("routePicker", "Soweto run");
            pick.Pick("routeLocationPicker", location);
            pick.Tap("btnOk");
            return await app.OnScreen<T>();
        }
    }
}
