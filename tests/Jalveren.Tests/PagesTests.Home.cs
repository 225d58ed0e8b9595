/*
 * Drives the logged-in app through its pages and checks what the home overview and its two list
 * tabs, the surveys list, a survey's results list and the tasks page show. Some state is set up
 * through the same services the pages call: ScoutTaskServices starts tasks and SurveyUIServices
 * marks results complete. Each test launches its own app and logs in against the base class's
 * server before it reaches any page. The helpers read a page's labels in order, answer the Mark
 * complete action sheet, walk to the Customer visit pending list and read the result ids it lists.
 * Many assertions index into a page's labels, so the order of labels on a page matters.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Pages;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Phone;
using OxyPlot.Series;
using OxyPlot.Xamarin.Forms;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // Jobs 4, 6, 14 and 16, through the pages: the home overview and its tabs, the
    // surveys list, a survey's results list and the scout's tasks.
    public partial class PagesTests
    {
        /// <summary>
        /// Tests index into this array by position, so a label added ahead of another on a page
        /// shifts every index after it.
        /// </summary>
        static string[] Labels(Page page) => page.Views<Label>().Select(l => l.Text).ToArray();

        // On the result's summary: Mark complete, the action sheet answered; waits for the page
        // it goes to.
        static async Task MarkComplete(LaunchedApp app, string answer)
        {
            // The answer is queued before the tap, so it is already waiting when the action sheet
            // asks for one.
            DeviceSettings.AlertAnswers.Enqueue(answer);
            (await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>()).Tap("btnMarkComplete");
            // Waiting for any page other than the summary, rather than a particular type, lets
            // both the Sync later path in Job14 and the Sync now path in Job16, which leads on to
            // the sync page, share this helper.
            await UI.Until(() => app.PageOnScreen() is not Mobile.Main.Pages.SurveyResultSummary, () => "the page after Mark complete");
        }

        [Fact]
        public async Task Job4_the_overview_counts_the_results_and_its_tabs_list_the_pending_and_the_completed_ones()
        {
            var app = UI.Launch();
            await app.LogIn(server);
            // Through the services the pages call: both tasks started, the Shop audit's completed.
            var started = ScoutTaskServices.GetAllAssignedTasks().ToDictionary(t => t.SurveyName, t => ScoutTaskServices.StartTask(t.Id).Result.SurveyResultId);
            // One of the two results is completed, so the overview has one pending and one
            // completed result.
            Assert.True(SurveyUIServices.MarkSurveyCompleteAndQueueToServer(started["Shop audit"]).Result);

            app.Menu("History");
            var overview = await app.OnScreen<HomeOverView>();
            var labels = Labels(overview);
            // The third label starts with today's date in the current culture's short format. It
            // is checked by prefix only and is left out of the exact comparison on the next line.
            Assert.StartsWith($"Last sync: {DateTime.Today:d}", labels[2]);
            // Every label except the third, in order. Both results were made today, so the today
            // counts equal the overall counts.
            Assert.Equal(new[] { "Thandi Dlamini", ScoutMobile, "Pending: 1", "Completed: 1", "Pending today: 1", "Completed today: 1" }, labels.Where((_, i) => i != 2));
            // The chart must hold exactly one series, and it must be a pie.
            var pie = Assert.IsType<PieSeries>(Assert.Single(overview.Views<PlotView>().Single().Model.Series));
            // The slice values follow the four count labels in order. One pending and one
            // completed gives 1,1,1,1; after both are completed the same order gives 0,2,0,2.
            Assert.Equal(new[] { 1.0, 1, 1, 1 }, pie.Slices.Select(s => s.Value));

            // The overview sits in a TabbedPage. Child 1 lists pending results and child 2 lists
            // completed ones.
            var home = (TabbedPage)overview.Parent;
            foreach (var (tab, info, survey, location) in new[] { (1, "Pending Completion (1)", "Customer visit", "Eyethu Tavern"), (2, "Completed (1)", "Shop audit", "Spaza 12") })
            {
                home.CurrentPage = home.Children[tab];
                var list = home.CurrentPage.View<ListView>("listView");
                Assert.Equal(info, Labels(home.CurrentPage)[0]);
                // The item type is not named here, so items are read as dynamic. Each item needs
                // string SurveyName and LocationName members, or the runtime binder throws.
                Assert.Equal((survey, location), list.ItemsSource.Cast<dynamic>().Select(i => ((string)i.SurveyName, (string)i.LocationName)).Single());
                // Setting SelectedItem is what opens the picked result's summary.
                list.SelectedItem = list.ItemsSource.Cast<object>().Single();
                Assert.Equal(survey, Labels(await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>())[0]);
                app.Menu("History");
                // The menu can bring up a fresh overview, so the TabbedPage is read again from the
                // page on screen before the next tab is switched.
                home = (TabbedPage)(await app.OnScreen<HomeOverView>()).Parent;
            }

            // With only completed results the pie still has its four slices.
            Assert.True(SurveyUIServices.MarkSurveyCompleteAndQueueToServer(started["Customer visit"]).Result);
            app.Menu("History");
            // History is chosen while the overview is already current. The wait holds out for an
            // overview other than the last one seen, so the pie read next was built after the
            // second completion.
            await UI.Until(() => app.PageOnScreen() is HomeOverView again && again != home.Children[0], () => "a new overview");
            pie = Assert.IsType<PieSeries>(Assert.Single(app.PageOnScreen().Views<PlotView>().Single().Model.Series));
            // With both results completed, the pending slices drop to 0 and the completed slices
            // rise to 2.
            Assert.Equal(new[] { 0.0, 2, 0, 2 }, pie.Slices.Select(s => s.Value));
        }

        [Fact]
        public async Task Job6_the_scouts_surveys_are_listed_under_their_category()
        {
            // LogIn hands back the surveys list page, which is used directly here.
            var surveys = await UI.Launch().LogIn(server);
            // Assert.Single requires all of the scout's surveys to fall under one category group.
            var group = Assert.Single(surveys.View<ListView>("listView").ItemsSource.Cast<ListSurveysCategoryGroup>());
            // The group is enumerable over its surveys; their names are joined in the order the
            // group yields them.
            Assert.Equal(("Shops", "Shops", "Customer visit, Shop audit"), (group.LongName, group.ShortName, string.Join(", ", group.Select(s => s.Name))));
        }

        // Surveys -> Customer visit -> List Pending: its results page.
        static async Task<ListSurveyResults> CustomerVisitResults(LaunchedApp app)
        {
            // Surveys list, then the Customer visit options, then List Pending.
            app.Menu("Surveys");
            (await app.OnScreen<ListSurveys>()).Pick<ListSurveyItem>("listView", s => s.Name == "Customer visit");
            (await app.OnScreen<Survey_Options>()).Tap("btnPending");
            return await app.OnScreen<ListSurveyResults>();
        }

        /// <summary>
        /// Items are cast to ResultItem, so any other item type in the list makes Cast throw.
        /// </summary>
        static Guid[] Listed(Page results) =>
            results.View<ListView>("listView").ItemsSource.Cast<ListSurveyResultsViewModel.ResultItem>().Select(r => r.SurveyResultId).ToArray();

        [Fact]
        public async Task Job14_results_are_listed_by_status_date_and_location_and_a_completed_one_cloned_is_a_new_draft()
        {
            var app = UI.Launch();
            (await app.StartResponse(await app.LogIn(server), "Customer visit", "Spaza 12")).Tap("btnGoSummary");
            // Sync later completes the result without going to the sync page.
            await MarkComplete(app, "Sync later");
            // Exactly one complete result exists at this point.
            var done = Assert.Single(SurveyUIServices.GetSurveyResultsByStatus(null, ResultStatus.Complete));
            // A draft elsewhere: the Customer visit task (at Eyethu Tavern) started.
            var tavern = ScoutTaskServices.StartTask(ScoutTaskServices.GetAllAssignedTasks().Single(t => t.SurveyName == "Customer visit").Id).Result.SurveyResultId;

            var results = await CustomerVisitResults(app);
            // The pending list shows only the draft at the other location; the completed result is
            // absent from it.
            Assert.Equal(new[] { tavern }, Listed(results));
            // Done switches the same page to completed results, and the header label carries their
            // count.
            results.Toolbar("Done");
            Assert.Equal((done.SurveyResultId, "Completed Results (1)"), (Listed(results).Single(), Labels(results)[0]));
            // Clone mode lists the completed results that can be copied.
            results.Toolbar("Clone");
            Assert.Equal("Results To Clone (1)", Labels(results)[0]);
            results.Pick<ListSurveyResultsViewModel.ResultItem>("listView", r => true);
            var summary = await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>();
            // Two results are started now, the draft and the clone. The predicate singles out the
            // one that is not the draft.
            var clone = Assert.Single(SurveyUIServices.GetSurveyResultsByStatus(null, ResultStatus.Started), r => r.SurveyResultId != tavern);
            // Labels 0, 1 and 4 are survey, location and status. The clone keeps its source's
            // survey and location but is a Started draft.
            Assert.Equal(new[] { "Customer visit", "Spaza 12", "Started" }, Labels(summary).Where((_, i) => i is 0 or 1 or 4));

            results = await CustomerVisitResults(app);
            // Reopened, the pending list holds both drafts.
            Assert.Equal(2, Listed(results).Length);
            results.Pick("locationPicker", "Spaza 12");
            Assert.Equal(new[] { clone.SurveyResultId }, Listed(results));
            results.Pick("locationPicker", "Eyethu Tavern");
            Assert.Equal(new[] { tavern }, Listed(results));
            // All locations clears the location filter, so the date filters below apply to both
            // drafts.
            results.Pick("locationPicker", "-- All Locations --");
            // Both drafts were created today, so a lower bound of tomorrow leaves nothing.
            results.View<DatePicker>("dtFilterMin").Date = DateTime.Today.AddDays(1);
            Assert.Empty(Listed(results));
            results.View<DatePicker>("dtFilterMin").Date = DateTime.Today;
            // A lower bound of today brings both back, so the bound includes its own day.
            Assert.Equal(2, Listed(results).Length);
            results.View<DatePicker>("dtFilterMax").Date = DateTime.Today.AddDays(-1);
            // The lower bound stays at today; an upper bound of yesterday then excludes both.
            Assert.Empty(Listed(results));
        }

        [Fact]
        public async Task Job16_a_task_confirmed_starts_its_survey_stays_listed_until_completed_and_reaches_the_server_completed()
        {
            var app = UI.Launch();
            await app.LogIn(server);
            app.Menu("Tasks");
            var tasks = await app.OnScreen<TasksPage>();
            // The header names whoever assigned the tasks.
            Assert.Equal("Assigned Tasks from Lerato Mokoena", Labels(tasks)[0]);
            var route = Assert.Single(tasks.View<ListView>("listView").ItemsSource.Cast<ListScoutTasksRouteGroup>());
            // The route's tasks are listed in the order the group yields them: Shop audit first,
            // then Customer visit.
            Assert.Equal(("Soweto run", "Shop audit, Customer visit"), (route.LongName, string.Join(", ", route.Select(t => t.SurveyName))));
            tasks.Pick<ScoutTaskInfoFlattened>("listView", t => t.SurveyName == "Shop audit");
            var confirm = await app.OnScreen<TaskConfirmPage>();
            // The first five labels are survey, route, location, respondent and the task's note.
            Assert.Equal(new[] { "Shop audit", "Soweto run", "Spaza 12", "Nomsa Khumalo", "Ask for the owner" }, Labels(confirm).Take(5));
            confirm.Tap("btnConfirm");
            // Confirming starts the survey and shows the new result's summary with survey,
            // location and respondent.
            Assert.Equal(new[] { "Shop audit", "Spaza 12", "Nomsa Khumalo" }, Labels(await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>()).Take(3));

            // Started, it is listed until its survey is completed, and opens the survey's summary.
            app.Menu("Tasks");
            (await app.OnScreen<TasksPage>()).Pick<ScoutTaskInfoFlattened>("listView", t => t.SurveyName == "Shop audit" && t.Status == "StartedByScout");
            // The id is read while the result is still Started; after completion this query no
            // longer finds it.
            var resultId = SurveyUIServices.GetSurveyResultsByStatus(null, ResultStatus.Started).Single().SurveyResultId;
            await MarkComplete(app, "Sync now");
            await app.OnScreen<SyncPage>();
            // The Download complete alert marks the end of the sync started by Sync now.
            await UI.Until(() => DeviceSettings.AlertsShown.Any(a => a.Message == "Download complete"));
            var onServer = OnServer<ScoutTask>("tasks").Single(t => t.Status.Equals(ScoutTaskStatus.CompletedByScout));
            // The server-side task's status info carries the phone's result id.
            Assert.Equal(resultId, Assert.IsType<ScoutTaskStatusInfo.CompletedByScoutInfo>(onServer.StatusInfo).Item.SurveyResultId.Item);
            app.Menu("Tasks");
            // The completed task leaves the list. Single().Single() requires one group holding one
            // task, Customer visit.
            Assert.Equal("Customer visit", (await app.OnScreen<TasksPage>()).View<ListView>("listView").ItemsSource.Cast<ListScoutTasksRouteGroup>().Single().Single().SurveyName);
        }
    }
}
