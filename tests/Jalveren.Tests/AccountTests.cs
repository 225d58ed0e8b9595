/*
 * Drives the app end to end through the UI helper. Each test launches the app, waits for a page
 * with OnScreen, fills named entries, taps named views and reads the alerts that DeviceSettings
 * records. It then checks what the phone stored, through MobileSettingsServiceM, and what the
 * server holds, through OnServer. Alert and TypePin are the shared steps, and Alert must wrap the
 * action itself so it can tell which alert that action raised. Most tests log in with LogIn first
 * and then move between pages with app.Menu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.ViewModels;
using Jalveren.Mobile.Main.Pages;
using Jalveren.Mobile.Main.Pages.Settings;
using Jalveren.Phone;
using OxyPlot.Xamarin.Forms;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // The scout's account jobs from the app's start (launched into a fresh folder, the
    // sync server in-process): log in to the server and with the PIN pad, the permissions page,
    // sync, change PIN, the menu and log out.
    public class AccountTests : WithServer
    {
        // The next alert shown after the action.
        static async Task<DeviceAlert> Alert(Action action)
        {
            // The count is taken before the action runs, so the alert returned is the first one
            // this action raised and not an earlier one. For example, with 2 alerts already shown
            // it waits for a third and returns AlertsShown[2].
            int shown = DeviceSettings.AlertsShown.Count;
            action();
            await UI.Until(() => DeviceSettings.AlertsShown.Count > shown, () => "an alert");
            return DeviceSettings.AlertsShown[shown];
        }

        // The PIN typed on LoginLocal's pad, then Login.
        static void TypePin(Page pad, string pin)
        {
            // The key is found by the digit's value, so '7' gives index 7, "btnSeven". A character
            // outside '0' to '9' would index outside the array, so the pin must be all digits.
            var keys = new[] { "btnZero", "btnOne", "btnTwo", "btnThree", "btnFour", "btnFive", "btnSix", "btnSeven", "btnEight", "btnNine" };
            foreach (char digit in pin)
                pad.Tap(keys[digit - '0']);
            pad.Tap("btnLogin");
        }

        [Fact]
        public async Task Job1_LoginServer_refuses_an_unreachable_server_and_a_wrong_pin_then_logs_in_and_the_first_sync_lists_the_surveys()
        {
            var app = UI.Launch();
            // The page's own default address is no URI here: a refusal, not the app's end.
            var login = await app.OnScreen<LoginServer>();
            login.View<Entry>("txtMobile").Text = ScoutMobile;
            login.View<Entry>("txtPin").Text = "1234";
            // An address the app cannot reach gives exactly the same title and message as a wrong
            // PIN.
            var unreachable = await Alert(() => login.Tap("btnLogin"));
            Assert.Equal(("wrong username or pin", "Login failed"), (unreachable.Title, unreachable.Message));
            // Waits for btnLogin to be enabled again before the next attempt, so the next tap does
            // not land on a disabled button.
            await UI.Until(() => login.View<Button>("btnLogin").IsEnabled);

            // SaveEndpoint gives back a LoginServer page now pointed at the in-process server, and
            // the later steps use that page.
            login = await app.SaveEndpoint(server);
            login.View<Entry>("txtMobile").Text = ScoutMobile;
            login.View<Entry>("txtPin").Text = "9999";
            var refused = await Alert(() => login.Tap("btnLogin"));
            Assert.Equal(("wrong username or pin", "Login failed"), (refused.Title, refused.Message));
            // A refused login stores nothing, so the phone still counts as not initialized.
            Assert.False(MobileSettingsServiceM.isMobileInitialized());
            await UI.Until(() => login.View<Button>("btnLogin").IsEnabled);

            login.View<Entry>("txtPin").Text = "1234";
            login.Tap("btnLogin");
            var surveys = await app.OnScreen<ListSurveys>();
            // The download's progress is read from the login page's ProgressBar, even though the
            // survey list is already on screen.
            await UI.Until(() => login.View<ProgressBar>("progress").Progress == 1, () => "the download's progress at 1");
            // ItemsSource is grouped: each item is a sequence of ListSurveyItem, so the groups are
            // flattened before the names are compared in order.
            Assert.Equal(new[] { "Customer visit", "Shop audit" }, surveys.View<ListView>("listView").ItemsSource
                .Cast<IEnumerable<ListSurveyItem>>().SelectMany(g => g).Select(s => s.Name));
            var settings = MobileSettingsServiceM.getSettings().Result;
            // The stored ScoutId must match exactly one server user, and that user must be a
            // Scout.
            var scout = Assert.IsType<User.Scout>(Assert.Single(OnServer<User>("users"), u => u.GetId.Item == settings.ScoutId));
            // The saved ServerUrl must equal the server's first bound URL.
            Assert.Equal(("Thandi Dlamini", server.Urls.First(), ScoutMobile, "1234", ServerTokenStatusFlat.TokenOk),
                (scout.GetUserInfo.GetFullName, settings.ServerUrl, settings.Login.Mobile, settings.Login.Pin, settings.Token.Status));
        }

        [Fact]
        public async Task Job2_a_relaunch_asks_for_the_pin_on_the_pad_which_refuses_a_wrong_one()
        {
            // The first launch logs in and leaves its data in DeviceSettings.FilesFolder. The
            // second launch reuses that folder, so it opens on the PIN pad and not on LoginServer.
            await UI.Launch().LogIn(server);
            var app = UI.Launch(new LaunchOptions { DataFolder = DeviceSettings.FilesFolder });
            var pad = await app.OnScreen<LoginLocal>();
            Assert.Equal("Welcome back, Thandi Dlamini", pad.View<Label>("txtWelcome").Text);

            var refused = await Alert(() => TypePin(pad, "4321"));
            Assert.Equal(("Invalid Login", "Invalid pin"), (refused.Title, refused.Message));
            // After a wrong PIN the pad must both clear txtPin and enable btnLogin again before
            // typing goes on.
            await UI.Until(() => pad.View<Button>("btnLogin").IsEnabled && pad.View<Entry>("txtPin").Text == "", () => "the pad cleared");
            // A 9 typed and then deleted checks that btnDelete removes the digit, so the correct
            // PIN that follows starts from an empty entry.
            pad.Tap("btnNine");
            pad.Tap("btnDelete");
            TypePin(pad, "1234");
            await app.OnScreen<ListSurveys>();
        }

        [Fact]
        public async Task Job3_a_missing_permission_shows_the_permissions_page_which_asks_for_it_and_moves_on_to_login()
        {
            // Both denied permissions are asked for, in the order given.
            var app = UI.Launch(new LaunchOptions { DeniedPermissions = { "Camera", "Calendar" } });
            await UI.Until(() => DeviceSettings.PermissionsAsked.Count == 2);
            Assert.Equal(new[] { "Camera", "Calendar" }, DeviceSettings.PermissionsAsked);
            await app.OnScreen<LoginServer>();

            // The calendar alone is not needed to run: no permissions page, nothing asked.
            app = UI.Launch(new LaunchOptions { DeniedPermissions = { "Calendar" } });
            // Checked at once with PageOnScreen, without OnScreen's wait, so LoginServer must
            // already be showing.
            Assert.IsType<LoginServer>(app.PageOnScreen());
            // The first launch had asked for two permissions, so this list must start empty again
            // on each launch for the check to hold.
            Assert.Empty(DeviceSettings.PermissionsAsked);
        }

        [Fact]
        public async Task Job5_SyncPage_pushes_what_the_phone_queued_then_downloads_and_without_a_connection_refuses()
        {
            var app = UI.Launch();
            await app.LogIn(server);
            // Queued through the services the pages call: a task started, a photo taken for its
            // result, the result and the task completed; a location added to the route, a
            // respondent there. The pages' navigation has written logs.
            var task = ScoutTaskServices.GetAllAssignedTasks().First(t => t.SurveyName == "Shop audit");
            // Starting the task creates a survey result, and its id is used for the rest of the
            // test.
            var result = ScoutTaskServices.StartTask(task.Id).Result.SurveyResultId;
            // The survey must have exactly one image question, and the photo is attached to it.
            var image = SurveyUIServices.GetSurveyResultSummary(result).Screens.SelectMany(s => s.Questions).Single(q => q.ResponseType == QuestionScreenResponseType.ImageResponse);
            // TakePicture gives a file path; its bytes are compared later with the copy the server
            // saved.
            string picture = await DependencyService.Get<ICameraProvider>().TakePicture();
            SurveyUIServices.UpdateScreenQuestions(SurveyUIServices.GetSRWorkflowWrapperWrapper(result), new List<ScreenResponseItem>
                { new Image_ScreenResponseItem { SurveyQuestionResultId = image.QuestionResponseItemId, SavedImageNameResponse = picture } });
            Assert.True(SurveyUIServices.MarkSurveyCompleteAndQueueToServer(result).Result);
            Assert.Equal(OperationStatus.OK, ScoutTaskServices.CompleteTaskAndQueueToServer(task.Id).Status);
            var soweto = Guid.Parse(SurveyUIServices.GetLookupRoutes().Single().Id);
            var shop = UtilityAddLocationViewModel.saveLocation("Kwik Spar", "", 27.9m, -26.2m, UtilityAddLocationViewModel.getRouteParentLocationItems(soweto).Single().Id, soweto);
            UtilityAddRespondentViewModel.saveRespondent(new SaveRespondentEdit(shop, "Sizwe", "Mokoena", "0730001111", "", "", "", "", ""));

            app.Menu("Sync");
            var sync = await app.OnScreen<SyncPage>();
            await UI.Until(() => DeviceSettings.AlertsShown.Any(a => a.Message == "Download complete"));
            // The five server checks below cover the result, the task, the location, the route and
            // the respondent; the attachment is the photo.
            Assert.Contains("Pushed data to server : 5 entities and 1 attachments", sync.View<Label>("txtProgress").Text);
            var pushed = Assert.Single(OnServer<SurveyResult>("results"));
            Assert.Equal((result, SurveyResultStatus.SurveyResultApproved), (pushed.surveyResultId.Item, pushed.surveyStage));
            Assert.Equal(ScoutTaskStatus.CompletedByScout, OnServer<ScoutTask>("tasks").Single(t => t.Id.Item == task.Id).Status);
            Assert.Equal("Kwik Spar", OnServer<LocationItem>("locations").Single(l => l.Id.Item == shop).Name);
            // The new location must have been added to the route's list of locations on the
            // server.
            Assert.Contains(LocationId.create(shop), OnServer<Route>("routes").Single(r => r.Id.Item == soweto).Locations);
            Assert.Contains(OnServer<User>("users"), u => u.GetUserInfo.GetFullName == "Sizwe Mokoena");
            // The server keeps the attachment under its data folder's attachments directory by
            // file name, byte for byte.
            Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(Path.Combine(dataDir, "attachments", Path.GetFileName(picture))));
            // Exactly one log file must exist on the server, and it holds the navigation log the
            // pages wrote.
            Assert.Contains("Rootpage navigate", File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(dataDir, "logs")))));

            // With the connection off, Sync shows the connectivity alert. It is switched back on
            // before the next sync.
            DeviceSettings.IsConnected = false;
            // The Sync button is found by its text and clicked through
            // IButtonController.SendClicked.
            var offline = await Alert(() => ((IButtonController)sync.Views<Button>().Single(b => b.Text == "Sync")).SendClicked());
            Assert.Equal(("Connectivity issue", "Failed to detect internet connectivity,unable to sync at this moment"), (offline.Title, offline.Message));
            DeviceSettings.IsConnected = true;
            await Alert(() => ((IButtonController)sync.Views<Button>().Single(b => b.Text == "Sync")).SendClicked());
            // The first sync already pushed everything, so this one finds nothing left in the
            // queue.
            Assert.Contains("No items to push", sync.View<Label>("txtProgress").Text);
        }

        [Fact]
        public async Task Job17_a_pin_changed_on_the_server_logs_in_and_a_short_pin_or_a_wrong_old_pin_is_refused()
        {
            var app = UI.Launch();
            await app.LogIn(server);
            app.Menu("Account");
            (await app.OnScreen<SettingsOptions>()).Tap("btnChangePin");
            var page = await app.OnScreen<SettingsChangePassword>();

            // Fills all three entries on every call, so each attempt does not depend on what the
            // previous one left behind.
            Task<DeviceAlert> Change(string oldPin, string newPin)
            {
                page.View<Entry>("txtMobile").Text = ScoutMobile;
                page.View<Entry>("txtExistingPin").Text = oldPin;
                page.View<Entry>("txtNewPin").Text = newPin;
                return Alert(() => page.Tap("btnChangePW"));
            }

            // A two-digit new PIN is refused with the "New Pin invalid" message.
            var tooShort = await Change("1234", "12");
            Assert.Equal(("Invalid Pin Change", DomainMessage.NewMobileChangePin("New Pin invalid").ToString()), (tooShort.Title, tooShort.Message));
            // A correct new PIN with a wrong old one is refused with "failed to update on server".
            Assert.Equal(DomainMessage.NewMobileChangePin("failed to update on server").ToString(), (await Change("4321", "5678")).Message);
            Assert.Equal("Password changed", (await Change("1234", "5678")).Title);

            // After the change the app shows the PIN pad, and the new PIN opens it.
            TypePin(await app.OnScreen<LoginLocal>(), "5678");
            await app.OnScreen<ListSurveys>();
            // A fresh launch logging in to the server with 5678 shows that the server itself kept
            // the new PIN.
            await UI.Launch().LogIn(server, "5678");
        }

        [Fact]
        public async Task Job18_each_menu_item_reaches_its_page_and_after_logout_the_menu_leads_to_the_pin_pad()
        {
            var app = UI.Launch();
            await app.LogIn(server);

            app.Menu("Account");
            await app.OnScreen<SettingsOptions>();
            app.Menu("History");
            var overview = await app.OnScreen<HomeOverView>();
            // The History page's single plot must have a model.
            Assert.NotNull(overview.Views<PlotView>().Single().Model);
            app.Menu("Tasks");
            await app.OnScreen<TasksPage>();
            app.Menu("Surveys");
            await app.OnScreen<ListSurveys>();
            app.Menu("Logout");
            var pad = await app.OnScreen<LoginLocal>();
            app.Menu("Surveys");
            // After logout, choosing a menu item shows a new LoginLocal page, not the same pad
            // instance.
            Assert.NotSame(pad, Assert.IsType<LoginLocal>(app.PageOnScreen()));
        }
    }
}
