/*
 * Groups the scout task store operations as nine function values passed into the constructor and
 * handed back unchanged through read-only properties, so every call runs whatever implementation
 * the creator supplied. Most queries are curried: a key such as a survey, location, scout, route
 * or supervisor id comes first, then an optional ScoutTaskStatus. getBySupervisor adds a third,
 * optional survey id. Writes report a QueryWriteResult, and all operations return asynchronous F#
 * computations.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Chessie.ErrorHandling;

namespace Jalveren.Core
{
  [Serializable]
  public sealed class ScoutTaskEntitiesStore
  {
  
    /// <summary>
    /// Insert-or-update entry point whose outcome is a QueryWriteResult rather than the Result used
    /// by the route store.
    /// </summary>
    internal readonly FSharpFunc<ScoutTask, FSharpAsync<QueryWriteResult>> addReplaceHandler;

    internal readonly FSharpFunc<ScoutTaskId.T, FSharpAsync<FSharpOption<ScoutTask>>> getHandler;

    /// <summary>
    /// Three curried steps: supervisor UserId, then optional status, then optional SurveyId; for
    /// example getBySupervisor.Invoke(user).Invoke(status).Invoke(survey) returns the async task
    /// list.
    /// </summary>
    internal readonly FSharpFunc<UserId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpFunc<FSharpOption<SurveyId.T>, FSharpAsync<FSharpList<ScoutTask>>>>> getBySupervisorHandler;

    internal readonly FSharpFunc<SurveyId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getBySurveyHandler;

    internal readonly FSharpFunc<LocationId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByLocationHandler;

    /// <summary>
    /// Takes the same UserId type as getBySupervisor, so the two differ only by which function the
    /// creator supplied, not by argument type.
    /// </summary>
    internal readonly FSharpFunc<UserId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByScoutHandler;

    internal readonly FSharpFunc<RouteId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByRouteHandler;

    /// <summary>
    /// Keyed by a single scout UserId rather than a list of ids, unlike the sync queries of the
    /// route and survey stores.
    /// </summary>
    internal readonly FSharpFunc<UserId.T, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableTasksForScoutHandler;

    internal readonly FSharpFunc<FSharpList<ScoutTaskId.T>, FSharpAsync<FSharpList<ScoutTask>>> getByIdsHandler;

    public FSharpFunc<ScoutTask, FSharpAsync<QueryWriteResult>> addReplace
    {
      get
      {
        return this.addReplaceHandler;
      }
    }

    public FSharpFunc<ScoutTaskId.T, FSharpAsync<FSharpOption<ScoutTask>>> get
    {
      get
      {
        return this.getHandler;
      }
    }

    public FSharpFunc<UserId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpFunc<FSharpOption<SurveyId.T>, FSharpAsync<FSharpList<ScoutTask>>>>> getBySupervisor
    {
      get
      {
        return this.getBySupervisorHandler;
      }
    }

    public FSharpFunc<SurveyId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getBySurvey
    {
      get
      {
        return this.getBySurveyHandler;
      }
    }

    public FSharpFunc<LocationId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByLocation
    {
      get
      {
        return this.getByLocationHandler;
      }
    }

    public FSharpFunc<UserId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByScout
    {
      get
      {
        return this.getByScoutHandler;
      }
    }

    public FSharpFunc<RouteId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByRoute
    {
      get
      {
        return this.getByRouteHandler;
      }
    }

    public FSharpFunc<UserId.T, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableTasksForScout
    {
      get
      {
        return this.getSyncableTasksForScoutHandler;
      }
    }

    public FSharpFunc<FSharpList<ScoutTaskId.T>, FSharpAsync<FSharpList<ScoutTask>>> getByIds
    {
      get
      {
        return this.getByIdsHandler;
      }
    }

    /// <summary>
    /// Copies each of the nine arguments into its field without validation; the fields are
    /// readonly, so the set of operations stays fixed for the instance's lifetime.
    /// </summary>
    public ScoutTaskEntitiesStore(FSharpFunc<ScoutTask, FSharpAsync<QueryWriteResult>> addReplace, FSharpFunc<ScoutTaskId.T, FSharpAsync<FSharpOption<ScoutTask>>> get, FSharpFunc<UserId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpFunc<FSharpOption<SurveyId.T>, FSharpAsync<FSharpList<ScoutTask>>>>> getBySupervisor, FSharpFunc<SurveyId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getBySurvey, FSharpFunc<LocationId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByLocation, FSharpFunc<UserId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByScout, FSharpFunc<RouteId.T, FSharpFunc<FSharpOption<ScoutTaskStatus>, FSharpAsync<FSharpList<ScoutTask>>>> getByRoute, FSharpFunc<UserId.T, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableTasksForScout, FSharpFunc<FSharpList<ScoutTaskId.T>, FSharpAsync<FSharpList<ScoutTask>>> getByIds)
    {
      this.addReplaceHandler = addReplace;
      this.getHandler = get;
      this.getBySupervisorHandler = getBySupervisor;
      this.getBySurveyHandler = getBySurvey;
      this.getByLocationHandler = getByLocation;
      this.getByScoutHandler = getByScout;
      this.getByRouteHandler = getByRoute;
      this.getSyncableTasksForScoutHandler = getSyncableTasksForScout;
      this.getByIdsHandler = getByIds;
    }

    /// <summary>
    /// Formats this instance with the F# "%+A" structured printf pattern.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ScoutTaskEntitiesStore, string>>(new PrintfFormat<FSharpFunc<ScoutTaskEntitiesStore, string>, Unit, string, string, ScoutTaskEntitiesStore>("%+A")).Invoke(this);
    }
  }
}
