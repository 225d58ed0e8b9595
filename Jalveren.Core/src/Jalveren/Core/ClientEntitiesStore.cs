/*
 * Bundles the client data operations as function values in one holder, so callers get every
 * operation through a single object and invoke them without knowing what implements them. The
 * constructor copies each argument into a matching internal field, and each public property
 * returns that field unchanged, so nothing runs at construction. Most operations return async work
 * the caller must start, while validateClientCode returns its Result directly.
 */
using System;
using System.Diagnostics;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Jalveren.Core
{
  /// <summary>
  /// The public properties have no setters, but the backing fields are internal, so other code in
  /// the same assembly can still replace an operation after construction.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class ClientEntitiesStore
  {
    /// <summary>
    /// Hidden from debugger displays, so an instance is inspected through the matching public
    /// property rather than showing each function under two names.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<Client,FSharpAsync<Result<Client,DomainMessage>>> addReplaceClientFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<DomainPaging.PagingType,FSharpAsync<DomainPaging.PagingResults<Client>>> getAllClientsFunc;

    /// <summary>
    /// Curried in two steps: supply the customer id to get a function that then takes the paging
    /// choice, e.g. getClientsByCustomer.Invoke(customerId).Invoke(paging) yields the async page of
    /// clients.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<CustomerId.T,FSharpFunc<DomainPaging.PagingType,FSharpAsync<DomainPaging.PagingResults<Client>>>> getClientsByCustomerFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<ClientId.T,FSharpAsync<FSharpOption<Client>>> getClientFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<ClientId.T,FSharpAsync<SyncableEntityType>> getSyncableClientFunc;

    /// <summary>
    /// Unlike the other operations this one is not async: applying a client id and then a code
    /// returns at once a Result holding either the code or a DomainMessage.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<ClientId.T,FSharpFunc<ClientCode.T,Result<ClientCode.T,DomainMessage>>> validateClientCodeFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<string,FSharpAsync<ClientCode.T>> generateClientCodeFunc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<ClientCode.T,FSharpAsync<FSharpOption<Client>>> getByClientCodeFunc;

    /// <summary>
    /// Indices 0 to 7 follow the constructor's parameter order, and F# reflection orders record
    /// fields by this index, so parameters, fields and indices must change together.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<Client,FSharpAsync<Result<Client,DomainMessage>>> addReplaceClient
    {
      get { return addReplaceClientFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<DomainPaging.PagingType,FSharpAsync<DomainPaging.PagingResults<Client>>> getAllClients
    {
      get { return getAllClientsFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<CustomerId.T,FSharpFunc<DomainPaging.PagingType,FSharpAsync<DomainPaging.PagingResults<Client>>>> getClientsByCustomer
    {
      get { return getClientsByCustomerFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<ClientId.T,FSharpAsync<FSharpOption<Client>>> getClient
    {
      get { return getClientFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<ClientId.T,FSharpAsync<SyncableEntityType>> getSyncableClient
    {
      get { return getSyncableClientFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<ClientId.T,FSharpFunc<ClientCode.T,Result<ClientCode.T,DomainMessage>>> validateClientCode
    {
      get { return validateClientCodeFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<string,FSharpAsync<ClientCode.T>> generateClientCode
    {
      get { return generateClientCodeFunc; }
    }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpFunc<ClientCode.T,FSharpAsync<FSharpOption<Client>>> getByClientCode
    {
      get { return getByClientCodeFunc; }
    }

    /// <summary>
    /// Arguments are stored as given with no null checks, so a null function fails only later, when
    /// a caller invokes that property.
    /// </summary>
    public ClientEntitiesStore(FSharpFunc<Client,FSharpAsync<Result<Client,DomainMessage>>> addReplaceClient, FSharpFunc<DomainPaging.PagingType,FSharpAsync<DomainPaging.PagingResults<Client>>> getAllClients, FSharpFunc<CustomerId.T,FSharpFunc<DomainPaging.PagingType,FSharpAsync<DomainPaging.PagingResults<Client>>>> getClientsByCustomer, FSharpFunc<ClientId.T,FSharpAsync<FSharpOption<Client>>> getClient, FSharpFunc<ClientId.T,FSharpAsync<SyncableEntityType>> getSyncableClient, FSharpFunc<ClientId.T,FSharpFunc<ClientCode.T,Result<ClientCode.T,DomainMessage>>> validateClientCode, FSharpFunc<string,FSharpAsync<ClientCode.T>> generateClientCode, FSharpFunc<ClientCode.T,FSharpAsync<FSharpOption<Client>>> getByClientCode)
    {
      this.addReplaceClientFunc = addReplaceClient;
      this.getAllClientsFunc = getAllClients;
      this.getClientsByCustomerFunc = getClientsByCustomer;
      this.getClientFunc = getClient;
      this.getSyncableClientFunc = getSyncableClient;
      this.validateClientCodeFunc = validateClientCode;
      this.generateClientCodeFunc = generateClientCode;
      this.getByClientCodeFunc = getByClientCode;
    }

    public override string ToString()
    {
      // Builds a printf-style formatter from %+A, which prints each field with its name, then
      // applies it to this instance.
      return PrintFormatToString<FSharpFunc<ClientEntitiesStore,string>>(new PrintfFormat<FSharpFunc<ClientEntitiesStore,string>,Unit,string,string,ClientEntitiesStore>("%+A")).Invoke(this);
    }
  }
}
