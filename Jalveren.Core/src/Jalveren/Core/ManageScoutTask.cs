using System;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    public static class ManageScoutTask
    {
        /// <summary>
        /// A ready task is started with the survey result the scout began; any other status
        /// returns the same instance unchanged.
        /// </summary>
        public static ScoutTask setTaskStarted(SurveyResultId.T surveyResultId, ScoutTask scoutTask)
        {
            if (scoutTask.StatusInfo.IsReady)
            {
                return scoutTask.WithStatus(ScoutTaskStatus.StartedByScout,
                    ScoutTaskStatusInfo.NewStartedByScoutInfo(new ScoutTaskStarted(surveyResultId)));
            }

            return scoutTask;
        }

        /// <summary>
        /// Only a task started by a worker is completed; any other status returns the same instance
        /// unchanged.
        /// </summary>
        public static ScoutTask setTaskComplete<a>(a dateCompleted, string scoutMessage, ScoutTask scoutTask)
        {
            var _StatusInfo = scoutTask.StatusInfo;
            if (_StatusInfo.IsStartedByScoutInfo)
            {
                // The cast holds because IsStartedByScoutInfo was checked; its result reference
                // carries into the completed record.
                var started = ((ScoutTaskStatusInfo.StartedByScoutInfo)_StatusInfo).Item;
                var scoutTaskCompleted = new ScoutTaskCompleted(DateTime.Now, scoutMessage, started.SurveyResult);
                // Every field is kept except status and status info, which change together.
                return scoutTask.WithStatus(ScoutTaskStatus.CompletedByScout, ScoutTaskStatusInfo.NewCompletedByScoutInfo(scoutTaskCompleted));
            }

            return scoutTask;
        }

        public static ScoutTask setTaskScoutCancelled<a>(a dateCancelled, string message,
            ScoutTask scoutTask)
        {
            // A ready or started task is cancelled; any other status, including already completed
            // or cancelled, returns the same instance unchanged.
            var _StatusInfo = scoutTask.StatusInfo;
            if (_StatusInfo.IsReady)
            {
                // A ready task has no result yet, so the result is null, which F# reads as None.
                var scoutTaskCancelled = new ScoutTaskCancelled(DateTime.Now, message, null);
                return scoutTask.WithStatus(ScoutTaskStatus.CancelledByScout, ScoutTaskStatusInfo.NewCancelledByScoutInfo(scoutTaskCancelled));
            }
            if (_StatusInfo.IsStartedByScoutInfo)
            {
                var started = ((ScoutTaskStatusInfo.StartedByScoutInfo)_StatusInfo).Item;
                // A started task keeps its result reference so partial output can still be found.
                var scoutTaskCancelled = new ScoutTaskCancelled(DateTime.Now, message, 
                    FSharpOption<SurveyResultId.T>.Some(started.SurveyResult));
                return scoutTask.WithStatus(ScoutTaskStatus.CancelledByScout, ScoutTaskStatusInfo.NewCancelledByScoutInfo(scoutTaskCancelled));
            }

            return scoutTask;
        }
    }
}
