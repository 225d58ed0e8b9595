/*
 * Exercises how ManageScoutTask moves a scout task through its statuses and how tasks serialize
 * through Newtonsoft JSON. NewTask builds an assigned, ready task with fresh ids on every call, so
 * two calls never give equal tasks. The first test chains the step functions on each returned task
 * and checks that the survey result id given at start carries into the completed and cancelled
 * status info. It also checks that a step not allowed from the current status hands back the very
 * same instance. The second test round-trips a list holding a task in each status.
 */
using System;
using Jalveren.Core;
using Microsoft.FSharp.Collections;
using Newtonsoft.Json;
using Xunit;

namespace Jalveren.Tests
{
    // A scout task's steps (ManageScoutTask), and the task as sync and push JSON.
    public class ScoutTaskTests
    {
        /// <summary>
        /// Internal so other test classes can build a task; only the ids change between calls,
        /// while the dates, the instructions and the Assigned/Ready status stay fixed.
        /// </summary>
        internal static ScoutTask NewTask() => new ScoutTask(ScoutTaskId.create(Guid.NewGuid()), UserId.create(Guid.NewGuid()),
            UserId.create(Guid.NewGuid()), SurveyId.T.NewSurveyId(Guid.NewGuid()), RouteId.T.NewRouteId(Guid.NewGuid()),
            SurveyResultRespondent.NewDefinedRespondent(UserId.create(Guid.NewGuid())), LocationId.create(Guid.NewGuid()), "Ask for the manager",
            new DateTime(2026, 12, 1, 8, 30, 0), ScoutTaskStatus.Assigned, ScoutTaskStatusInfo.Ready, new DateTime(2026, 12, 15), DateTime.Now,
            ClientId.T.NewClientId(Guid.NewGuid()));

        [Fact]
        public void A_task_goes_assigned_started_completed_and_only_a_started_task_is_completed()
        {
            var task = NewTask();
            var resultId = SurveyResultId.create(Guid.NewGuid());
            var started = ManageScoutTask.setTaskStarted(resultId, task);
            Assert.Equal("StartedByScout", started.Status.ToString());
            // The started status info records the result id passed to setTaskStarted, which later
            // steps copy forward.
            Assert.Equal(resultId, Assert.IsType<ScoutTaskStatusInfo.StartedByScoutInfo>(started.StatusInfo).Item.SurveyResult);

            var completed = ManageScoutTask.setTaskComplete(DateTime.Now, "Completed", started);
            Assert.Equal(ScoutTaskStatus.CompletedByScout, completed.Status);
            var done = Assert.IsType<ScoutTaskStatusInfo.CompletedByScoutInfo>(completed.StatusInfo).Item;
            Assert.Equal(resultId, done.SurveyResultId);
            Assert.Equal("Completed", done.ScoutMessage);
            // Completing keeps the task's other fields, shown here by the supervisor instructions.
            Assert.Equal(task.SupervisorInstructions, completed.SupervisorInstructions);

            var cancelled = ManageScoutTask.setTaskScoutCancelled(DateTime.Now, "Shop closed", started);
            // The cancelled info holds the result id as an option, hence .Value; it is set because
            // the task was cancelled after it started.
            Assert.Equal(resultId, Assert.IsType<ScoutTaskStatusInfo.CancelledByScoutInfo>(cancelled.StatusInfo).Item.SurveyResultId.Value);
            // Assert.Same shows that a refused step returns its input untouched rather than a
            // copy: only a started task can be completed, and a completed task cannot be started
            // again.
            Assert.Same(cancelled, ManageScoutTask.setTaskComplete(DateTime.Now, "Completed", cancelled));
            Assert.Same(task, ManageScoutTask.setTaskComplete(DateTime.Now, "Completed", task));
            Assert.Same(completed, ManageScoutTask.setTaskStarted(resultId, completed));
        }

        [Fact]
        public void Tasks_in_each_status_round_trip_through_Newtonsoft_JSON_equal()
        {
            var task = NewTask();
            var started = ManageScoutTask.setTaskStarted(SurveyResultId.create(Guid.NewGuid()), task);
            var tasks = ListModule.OfArray(new[] { task, started, ManageScoutTask.setTaskScoutCancelled(DateTime.Now, "Closed", task),
                ManageScoutTask.setTaskComplete(DateTime.Now, "Completed", started) });

            // Deserializing into FSharpList<ScoutTask> needs the F# list and union cases to
            // survive Newtonsoft's converters.
            var back = JsonConvert.DeserializeObject<FSharpList<ScoutTask>>(JsonConvert.SerializeObject(tasks));

            Assert.Equal(tasks, back);
            // Equal hash codes as well as equality, so round-tripped tasks still work as
            // dictionary or set keys.
            Assert.Equal(tasks.GetHashCode(), back.GetHashCode());
            // The assigned and started tasks differ only in status and status info, so this shows
            // those fields take part in equality.
            Assert.NotEqual(back[0], back[1]);
        }
    }
}
