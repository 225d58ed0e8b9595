/*
 * Answers the question screens of new Shop audit responses, then checks the stored answers, the
 * completion and sync of finished responses, and the moves between screens, the summary and the
 * search detail. Before each test, InitializeAsync launches the app with a location fix and logs
 * in. The resulting app field is shared by the helpers. Helpers open a screen by its row in the
 * screens list, find a question cell by type and a view inside it by AutomationId, and leave a
 * page, returning the next question screen or null. Answers reads the result's summary as status
 * and answer text.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using Jalveren.Mobile.Main.Controls;
using Jalveren.Mobile.Main.Pages;
using Jalveren.Mobile.Main.Pages.Survey;
using Jalveren.Mobile.Main.Pages.Survey.Search;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Phone;
using Xamarin.Forms;
using Xunit;

namespace Jalveren.Tests
{
    // Jobs 11-13: the question screens of a new "Shop audit" response
    // (the launch gives the fix the survey's geo capture needs), its completion, its summary.
    public class QuestionScreenTests : WithServer
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so each test gets its own
        /// launched app here.
        /// </summary>
        LaunchedApp app;

        public override async Task InitializeAsync()
        {
            // Shop audit enforces location capture, so the launch supplies a fix.
            app = UI.Launch(new LaunchOptions { Location = (-26.2383, 27.9085, 8f) });
            await app.LogIn(server);
        }

        // Surveys -> Shop audit -> start new -> the screen at this place in ListScreens.
        async Task<QuestionScreen> NewShopAudit(int screen)
        {
            app.Menu("Surveys");
            (await app.StartResponse(await app.OnScreen<ListSurveys>(), "Shop audit")).View<ListView>("ScreensListView").NotifyRowTapped(screen, null);
            return await app.OnScreen<QuestionScreen>();
        }

        // The question screen's one cell of type T, and the view of that cell with the id.
        static T Cell<T>(Page screen) where T : QuestionCell =>
            screen.Views<TableView>().SelectMany(t => t.Root.SelectMany(section => section)).OfType<T>().Single();

        /// <summary>
        /// Single throws unless exactly one view of type T in the cell has this AutomationId.
        /// </summary>
        static T In<T>(QuestionCell cell, string id) where T : VisualElement => cell.View.Views<T>().Single(v => v.AutomationId == id);

        // Leaves the page by the button or toolbar item; the next question screen, or null.
        async Task<QuestionScreen> Leave(Page page, Action<Page> how)
        {
            how(page);
            // The page is compared by reference, so any other page on screen ends the wait.
            await UI.Until(() => app.PageOnScreen() != page, () => "the page to change");
            // Null when the next page is not a question screen, for example after the last screen
            // or after a toolbar item leading elsewhere.
            return app.PageOnScreen() as QuestionScreen;
        }

        Task<QuestionScreen> Next(Page screen) => Leave(screen, s => s.Tap("btnNext"));

        /// <summary>
        /// The id of the single result in progress; throws if there is none or more than one.
        /// </summary>
        static Guid Started() => JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress).Single().Entity.surveyResultId.Item;

        /// <summary>
        /// Screens and questions are flattened in summary order, each formatted as status, a colon
        /// and the answer text.
        /// </summary>
        static string[] Answers(Guid result) =>
            SurveyUIServices.GetSurveyResultSummary(result).Screens.SelectMany(s => s.Questions.Select(q => $"{s.Status}: {q.AnswerInText}")).ToArray();

        [Fact]
        public async Task Each_kind_is_answered_with_its_cell_and_stored_a_skip_rule_reveals_its_question_and_Previous_goes_back()
        {
            var screen = await NewShopAudit(0);
            var brand = In<Picker>(Cell<PickerCell>(screen), "Answer");
            // The item is selected by its index among the picker's items.
            brand.SelectedIndex = brand.Items.IndexOf("Acme");
            screen = await Next(screen);
            In<Switch>(Cell<MultiOptionCell>(screen), "Bread").IsToggled = true;
            In<Switch>(Cell<MultiOptionCell>(screen), "Airtime").IsToggled = true;
            screen = await Next(screen);
            var rating = Cell<SliderCell>(screen);
            // The rating slider starts at 1 and is left there.
            Assert.Equal(1, In<Slider>(rating, "Answer").Value);
            In<Entry>(rating, "Comment").Text = "Swept";
            ((IButtonController)In<Button>(rating, "AttachPicture")).SendClicked();
            screen = await Next(screen);
            In<DatePicker>(Cell<DateCell>(screen), "Answer").Date = new DateTime(2024, 3, 5);
            screen = await Next(screen);
            // The fifth screen carries the image question.
            Cell<ImageCellAlt>(screen);

            // Previous (the phone's back button), leaving the unsaved screen: the date saved.
            DeviceSettings.AlertAnswers.Enqueue("Continue away from question screen, question(s) will not be saved?");
            // Back from the image screen is confirmed by the queued answer and returns to the date
            // screen.
            screen = await Leave(screen, _ => app.Back());
            // The date entered before moving on was saved.
            Assert.Equal(new DateTime(2024, 3, 5), In<DatePicker>(Cell<DateCell>(screen), "Answer").Date);
            screen = await Next(screen);
            ((IButtonController)In<Button>(Cell<ImageCellAlt>(screen), "Answer")).SendClicked();
            // Null here means the last screen led to a page that is not a question screen.
            Assert.Null(await Next(screen));

            // The picture's file name is not known in advance, so it is read from the fifth answer
            // once the prefix is cut off.
            var picture = Answers(Started())[4].Substring("Completed: ".Length);
            // The sixth question, the brand's name, is skipped while the brand is not Other.
            Assert.Equal(new[] { "Completed: Acme", "Completed: Bread, Airtime", "Completed: 1", "Completed: 2024-03-05", "Completed: " + picture, "Skipped: " },
                Answers(Started()));
            // The stored rating response carries the comment and the floor photo as its
            // attachment.
            var stored = JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress).Single().Entity.questionResponseItems.Single(i => i.response.IsRatingResponse);
            var floor = ((QuestionResponseAttachment.Photo)stored.attachment).Item.FileName;
            Assert.Equal("Swept", ((QuestionComment.Comment)stored.comment).Item);
            // Both pictures, the image answer and the rating's photo, must exist in the camera
            // provider's image directory.
            Assert.All(new[] { picture, floor }, p => Assert.True(File.Exists(Path.Combine(DependencyService.Get<ICameraProvider>().ImageDirectory(), p))));

            // "Other" reveals the brand's name, which is required: left empty it is refused.
            (await app.OnScreen<SurveyComplete>()).Tap("btnGoSummary");
            (await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>()).Pick<GroupedScreenItem>("lstView", i => i.AnswerInText == "Acme");
            screen = await app.OnScreen<QuestionScreen>();
            brand = In<Picker>(Cell<PickerCell>(screen), "Answer");
            // Choosing Other turns on the brand-name question.
            brand.SelectedIndex = brand.Items.IndexOf("Other");
            screen = await Next(screen);
            // List on the refused empty name, back to the list: its screens; the name's (the sixth) opens again.
            DeviceSettings.AlertAnswers.Enqueue("Back to list? Questions will not be saved");
            // List is tapped on the screen after the brand and confirmed with the queued answer,
            // discarding that screen's answers.
            await Leave(screen, s => s.Tap("btnList"));
            (await app.OnScreen<ListScreens>()).View<ListView>("ScreensListView").NotifyRowTapped(5, null);
            screen = await app.OnScreen<QuestionScreen>();
            DeviceSettings.AlertAnswers.Enqueue("Correct validation errors?");
            screen.Tap("btnNext");
            // Next on an empty required field puts the rule's message in the cell's Validation
            // label and keeps the screen.
            await UI.Until(() => In<Label>(Cell<TextQuestionCell>(screen), "Validation").Text == "SurveyResult_BuildTextResponse_RuleFail - This is a required field");
            Assert.Same(screen, app.PageOnScreen());
            In<Entry>(Cell<TextQuestionCell>(screen), "Answer").Text = "Brand X";
            Assert.Null(await Next(screen));
            // Both the brand and its typed name are now stored as completed.
            Assert.Equal(("Completed: Other", "Completed: Brand X"), (Answers(Started())[0], Answers(Started())[5]));
        }

        [Fact]
        public async Task A_survey_marked_complete_is_pushed_on_Sync_now_and_kept_for_a_later_sync_on_Sync_later()
        {
            // The file's absence after Sync later shows that nothing was pushed.
            var results = Path.Combine(dataDir, "results.json");
            var completed = new System.Collections.Generic.List<Guid>();
            // Sync later runs first, so one Sync now afterwards must push both results.
            foreach (var answer in new[] { "Sync later", "Sync now" })
            {
                // Every screen is walked until Next gives null; a picture is attached wherever the
                // AttachPicture button shows.
                for (var screen = await NewShopAudit(0); screen != null; screen = await Next(screen))
                    if (In<Button>(Cell<QuestionCell>(screen), "AttachPicture") is { IsVisible: true } attach) ((IButtonController)attach).SendClicked();
                // The id must be read before completion; afterwards the result is no longer in
                // progress.
                completed.Add(Started());
                DeviceSettings.AlertAnswers.Enqueue(answer);
                (await app.OnScreen<SurveyComplete>()).Tap("btnMarkComplete");
                if (answer == "Sync later")
                {
                    await app.OnScreen<HomeOverView>();
                    Assert.False(File.Exists(results));
                }
            }
            await app.OnScreen<SyncPage>();
            await UI.Until(() => DeviceSettings.AlertsShown.Any(a => a.Message == "Download complete"));
            var onServer = OnServer<SurveyResult>("results");
            // One attachment per response, the rating's photo.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(dataDir, "attachments")).Length); // the rating's photo of each
            // Both sides are sorted, so the server's approved results must match the two ids
            // regardless of order.
            Assert.Equal(completed.Order(), onServer.Where(r => r.surveyStage.IsSurveyResultApproved).Select(r => r.surveyResultId.Item).Order());
        }

        [Fact]
        public async Task The_summary_and_the_search_detail_edit_go_to_a_screen_and_delete_the_result()
        {
            // Opens the third row directly, the rating screen.
            var screen = await NewShopAudit(2);
            Cell<SliderCell>(screen);
            // Summary leads off the question screens, so Leave returns null here.
            screen = await Leave(screen, s => s.Toolbar("Summary"));
            // Edit opens the first screen not yet answered; a question picked opens its screen.
            screen = await Leave(await app.OnScreen<Mobile.Main.Pages.SurveyResultSummary>(), s => s.Toolbar("Edit"));
            Cell<PickerCell>(screen);
            screen = await Leave(screen, s => s.Toolbar("Search"));
            var search = await app.OnScreen<SearchDetail>();
            // Picking the delivery question on the search detail opens its date screen.
            search.Pick<GroupedScreenItem>("lstView", i => i.QuestionText == "When was the last delivery?");
            screen = await app.OnScreen<QuestionScreen>();
            Cell<DateCell>(screen);
            screen = await Leave(screen, s => s.Toolbar("Search"));
            // Edit from the search detail lands on the multi-option screen.
            screen = await Leave(await app.OnScreen<SearchDetail>(), s => s.Toolbar("Edit"));
            Cell<MultiOptionCell>(screen);
            screen = await Leave(screen, s => s.Toolbar("Search"));
            search = await app.OnScreen<SearchDetail>();
            DeviceSettings.AlertAnswers.Enqueue("Yes");
            // Delete is confirmed by the queued Yes and returns to the overview.
            search.Toolbar("Delete");
            await app.OnScreen<HomeOverView>();
            // No result is left in progress after the delete.
            Assert.Empty(JalverenDb.SurveyResultRepository.getByStatus(SurveyResultStatus.SurveyResultInProgress));
        }
    }
}
