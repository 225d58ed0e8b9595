/*
 * Turns locally stored scout tasks into flat ScoutTaskInfoFlattened records and moves single tasks
 * from assigned to started or completed. mapTasks is the shared projection: it looks up display
 * names for the surveys, routes, locations, respondents and supervisors that a batch of tasks
 * refers to, then copies each task's status-specific fields into one record. The list queries,
 * GetTask, startSurveyResponse and completeAndQueueTask all finish by passing their tasks through
 * mapTasks. The start and complete workflows are Chessie Result chains: a missing task or survey
 * definition stops the chain with a Bad, and every later step runs only on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Chessie.ErrorHandling;
using SQLite;
using Jalveren.Core.Mobile.Repository;



namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// Module
    /// </summary>
    public static partial class ScoutTaskServices
    {


        /// <summary>
        /// Builds one (id, name) lookup per referenced entity kind, from the distinct ids in the
        /// batch, then projects each task against those lookups. The sequences are lazy LINQ
        /// queries, so the repository lookups run only when the returned sequence is enumerated,
        /// for example by ToArray or SeqModule.Head in the callers, not when this method returns.
        /// </summary>
        internal static IEnumerable<ScoutTaskInfoFlattened> mapTasks(FSharpList<ScoutTask> tasks)
        {






            // Each distinct survey id is fetched once per enumeration. An id with no stored
            // definition maps to the placeholder "---" instead of failing, so a task whose survey
            // was never synced still flattens.
            var surveys = tasks
                                .Select(x => x.SurveyId.Item)
                                .Distinct()
                                .Select(sid =>
                                    {
                                        Microsoft.FSharp.Core.FSharpOption<
                                         Jalveren.Core.Mobile.Repository.LocalEntity<SurveyDefinition>> entSurvey =
                                            JalverenDb.SurveyDefinitionRepository.getByEntityId(sid.ToString());

                                        // An F# option's None is represented as null, so this null
                                        // test is the "not found" case.
                                        if (entSurvey == null)
                                        {
                                            return new Tuple<Guid, string>(sid, "---");
                                        }

                                        var responseSurvey = entSurvey.Value;

                                        return new Tuple<Guid, string>(
                                                sid,
                                                responseSurvey.Entity.Name);





                                    });


            // Routes follow the same pattern as surveys: distinct ids, one repository lookup each,
            // and "---" when the route is absent.
            var routes = tasks
                                .Select(x => x.RouteId.Item)
                                .Distinct()
                                .Select(rid =>
                                {

                                    Microsoft.FSharp.Core.FSharpOption<
                            
                                            Jalveren.Core.Mobile.Repository.LocalEntity<Route>> entItem =
                                            JalverenDb.RouteRepository.getByEntityId(rid.ToString());

                                    if (entItem == null)
                                    {

                                        return new Tuple<Guid, string>(rid, "---");
                                    }

                                    var response = entItem.Value;


                                    return new Tuple<Guid, string>(
                                            rid,
                                            response.Entity.Name);


                                });




            // Locations also follow this pattern, but use getLocationByEntityId rather than
            // getByEntityId.
            var locations = tasks
                                .Select(x => x.LocationId.Item)
                                .Distinct()
                                .Select(lid =>
                                {
                                    Microsoft.FSharp.Core.FSharpOption<
                             Jalveren.Core.Mobile.Repository.LocalEntity<LocationItem>> entLocation =
                                        JalverenDb.LocationRepository.getLocationByEntityId(lid.ToString());

                                    if (entLocation == null)
                                    {

                                        return new Tuple<Guid, string>(lid, "---");
                                    }

                                    var response = entLocation.Value;


                                    return new Tuple<Guid, string>(
                                            lid,
                                            response.Entity.Name);


                                });

            // Distinct here compares SurveyResultRespondent values with the F# union's structural
            // equality. Two tasks for the same defined user therefore share one entry, and all
            // anonymous respondents share another.
            var respondents = tasks
                                .Select(x => x.Respondent)
                                .Distinct()
                                .Select(rid =>
                                {
                                    // Anonymous respondents get the fixed name "Anonymous" and no
                                    // user lookup. Any respondent that is not anonymous is then
                                    // cast to DefinedRespondent.
                                    if (rid.IsAnonymousRespondent == true)
                                    {
                                        return new Tuple<SurveyResultRespondent, string>(rid, "Anonymous");
                                    }

                                    SurveyResultRespondent.DefinedRespondent defRespondent =
                                                        (SurveyResultRespondent.DefinedRespondent)rid;

                                    // The respondent's Item is itself a wrapped id, so the Guid
                                    // used for the lookup is userid.Item.
                                    var userid = defRespondent.Item;

                                    Microsoft.FSharp.Core.FSharpOption<
                                        Jalveren.Core.Mobile.Repository.LocalEntity<User>> entUsers =
                                        JalverenDb.UserRepository.getByEntityId(userid.Item.ToString());

                                    if (entUsers == null)
                                    {

                                        return new Tuple<SurveyResultRespondent, string>(rid, "---");
                                    }


                                    var responseUsers = entUsers.Value;

                                    return new Tuple<SurveyResultRespondent, string>(
                                            rid,
                                            responseUsers.Entity.GetUserInfo.GetFullName);


                                });

            // Supervisors are looked up in the same user repository as respondents. Their name is
            // the user's full name, or "---" when the user is not stored locally.
            var supervisors = tasks
                                .Select(x => x.CreatedBySupervisor.Item)
                                .Distinct()
                                .Select(sid =>
                                {
                                    var entUser = JalverenDb.UserRepository.getByEntityId(sid.ToString());


                                    if (entUser == null)
                                    {

                                        return new Tuple<Guid, string>(sid, "---");
                                    }


                                    var response = entUser.Value;

                                    return new Tuple<Guid, string>(
                                            sid,
                                            response.Entity.GetUserInfo.GetFullName);


                                });


            







            // Each lookup was built from the ids of these same tasks, so First always finds the
            // task's own entry. The Where/First scans re-enumerate the lazy lookups defined above.
            // Fields that only some statuses carry fall back to a default: Guid.Empty for ids,
            // DateTime.MinValue for dates and "" for the message.
            var result = tasks.Select(
                t => new ScoutTaskInfoFlattened(
                        t.Id.Item,

                        supervisors.Where(x => x.Item1.Equals(t.CreatedBySupervisor.Item)).First().Item2,

                        t.SurveyId.Item,
                        surveys.Where(x => x.Item1.Equals(t.SurveyId.Item)).First().Item2,

                        t.RouteId.Item,
                        routes.Where(x => x.Item1.Equals(t.RouteId.Item)).First().Item2,

                        t.LocationId.Item,
                        locations.Where(x => x.Item1.Equals(t.LocationId.Item)).First().Item2,

                        (t.Respondent is SurveyResultRespondent.DefinedRespondent
                            ? ((SurveyResultRespondent.DefinedRespondent)(t.Respondent)).Item.Item
                            : Guid.Empty),


                        respondents.Where(x => x.Item1.Equals(t.Respondent)).First().Item2,
                        t.Status.ToString(),

                        t.SupervisorInstructions,
                        t.DateAssigned,
                        t.DateRequired,

                        t.StatusInfo is ScoutTaskStatusInfo.CompletedByScoutInfo
                            ? ((ScoutTaskStatusInfo.CompletedByScoutInfo)t.StatusInfo).Item.DateCompleted
                            : DateTime.MinValue,

                        t.StatusInfo is ScoutTaskStatusInfo.CompletedByScoutInfo
                            ? ((ScoutTaskStatusInfo.CompletedByScoutInfo)t.StatusInfo).Item.ScoutMessage
                            : (t.StatusInfo is ScoutTaskStatusInfo.CancelledByScoutInfo
                               ? ((ScoutTaskStatusInfo.CancelledByScoutInfo)t.StatusInfo).Item.ScoutMessage
                               : ""),

                        t.StatusInfo is ScoutTaskStatusInfo.CompletedByScoutInfo
                            ? ((ScoutTaskStatusInfo.CompletedByScoutInfo)t.StatusInfo).Item.SurveyResultId.Item
                            : (t.StatusInfo is ScoutTaskStatusInfo.StartedByScoutInfo
                               ? ((ScoutTaskStatusInfo.StartedByScoutInfo)t.StatusInfo).Item.SurveyResult.Item
                               : (t.StatusInfo is ScoutTaskStatusInfo.CancelledByScoutInfo
                                  ? (((ScoutTaskStatusInfo.CancelledByScoutInfo)t.StatusInfo).Item.SurveyResultId != null
                                     ? ((ScoutTaskStatusInfo.CancelledByScoutInfo)t.StatusInfo).Item.SurveyResultId.Value.Item
                                     : Guid.Empty)
                                  : Guid.Empty)),

                               t.StatusInfo is ScoutTaskStatusInfo.CompletedByScoutInfo
                                    ? DateTime.MinValue :
                                        (t.StatusInfo is ScoutTaskStatusInfo.CancelledByScoutInfo)
                                        ? ((ScoutTaskStatusInfo.CancelledByScoutInfo)t.StatusInfo).Item.DateCancelled
                                        : (t.StatusInfo is ScoutTaskStatusInfo.CancelledBySupervisorInfo)
                                          ? ((ScoutTaskStatusInfo.CancelledBySupervisorInfo)t.StatusInfo).Item.DateCancelled
                                          : DateTime.MinValue

                            ));
            // The result is still deferred, and each caller decides when to materialise it.
            return result;

        }


        /// <summary>
        /// Picks every stored task whose status is anything other than Assigned. That includes
        /// StartedByScout, which GetAllAssignedTasks also returns.
        /// </summary>
        public static ScoutTaskInfoFlattened[] GetAllArchivedTasks()
        {


            // getAll yields LocalEntity wrappers, and Select unwraps them to the ScoutTask domain
            // values that mapTasks expects.
            var entities = JalverenDb.ScoutTaskRepository.getAll();

            var tasks = entities
                            .Select(x => x.Entity);

            var tasksFiltered = tasks
                                    .Where(x => x.Status.Equals(ScoutTaskStatus.Assigned) == false);



            // SeqModule.ToList turns the filtered IEnumerable into the FSharpList that mapTasks
            // takes, and ToArray forces the lookups and projection to run here. With no stored
            // tasks the result is an empty array.
            return mapTasks(SeqModule.ToList(tasksFiltered)).ToArray();


        }



        /// <summary>
        /// The tasks still to do: Assigned, and StartedByScout until their survey is completed
        /// (TasksPage opens a started one's result).
        /// </summary>
        public static ScoutTaskInfoFlattened[] GetAllAssignedTasks() =>
            mapTasks(SeqModule.ToList(JalverenDb.ScoutTaskRepository.getAll().Select(x => x.Entity)
                .Where(x => x.Status.Equals(ScoutTaskStatus.Assigned) || x.Status.Equals(ScoutTaskStatus.StartedByScout)))).ToArray();

        /// <summary>
        /// startSurveyResponse as an OperationResult: the started task, whose SurveyResultId is the
        /// new result.
        /// </summary>
        public static OperationResult<ScoutTaskInfoFlattened> StartTask(Guid taskId) => JalverenServicesUtil.getROPOperationResult(startSurveyResponse(taskId));

        /// <summary>
        /// Runs completeAndQueueTask and converts its Chessie Result through
        /// JalverenServicesUtil.getROPOperationResult, in the same way StartTask wraps
        /// startSurveyResponse.
        /// </summary>
        public static OperationResult<ScoutTaskInfoFlattened> CompleteTaskAndQueueToServer(Guid taskId) => JalverenServicesUtil.getROPOperationResult(completeAndQueueTask(taskId));

        /// <summary>
        /// The stored task with this id, or Bad when there is none.
        /// </summary>
        internal static Result<ScoutTask, DomainMessage> loadTask(string taskId)
        {
            // The option from the repository is null when no entity has this id, and that null
            // selects the Bad branch.
            var ent = JalverenDb.ScoutTaskRepository.getByEntityId(taskId);
            return ent == null ? Result<ScoutTask, DomainMessage>.FailWith(DomainMessage.NewMobile_Error("Task not found"))
                : Result<ScoutTask, DomainMessage>.Succeed(ent.Value.Entity);
        }

        /// <summary>
        /// The stored survey definition with this id, or Bad when there is none.
        /// </summary>
        internal static Result<SurveyDefinition, DomainMessage> loadSurveyDefinition(string surveyId)
        {
            // getByEntityIdUnwrapped yields an option of the definition itself, so survey.Value is
            // the SurveyDefinition with no Entity step, unlike loadTask.
            var survey = JalverenDb.SurveyDefinitionRepository.getByEntityIdUnwrapped(surveyId);
            return survey == null ? Result<SurveyDefinition, DomainMessage>.FailWith(DomainMessage.NewMobile_Error("Survey not found"))
                : Result<SurveyDefinition, DomainMessage>.Succeed(survey.Value);
        }

        /// <summary>
        /// The task to complete: loaded as loadTask loads it.
        /// </summary>
        internal static Result<ScoutTask, DomainMessage> loadTaskToComplete(string taskId) => loadTask(taskId);


        /// <summary>
        /// Chains three steps that can fail: load the task, load its survey definition, then
        /// initialise a survey result for that task, client and definition. The first Bad returns
        /// at once and skips the rest, so nothing is saved unless all three succeed. On success the
        /// new result is started and saved, the task is marked started with that result's id and
        /// saved, and the updated task is returned flattened.
        /// </summary>
        internal static Result<ScoutTaskInfoFlattened, DomainMessage> startSurveyResponse(Guid taskId)
        {
            return Trial.trial.Bind(
                loadTask(taskId.ToString()),
                FSharpFunc<ScoutTask, Result<ScoutTaskInfoFlattened, DomainMessage>>.FromConverter(task =>
                    Trial.trial.Bind(
                        loadSurveyDefinition(task.SurveyId.Item.ToString()),
                        FSharpFunc<SurveyDefinition, Result<ScoutTaskInfoFlattened, DomainMessage>>.FromConverter(survey =>
                            Trial.trial.Bind(
                                SurveyResultWorkflow.initializeSurveyResult(
                                                                    FSharpOption<ScoutTask>.Some(task),
                                                                    task.ClientId,
                                                                    survey),
                                FSharpFunc<SurveyResult, Result<ScoutTaskInfoFlattened, DomainMessage>>.FromConverter(initialized =>
                                {
                                    // Initialising and starting are separate workflow calls, and
                                    // the started result is the one passed on to be saved and
                                    // linked to the task.
                                    var started = SurveyResultWorkflow.startSurveyResult(initialized);

                                    // Saving goes through surveyPreSaveChecksAndUpdatesAndSave
                                    // with the definition as well as the result.
                                    var saved = JalverenServicesUtil.surveyPreSaveChecksAndUpdatesAndSave(survey, started);

                                    // setTaskStarted receives the new result's surveyResultId
                                    // along with the task, and the changed task is what gets saved
                                    // and mapped below.
                                    var taskStarted = ManageScoutTask.setTaskStarted(started.surveyResultId, task);


                                    // The updated task is wrapped as a LocalEntity before saving,
                                    // because the repository stores wrappers rather than bare
                                    // ScoutTask values.
                                    var ent = ScoutTaskMapping.createLocalEntity(taskStarted);

                                    var res = JalverenDb.ScoutTaskRepository.save(ent);


                                    // A one-element list lets the batch projection serve a single
                                    // task. Head then takes its only record, which reflects the
                                    // started state just saved.
                                    var taskInfos = mapTasks(FSharpList<ScoutTask>.Cons(taskStarted, FSharpList<ScoutTask>.Empty));

                                    // NewOk carries an empty message list, so a successful start
                                    // reports no warnings.
                                    return Result<ScoutTaskInfoFlattened, DomainMessage>.NewOk(
                                                Microsoft.FSharp.Collections.SeqModule.Head(taskInfos),
                                                FSharpList<DomainMessage>.Empty);
                                }))))));

        }


        /// <summary>
        /// Only loading the task can produce a Bad here. After that, the task is marked complete
        /// with the device's local time and the message "Completed", saved, flattened, and its id
        /// is added to the mobile-to-server push queue, which is saved as well.
        /// </summary>
        internal static Result<ScoutTaskInfoFlattened, DomainMessage> completeAndQueueTask(Guid taskId)
        {

            return Trial.trial.Bind(
                loadTaskToComplete(taskId.ToString()),
                FSharpFunc<ScoutTask, Result<ScoutTaskInfoFlattened, DomainMessage>>.FromConverter(task =>
                {
                    // The completion time comes from DateTime.Now, the local clock, not UTC.
                    var taskComplete = 
                                ManageScoutTask.setTaskComplete(
                                    DateTime.Now,
                                    "Completed",
                                    task);


                    var ent = ScoutTaskMapping.createLocalEntity(taskComplete);

                    var res = JalverenDb.ScoutTaskRepository.save(ent);

                    // The record is mapped from the completed task built here, not from a fresh
                    // read of the repository.
                    var taskInfos = mapTasks(FSharpList<ScoutTask>.Cons(taskComplete, FSharpList<ScoutTask>.Empty));

                    var taskInfo = Microsoft.FSharp.Collections.SeqModule.Head(taskInfos);


                    // The push queue is read as one stored entity. The task is added to its
                    // Entity, and the changed queue is wrapped and saved back in place of the old
                    // one.
                    var pushEntQ = JalverenDb.MobileToServerPushRepository.get();
                    
                    var pushInfo = pushEntQ.Entity;

                    // Only the task's id is queued, so whatever sends the queue later works from
                    // the id, not from a copy of the task.
                    var pushc = MobilePushService.addScoutTaskToPush(taskComplete.Id, pushInfo);

                    var pushEntC = MobileToServerPushMapping.createLocalEntity(pushc);

                    var res2 = JalverenDb.MobileToServerPushRepository.save(pushEntC);


                    // The flattened completed task is returned after both saves have been made.
                    return Result<ScoutTaskInfoFlattened, DomainMessage>.NewOk(taskInfo, FSharpList<DomainMessage>.Empty);

                }));

        }



        /// <summary>
        /// Unlike the Result-based loaders, a missing task here yields ScoutTaskInfoFlattened.Empty
        /// rather than a failure, so callers must compare against Empty themselves.
        /// </summary>
        public static ScoutTaskInfoFlattened GetTask(Guid id)
        {
        
            var entQ = JalverenDb.ScoutTaskRepository.getByEntityId(id.ToString());
        
            if (entQ == null)
            {

                return ScoutTaskInfoFlattened.Empty;
            }
        
            var entityc = entQ.Value;
            var task = entityc.Entity;


            // The found task goes through the same single-element mapTasks path as the workflows,
            // so names and status-dependent fields match the list views.
            var taskInfos = mapTasks(FSharpList<ScoutTask>.Cons(task, FSharpList<ScoutTask>.Empty));


            return SeqModule.Head(taskInfos);
       
        }


    }
}
