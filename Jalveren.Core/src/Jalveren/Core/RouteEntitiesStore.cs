/*
 * Bundles the route persistence operations as nine function values that the creator passes into
 * the constructor once. Callers read each one back through a same-named read-only property and
 * invoke it. The class runs no logic of its own: each property returns the readonly field the
 * constructor filled, so every call goes straight to whichever function was supplied. All lookups
 * and the write return asynchronous F# computations; only code validation returns its result
 * directly.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Chessie.ErrorHandling;

namespace Jalveren.Core
{
  /// <summary>
  /// Serializable covers the whole instance, so serializing it means serializing the supplied
  /// function objects held in the fields.
  /// </summary>
  [Serializable]
  public sealed class RouteEntitiesStore
  {
   
    /// <summary>
    /// Write path that reports through a Chessie Result carrying either the stored route or a
    /// DomainMessage, unlike the QueryWriteResult used by the scout task and survey stores.
    /// </summary>
    internal readonly FSharpFunc<Route, FSharpAsync<Result<Route, DomainMessage>>> addReplaceHandler;

    /// <summary>
    /// Single lookup by id; the option type lets the supplied function report that no route
    /// matched.
    /// </summary>
    internal readonly FSharpFunc<RouteId.T, FSharpAsync<FSharpOption<Route>>> getRouteHandler;

    internal readonly FSharpFunc<LocationId.T, FSharpAsync<FSharpList<Route>>> getByParentLocationHandler;

    internal readonly FSharpFunc<ClientId.T, FSharpAsync<FSharpList<Route>>> getByClientIdHandler;

    /// <summary>
    /// Maps a batch of route ids to SyncableEntityType values rather than to Route records.
    /// </summary>
    internal readonly FSharpFunc<FSharpList<RouteId.T>, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableRoutesHandler;

    internal readonly FSharpFunc<FSharpList<RouteId.T>, FSharpAsync<FSharpList<Route>>> getByIdsHandler;

    /// <summary>
    /// Curried in two steps: applying a RouteId yields a function of RouteEntityCode. It is the
    /// only handler here that is not async, so validateRouteCode.Invoke(id).Invoke(code) hands back
    /// the Result immediately.
    /// </summary>
    internal readonly FSharpFunc<RouteId.T, FSharpFunc<RouteEntityCode, Result<RouteEntityCode, DomainMessage>>> validateRouteCodeHandler;

    /// <summary>
    /// Also curried, taking a string first and then a ClientId, and producing the new
    /// RouteEntityCode asynchronously.
    /// </summary>
    internal readonly FSharpFunc<string, FSharpFunc<ClientId.T, FSharpAsync<RouteEntityCode>>> generateRouteCodeHandler;

    internal readonly FSharpFunc<RouteEntityCode, FSharpAsync<FSharpOption<Route>>> getByRouteCodeHandler;

    public FSharpFunc<Route, FSharpAsync<Result<Route, DomainMessage>>> addReplace
    {
      get
      {
        return this.addReplaceHandler;
      }
    }

    public FSharpFunc<RouteId.T, FSharpAsync<FSharpOption<Route>>> getRoute
    {
      get
      {
        return this.getRouteHandler;
      }
    }

    public FSharpFunc<LocationId.T, FSharpAsync<FSharpList<Route>>> getByParentLocation
    {
      get
      {
        return this.getByParentLocationHandler;
      }
    }

    public FSharpFunc<ClientId.T, FSharpAsync<FSharpList<Route>>> getByClientId
    {
      get
      {
        return this.getByClientIdHandler;
      }
    }

    public FSharpFunc<FSharpList<RouteId.T>, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableRoutes
    {
      get
      {
        return this.getSyncableRoutesHandler;
      }
    }

    public FSharpFunc<FSharpList<RouteId.T>, FSharpAsync<FSharpList<Route>>> getByIds
    {
      get
      {
        return this.getByIdsHandler;
      }
    }

    public FSharpFunc<RouteId.T, FSharpFunc<RouteEntityCode, Result<RouteEntityCode, DomainMessage>>> validateRouteCode
    {
      get
      {
        return this.validateRouteCodeHandler;
      }
    }

    public FSharpFunc<string, FSharpFunc<ClientId.T, FSharpAsync<RouteEntityCode>>> generateRouteCode
    {
      get
      {
        return this.generateRouteCodeHandler;
      }
    }

    public FSharpFunc<RouteEntityCode, FSharpAsync<FSharpOption<Route>>> getByRouteCode
    {
      get
      {
        return this.getByRouteCodeHandler;
      }
    }

    /// <summary>
    /// Stores each argument in its matching field in parameter order, with no null checks; a null
    /// argument only shows up when the matching property's value is invoked.
    /// </summary>
    public RouteEntitiesStore(FSharpFunc<Route, FSharpAsync<Result<Route, DomainMessage>>> addReplace, FSharpFunc<RouteId.T, FSharpAsync<FSharpOption<Route>>> getRoute, FSharpFunc<LocationId.T, FSharpAsync<FSharpList<Route>>> getByParentLocation, FSharpFunc<ClientId.T, FSharpAsync<FSharpList<Route>>> getByClientId, FSharpFunc<FSharpList<RouteId.T>, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableRoutes, FSharpFunc<FSharpList<RouteId.T>, FSharpAsync<FSharpList<Route>>> getByIds, FSharpFunc<RouteId.T, FSharpFunc<RouteEntityCode, Result<RouteEntityCode, DomainMessage>>> validateRouteCode, FSharpFunc<string, FSharpFunc<ClientId.T, FSharpAsync<RouteEntityCode>>> generateRouteCode, FSharpFunc<RouteEntityCode, FSharpAsync<FSharpOption<Route>>> getByRouteCode)
    {
      this.addReplaceHandler = addReplace;
      this.getRouteHandler = getRoute;
      this.getByParentLocationHandler = getByParentLocation;
      this.getByClientIdHandler = getByClientId;
      this.getSyncableRoutesHandler = getSyncableRoutes;
      this.getByIdsHandler = getByIds;
      this.validateRouteCodeHandler = validateRouteCode;
      this.generateRouteCodeHandler = generateRouteCode;
      this.getByRouteCodeHandler = getByRouteCode;
    }

    /// <summary>
    /// Builds an F# printf formatter from the "%+A" pattern and applies it to this instance,
    /// producing F# structured text.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RouteEntitiesStore, string>>(new PrintfFormat<FSharpFunc<RouteEntitiesStore, string>, Unit, string, string, RouteEntitiesStore>("%+A")).Invoke(this);
    }
  }
}
