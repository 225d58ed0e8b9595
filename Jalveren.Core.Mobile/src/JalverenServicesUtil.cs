/*
 * Turns Chessie results into OperationResult values and builds SurveyResultWorkflowWrapper values
 * for stored survey results. Each wrapper pairs a result with its survey definition and with
 * respondent, route and location names, using placeholder strings when a name cannot be resolved.
 * The single-id path reads the repositories on each lookup. The by-status path first reads each
 * distinct definition, user, route and location once, then resolves every result against those
 * lists. The class also saves results after the skip rules are applied, adds ids to the push queue
 * and deletes results, with all state kept in the JalverenDb repositories.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Jalveren.Core.Mobile.Repository;


namespace Jalveren.Core.Mobile
{
    public static partial class JalverenServicesUtil
    {
        /// <summary>
        /// Maps a Chessie result onto OperationResult: Bad becomes Fail with default(T), and Ok
        /// becomes OK with its value and an empty message array.
        /// </summary>
        public static OperationResult<T> getROPOperationResult<T>(Chessie.ErrorHandling.Result<T, DomainMessage> result)
        {
            if (result.IsBad)
            {
                // Each DomainMessage is turned into text by ToString, and a null message becomes
                // an empty string, so the array has one entry per message.
                var messages = ((Chessie.ErrorHandling.Result<T, DomainMessage>.Bad)result).Item;
                return new OperationResult<T>(
                    default(T),
                    messages.Select(x => x == null ? "" : x.ToString()).ToArray(),
                    OperationStatus.Fail
                );
            }

            // Item1 of Ok is the value; the messages that Ok also carries are not passed on.
            var ok = (Chessie.ErrorHandling.Result<T, DomainMessage>.Ok)result;
            return new OperationResult<T>(
                ok.Item1, 
                new string[0], 
                OperationStatus.OK
            );
        }

        /// <summary>
        /// Always returns Some. arg must be Some, because its Value is read without a check. Each
        /// name is read from a repository at the time of the call.
        /// </summary>
        internal static FSharpOption<SurveyResultWorkflowWrapper> mkWorkflowWrapperOpt(SurveyResult surveyResult, FSharpOption<SurveyDefinition> arg, Unit unitVar)
        {
            var sd = arg.Value;

            // The cast is reached only for a non-anonymous respondent, and a null result stands
            // for None, meaning no stored user.
            var respondentOpt = surveyResult.respondent.IsAnonymousRespondent ? null :
                    JalverenDb.UserRepository.getByEntityId(
                        ((SurveyResultRespondent.DefinedRespondent)surveyResult.respondent).Item.Item.ToString());

            // An anonymous respondent gives "Anonymous", a defined one with no stored user gives
            // "---", and otherwise the user's full name is used.
            var respondentName = surveyResult.respondent.IsAnonymousRespondent ? "Anonymous" :
                    respondentOpt == null ? "---" :
                    respondentOpt.Value.Entity.GetUserInfo.GetFullName;

            // A null routeId is None, so no repository read happens for a result without a route.
            var routeOpt = surveyResult.routeId == null ? null
                            : JalverenDb.RouteRepository.getByEntityId(surveyResult.routeId.Value.Item.ToString());

            // "---" means the result has no route and "----" means its route id has no stored
            // route.
            var routeName = surveyResult.routeId == null ? "---" 
                            : routeOpt == null ? "----" :
                            routeOpt.Value.Entity.Name;

            var locationOpt = surveyResult.locationId == null ? null
                            : JalverenDb.LocationRepository.getLocationByEntityId(surveyResult.locationId.Value.Item.ToString());

            // With no location id the name is "---", but an id with no stored location gives an
            // empty string.
            var location = surveyResult.locationId == null ? "---" 
                            : locationOpt == null ? "" : 
                            locationOpt.Value.Entity.Name;
            
            return FSharpOption<SurveyResultWorkflowWrapper>.Some(
                SurveyResultWorkflow.toWorkflowWrapper(
                    sd, surveyResult, respondentName, location, routeName
                )
            );
        }


        /// <summary>
        /// mkWorkflowWrapperOpt with the names read from the loaded respondents, routes and
        /// locations instead of the repositories (the same placeholders for what is missing); the
        /// wrapper is put in front of the list built so far. The definition option must be Some.
        /// </summary>
        internal static FSharpList<FSharpOption<SurveyResultWorkflowWrapper>> mkWorkflowWrapperFromCaches(FSharpList<User> respondents, FSharpList<Route> routes,
            FSharpList<LocationItem> locations, FSharpList<FSharpOption<SurveyResultWorkflowWrapper>> accList, SurveyResult sr, FSharpOption<SurveyDefinition> sdo, Unit unitVar)
        {
            // A failed as-cast means the respondent is anonymous, which leads to "Anonymous"
            // below.
            var defined = sr.respondent as SurveyResultRespondent.DefinedRespondent;
            var respondent = defined == null ? null : respondents.FirstOrDefault(x => x.GetId.Equals(defined.Item));
            var route = sr.routeId == null ? null : routes.FirstOrDefault(x => x.Id.Equals(sr.routeId.Value));
            var location = sr.locationId == null ? null : locations.FirstOrDefault(x => x.Id.Equals(sr.locationId.Value));
            // The placeholder choices match mkWorkflowWrapperOpt: for example, a route id with no
            // entry in routes gives "----", and a missing route id gives "---".
            var wrapper = SurveyResultWorkflow.toWorkflowWrapper(sdo.Value, sr,
                defined == null ? "Anonymous" : respondent == null ? "---" : respondent.GetUserInfo.GetFullName,
                location != null ? location.Name : sr.locationId == null ? "---" : "",
                route != null ? route.Name : sr.routeId == null ? "---" : "----");
            // Consing puts each new wrapper ahead of earlier ones, so the caller's fold builds its
            // list in reverse.
            return FSharpList<FSharpOption<SurveyResultWorkflowWrapper>>.Cons(FSharpOption<SurveyResultWorkflowWrapper>.Some(wrapper), accList);
        }

        /// <summary>
        /// The result with the survey's skip rules applied (SurveyResultWorkflow
        /// .scanAndUpdateSkippedQuestions), stored; the stored result is returned.
        /// </summary>
        internal static SurveyResult surveyPreSaveChecksAndUpdatesAndSave(SurveyDefinition survey, SurveyResult result)
        {
            // The updated result is both saved and returned, so the caller holds exactly what was
            // stored.
            var updated = SurveyResultWorkflow.scanAndUpdateSkippedQuestions(survey, result);
            JalverenDb.SurveyResultRepository.save(SurveyResultMapping.createLocalEntity(updated));
            return updated;
        }

        /// <summary>
        /// The ids put in the stored push queue for the next push (MobilePushService.addToPush).
        /// </summary>
        internal static void addToPushQueue(System.Collections.Generic.IEnumerable<MobilePushId> ids)
        {
            // The queue is read once, and all ids are folded into its entity before a single save.
            var queue = JalverenDb.MobileToServerPushRepository.get();
            // For ids [a, b] the entity becomes addToPush(b, addToPush(a, q)). With no ids, the
            // stored entity is saved unchanged.
            JalverenDb.MobileToServerPushRepository.save(queue.UpdateEntity(ids.Aggregate(queue.Entity, (q, id) => MobilePushService.addToPush(id, q))));
        }

        /// <summary>
        /// Deletes the stored result with this id (a survey the scout cancels).
        /// </summary>
        public static void removeSurveyResult(string surveyResultId) => JalverenDb.SurveyResultRepository.remove(surveyResultId);

        /// <summary>
        /// Returns None when either the result or its survey definition is not stored. Otherwise it
        /// returns the Some that mkWorkflowWrapperOpt builds.
        /// </summary>
        public static FSharpOption<SurveyResultWorkflowWrapper> loadSurveyResultWorkflowWrapper(Guid surveyResultId)
        {
            // A null value from the Unwrapped lookup is None, meaning no stored result with this
            // id.
            var sro = JalverenDb.SurveyResultRepository.getByEntityIdUnwrapped(surveyResultId.ToString());
            if (sro == null)
                return null;
            var sr = sro.Value;
            var sdo = JalverenDb.SurveyDefinitionRepository.getByEntityIdUnwrapped(sr.surveyId.Item.ToString());

            if (sdo == null)
                return null;
                
            var wrapper = mkWorkflowWrapperOpt(sr, sdo, null);
            return wrapper;
        }

        /// <summary>Load workflows by status, filter by definitionId if specified.</summary>       
        public static FSharpList<SurveyResultWorkflowWrapper> loadSurveyResultWorkflowWrappersByStatus(FSharpOption<SurveyId.T> surveyDefId, SurveyResultStatus status)
        {
            // A null surveyDefId is None and means no filter. Otherwise only results whose
            // surveyId equals the given id are kept.
            var filteredResults = JalverenDb.SurveyResultRepository
                                    .getByStatus(status)
                                    .Select(x => x.Entity)
                                    .Where(sr => 
                                        /* no surveyDefId filter if non specified */
                                        surveyDefId == null ? true :
                                        
                                        /* otherwise return those results with matching definitionId */
                                        sr.surveyId.Equals(surveyDefId.Value));


            // Taking a list runs the status query and filter once. The five passes below would
            // otherwise each run the lazy query again.
            var filteredResultsList = filteredResults.ToList();

            // Only distinct ids are read, so three results for one survey cost a single definition
            // read.
            var sdefIdList = filteredResultsList.Select(sr => sr.surveyId).Distinct().ToList();
            // A missing definition is consed as null (None) and removed by the Where. The Cons
            // order reverses the list, which is harmless here because lookups go by id.
            var surveyCache = ListModule.OfSeq(sdefIdList
                                .Aggregate(
                                    FSharpList<FSharpOption<SurveyDefinition>>.Empty, 
                                    (accList, sid) => {
                                        var x = JalverenDb.SurveyDefinitionRepository
                                                    .getByEntityId(sid.Item.ToString());
                                        /* return either None or Some(x) to list */
                                        return FSharpList<FSharpOption<SurveyDefinition>>.Cons(
                                            x == null ? null : FSharpOption<SurveyDefinition>.Some(x.Value.Entity), accList);
                                    })
                                .Where(x => x != null)
                                .Select(x => x.Value));
            
            // The Where drops anonymous respondents before the cast, which would otherwise throw
            // on them.
            var respondentIdList = filteredResultsList
                                        .Where(x => !x.respondent.IsAnonymousRespondent)
                                        .Select(x => ((SurveyResultRespondent.DefinedRespondent)x.respondent).Item);

            // Same pattern as surveyCache: each distinct respondent id is read once, and users
            // that are not found are dropped.
            var cachedRespondents = ListModule.OfSeq(respondentIdList
                                        .Distinct().ToList()
                                        .Aggregate(
                                            FSharpList<FSharpOption<User>>.Empty, 
                                            (acc, id) => {
                                                var x = JalverenDb.UserRepository
                                                            .getByEntityId(id.Item.ToString());
                                                return FSharpList<FSharpOption<User>>.Cons(
                                                    x == null ? null : FSharpOption<User>.Some(x.Value.Entity), acc);
                                            })
                                        .Where(x => x != null)
                                        .Select(x => x.Value));
            

            // Results without a route (None) are skipped before .Value is read, and duplicate
            // route ids are read only once.
            var _routeIdNoEmptyResults = filteredResultsList.Where(sr => sr.routeId != null).Select(sr => sr.routeId.Value).Distinct();
            
            var cachedRoutes = ListModule.OfSeq(_routeIdNoEmptyResults
                                .Aggregate(
                                    FSharpList<FSharpOption<Route>>.Empty,
                                    (acc, id) => {
                                        var x = JalverenDb.RouteRepository
                                                    .getByEntityId(id.Item.ToString());
                                        return FSharpList<FSharpOption<Route>>.Cons(
                                            x == null ? null : FSharpOption<Route>.Some(x.Value.Entity), acc);
                                    })
                                .Where(x => x != null)
                                .Select(x => x.Value));

            // The same filtering is applied to location ids, with getLocationByEntityId reading
            // each distinct id once.
            var _locationIdsNoEmptyResults = filteredResultsList.Where(x => x.locationId != null).Select(x => x.locationId.Value).Distinct();
            var cachedLocations = ListModule.OfSeq(_locationIdsNoEmptyResults
                                .Aggregate(
                                    FSharpList<FSharpOption<LocationItem>>.Empty,
                                    (acc, id) => {
                                        var x = JalverenDb.LocationRepository
                                                    .getLocationByEntityId(id.Item.ToString());
                                        return FSharpList<FSharpOption<LocationItem>>.Cons(
                                            x == null ? null : FSharpOption<LocationItem>.Some(x.Value.Entity), acc);
                                    })
                                .Where(x => x != null)
                                .Select(x => x.Value));

            // The fold conses onto the front, so the final list is in reverse of
            // filteredResultsList: results r1, r2, r3 come out as r3, r2, r1.
            var workflowList = filteredResultsList
                                    .Aggregate(
                                        FSharpList<FSharpOption<SurveyResultWorkflowWrapper>>.Empty,
                                        (accList, sr) => {
                                            // The definition is looked up in the preloaded list
                                            // rather than the repository. A null from TryFind is
                                            // None.
                                            var sdo = SeqModule.TryFind(
                                                FSharpFunc<SurveyDefinition, bool>.FromConverter(x => x.Id.Equals(sr.surveyId)),
                                                surveyCache);
                                            
                                            /* if survey def cannot be found, ignore it */
                                            if (sdo == null)
                                                return FSharpList<FSharpOption<SurveyResultWorkflowWrapper>>.Cons(null, accList);
                                            
                                            // Names come from the preloaded lists, so no further
                                            // repository reads happen for this result.
                                            return mkWorkflowWrapperFromCaches(cachedRespondents, cachedRoutes, cachedLocations, accList, sr, sdo, null);
                                        })
                                    .Where(x => x != null)
                                    .Select(x => x.Value);

            // The Where and Select above drop the nulls placed for results without a definition
            // and unwrap the rest. OfSeq keeps their reversed order.
            return ListModule.OfSeq(workflowList);
        }
    }
}
