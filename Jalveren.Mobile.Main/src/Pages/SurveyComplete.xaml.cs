/*
 * Tells the user the survey result is finished and lets them either return to its summary or mark
 * it complete, after which they choose to sync now or later and an analytics event is logged
 * through HockeyApp. The view model holds the result's workflow and does the marking, while the
 * page only routes through MessagingCenter menu messages.
 */
using Jalveren.Mobile.Main.Viewmodels;
using System;
using Xamarin.Forms;
using Jalveren.Core.Mobile;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Xaml;

namespace Jalveren.Mobile.Main.Pages
{
    /// <summary>
    /// Notifies survey complete and launches specific views based on completed tasks
    /// i.e image one or two drawn..
    /// </summary>
    public partial class SurveyComplete : ContentPage
    {
        Guid _surveyResultId;
        SurveyCompleteViewModel vm;

        public SurveyComplete(Guid surveyResultid)
		{
			InitializeComponent ();
            // The page's Navigation is handed to the view model along with the result id.
            vm = new SurveyCompleteViewModel(surveyResultid, this.Navigation);
            BindingContext = vm;

            //Supports marking complete at end
            btnMarkComplete.Clicked += BtnMarkComplete_Clicked;

            _surveyResultId = surveyResultid;

            this.btnGoSummary.Clicked += BtnGoSummary_Clicked;
        }

        private void BtnGoSummary_Clicked(object sender, EventArgs e)
        {
            //Return to Summary from surveys page
            MessagingCenter.Send<MessageInfo>(new MessageInfo
            {
                Id = vm.ResultWorkflow.SurveyResultId,
                Message = "OK"
            },
          MenuType.SurveyResultSummary.ToString());
        }

        /// <summary>
        /// Any answer other than "Sync now", including the Cancel button, goes home. The analytics
        /// event is sent whether or not marking complete succeeded.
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

        public void SendHockeyAppAnalytics()
        {
            // Blocks on the workflow lookup through .Result, then builds the event name and tags
            // from that workflow plus the client and scout names.
            SurveyResultWorkflowItem wf = SurveyUIServices.GetSurveyResultWorkflow(_surveyResultId).Result;

            //Send hockey app analytics event call
            String eventName = "Sync_event(" + "surveyId:" + wf.SurveyName + ")(SurveyName:" + wf.SurveyName + ")_" + "LocationName:" + wf.LocationName  ;
            Dictionary<string, string> tags = new Dictionary<string, string>();
            tags.Add("Location", wf.LocationName);
            tags.Add("SurveyName",wf.SurveyName);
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

      /// <summary>
      /// Returning true cancels every hardware back press on this page.
      /// </summary>
      protected override bool OnBackButtonPressed()
      {
            return true;

      }
  }
}
