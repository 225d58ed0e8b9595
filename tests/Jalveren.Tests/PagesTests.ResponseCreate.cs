/*
 * Creates new survey responses from a survey's options page, walking the route, location and
 * respondent pickers, their search pages and their add pages, and uses the account page to add and
 * browse routes, locations and respondents. Launch options set a location fix and whether Play
 * services are reported as installed. Each test then checks the page navigation ends on and what
 * the stored result or lookup data holds. The stored data is read through SurveyUIServices and the
 * JalverenDb repositories. Shared helpers open the Customer visit route page, type into an entry
 * found by its placeholder, and read the single started result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using Jalveren.Mobile.Main.Pages;
using Jalveren.Mobile.Main.Pages.Settings;
using Jalveren.Mobile.Main.Pages.Survey;
using Jalveren.Mobile.Main.Pages.Survey.Search;
using Jalveren.Mobile.Main.Pages.UtilitiesSync;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Phone;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // Jobs 7-10 and 15, through the pages: a new response from a survey's options page,
    // its route, location and respondent picked or added on the way ("Customer visit" asks for
    // them), and the account page's routes and additions.
    public partial class PagesTests
    {
        // The phone has a fix at Spaza 12.
        static LaunchOptions AtSpaza(bool playServices = true) => new LaunchOptions { Location = (-26.2383, 27.9085, 8f), PlayServicesInstalled = playServices };

        // New on Customer visit's options page: its route page.
        static async Task<ResponseCreate_GetRoute> NewCustomerVisit(LaunchedApp app, ListSurveys surveys)
        {
            // Picking the survey on the list opens its options page, and Create New opens the
            // route step.
            surveys.Pick<ListSurveyItem>("listView", s => s.Name == "Customer visit");
            (await app.OnScreen<Survey_Options>()).Tap("btnCreateNew");
            return await app.OnScreen<ResponseCreate_GetRoute>();
        }

        /// <summary>
        /// Single throws unless exactly one Entry on the page has this placeholder.
        /// </summary>
        static void Type(Page page, string placeholder, string text) => page.Views<Entry>().Single(e => e.Placeholder == placeholder).Text = text;

        /// <summary>
        /// Throws unless exactly one result is in Started status.
        /// </summary>
        static SurveyResultWorkflowItem Started() => Assert.Single(SurveyUIServices.GetSurveyResultsByStatus(null, ResultStatus.Started));

        [Fact]
        public async Task Job7_a_new_response_takes_the_fix_a_survey_enforces_and_is_pending_without_Play_services_only_a_survey_not_enforcing_it_starts()
        {
            // Shop audit enforces location capture, so this launch provides a fix with Play
            // services present.
            var app = UI.Launch(AtSpaza());
            // No location is passed for Shop audit; that survey does not go through the route,
            // location and respondent pages.
            await app.StartResponse(await app.LogIn(server), "Shop audit");
            var started = Assert.Single(JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress)).Entity;
            // The fix is given as doubles and stored as decimals, and the four-decimal values must
            // come through unchanged.
            Assert.Equal((-26.2383m, 27.9085m), (started.coordinates.Value.Latitude, started.coordinates.Value.Longitude));
            app.Menu("Surveys");
            (await app.OnScreen<ListSurveys>()).Pick<ListSurveyItem>("listView", s => s.Name == "Shop audit");
            var options = await app.OnScreen<Survey_Options>();
            // The Pending button's text carries the count of pending results.
            Assert.Equal("List Pending (1)", options.View<Button>("btnPending").Text);
            options.Tap("btnPending");
            Assert.Equal(started.surveyResultId.Item, Assert.Single((await app.OnScreen<ListSurveyResults>()).View<ListView>("listView").ItemsSource
                .Cast<ListSurveyResultsViewModel.ResultItem>()).SurveyResultId);

            // A second launch, this time with Play services reported missing.
            app = UI.Launch(AtSpaza(playServices: false));
            (await app.LogIn(server)).Pick<ListSurveyItem>("listView", s => s.Name == "Shop audit");
            (await app.OnScreen<Survey_Options>()).Tap("btnCreateNew");
            // The missing services are reported first as a toast.
            Assert.Equal("Google Play Services is not installed", Assert.Single(DeviceSettings.Toasts));
            await UI.Until(() => DeviceSettings.AlertsShown.Any());
            var refused = Assert.Single(DeviceSettings.AlertsShown);
            // An alert follows, refusing location capture.
            Assert.Equal(("Geo Location Disabled", "Geo-Location service is disabled on phone, please enable"), (refused.Title, refused.Message));
            // The refused survey stays on its options page and no result is started.
            Assert.IsType<Survey_Options>(app.PageOnScreen());
            Assert.Empty(JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress));
            app.Back();
            // Customer visit does not enforce location, so it still reaches its route page without
            // Play services.
            await NewCustomerVisit(app, await app.OnScreen<ListSurveys>());
        }

        [Fact]
        public async Task Job8_route_location_and_respondent_are_picked_on_the_pickers_and_search_pages_and_back_keeps_the_surveys_choices()
        {
            var app = UI.Launch(AtSpaza());
            (await NewCustomerVisit(app, await app.LogIn(server))).Tap("btnSearchRoute");
            var routes = await app.OnScreen<RouteSearch>();
            // TapItem only selects the route; the confirm button below is what returns with it.
            routes.TapItem<RouteLookupItem>("RouteListView", r => r.Name == "Soweto run");
            routes.Tap("btnConfirmRoute");
            (await app.OnScreen<ResponseCreate_GetRoute>()).Tap("btnOk");
            await app.OnScreen<ResponseCreate_GetLocation>();
            // Back from the location page returns to the route page with the route kept, so OK
            // goes on without picking the route again.
            app.Back();
            (await app.OnScreen<ResponseCreate_GetRoute>()).Tap("btnOk");
            (await app.OnScreen<ResponseCreate_GetLocation>()).Tap("btnSearchLocation");
            var outlets = await app.OnScreen<OutletSearch>();
            // Typing lowercase spaza into the search bar leaves exactly one outlet listed.
            outlets.Views<SearchBar>().Single().Text = "spaza";
            Assert.Equal("Spaza 12", Assert.Single(outlets.View<ListView>("OutletListView").ItemsSource.Cast<LookupItem>()).Name);
            outlets.TapItem<LookupItem>("OutletListView", l => l.Name == "Spaza 12");
            outlets.Tap("btnConfirmOutlet");
            var location = await app.OnScreen<ResponseCreate_GetLocation>();
            // The confirmed outlet comes back as the selected item of the location picker.
            Assert.Equal("Spaza 12", location.View<Picker>("routeLocationPicker").SelectedItem);
            location.Tap("btnOk");
            await app.OnScreen<ResponseCreate_GetRespondent>();
            // Back from the respondent page keeps the chosen location in the same way.
            app.Back();
            (await app.OnScreen<ResponseCreate_GetLocation>()).Tap("btnOk");
            (await app.OnScreen<ResponseCreate_GetRespondent>()).Tap("btnSearchRespondent");
            var respondents = await app.OnScreen<RespondentSearch>();
            respondents.TapItem<LookupItem>("RespondentListView", r => r.Name == "Nomsa Khumalo");
            respondents.Tap("btnConfirmRespondent");
            (await app.OnScreen<ResponseCreate_GetRespondent>()).Tap("BtnComplete");
            // Completing the respondent step opens the list of question screens.
            await app.OnScreen<ListScreens>();
            var started = Started();
            Assert.Equal(("Soweto run", "Spaza 12", "Nomsa Khumalo"), (started.RouteName, started.LocationName, started.RespondentName));
            // The result's coordinates still come from the launch fix, even though its location
            // was picked from a search.
            Assert.Equal(-26.2383m, Assert.Single(JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress)).Entity.coordinates.Value.Latitude);
        }

        [Fact]
        public async Task Job9_a_location_is_added_during_a_response_at_the_phones_fix_and_from_the_account_page_a_nameless_one_is_refused()
        {
            var app = UI.Launch(AtSpaza());
            (await NewCustomerVisit(app, await app.LogIn(server))).Tap("btnOk");
            (await app.OnScreen<ResponseCreate_GetLocation>()).Tap("btnAddLocation");
            var add = await app.OnScreen<ResponseCreate_AddLocation>();
            // A parent is picked but the name is left empty, so the first submit is refused with
            // the Invalid Name alert.
            add.Pick("parentLocationPicker", "Soweto");
            add.Tap("btnSubmit");
            await UI.Until(() => DeviceSettings.AlertsShown.Any(a => a.Title == "Invalid Name"));
            Type(add, "Name", "Kasi Kitchen");
            add.Tap("btnSubmit");
            var location = await app.OnScreen<ResponseCreate_GetLocation>();
            // The added location comes back selected on the location picker.
            Assert.Equal("Kasi Kitchen", location.View<Picker>("routeLocationPicker").SelectedItem);
            location.Tap("btnAddLocation");
            await app.OnScreen<ResponseCreate_AddLocation>();
            // Opening the add page again and going back returns to the location page without
            // adding anything.
            app.Back();
            (await app.OnScreen<ResponseCreate_GetLocation>()).Tap("btnOk");
            await app.OnScreen<ResponseCreate_GetRespondent>();

            app.Menu("Account");
            // The account path picks a route and a location on its first page, then shows the edit
            // form.
            var edit = await AccountAdd<AddLocation_SelectParent, AddLocation_Edit>(app, "btnAddLocation", "Soweto");
            Type(edit, "Name", "Tuck shop");
            edit.Tap("btnSubmit");
            await app.OnScreen<HomeOverView>();
            var route = Guid.Parse(SurveyUIServices.GetLookupRoutes().Single().Id);
            // The route's locations, sorted, are the two existing ones plus the two added, one
            // from each path.
            Assert.Equal(new[] { "Eyethu Tavern", "Kasi Kitchen", "Spaza 12", "Tuck shop" }, SurveyUIServices.GetLookupLocations(route).Select(l => l.Name).OrderBy(n => n));
            // The added location's id is looked up in the lookup list and then fetched from the
            // repository.
            var kitchen = JalverenDb.LocationRepository.getLocationByEntityId(SurveyUIServices.GetLookupLocations(route).Single(l => l.Name == "Kasi Kitchen").Id).Value.Entity;
            // The location added during the response is stored at the launch fix; note that the
            // tuple lists longitude first.
            Assert.Equal((27.9085m, -26.2383m), (kitchen.Longitude.Value, kitchen.Latitude.Value));
        }

        [Fact]
        public async Task Job10_a_respondent_is_added_from_the_account_page_one_without_last_name_and_mobile_refused_and_during_a_response()
        {
            var app = UI.Launch(AtSpaza());
            await app.LogIn(server);
            app.Menu("Account");
            // The respondent is added from the account page at the other location, so it later
            // shows on that location's respondent picker.
            var edit = await AccountAdd<AddRespondentSelectLocation, AddRespondent_Edit>(app, "btnAddRespondent", "Eyethu Tavern");
            Type(edit, "First name", "Sizwe");
            edit.Tap("btnSubmit");
            // The alert title is matched with its trailing space exactly as the code compares it.
            await UI.Until(() => DeviceSettings.AlertsShown.Any(a => a.Title == "Invalid "));
            // The missing fields are joined by commas without spaces.
            Assert.Equal("Last Name is required,Mobile is required", DeviceSettings.AlertsShown.Last().Message);
            Type(edit, "Last name", "Mahlangu");
            Type(edit, "Mobile", "0731112222");
            edit.Tap("btnSubmit");
            await app.OnScreen<HomeOverView>();
            Assert.Equal("Respondent has been saved", DeviceSettings.AlertsShown.Last().Message);

            app.Menu("Surveys");
            (await NewCustomerVisit(app, await app.OnScreen<ListSurveys>())).Tap("btnOk");
            var location = await app.OnScreen<ResponseCreate_GetLocation>();
            // The location where the first respondent was added.
            location.Pick("routeLocationPicker", "Eyethu Tavern");
            location.Tap("btnOk");
            (await app.OnScreen<ResponseCreate_GetRespondent>()).Tap("btnAddRespondent");
            var add = await app.OnScreen<ResponseCreate_AddRespondent>();
            Type(add, "First name", "Lindiwe");
            Type(add, "Last name", "Sithole");
            Type(add, "Mobile", "0745556666");
            add.Tap("btnSubmit");
            var respondent = await app.OnScreen<ResponseCreate_GetRespondent>();
            // The placeholder comes first, then both respondents at the location: the one added
            // now and the one from the account page.
            Assert.Equal(new[] { "Select Respondent", "Lindiwe Sithole", "Sizwe Mahlangu" }, respondent.View<Picker>("respondentPicker").Items);
            // A respondent added during the response comes back selected.
            Assert.Equal("Lindiwe Sithole", respondent.View<Picker>("respondentPicker").SelectedItem);
            Assert.True(respondent.View<Picker>("respondentPicker").IsVisible);
            respondent.Tap("btnAddRespondent");
            await app.OnScreen<ResponseCreate_AddRespondent>();
            // Opening the add page again and going back keeps the selection.
            app.Back();
            (await app.OnScreen<ResponseCreate_GetRespondent>()).Tap("BtnComplete");
            await app.OnScreen<ListScreens>();
            // Started is called twice, and each call reads the store anew.
            Assert.Equal(("Eyethu Tavern", "Lindiwe Sithole"), (Started().LocationName, Started().RespondentName));
        }

        [Fact]
        public async Task Job15_the_account_pages_routes_lead_to_their_locations_and_respondents()
        {
            var app = UI.Launch();
            await app.LogIn(server);
            app.Menu("Account");
            (await app.OnScreen<SettingsOptions>()).Tap("btnViewRoutes");
            var routes = await app.OnScreen<AssignedRoutes>();
            // The assigned routes list holds only the one route.
            Assert.Equal(new[] { "Soweto run" }, routes.View<ListView>("listView").ItemsSource.Cast<RouteInfo>().Select(r => r.Name));
            routes.Pick<RouteInfo>("listView", r => r.Name == "Soweto run");
            var locations = await app.OnScreen<RouteLocations>();
            // The route's locations in list order.
            Assert.Equal(new[] { "Eyethu Tavern", "Spaza 12" }, locations.View<ListView>("listView").ItemsSource.Cast<LocationInfo>().Select(l => l.Name));
            locations.Pick<LocationInfo>("listView", l => l.Name == "Spaza 12");
            var respondents = await app.OnScreen<LocationRespondents>();
            // The header's first label names the picked location.
            Assert.Equal("Respondents in location Spaza 12", respondents.Views<Label>().First().Text);
            // Exactly one respondent is listed at the picked location.
            var nomsa = Assert.Single(respondents.Views<ListView>().Single().ItemsSource.Cast<RespondentInfo>());
            Assert.Equal(("Nomsa Khumalo", "0711112222"), (nomsa.Name, nomsa.Mobile));
            // Back from the respondents page lands on the account page, not on the locations or
            // routes pages.
            app.Back();
            await app.OnScreen<SettingsOptions>();
        }
    }
}
