/*
 * Lists the screens of one survey result grouped by status and lets the user reopen a screen, edit
 * from the start, delete the result, or mark it complete and choose when to sync. Navigation goes
 * out as MessagingCenter messages keyed by MenuType, carrying this page's result id. Marking
 * complete follows the same sync prompt and analytics step as the survey completion page.
 */
using System;
using Xamarin.Forms;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Core.Mobile;
using System.Collections.Generic;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages
{
    /// <summary>
    /// Displayes survey result summary to user, questions that have been
    /// scouted and unscouted, setting property requried to complete survey
    /// and allowing user to make questions that where not answered by other methods
    /// </summary>
    public partial class SurveyResultSummary : ContentPage
	{
        Guid _surveyResultId;
        SurveyResultSummaryViewModel vm;

		public SurveyResultSummary (Guid surveyResultId)
		{
            _surveyResultId = surveyResultId;
            InitializeComponent ();

            vm = new SurveyResultSummaryViewModel(surveyResultId);
            BindingContext = vm;
            lstView.ItemSelected += LstView_ItemSelected;
            btnMarkComplete.Clicked += BtnMarkComplete_Clicked;

            //Launches functionality to complete survey in sequence of screens
            //if not complete
            ContentPageHelper.SetupToolbar(this);

            // RemoveAt(0) drops whichever item SetupToolbar added first, so it must run after
            // SetupToolbar; on an empty toolbar it would throw. The status must match the exact
            // text "Complete".
            if (vm.SurveyStatus == "Complete")
            {
                this.ToolbarItems.RemoveAt(0);
            }
        }

        /// <summary>
        /// The event also fires with a null item when the selection is cleared, and that case is
        /// ignored. Skipped screens only get an alert, which is not awaited; any other status opens
        /// the question page at that screen through Option1.
        /// </summary>
        private void LstView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            GroupedScreenItem screenItem = e.SelectedItem as GroupedScreenItem;

            if (screenItem == null)
            {
                return;
            }

            if (screenItem.ScreenStatus == ScreenCompletionStatus.Skipped)
            {
                this.DisplayAlert("Skipped Question", "Selected question is set to skipped", "OK");
                return;
            }
            else
            {
                MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = _surveyResultId, Option1 = screenItem.ScreenId, Message = "OK" },
                          MenuType.Questions.ToString());

            }
        }

        private async void Tb_Clicked(object sender, EventArgs e)
        {
            var tb = (ToolbarItem)sender;

            // Edit sends no Option1, so the question page receives that field's default value
            // rather than a chosen screen.
            if (tb.Text == "Edit")
            {
                MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = _surveyResultId, Message = "OK" },
                          MenuType.Questions.ToString());
            }

            if (tb.Text == "Delete")
            {
                // Yes deletes the stored result by its id string, then goes home with a bare
                // MessageInfo whose Id and Message keep their default values.
                var k = await this.DisplayAlert("Cancel?","Would you like to cancel survey?","Yes","No");

                if (k)
                {
                    JalverenServicesUtil.removeSurveyResult(this._surveyResultId.ToString());
                    MessagingCenter.Send<MessageInfo>(new MessageInfo(),
                           MenuType.Home.ToString());
                }
            }
        }

        /// <summary>
        /// As on the completion page, Cancel and Sync later both go home, and analytics are sent
        /// even when marking complete fails.
        /// </summary>
        private async void BtnMarkComplete_Clicked(object sender, EventArgs e)
        {
            var p = vm.MarkComplete();

            if (p.Status == OperationStatus.OK)
            {
                //Ask if marking complete should queue data locally? or complete sync now
                var result = await this.DisplayActionSheet("If online please sync to server?",
                "Cancel", null, "Sync now", "Sync later");

                if (result == "Sync now")
                {
                    MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = Guid.Empty, Message = "OK" },
                    MenuType.Sync.ToString());
                }
                else
                {
                    MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = Guid.Empty, Message = "OK" },
                      MenuType.Home.ToString());
                }
            }

            SendHockeyAppAnalytics();
        }

        /// <summary>
        /// The hardware back button never leaves this page; only its list, buttons and toolbar
        /// navigate.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // return true to cancel Back button press
            return true;
        }

        public void SendHockeyAppAnalytics()
        {
            // Waits synchronously on the workflow lookup; a lookup that faults surfaces here as an
            // exception from .Result.
            SurveyResultWorkflowItem wf = SurveyUIServices.GetSurveyResultWorkflow(_surveyResultId).Result;

            //Send hockey app analytics event call
            String eventName = "Sync_event(" + "surveyId:" + wf.SurveyName + ")(SurveyName:" + wf.SurveyName + ")_" + "LocationName:" + wf.LocationName;
            Dictionary<string, string> tags = new Dictionary<string, string>();
            tags.Add("Location", wf.LocationName);
            tags.Add("SurveyName", wf.SurveyName);
            tags.Add("RouteName", wf.RouteName);
            tags.Add("ClientName", SurveyUIServices.GetClientInfo().Name);
            tags.Add("FullName", SurveyUIServices.GetScoutInfo().Name);

            //Log complete event...
            HockeyApp.MetricsManager.TrackEvent(eventName, tags,
                new Dictionary<string, double>
                {
                    // Add application metric properties here.
                    { "version", 1 }
                });
        }
    }
}
