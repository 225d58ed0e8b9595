/*
 * Holds five survey definition operations as function values fixed at construction and returned
 * as-is by same-named read-only properties. The single and batch lookups, the per-customer query
 * with an optional SurveyDefinitionStatus, the sync query and the asynchronous write reporting a
 * QueryWriteResult are all delegated to the supplied functions.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Chessie.ErrorHandling;

namespace Jalveren.Core
{
  /// <summary>
  /// Serializable applies to the instance's fields, which are all function values.
  /// </summary>
  [Serializable]
  public sealed class SurveyDefinitionEntitiesStore
  {
    
    internal readonly FSharpFunc<SurveyDefinition, FSharpAsync<QueryWriteResult>> addReplaceHandler;

    internal readonly FSharpFunc<SurveyId.T, FSharpAsync<FSharpOption<SurveyDefinition>>> getHandler;

    /// <summary>
    /// Curried: applying a CustomerId first and then an optional status yields the async list.
    /// </summary>
    internal readonly FSharpFunc<CustomerId.T, FSharpFunc<FSharpOption<SurveyDefinitionStatus>, FSharpAsync<FSharpList<SurveyDefinition>>>> getByCustomerHandler;

    /// <summary>
    /// Takes a batch of survey ids and returns SyncableEntityType values rather than
    /// SurveyDefinition records.
    /// </summary>
    internal readonly FSharpFunc<FSharpList<SurveyId.T>, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableSurveysHandler;

    internal readonly FSharpFunc<FSharpList<SurveyId.T>, FSharpAsync<FSharpList<SurveyDefinition>>> getByIdsHandler;

    public FSharpFunc<SurveyDefinition, FSharpAsync<QueryWriteResult>> addReplace
    {
      get
      {
        return this.addReplaceHandler;
      }
    }

    public FSharpFunc<SurveyId.T, FSharpAsync<FSharpOption<SurveyDefinition>>> get
    {
      get
      {
        return this.getHandler;
      }
    }

    public FSharpFunc<CustomerId.T, FSharpFunc<FSharpOption<SurveyDefinitionStatus>, FSharpAsync<FSharpList<SurveyDefinition>>>> getByCustomer
    {
      get
      {
        return this.getByCustomerHandler;
      }
    }

    public FSharpFunc<FSharpList<SurveyId.T>, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableSurveys
    {
      get
      {
        return this.getSyncableSurveysHandler;
      }
    }

    public FSharpFunc<FSharpList<SurveyId.T>, FSharpAsync<FSharpList<SurveyDefinition>>> getByIds
    {
      get
      {
        return this.getByIdsHandler;
      }
    }

    /// <summary>
    /// Assigns the five arguments in parameter order with no checks; the instance keeps these exact
    /// function objects.
    /// </summary>
    public SurveyDefinitionEntitiesStore(FSharpFunc<SurveyDefinition, FSharpAsync<QueryWriteResult>> addReplace, FSharpFunc<SurveyId.T, FSharpAsync<FSharpOption<SurveyDefinition>>> get, FSharpFunc<CustomerId.T, FSharpFunc<FSharpOption<SurveyDefinitionStatus>, FSharpAsync<FSharpList<SurveyDefinition>>>> getByCustomer, FSharpFunc<FSharpList<SurveyId.T>, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableSurveys, FSharpFunc<FSharpList<SurveyId.T>, FSharpAsync<FSharpList<SurveyDefinition>>> getByIds)
    {
      this.addReplaceHandler = addReplace;
      this.getHandler = get;
      this.getByCustomerHandler = getByCustomer;
      this.getSyncableSurveysHandler = getSyncableSurveys;
      this.getByIdsHandler = getByIds;
    }

    /// <summary>
    /// Renders the instance through F#'s "%+A" printf pattern.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SurveyDefinitionEntitiesStore, string>>(new PrintfFormat<FSharpFunc<SurveyDefinitionEntitiesStore, string>, Unit, string, string, SurveyDefinitionEntitiesStore>("%+A")).Invoke(this);
    }
  }
}
