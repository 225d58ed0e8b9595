/*
 * Loads a survey result's workflow when constructed and turns it into a survey name and a progress
 * summary for display. MarkComplete first marks the survey result complete and queues it to the
 * server. Only when that succeeds does it read the workflow again to complete any linked scout
 * task.
 */
namespace Jalveren.Mobile.Main.Viewmodels
{
    using Jalveren.Core.Mobile;
    using System;
    using System.Windows.Input;
    using Xamarin.Forms;
    public class SearchBarViewModel : ViewModelBase
    {
        INavigation _navigation;
        Guid _surveyResultId;

        public SearchBarViewModel(Guid surveyResultId, Xamarin.Forms.INavigation navigation)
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
                // When the workflow's ScoutTaskId is Guid.Empty, no task completion is attempted
                // and only the survey step has run.
                if (scoutTaskId != Guid.Empty)
                {
                    // The outcome of completing the task is not folded into the returned result,
                    // so callers see only the survey step's status.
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
            // With 3 of 10 screens done this reads "3 questions of 10 completed ", including the
            // trailing space.
            Summary = $"{ResultWorkflow.CompletedScreens} questions of {ResultWorkflow.TotalNoScreens} completed ";
        }



        //.. View_Models

        public SurveyResultWorkflowItem ResultWorkflow { get; set; }

        public string SurveyName { get; set; }
        public string Summary { get; set; }

        //.. Public Commands

        public ICommand SurveyCompleteCommand { private set; get; }



    }
}
