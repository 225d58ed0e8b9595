/*
 * Two serializable records bundle storage operations as F# function values, one for users and one
 * for survey categories. Each constructor takes one function per operation and stores it in an
 * internal field, and the matching read-only property returns that same function. A caller invokes
 * a property to get an FSharpAsync, and nothing runs until that async is started. Multi-argument
 * operations are curried functions, so each argument is applied with its own Invoke. The records
 * hold no state beyond these functions and check nothing, so a null passed in comes back out of
 * its property as null.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Jalveren.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// A fixed set of user storage operations that a caller picks from by property name; the
    /// functions it holds decide how each operation is carried out.
    /// </summary>
    [Serializable]
    public sealed class UserEntitiesStore
    {
        /// <summary>
        /// A write returns a Chessie Result, so success and failure both reach the caller as a
        /// value carrying DomainMessage entries rather than as an exception.
        /// </summary>
        internal FSharpFunc<User, FSharpAsync<Chessie.ErrorHandling.Result<User, DomainMessage>>> addReplaceHandler;
        internal FSharpFunc<UserId.T, FSharpAsync<FSharpOption<User>>> getUserHandler;
        /// <summary>
        /// This is curried over two arguments. For example, getAll.Invoke(userType) returns a
        /// function, and .Invoke(paging) on that returns
        /// FSharpAsync&lt;PagingResults&lt;User&gt;&gt;.
        /// </summary>
        internal FSharpFunc<UserType, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>> getAllPagedHandler;
        /// <summary>
        /// Three curried arguments, applied in order: UserType, ClientId.T, then PagingType.
        /// </summary>
        internal FSharpFunc<UserType, FSharpFunc<ClientId.T, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>>> getByClientPagedHandler;
        /// <summary>
        /// Same order as the client lookup, with the supervisor's UserId.T in the middle position.
        /// </summary>
        internal FSharpFunc<UserType, FSharpFunc<UserId.T, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>>> getBySupervisorPagedHandler;
        internal FSharpFunc<ClientId.T, FSharpAsync<FSharpList<SyncableEntityType>>> syncableRespondentsByClientHandler;
        /// <summary>
        /// This returns SyncableEntityType directly inside the async, with no FSharpOption around
        /// it.
        /// </summary>
        internal FSharpFunc<UserId.T, FSharpAsync<SyncableEntityType>> getSyncableSupervisorHandler;
        /// <summary>
        /// Has exactly the same type as getSyncableSupervisorHandler, so the compiler cannot tell
        /// the two apart if they are swapped.
        /// </summary>
        internal FSharpFunc<UserId.T, FSharpAsync<SyncableEntityType>> getSyncableScoutHandler;
        internal FSharpFunc<FSharpList<UserId.T>, FSharpAsync<FSharpList<User>>> getByIdsHandler;
        /// <summary>
        /// Takes a UserType before the string, unlike getByMobileLoginAllTypesHandler, which takes
        /// only the string.
        /// </summary>
        internal FSharpFunc<UserType, FSharpFunc<string, FSharpAsync<FSharpOption<User>>>> getByMobileLoginHandler;
        internal FSharpFunc<string, FSharpAsync<FSharpOption<User>>> getByMobileLoginAllTypesHandler;
        internal FSharpFunc<FSharpList<LocationId.T>, FSharpAsync<FSharpList<User>>> getRespondentsByLocationsHandler;
        /// <summary>
        /// This is the only user operation that is not wrapped in FSharpAsync; calling it returns
        /// the Result immediately.
        /// </summary>
        internal FSharpFunc<UserId.T, FSharpFunc<UserEntityCode, Chessie.ErrorHandling.Result<UserEntityCode, DomainMessage>>> validateUserCodeHandler;
        /// <summary>
        /// Curried as string first, then ClientId.T, and the result is an async UserEntityCode with
        /// no option or Result around it.
        /// </summary>
        internal FSharpFunc<string, FSharpFunc<ClientId.T, FSharpAsync<UserEntityCode>>> generateUserCodeHandler;
        /// <summary>
        /// The lookup key is the UserEntityCode type that validateUserCode and generateUserCode
        /// also work with.
        /// </summary>
        internal FSharpFunc<UserEntityCode, FSharpAsync<FSharpOption<User>>> getByUserCodeHandler;

        /// Dispatch for the 'AddReplace' operation
        public FSharpFunc<User, FSharpAsync<Chessie.ErrorHandling.Result<User, DomainMessage>>> addReplace { get { return addReplaceHandler; } }

        /// Dispatch for the 'Get' operation
        public FSharpFunc<UserId.T, FSharpAsync<FSharpOption<User>>> @get { get { return getUserHandler; } }

        /// Dispatch for the 'GetAll' operation
        public FSharpFunc<UserType, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>> getAll { get { return getAllPagedHandler; } }

        /// Dispatch for the 'GetByClient' operation
        public FSharpFunc<UserType, FSharpFunc<ClientId.T, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>>> getByClient { get { return getByClientPagedHandler; } }

        /// Dispatch for the 'GetBySupervisor' operation
        public FSharpFunc<UserType, FSharpFunc<UserId.T, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>>> getBySupervisor { get { return getBySupervisorPagedHandler; } }

        /// Dispatch for the 'GetSyncableRespondentsForClient' operation
        public FSharpFunc<ClientId.T, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableRespondentsForClient { get { return syncableRespondentsByClientHandler; } }

        /// Dispatch for the 'GetSyncableSupervisor' operation
        public FSharpFunc<UserId.T, FSharpAsync<SyncableEntityType>> getSyncableSupervisor { get { return getSyncableSupervisorHandler; } }

        /// Dispatch for the 'GetSyncableScout' operation
        public FSharpFunc<UserId.T, FSharpAsync<SyncableEntityType>> getSyncableScout { get { return getSyncableScoutHandler; } }

        /// Dispatch for the 'GetByIds' operation
        public FSharpFunc<FSharpList<UserId.T>, FSharpAsync<FSharpList<User>>> getByIds { get { return getByIdsHandler; } }

        /// Dispatch for the 'GetByMobileLogin' operation
        public FSharpFunc<UserType, FSharpFunc<string, FSharpAsync<FSharpOption<User>>>> getByMobileLogin { get { return getByMobileLoginHandler; } }

        /// Dispatch for the 'GetByMobileLoginAllUserTypes' operation
        public FSharpFunc<string, FSharpAsync<FSharpOption<User>>> getByMobileLoginAllUserTypes { get { return getByMobileLoginAllTypesHandler; } }

        /// Dispatch for the 'GetRespondentsByLocations' operation
        public FSharpFunc<FSharpList<LocationId.T>, FSharpAsync<FSharpList<User>>> getRespondentsByLocations { get { return getRespondentsByLocationsHandler; } }

        /// Dispatch for the 'ValidateUserCode' operation
        public FSharpFunc<UserId.T, FSharpFunc<UserEntityCode, Chessie.ErrorHandling.Result<UserEntityCode, DomainMessage>>> validateUserCode { get { return validateUserCodeHandler; } }

        /// Dispatch for the 'GenerateUserCode' operation
        public FSharpFunc<string, FSharpFunc<ClientId.T, FSharpAsync<UserEntityCode>>> generateUserCode { get { return generateUserCodeHandler; } }

        /// Dispatch for the 'GetByUserCode' operation
        public FSharpFunc<UserEntityCode, FSharpAsync<FSharpOption<User>>> getByUserCode { get { return getByUserCodeHandler; } }

        /// <summary>
        /// The parameters are positional and match the property order. getSyncableSupervisor and
        /// getSyncableScout share a type, so passing them in the wrong order still compiles and
        /// quietly swaps their behaviour.
        /// </summary>
        public UserEntitiesStore( FSharpFunc<User, FSharpAsync<Chessie.ErrorHandling.Result<User, DomainMessage>>> addReplace, FSharpFunc<UserId.T, FSharpAsync<FSharpOption<User>>> get, FSharpFunc<UserType, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>> getAll, FSharpFunc<UserType, FSharpFunc<ClientId.T, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>>> getByClient, FSharpFunc<UserType, FSharpFunc<UserId.T, FSharpFunc<DomainPaging.PagingType, FSharpAsync<DomainPaging.PagingResults<User>>>>> getBySupervisor, FSharpFunc<ClientId.T, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableRespondentsForClient, FSharpFunc<UserId.T, FSharpAsync<SyncableEntityType>> getSyncableSupervisor, FSharpFunc<UserId.T, FSharpAsync<SyncableEntityType>> getSyncableScout, FSharpFunc<FSharpList<UserId.T>, FSharpAsync<FSharpList<User>>> getByIds, FSharpFunc<UserType, FSharpFunc<string, FSharpAsync<FSharpOption<User>>>> getByMobileLogin, FSharpFunc<string, FSharpAsync<FSharpOption<User>>> getByMobileLoginAllUserTypes, FSharpFunc<FSharpList<LocationId.T>, FSharpAsync<FSharpList<User>>> getRespondentsByLocations, FSharpFunc<UserId.T, FSharpFunc<UserEntityCode, Chessie.ErrorHandling.Result<UserEntityCode, DomainMessage>>> validateUserCode, FSharpFunc<string, FSharpFunc<ClientId.T, FSharpAsync<UserEntityCode>>> generateUserCode, FSharpFunc<UserEntityCode, FSharpAsync<FSharpOption<User>>> getByUserCode)
        {
            // Each parameter goes into exactly one field. Some field names differ from their
            // parameter names, such as getAll going into getAllPagedHandler.
            this.addReplaceHandler = addReplace;
            this.getUserHandler = get;
            this.getAllPagedHandler = getAll;
            this.getByClientPagedHandler = getByClient;
            this.getBySupervisorPagedHandler = getBySupervisor;
            // getSyncableRespondentsForClient is stored under syncableRespondentsByClientHandler,
            // and its property reads it back from there.
            this.syncableRespondentsByClientHandler = getSyncableRespondentsForClient;
            this.getSyncableSupervisorHandler = getSyncableSupervisor;
            this.getSyncableScoutHandler = getSyncableScout;
            this.getByIdsHandler = getByIds;
            this.getByMobileLoginHandler = getByMobileLogin;
            this.getByMobileLoginAllTypesHandler = getByMobileLoginAllUserTypes;
            this.getRespondentsByLocationsHandler = getRespondentsByLocations;
            this.validateUserCodeHandler = validateUserCode;
            this.generateUserCodeHandler = generateUserCode;
            this.getByUserCodeHandler = getByUserCode;
        }

        /// <summary>
        /// Formats this instance with the F# "%+A" structural format through a PrintfFormat built
        /// on every call.
        /// </summary>
        public override string ToString()
        {
            // PrintFormatToString returns a function that takes the instance, and Invoke(this)
            // applies it to produce the string.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserEntitiesStore, string>>(new PrintfFormat<FSharpFunc<UserEntitiesStore, string>, Unit, string, string, UserEntitiesStore>("%+A")).Invoke(this);
        }

    }
}

namespace Jalveren.Core
{
    /// <summary>
    /// Same function-record shape as UserEntitiesStore, but keyed by CustomerId.T rather than
    /// ClientId.T. Writes report a QueryWriteResult instead of a Chessie Result.
    /// </summary>
    [Serializable]
    public sealed class SurveyCategoryEntitiesStore
    {
        /// <summary>
        /// Unlike the user store, a write here returns QueryWriteResult, which carries no
        /// DomainMessage list.
        /// </summary>
        internal FSharpFunc<SurveyCategory, FSharpAsync<QueryWriteResult>> addReplaceHandler;
        /// <summary>
        /// The result is optional, so a missing id comes back as None rather than as an error.
        /// </summary>
        internal FSharpFunc<SurveyCategoryId.T, FSharpAsync<FSharpOption<SurveyCategory>>> getHandler;
        /// <summary>
        /// Takes the same CustomerId.T key as getSyncableHandler. The two differ in return type, so
        /// swapping them at construction does not compile.
        /// </summary>
        internal FSharpFunc<CustomerId.T, FSharpAsync<FSharpList<SurveyCategory>>> getByCustomerIdHandler;
        internal FSharpFunc<CustomerId.T, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncableHandler;
        /// <summary>
        /// Batch lookup: a list of ids in, a list of categories out.
        /// </summary>
        internal FSharpFunc<FSharpList<SurveyCategoryId.T>, FSharpAsync<FSharpList<SurveyCategory>>> getByIdsHandler;

        /// Dispatch for the 'AddReplace' operation
        public FSharpFunc<SurveyCategory, FSharpAsync<QueryWriteResult>> addReplace { get { return addReplaceHandler; } }

        /// Dispatch for the 'Get' operation
        public FSharpFunc<SurveyCategoryId.T, FSharpAsync<FSharpOption<SurveyCategory>>> @get { get { return getHandler; } }

        /// Dispatch for the 'GetByCustomerId' operation
        public FSharpFunc<CustomerId.T, FSharpAsync<FSharpList<SurveyCategory>>> getByCustomerId { get { return getByCustomerIdHandler; } }

        /// Dispatch for the 'GetSyncable' operation
        public FSharpFunc<CustomerId.T, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncable { get { return getSyncableHandler; } }

        /// Dispatch for the 'GetByIds' operation
        public FSharpFunc<FSharpList<SurveyCategoryId.T>, FSharpAsync<FSharpList<SurveyCategory>>> getByIds { get { return getByIdsHandler; } }

        /// <summary>
        /// Positional like the user store's constructor, with one function per property in the same
        /// order.
        /// </summary>
        public SurveyCategoryEntitiesStore( FSharpFunc<SurveyCategory, FSharpAsync<QueryWriteResult>> addReplace, FSharpFunc<SurveyCategoryId.T, FSharpAsync<FSharpOption<SurveyCategory>>> get, FSharpFunc<CustomerId.T, FSharpAsync<FSharpList<SurveyCategory>>> getByCustomerId, FSharpFunc<CustomerId.T, FSharpAsync<FSharpList<SyncableEntityType>>> getSyncable, FSharpFunc<FSharpList<SurveyCategoryId.T>, FSharpAsync<FSharpList<SurveyCategory>>> getByIds)
        {
            // Plain assignments, so each property returns exactly the function that was passed in
            // here.
            this.addReplaceHandler = addReplace;
            this.getHandler = get;
            this.getByCustomerIdHandler = getByCustomerId;
            this.getSyncableHandler = getSyncable;
            this.getByIdsHandler = getByIds;
        }

        /// <summary>
        /// Works the same as UserEntitiesStore.ToString, with the format typed for this class.
        /// </summary>
        public override string ToString()
        {
            // The "%+A" format is parsed when PrintfFormat is used, so each ToString call pays
            // that cost again.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SurveyCategoryEntitiesStore, string>>(new PrintfFormat<FSharpFunc<SurveyCategoryEntitiesStore, string>, Unit, string, string, SurveyCategoryEntitiesStore>("%+A")).Invoke(this);
        }

    }
}
