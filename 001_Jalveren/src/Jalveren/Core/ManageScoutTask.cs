using System;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    public static class ManageScoutTask
    {
        /// <summary>
        /// Only a task started by a worker is completed; any other status returns the same instance
        /// unchanged.
        /// </summary>
        public static ScoutTask setTaskComplete<a>(a dateCompleted, string scoutMessage, ScoutTask scoutTask)
        {
            var _StatusInfo = scoutTask.StatusInfo;
            if (_StatusInfo.IsStartedByScout)
            {
                // The cast holds because IsStartedByScout was checked; its result reference
                // carries into the completed record.
                var started = ((ScoutTaskStatusInfo.StartedByScoutInfo)_StatusInfo).Item;
                var scoutTaskCompleted = new ScoutTaskCompleted(DateTime.Now, scoutMessage, started.ResultId);
                // Arguments are positional: every field is copied except status and status info,
                // which must change together.
                return new ScoutTask(scoutTask.Document, scoutTask.Pool, scoutTask.Program, 
                    scoutTask.TaskPath, scoutTask.Options, scoutTask.MqId, scoutTask.DateReady,
                    scoutTask.TaskId, scoutTask.WorkerId, ScoutTaskStatus.CompletedByScout, 
                    ScoutTaskStatusInfo.NewCompletedByScoutInfo(scoutTaskCompleted),
                    scoutTask.ProcessLogPath, scoutTask.ErrorLogPath, scoutTask.SurveyRequestType);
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
                return new ScoutTask(scoutTask.Document, scoutTask.Pool, scoutTask.Program,
                    scoutTask.TaskPath, scoutTask.Options, scoutTask.MqId, scoutTask.DateReady,
                    scoutTask.TaskId, scoutTask.WorkerId, ScoutTaskStatus.CancelledByScout, 
                    ScoutTaskStatusInfo.NewCancelledByScoutInfo(scoutTaskCancelled),
                    scoutTask.ProcessLogPath, scoutTask.ErrorLogPath, scoutTask.SurveyRequestType);
            }
            if (_StatusInfo.IsStartedByScout)
            {
                var started = ((ScoutTaskStatusInfo.StartedByScoutInfo)_StatusInfo).Item;
                // A started task keeps its result reference so partial output can still be found.
                var scoutTaskCancelled = new ScoutTaskCancelled(DateTime.Now, message, 
                    FSharpOption<SurveyResultId.T>.Some(started.ResultId));
                return new ScoutTask(scoutTask.Document, scoutTask.Pool, scoutTask.Program,
                    scoutTask.TaskPath, scoutTask.Options, scoutTask.MqId, scoutTask.DateReady,
                    scoutTask.TaskId, scoutTask.WorkerId, ScoutTaskStatus.CancelledByScout, 
                    ScoutTaskStatusInfo.NewCancelledByScoutInfo(scoutTaskCancelled),
                    scoutTask.ProcessLogPath, scoutTask.ErrorLogPath, scoutTask.SurveyRequestType);
            }

            return scoutTask;
        }
    }
}
