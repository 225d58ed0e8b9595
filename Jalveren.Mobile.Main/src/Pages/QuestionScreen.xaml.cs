/*
 * Shows one screen of survey questions for a survey result and moves the user onward by sending
 * MessagingCenter menu messages rather than pushing pages itself. The view model builds the
 * question controls into screenQuestions and, through ValidatateAndSaveResponses, decides whether
 * the answers can be saved; each exit path (next, list, summary, search) calls it first. The
 * constructor sends a message disabling navigation, and navigation is re-enabled only on a path
 * that leaves the page. When validation fails, the user chooses between leaving without saving and
 * staying to correct the answers.
 */
using System;
using Xamarin.Forms;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using System.Collections.Generic;
using System.Linq;
using Jalveren.Mobile.Main.Controls;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages
{
    /// <summary>
    /// This UI uses Model view view for represent a screen,
    /// where a screen is a reference to a collection of questions.
    /// When the next button is clicked, the current screen of questions
    /// are validated for correct answers,
    /// </summary>
    public partial class QuestionScreen : ContentPage
    {
        /// <summary>
        /// Created in the constructor; CleanupDynamicControls sets it to null just before the page
        /// navigates away.
        /// </summary>
        QuestionScreenViewModel vm;
        Guid _surveyResultId;

        /// <summary>
        /// Fraction of completed survey screens, copied from the static
        /// QuestionScreenViewModel.Progress after a successful next or in UpdateProgress.
        /// </summary>
        public double ProgressDecimal { get; set; }

        /// <summary>
        /// screenId is passed to the view model as is, null included. The question controls can
        /// only be bound to screenQuestions after InitializeComponent has created that layout,
        /// hence the order below.
        /// </summary>
        public QuestionScreen(Guid surveyResultId, Guid? screenId)
		{
            _surveyResultId = surveyResultId;
            InitializeComponent();

            //Init model view
            vm = new QuestionScreenViewModel(surveyResultId, screenId);

            //// Add method that binds the questions to table UI
            vm.BindQuestionsToTable(screenQuestions);

            //Taking viewmodel from XAML fails to populate dynamically binded controls!!! (So look at using refreshed source to rebind)
            BindingContext = vm;

            //Wire up buttons events..
            btnNext.Clicked += BtnNext_Clicked;
            btnList.Clicked += BtnList_Clicked;

            //Disable navigation
            MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(false), "EnableNavigation");
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Asks each dynamically built screen layout to detach its own handlers, then drops the
        /// view model reference and forces a full garbage collection.
        /// </summary>
        private void CleanupDynamicControls()
        {
            // Cast throws InvalidCastException if any child of screenQuestions is not a
            // StackLayout, so the layout is expected to hold only StackLayouts.
            List<StackLayout> screens =  screenQuestions.Children.Cast<StackLayout>().ToList();

            for (int i = 0; i < screens.Count(); i++)
            {
                //Ask each screen to  cleanup events
                var m = screens[i] as IManualCleanup;
                // Layouts that do not implement IManualCleanup are skipped.
                if(m != null)
                {
                    m.CleanupControl();
                }
                m = null;
            }

            vm = null;
            GC.Collect();
        }

        /// <summary>
        /// Copies the shared static progress into ProgressDecimal and the progress bar; its
        /// signature matches an EventHandler.
        /// </summary>
        private void UpdateProgress(object sender, EventArgs e)
        {
            ProgressDecimal = QuestionScreenViewModel.Progress;
            progress.Progress = ProgressDecimal;
        }

        /// <summary>
        /// On success the view model has saved the answers and returns the workflow position, which
        /// sets the progress value and picks the menu message to send; on failure nothing moves
        /// unless the user chooses to continue without saving.
        /// </summary>
        private async void BtnNext_Clicked(object sender, System.EventArgs e)
        {
            //Validate and persist
            OperationResult<SurveyResultWorkflowItem> result = vm.ValidatateAndSaveResponses();
            
            if (result.Status == OperationStatus.OK)
            {
                //Enable navigation
                MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(true), "EnableNavigation");

                //Success, navigate to next screen questions..
                SurveyResultWorkflowItem srwi = result.Result;

                // Both counts are held as doubles so the division keeps its fraction: 2 completed
                // of 5 screens gives 0.4 rather than 0. With zero total screens the result is NaN
                // or infinity, not an exception.
                double _completedScreens = srwi.CompletedScreens;
                double _surveyScreens = srwi.TotalNoScreens;

                //Question screens control progress bar--on next
                QuestionScreenViewModel.Progress = (_completedScreens/_surveyScreens);
                this.ProgressDecimal = QuestionScreenViewModel.Progress;

                // Cleanup runs after srwi has been read, since the messages below need only srwi
                // and not the view model.
                CleanupDynamicControls();

                // Remaining screens pick the target: more than zero reopens the question page for
                // the same result, exactly zero goes to the completion page, and a negative count
                // sends neither message.
                if (srwi.RemainingScreens > 0)
                {
                    //Goto next question in results list
                    MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = srwi.SurveyResultId, Message = "OK" },
                        MenuType.Questions.ToString());
                }

                if (srwi.RemainingScreens == 0)
                {
                    MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = srwi.SurveyResultId, Message = "OK" },
                        MenuType.QuestionsCompete.ToString());
                }
            }
            else
            {
                // DisplayActionSheet returns the text of the tapped button, so these constants
                // serve both as the button labels and as the values compared below.
                const string contToSummary = "Continue to next screen, question will not be saved?";
                const string correctVadilation = "Correct validation errors?";

                var result2 = await DisplayActionSheet(
                    "Screen Validation Failure:", null, null, 
                    contToSummary, correctVadilation);

                // Picking the correction option does nothing, so the page stays open with
                // navigation still disabled.
                if (result2 == contToSummary)
                {
                    //Enable navigation
                    MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(true), "EnableNavigation");

                    GotToSummaryPage();
                }
            }
        }

        /// <summary>
        /// Saves and returns to the forms list; unlike the next button, it leaves the dynamic
        /// controls and the view model in place.
        /// </summary>
        private async void BtnList_Clicked(object sender, EventArgs e)
        {
            //Validate and persist
            OperationResult<SurveyResultWorkflowItem> result = vm.ValidatateAndSaveResponses();
            // Read before the status check; only the success branch uses it, and the failure
            // branch falls back to the page's own result id.
            var srwi = result.Result;

            if (result.Status == OperationStatus.OK)
            {
                //Enable navigation
                MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(true), "EnableNavigation");

                 //Goto next question in results list
                    MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = srwi.SurveyResultId, Message = "OK" },
                        MenuType.Forms.ToString());
            }
            else
            {
                const string contToSummary = "Back to list? Questions will not be saved";
                const string correctVadilation = "Correct validation errors?";

                var result2 = await DisplayActionSheet(
                    "Screen Validation Failure:", null, null,
                    contToSummary, correctVadilation);

                if (result2 == contToSummary)
                {
                    //Enable navigation
                    MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(true), "EnableNavigation");

                    //Goto next question in results list
                    MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = _surveyResultId, Message = "OK" },
                        MenuType.Forms.ToString());

                }
            }
        }

        /// <summary>
        /// Handles the toolbar's Summary item; any other item text is ignored. Any exception from
        /// validation or the prompt is caught and dropped, leaving the user on this page.
        /// </summary>
        private async void Tb_Clicked(object sender, EventArgs e)
        {
            var tb = (ToolbarItem)sender;

            if (tb.Text == "Summary")
            {
                try
                {
                    var result = vm.ValidatateAndSaveResponses();

                    if (result.Status == OperationStatus.OK)
                    {
                        //Enable navigation
                        MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(true), "EnableNavigation");

                        // Cleanup happens only after a successful save; the
                        // continue-without-saving branch navigates with the controls still
                        // attached.
                        CleanupDynamicControls();
                        GotToSummaryPage();
                    }
                    else
                    {
                        const string contToSummary = "Continue to summary, question will not be saved?";
                        const string correctVadilation = "Correct validation errors?";

                        var result2 = await DisplayActionSheet(
                            "Screen Validation Failure:", 
                            null, null,
                            contToSummary, correctVadilation);

                            if (result2 == contToSummary)
                            {
                            //Enable navigation
                            MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(true), "EnableNavigation");

                            GotToSummaryPage();
                            }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Skip via the multiline search screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Tb_search(object sender, EventArgs e)
        {
            // Same flow as the Summary item, for the item labelled Search, ending at the search
            // result summary instead.
            var tb = (ToolbarItem)sender;

            if (tb.Text == "Search")
            {
                try
                {
                    var result = vm.ValidatateAndSaveResponses();

                    if (result.Status == OperationStatus.OK)
                    {
                        //Enable navigation
                        MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(true), "EnableNavigation");

                        CleanupDynamicControls();
                        GotToSearchSummaryPage();
                    }
                    else
                    {
                        const string contToSearchSummaryPage = "Continue to summary, question will not be saved?";
                        const string correctVadilation = "Correct validation errors?";

                        var result2 = await DisplayActionSheet("Screen Validation Failure:", null, null, contToSearchSummaryPage, correctVadilation);

                        if (result2 == contToSearchSummaryPage)
                        {
                            //Enable navigation
                            MessagingCenter.Send<MessageEnableNav>(new MessageEnableNav(true), "EnableNavigation");

                            GotToSearchSummaryPage();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// The summary menu is opened with this page's survey result id, not the id returned from
        /// validation.
        /// </summary>
        private void GotToSummaryPage()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = _surveyResultId, Message = "OK" },
              MenuType.SurveyResultSummary.ToString());
        }

        private void GotToSearchSummaryPage()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = _surveyResultId, Message = "OK" },
                          MenuType.SurveySearchResultSummary.ToString());

        }

        /// <summary>
        /// Moves back one question screen when the view model finds one, by sending a Questions
        /// message whose Option1 carries that screen id. Both paths return true, so the platform
        /// back action never closes this page; with no previous screen the press simply does
        /// nothing.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            var previousScreenId = vm.AttemptGetPreviousScreenId();

            if (previousScreenId != null)
            {
                // return true to cancel Back button press, not allowing nav if back is enabled
                MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = _surveyResultId, Option1 = previousScreenId.Value, Message = "OK" },
                MenuType.Questions.ToString());

                return true;
            }

            //Previous not allowed..back press cancelled by returning true
            return true;
        }
    }
}
