/*
 * Holds one scout task for the confirm page and starts it on request, then navigates by message to
 * the summary of the survey result that the start produced.
 */
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using System;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages
{
    public class TaskConfirmViewModel
    {
        public TaskConfirmViewModel(Guid taskId)
        {
            TaskInfo = ScoutTaskServices.GetTask(taskId);
        }

        public void StartTask()
        {
            var result = ScoutTaskServices.StartTask(TaskInfo.Id);
            // On a failed start the method returns without sending any message, so the page stays
            // where it is.
            if(result.Status == OperationStatus.Fail)
            {
                foreach(var fail in result.FailMessages)
                {
                }
                return;
            }

            var surveyResultId = result.Result.SurveyResultId;
            MessagingCenter.Send(new MessageInfo { Id = surveyResultId, Message = "OK" }, MenuType.SurveyResultSummary.ToString());
        }

        public ScoutTaskInfoFlattened TaskInfo { get; set; }
    }
}
