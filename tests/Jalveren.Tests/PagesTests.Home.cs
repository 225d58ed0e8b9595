using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Pages;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Phone;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // Issue 13, job 16, through the pages: the scout's tasks.
    public partial class PagesTests
    {
        static string[] Labels(Page page) => page.Views<Label>().Select(l => l.Text).ToArray();

        // On the result's summary: Mark complete, the action sheet answered; waits for the page
        // it goes to.
        static async Task MarkComplete(LaunchedApp app, string answer)
        {
            DeviceSettings.AlertAnswers.Enqueue(answer);
            (await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>()).Tap("btnMarkComplete");
            await UI.Until(() => app.PageOnScreen() is not Mobile.Main.Pages.SurveyResultSummary, () => "the page after Mark complete");
        }

        [Fact]
        public async Task Job16_a_task_confirmed_starts_its_survey_stays_listed_until_completed_and_reaches_the_server_completed()
        {
            var app = UI.Launch();
            await app.LogIn(server);
            app.Menu("Tasks");
            var tasks = await app.OnScreen<TasksPage>();
            Assert.Equal("Assigned Tasks from Lerato Mokoena", Labels(tasks)[0]);
            var route = Assert.Single(tasks.View<ListView>("listView").ItemsSource.Cast<ListScoutTasksRouteGroup>());
            Assert.Equal(("Soweto run", "Shop audit, Customer visit"), (route.LongName, string.Join(", ", route.Select(t => t.SurveyName))));
            tasks.Pick<ScoutTaskInfoFlattened>("listView", t => t.SurveyName == "Shop audit");
            var confirm = await app.OnScreen<TaskConfirmPage>();
            Assert.Equal(new[] { "Shop audit", "Soweto run", "Spaza 12", "Nomsa Khumalo", "Ask for the owner" }, Labels(confirm).Take(5));
            confirm.Tap("btnConfirm");
            Assert.Equal(new[] { "Shop audit", "Spaza 12", "Nomsa Khumalo" }, Labels(await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>()).Take(3));

            // Started, it is listed until its survey is completed, and opens the survey's summary.
            app.Menu("Tasks");
            (await app.OnScreen<TasksPage>()).Pick<ScoutTaskInfoFlattened>("listView", t => t.SurveyName == "Shop audit" && t.Status == "StartedByScout");
            var resultId = SurveyUIServices.GetSurveyResultsByStatus(null, ResultStatus.Started).Single().SurveyResultId;
            await MarkComplete(app, "Sync now");
            await app.OnScreen<SyncPage>();
            await UI.Until(() => DeviceSettings.AlertsShown.Any(a => a.Message == "Download complete"));
            var onServer = UI.OnServer<ScoutTask>(dataDir, "tasks").Single(t => t.Status.Equals(ScoutTaskStatus.CompletedByScout));
            Assert.Equal(resultId, Assert.IsType<ScoutTaskStatusInfo.CompletedByScoutInfo>(onServer.StatusInfo).Item.SurveyResultId.Item);
            app.Menu("Tasks");
            Assert.Equal("Customer visit", (await app.OnScreen<TasksPage>()).View<ListView>("listView").ItemsSource.Cast<ListScoutTasksRouteGroup>().Single().Single().SurveyName);
        }
    }
}
