/*
 * Exercises the services the app's pages call, on a device that logs in and syncs before each
 * test. Every test starts a fresh device in its constructor, and InitializeAsync logs in and
 * syncs, so each test begins with the same synced data. Helpers look surveys, the route and its
 * location up by name, start a result, and answer every screen the way the Next button does,
 * refetching the workflow after each save. The tests cover listing and starting results,
 * answering, refused answers, completing and pushing, cloning and removing, adding a location and
 * a respondent, and starting assigned tasks.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // The services the pages call, on a fresh device logged in to the sync server's
    // stand-in and synced from it (its seed: two live surveys of every question kind, the
    // scout's route, locations, respondents and tasks).
    public class SurveyUIServicesTests : WithServer
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test runs on its own fresh device.
        /// </summary>
        public SurveyUIServicesTests() => TestDevice.FreshDevice();

        /// <summary>
        /// The login comes before the sync, so the synced data is in place before any test body
        /// runs.
        /// </summary>
        public override async Task InitializeAsync()
        {
            await LoginToServer();
            await SyncUtilityM.TriggerSync();
        }

        /// <summary>
        /// Single fails if the name is missing or listed twice.
        /// </summary>
        static ListSurveyItem Survey(string name) => SurveyUIServices.GetAllSurveys().Single(s => s.Name == name);

        // As the respondent page starts a response (SurveyServices.SetupSurveyResult).
        static OperationResult<SurveyResultWorkflowItem> Start(string survey, Guid? route = null, Guid? location = null, Guid respondent = default) =>
            SurveyUIServices.StartSurveyResponse(Survey(survey).Id, Guid.Parse(SurveyUIServices.GetClientInfo().Id), Guid.Parse(SurveyUIServices.GetScoutInfo().Id),
                location, respondent, route, new GeoRefPosition { Latitude = -26.2383, Longitude = 27.9085 });

        /// <summary>
        /// Read from the lookups on each use, so it needs a synced device.
        /// </summary>
        static Guid Soweto => Guid.Parse(SurveyUIServices.GetLookupRoutes().Single(r => r.Name == "Soweto run").Id);

        static Guid Spaza => Guid.Parse(SurveyUIServices.GetLookupLocations(Soweto).Single(l => l.Name == "Spaza 12").Id);

        // One answer of each kind, as the question screen maps its cells: the last option, the
        // first two options, the top rating, a date, a picture by its path.
        static ScreenResponseItem Answer(ScreenQuestionItem question, string picture)
        {
            // The discard case comes last, so any question not matched above, the image one
            // included, gets the picture.
            ScreenResponseItem answer = question switch
            {
                ScreenTextQuestion _ => new Text_ScreenResponseItem { TextResponse = "Kelloggs" },
                ScreenSingleOptionQuestion q => new SingleOption_ScreenResponseItem { SelectedOptionIdResponse = q.Options.Last().SurveyOptionId.ToString() },
                ScreenMultiOptionQuestion q => new MultiOption_ScreenResponseItem { SelectedOptionsIdResponse = q.Options.Take(2).Select(o => o.SurveyOptionId.ToString()).ToArray() },
                ScreenRatingQuestion q => new Rating_ScreenResponseItem { RatingResponse = q.Max },
                ScreenDateQuestion _ => new Date_ScreenResponseItem { DateResponse = new DateTime(2026, 5, 1) },
                _ => new Image_ScreenResponseItem { SavedImageNameResponse = picture },
            };
            // Ties the answer to the question's response item in the result.
            answer.SurveyQuestionResultId = question.QuestionResponseItemId;
            return answer;
        }

        // Saves the screen the result shows next until none is left, as the Next button does.
        static async Task<string> AnswerEveryScreen(Guid resultId)
        {
            // One picture is taken and used for every image question.
            string picture = await DependencyService.Get<ICameraProvider>().TakePicture();
            // The workflow is re-read after each save, so the next screen comes from the stored
            // result; the loop ends when no next screen is left.
            for (var screen = SurveyUIServices.GetSurveyResultWorkflow(resultId).Result.NextScreenId; screen != null;
                screen = SurveyUIServices.GetSurveyResultWorkflow(resultId).Result.NextScreenId)
            {
                var questions = SurveyUIServices.GetScreenQuestions(resultId, screen.Value).Result.ScreenItems;
                // The wrapper is fetched fresh for each screen so it holds the answers saved so
                // far.
                var saved = SurveyUIServices.UpdateScreenQuestions(SurveyUIServices.GetSRWorkflowWrapperWrapper(resultId), questions.Select(q => Answer(q, picture)).ToList());
                Assert.Equal(OperationStatus.OK, saved.Status);
            }
            // The summary shows the picture by its file name.
            return Path.GetFileName(picture);
        }

        /// <summary>
        /// Answers as text, in screen order.
        /// </summary>
        static string[] Answers(Guid resultId) =>
            SurveyUIServices.GetSurveyResultSummary(resultId).Screens.SelectMany(s => s.Questions).Select(q => q.AnswerInText).ToArray();

        [Fact]
        public void The_surveys_are_listed_and_a_response_starts_with_or_without_route_location_and_respondent()
        {
            Assert.Equal(new[] { ("Customer visit", "Shops", true), ("Shop audit", "Shops", true) },
                SurveyUIServices.GetAllSurveys().Select(s => (s.Name, s.Category, s.IsAssignedToScout)).OrderBy(s => s.Name));
            var audit = SurveyUIServices.GetSurvey(Survey("Shop audit").Id).Result;
            // The labels come from the survey's custom labels; the location capture flag is set in
            // the synced data.
            Assert.Equal(("Route", "Shop", "Shopkeeper", true), (audit.RouteLabel, audit.LocationLabel, audit.RespondentLabel, audit.EnforceGeoLocationCapture));
            // An unknown survey id fails instead of throwing.
            Assert.Equal(OperationStatus.Fail, SurveyUIServices.GetSurvey(Guid.NewGuid()).Status);

            var respondent = Guid.Parse(SurveyUIServices.GetLookupRespondents(Spaza).Single().Id);
            var placed = Start("Shop audit", Soweto, Spaza, respondent).Result;
            // A new result starts with all six screens to do.
            Assert.Equal(("Soweto run", "Spaza 12", Spaza, "Nomsa Khumalo", ResultStatus.Started, 6, 0), (placed.RouteName, placed.LocationName,
                placed.LocationId, placed.RespondentName, placed.Status, placed.TotalNoScreens, placed.CompletedScreens));
            // At the start, the next screen is the default screen.
            Assert.Equal(placed.DefaultScreenId, placed.NextScreenId);
            var anonymous = Start("Shop audit").Result;
            Assert.Equal(("---", "---", "Anonymous"), (anonymous.RouteName, anonymous.LocationName, anonymous.RespondentName));
            // Both started results are listed; sorting by id makes the comparison ignore list
            // order.
            Assert.Equal(new[] { (placed.SurveyResultId, "Soweto run", "Nomsa Khumalo"), (anonymous.SurveyResultId, "---", "Anonymous") }.OrderBy(r => r.Item1),
                SurveyUIServices.GetSurveyResultsByStatus(audit.Id, ResultStatus.Started).Select(r => (r.SurveyResultId, r.RouteName, r.RespondentName)).OrderBy(r => r.Item1));
            // Only the placed result has a location, so only one location is reported as surveyed.
            Assert.Equal(new[] { Spaza }, SurveyUIServices.getSurveyedResultLocations().Select(l => l.Id.Item));
        }

        [Fact]
        public async Task A_screen_of_each_question_kind_is_answered_and_the_summary_reads_the_answers()
        {
            var result = Start("Shop audit", Soweto, Spaza).Result.SurveyResultId;
            // The next screen of a fresh result is its first screen.
            var first = SurveyUIServices.GetScreenQuestions(result, SurveyUIServices.GetSurveyResultWorkflow(result).Result.NextScreenId.Value).Result;
            Assert.Equal(("The shelf", ScreenQuestionDisplayType.DropdownDisplayType), (first.SectionName, Assert.Single(first.ScreenItems).DisplayType));

            string picture = await AnswerEveryScreen(result);

            // The brand answered Other shows the skipped text question, which is answered too (last:
            // every question has order 1 and a question given a rule goes to the end of the items).
            Assert.Equal(new[] { "Other", "Bread, Milk", "5", "2026-05-01", picture, "Kelloggs" }, Answers(result));
            var summary = SurveyUIServices.GetSurveyResultSummary(result);
            Assert.All(summary.Screens, s => Assert.Equal(ScreenCompletionStatus.Completed, s.Status));
            // Six of six screens are done, none remain, and there is no next screen.
            Assert.Equal((6, 6, 0, (Guid?)null), (summary.WorkflowSummary.TotalNoScreens, summary.WorkflowSummary.CompletedScreens,
                summary.WorkflowSummary.RemainingScreens, summary.WorkflowSummary.NextScreenId));
            var last = summary.Screens.Last().SurveyItemId;
            // The previous screen of the last one is the second to last.
            Assert.Equal(summary.Screens[summary.Screens.Length - 2].SurveyItemId, SurveyUIServices.attemptGetPreviousScreenId(result, last));
            // The first screen has no previous screen.
            Assert.Null(SurveyUIServices.attemptGetPreviousScreenId(result, summary.Screens[0].SurveyItemId));
        }

        [Fact]
        public void A_refused_answer_comes_back_as_a_failed_result_with_its_message_and_is_not_stored()
        {
            var result = Start("Customer visit").Result.SurveyResultId;
            // The first screen of this survey holds only its email question.
            var email = SurveyUIServices.GetScreenQuestions(result, SurveyUIServices.GetSurveyResultWorkflow(result).Result.NextScreenId.Value).Result.ScreenItems.Single();
            var wrapper = SurveyUIServices.GetSRWorkflowWrapperWrapper(result);

            // ValidateTextResponse checks an answer without storing it; its fail messages are
            // DomainMessage strings.
            var refused = SurveyUIServices.ValidateTextResponse(wrapper, "not an address", email.QuestionResponseItemId, "", "");
            Assert.Equal((OperationStatus.Fail, DomainMessage.NewSurveyResult_BuildTextResponse_RuleFail("Not an email address").ToString()),
                (refused.Status, refused.FailMessages.Single()));
            var accepted = SurveyUIServices.ValidateTextResponse(wrapper, "nomsa@example.com", email.QuestionResponseItemId, "", "");
            // An accepted answer returns the id of its response item.
            Assert.Equal((OperationStatus.OK, email.QuestionResponseItemId), (accepted.Status, accepted.Result));
            var saved = SurveyUIServices.UpdateScreenQuestions(wrapper,
                new System.Collections.Generic.List<ScreenResponseItem> { new Text_ScreenResponseItem { SurveyQuestionResultId = email.QuestionResponseItemId, TextResponse = "not an address" } });
            // Saving the same refused answer returns the same messages.
            Assert.Equal(refused.FailMessages, saved.FailMessages);
            // Nothing was stored, so no screen counts as completed.
            Assert.Equal(0, SurveyUIServices.GetSurveyResultWorkflow(result).Result.CompletedScreens);
        }

        [Fact]
        public async Task Marking_complete_queues_the_result_and_its_picture_which_SyncInfoService_reports_until_pushed()
        {
            // After the sync nothing is waiting to be pushed.
            Assert.False(SyncInfoService.hasPendingItemsForPush());
            var result = Start("Shop audit", Soweto, Spaza).Result.SurveyResultId;
            string picture = await AnswerEveryScreen(result);

            Assert.True(SurveyUIServices.MarkSurveyCompleteAndQueueToServer(result).Result);
            // A null survey id lists complete results of every survey; exactly one exists.
            Assert.Equal(ResultStatus.Complete, Assert.Single(SurveyUIServices.GetSurveyResultsByStatus(null, ResultStatus.Complete)).Status);
            // A result already marked complete cannot be marked again.
            Assert.Equal(OperationStatus.Fail, SurveyUIServices.MarkSurveyCompleteAndQueueToServer(result).Status);
            var pending = SyncInfoService.pendingMobileSyncInfo();
            // The result and its one picture wait as one item and one attachment.
            Assert.Equal((1, 1, true), (pending.PendingItems, pending.PendingAttachments, SyncInfoService.hasPendingItemsForPush()));

            // The push reports each result id pushed, and the attachment push each file name.
            Assert.Equal(new[] { result.ToString() }, await SyncUtilityM.TriggerPush());
            Assert.Equal(new[] { picture }, await SyncUtilityM.TriggerPushAttachments());
            Assert.False(SyncInfoService.hasPendingItemsForPush());
        }

        [Fact]
        public async Task A_clone_is_a_new_result_in_progress_with_the_same_answers_and_a_removed_result_is_gone()
        {
            var result = Start("Shop audit", Soweto, Spaza).Result.SurveyResultId;
            await AnswerEveryScreen(result);

            // CloneExistingSurveyResponse returns a nullable value; it is null for an unknown id,
            // as checked below.
            var clone = SurveyUIServices.CloneExistingSurveyResponse(result).Value;

            Assert.NotEqual(result, clone.SurveyResultId);
            // The clone is back at the started status but keeps all six answered screens.
            Assert.Equal(("Spaza 12", ResultStatus.Started, 6), (clone.LocationName, clone.Status, clone.CompletedScreens));
            Assert.Equal(Answers(result), Answers(clone.SurveyResultId));
            Assert.Null(SurveyUIServices.CloneExistingSurveyResponse(Guid.NewGuid()));
            JalverenServicesUtil.removeSurveyResult(clone.SurveyResultId.ToString());
            // Once removed, the result has no summary.
            Assert.Null(SurveyUIServices.GetSurveyResultSummary(clone.SurveyResultId));
        }

        [Fact]
        public async Task A_location_and_a_respondent_added_on_the_phone_are_in_the_lookups_and_reach_the_server()
        {
            // The route has exactly one parent location under which new locations go.
            var parent = Assert.Single(UtilityAddLocationViewModel.getRouteParentLocationItems(Soweto));
            Assert.Equal(("Soweto", "Outlet", "Town"), (parent.ParentLocation, UtilityAddLocationViewModel.addLocationEditInSurveyResponseViewModel(Soweto).LocationStructurename,
                UtilityAddLocationViewModel.chooseParentLocationforEditInSurveyResponseViewModel(Soweto).LocationStructurename));

            // Returns the new location's id, which the respondent save and the lookups use.
            var shop = UtilityAddLocationViewModel.saveLocation("Kwik Spar", "", 27.9m, -26.2m, parent.Id, Soweto);
            var added = UtilityAddRespondentViewModel.saveRespondent(new SaveRespondentEdit(shop, "Sizwe", "Mokoena", "0730001111", "", "sizwe@example.com", "12 Vilakazi St", "", ""));

            Assert.Contains(SurveyUIServices.GetLookupLocations(Soweto), l => l.Id == shop.ToString() && l.Name == "Kwik Spar");
            var respondent = Assert.Single(SurveyUIServices.GetLookupRespondents(shop));
            Assert.Equal((added.Result.ToString(), "Sizwe Mokoena"), (respondent.Id, respondent.Name));
            // The push sends three items once the location and the respondent are added, after
            // which nothing is pending.
            Assert.Equal(3, (await SyncUtilityM.TriggerPush()).Length);
            Assert.False(SyncInfoService.hasPendingItemsForPush());
        }

        [Fact]
        public void An_assigned_task_starts_a_result_for_its_place_and_respondent_and_an_unknown_one_is_refused()
        {
            // The synced data holds two assigned tasks, one for each survey.
            var tasks = ScoutTaskServices.GetAllAssignedTasks();
            var audit = tasks.Single(t => t.SurveyName == "Shop audit");
            Assert.Equal(2, tasks.Length);

            var started = ScoutTaskServices.StartTask(audit.Id);
            var result = SurveyUIServices.GetSurveyResultWorkflow(started.Result.SurveyResultId).Result;

            // The started result carries the task id and the task's location and respondent.
            Assert.Equal((audit.Id, "Spaza 12", "Nomsa Khumalo"), (result.ScoutTaskId, result.LocationName, result.RespondentName));
            // An unknown task id fails with a Mobile_Error message, reported as its string.
            Assert.Equal(DomainMessage.NewMobile_Error("Task not found").ToString(), ScoutTaskServices.StartTask(Guid.NewGuid()).FailMessages.Single());
        }
    }
}
