/*
 * Loads a survey result's workflow at construction, fills in the survey name and a progress
 * summary, and then at once sends a "survey result completed" analytics event built from those
 * values. MarkComplete marks the result complete and queues it to the server. On success it reads
 * the workflow again and completes the linked scout task, if there is one. Setup must make its
 * assignments before the analytics call, because the event reads ResultWorkflow, SurveyName and
 * Summary.
 */
using Jalveren.Core.Mobile;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class SurveyCompleteViewModel : ViewModelBase
    {
        INavigation _navigation;
        Guid _surveyResultId;

        public SurveyCompleteViewModel(Guid surveyResultId, Xamarin.Forms.INavigation navigation)
        {
            _surveyResultId = surveyResultId;
            _navigation = navigation;
            Setup(surveyResultId);
        }

        public OperationResult<bool> MarkComplete()
        {
            var operationResult = SurveyUIServices.MarkSurveyCompleteAndQueueToServer(_surveyResultId);

            if (operationResult.Status == OperationStatus.OK)
            {
                //.. mark attached scout task, complete
                var scoutTaskId = SurveyUIServices.GetSurveyResultWorkflow(_surveyResultId).Result.ScoutTaskId;
                // When ScoutTaskId is Guid.Empty nothing more is done, and the result reflects
                // only the survey step.
                if (scoutTaskId != Guid.Empty)
                {
                    var o1 = ScoutTaskServices.CompleteTaskAndQueueToServer(scoutTaskId);
                }
            }
            return operationResult;
        }

        void Setup(Guid surveyResultId)
        {
            var operationResult = SurveyUIServices.GetSurveyResultWorkflow(surveyResultId);
            ResultWorkflow = operationResult.Result;

            SurveyName = ResultWorkflow.SurveyName;
            Summary = $"{ResultWorkflow.CompletedScreens} questions of {ResultWorkflow.TotalNoScreens} completed ";

            // Runs last so the event sees the name and summary just set. LocationName and
            // RouteName have not been assigned at this point in construction, so the event carries
            // null for both of them.
            SendHockeyAppAnalytics();
        }


        public void SendHockeyAppAnalytics()
        {
            var eventName = $"SurveyResultCompleted_event(surveyId:{ResultWorkflow.SurveyName})(SurveyName:{SurveyName})_LocationName:{LocationName}";

            var properties = new System.Collections.Generic.Dictionary<string, string>
            {
                { "Location", LocationName },
                { "SurveyName", SurveyName },
                { "RouteName", RouteName },
                { "Summary", Summary },
                { "ClientName", SurveyUIServices.GetClientInfo().Name },
                { "FullName", SurveyUIServices.GetScoutInfo().Name },
                { "SurveyId", ResultWorkflow.SurveyResultId.ToString() },


            };

            // The same fixed version metric of 1.0 goes with every event sent from here.
            var metrics = new System.Collections.Generic.Dictionary<string, double>
            {
                { "version", 1.0 }
            };

            HockeyApp.MetricsManager.TrackEvent(eventName, properties, metrics);





        }

        //.. View_Models
        public SurveyResultWorkflowItem ResultWorkflow { get; set; }

        public string SurveyName { get; set; }
        public string Summary { get; set; }
        public string LocationName { get; set; }
        public string RouteName { get; set; }




        //.. Public Commands
        public ICommand SurveyCompleteCommand { private set; get; }



    }
}
