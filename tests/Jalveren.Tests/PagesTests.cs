using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using Jalveren.Mobile.Main.Pages;
using Jalveren.Mobile.Main.Pages.Settings;
using Jalveren.Mobile.Main.Pages.UtilitiesSync;
using Jalveren.Phone;
using Jalveren.SyncServer;
using Microsoft.AspNetCore.Builder;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // Issues 10 and 12: the app launched through the device's launcher into a fresh folder, logged
    // in on its login page against the sync server's stand-in, and used through its pages.
    public class PagesTests : IAsyncLifetime
    {
        readonly WebApplication server = SyncServerApp.Start("http://127.0.0.1:0", Directory.CreateTempSubdirectory("jalveren-server").FullName);

        public Task InitializeAsync() => Task.CompletedTask;

        public Task DisposeAsync() => server.DisposeAsync().AsTask();

        [Fact]
        public async Task The_account_pages_back_buttons_return_to_the_account_page()
        {
            var app = UI.Launch();
            await app.LogIn(server);
            app.Menu("Account");

            async Task<SettingsOptions> Back()
            {
                app.Back();
                return await app.OnScreen<SettingsOptions>();
            }

            var account = await app.OnScreen<SettingsOptions>();
            account.Tap("btnViewRoutes");
            (await app.OnScreen<AssignedRoutes>()).Pick<RouteInfo>("listView", r => r.Name == "Soweto run");
            (await app.OnScreen<RouteLocations>()).Pick<LocationInfo>("listView", l => l.Name == "Spaza 12");
            await app.OnScreen<LocationRespondents>();
            account = await Back();

            // An add page: the route and a location picked on its first page, then its form.
            async Task<T> Add<TPick, T>(string button, string location) where TPick : Page where T : Page
            {
                account.Tap(button);
                var pick = await app.OnScreen<TPick>();
                pick.Pick("routePicker", "Soweto run");
                pick.Pick("routeLocationPicker", location);
                pick.Tap("btnOk");
                return await app.OnScreen<T>();
            }

            await Add<AddLocation_SelectParent, AddLocation_Edit>("btnAddLocation", "Soweto");
            account = await Back();

            account.Tap("btnChangePin");
            await app.OnScreen<SettingsChangePassword>();
            account = await Back();

            // The required fields of a new respondent are checked before anything is saved.
            var respondent = await Add<AddRespondentSelectLocation, AddRespondent_Edit>("btnAddRespondent", "Spaza 12");
            respondent.Views<Entry>().Single(e => e.Placeholder == "First name").Text = "Sizwe";
            respondent.Tap("btnSubmit");
            await UI.Until(() => DeviceSettings.AlertsShown.Any(a => a.Title == "Invalid "));
            Assert.Equal("Last Name is required,Mobile is required", DeviceSettings.AlertsShown.Last().Message);
            Assert.Single(SurveyUIServices.GetLookupRespondents(Guid.Parse(SurveyUIServices.GetLookupLocations(
                Guid.Parse(SurveyUIServices.GetLookupRoutes().Single().Id)).Single(l => l.Name == "Spaza 12").Id)));
            await Back();
        }

        [Fact]
        public async Task A_completed_response_is_listed_under_Done_on_the_day_it_was_started()
        {
            var app = UI.Launch();
            var surveys = await app.LogIn(server);
            surveys.Pick<ListSurveyItem>("listView", s => s.Name == "Customer visit");
            (await app.OnScreen<Survey_Options>()).Tap("btnCreateNew");
            (await app.OnScreen<Mobile.Main.Pages.Survey.ListScreens>()).Tap("btnGoSummary");
            DeviceSettings.AlertAnswers.Enqueue("Sync later");
            (await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>()).Tap("btnMarkComplete");
            await app.OnScreen<HomeOverView>();

            app.Menu("Surveys");
            (await app.OnScreen<ListSurveys>()).Pick<ListSurveyItem>("listView", s => s.Name == "Customer visit");
            (await app.OnScreen<Survey_Options>()).Tap("btnPending");
            var results = await app.OnScreen<ListSurveyResults>();
            results.Toolbar("Done");
            Assert.Equal("Customer visit", Assert.Single(results.View<ListView>("listView").ItemsSource
                .Cast<Mobile.Main.Viewmodels.ListSurveyResultsViewModel.ResultItem>()).SurveyName);
        }

        // A new response to a survey that enforces geo-location capture, started from the survey's
        // options page; the alerts it shows.
        async Task<LaunchedApp> StartShopAudit(LaunchOptions options)
        {
            var app = UI.Launch(options);
            (await app.LogIn(server)).Pick<ListSurveyItem>("listView", s => s.Name == "Shop audit");
            (await app.OnScreen<Survey_Options>()).Tap("btnCreateNew");
            return app;
        }

        [Fact]
        public async Task A_survey_enforcing_geo_capture_takes_the_devices_fix_and_without_Play_services_is_refused()
        {
            var app = await StartShopAudit(new LaunchOptions { Location = (-26.2383, 27.9085, 8f) });
            await app.OnScreen<Mobile.Main.Pages.Survey.ListScreens>();
            var started = Assert.Single(JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress)).Entity;
            Assert.Equal((-26.2383m, 27.9085m), (started.coordinates.Value.Latitude, started.coordinates.Value.Longitude));

            app = await StartShopAudit(new LaunchOptions { Location = (-26.2383, 27.9085, 8f), PlayServicesInstalled = false });
            Assert.Equal("Google Play Services is not installed", Assert.Single(DeviceSettings.Toasts));
            await UI.Until(() => DeviceSettings.AlertsShown.Any());
            var refused = Assert.Single(DeviceSettings.AlertsShown);
            Assert.Equal(("Geo Location Disabled", "Geo-Location service is disabled on phone, please enable"), (refused.Title, refused.Message));
            Assert.IsType<Survey_Options>(app.PageOnScreen());
            Assert.Empty(JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress));
        }
    }
}
