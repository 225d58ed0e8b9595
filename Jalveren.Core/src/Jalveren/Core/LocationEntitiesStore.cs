/*
 * Groups the location data operations as function values in one holder, so callers reach all ten
 * through a single object. Construction only copies each argument into its internal field, and
 * each public property returns that field as is, so no operation runs until a caller invokes it.
 * Single lookups return an option, list lookups an FSharpList, and every operation except
 * validateLocationCode yields async work the caller must run.
 */
using System;
using System.Diagnostics;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Jalveren.Core
{
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class LocationEntitiesStore
  {
    /// <summary>
    /// Kept out of debugger displays so an instance is inspected through the matching public
    /// property instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<LocationItem,FSharpAsync<Result<LocationItem,DomainMessage>>> addReplaceFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<LocationId.T,FSharpAsync<FSharpOption<LocationItem>>> getLocationFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<LocationId.T,FSharpAsync<FSharpList<LocationItem>>> getByParentIdFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<ClientId.T,FSharpAsync<FSharpList<LocationItem>>> getByClientFunc;

    /// <summary>
    /// Two-step curried lookup: a client id, then an optional location id, yielding async a pair of
    /// an optional location and a list of locations, e.g.
    /// getByClientAndParent.Invoke(clientId).Invoke(FSharpOption&lt;LocationId.T&gt;.None) calls it
    /// without a location id.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<ClientId.T,FSharpFunc<FSharpOption<LocationId.T>,FSharpAsync<Tuple<FSharpOption<LocationItem>,FSharpList<LocationItem>>>>> getByClientAndParentFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<ClientId.T,FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableLocationsForClientFunc;

    /// <summary>
    /// Takes a whole FSharpList of ids in one call and returns the matched items as one list.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<FSharpList<LocationId.T>,FSharpAsync<FSharpList<LocationItem>>> getByIdsFunc;

    /// <summary>
    /// Synchronous, unlike its neighbours: given a location id and then a code, it returns a Result
    /// holding either the code or a DomainMessage.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<LocationId.T,FSharpFunc<LocationEntityCode,Result<LocationEntityCode,DomainMessage>>> validateLocationCodeFunc;

    /// <summary>
    /// The string comes first and the client id second, the reverse of the client-first order in
    /// getByClientAndParent, so partial application fixes the string, not the client.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<string,FSharpFunc<ClientId.T,FSharpAsync<LocationEntityCode>>> generateLocationCodeFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<LocationEntityCode,FSharpAsync<FSharpOption<LocationItem>>> getByLocationCodeFunc;

    /// <summary>
    /// Indices 0 to 9 follow the constructor's parameter order, and F# reflection lists record
    /// fields by this index, so parameters, fields and indices must change together.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<LocationItem,FSharpAsync<Result<LocationItem,DomainMessage>>> addReplace
    {
      get { return addReplaceFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<LocationId.T,FSharpAsync<FSharpOption<LocationItem>>> getLocation
    {
      get { return getLocationFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<LocationId.T,FSharpAsync<FSharpList<LocationItem>>> getByParentId
    {
      get { return getByParentIdFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<ClientId.T,FSharpAsync<FSharpList<LocationItem>>> getByClient
    {
      get { return getByClientFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<ClientId.T,FSharpFunc<FSharpOption<LocationId.T>,FSharpAsync<Tuple<FSharpOption<LocationItem>,FSharpList<LocationItem>>>>> getByClientAndParent
    {
      get { return getByClientAndParentFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<ClientId.T,FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableLocationsForClient
    {
      get { return getSyncableLocationsForClientFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<FSharpList<LocationId.T>,FSharpAsync<FSharpList<LocationItem>>> getByIds
    {
      get { return getByIdsFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpFunc<LocationId.T,FSharpFunc<LocationEntityCode,Result<LocationEntityCode,DomainMessage>>> validateLocationCode
    {
      get { return validateLocationCodeFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpFunc<string,FSharpFunc<ClientId.T,FSharpAsync<LocationEntityCode>>> generateLocationCode
    {
      get { return generateLocationCodeFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public FSharpFunc<LocationEntityCode,FSharpAsync<FSharpOption<LocationItem>>> getByLocationCode
    {
      get { return getByLocationCodeFunc; }
    }

    /// <summary>
    /// Each parameter goes to its field in index order; no argument is checked, so a null function
    /// fails only when its property is later invoked.
    /// </summary>
    public LocationEntitiesStore(FSharpFunc<LocationItem,FSharpAsync<Result<LocationItem,DomainMessage>>> addReplace, FSharpFunc<LocationId.T,FSharpAsync<FSharpOption<LocationItem>>> getLocation, FSharpFunc<LocationId.T,FSharpAsync<FSharpList<LocationItem>>> getByParentId, FSharpFunc<ClientId.T,FSharpAsync<FSharpList<LocationItem>>> getByClient, FSharpFunc<ClientId.T,FSharpFunc<FSharpOption<LocationId.T>,FSharpAsync<Tuple<FSharpOption<LocationItem>,FSharpList<LocationItem>>>>> getByClientAndParent, FSharpFunc<ClientId.T,FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableLocationsForClient, FSharpFunc<FSharpList<LocationId.T>,FSharpAsync<FSharpList<LocationItem>>> getByIds, FSharpFunc<LocationId.T,FSharpFunc<LocationEntityCode,Result<LocationEntityCode,DomainMessage>>> validateLocationCode, FSharpFunc<string,FSharpFunc<ClientId.T,FSharpAsync<LocationEntityCode>>> generateLocationCode, FSharpFunc<LocationEntityCode,FSharpAsync<FSharpOption<LocationItem>>> getByLocationCode)
    {
      this.addReplaceFunc = addReplace;
      this.getLocationFunc = getLocation;
      this.getByParentIdFunc = getByParentId;
      this.getByClientFunc = getByClient;
      this.getByClientAndParentFunc = getByClientAndParent;
      this.getSyncableLocationsForClientFunc = getSyncableLocationsForClient;
      this.getByIdsFunc = getByIds;
      this.validateLocationCodeFunc = validateLocationCode;
      this.generateLocationCodeFunc = generateLocationCode;
      this.getByLocationCodeFunc = getByLocationCode;
    }

    public override string ToString()
    {
      // Creates the %+A formatter typed for this record, which prints fields with their names, and
      // applies it to this instance.
      return PrintFormatToString<FSharpFunc<LocationEntitiesStore,string>>(new PrintfFormat<FSharpFunc<LocationEntitiesStore,string>,Unit,string,string,LocationEntitiesStore>("%+A")).Invoke(this);
    }
  }
}
