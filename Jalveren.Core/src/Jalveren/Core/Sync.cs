/*
 * Immutable records and unions for downloads and store calls: the server timestamp of one
 * download, an entity offered with its sync index, one scout device's record of what it holds of
 * an entity type, the outcome of a write, and a page request with its page of results. Each type
 * hands its values to its StructuralValue or StructuralUnion base through Fields() or CaseFields,
 * in the order of their CompilationMapping indices. ScoutEntitySyncMap alone takes its ordering
 * from SyncMapComparer rather than from its field list.
 */
using System;
using System.Collections;
using App.Logging;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The server's epoch time of a download, written into the sync zip; the phone sends it back
    /// as "changes since" on its next download.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutSyncInfo : StructuralValue<ScoutSyncInfo>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int ServerSyncTimestamp { get; }

        public ScoutSyncInfo(int serverSyncTimestamp)
        {
            ServerSyncTimestamp = serverSyncTimestamp;
        }

        internal override object[] Fields() { return new object[] { ServerSyncTimestamp }; }
    }

    /// <summary>
    /// An entity a store offers for download, by id, with the sync index its last change gave it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SyncableEntityType : StructuralValue<SyncableEntityType>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid EntityId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int SyncIndex { get; }

        public SyncableEntityType(Guid entityId, int syncIndex)
        {
            EntityId = entityId;
            SyncIndex = syncIndex;
        }

        internal override object[] Fields() { return new object[] { EntityId, SyncIndex }; }
    }

    /// <summary>
    /// What one scout's device has been sent of one entity type: entity id to sync index. Ordered
    /// by SyncMapComparer.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutEntitySyncMap : StructuralValue<ScoutEntitySyncMap>
    {
        internal readonly UserId.T userId;
        internal readonly Guid deviceId;
        internal readonly SyncEntityTypeLookup entityType;
        /// <summary>
        /// An immutable F# map from entity id to sync index; FSharpMap keeps its keys sorted and an
        /// update yields a new map, so this record never changes after construction.
        /// </summary>
        internal readonly FSharpMap<Guid, int> syncIndex;

        public ScoutEntitySyncMap(UserId.T userId, Guid deviceId, SyncEntityTypeLookup entityType, FSharpMap<Guid, int> syncIndex)
        {
            this.userId = userId;
            this.deviceId = deviceId;
            this.entityType = entityType;
            this.syncIndex = syncIndex;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public UserId.T UserId { get { return userId; } }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Guid DeviceId { get { return deviceId; } }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SyncEntityTypeLookup EntityType { get { return entityType; } }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpMap<Guid, int> SyncIndex { get { return syncIndex; } }

        /// <summary>
        /// The backing fields are listed in the same order as the property indices 0 to 3.
        /// </summary>
        internal override object[] Fields() { return new object[] { userId, deviceId, entityType, syncIndex }; }

        public override int CompareTo(ScoutEntitySyncMap obj)
        {
            // Ordering rests entirely on SyncMapComparer; the trailing null argument is passed
            // through unchanged.
            return SyncMapComparer.CompareSyncMaps(this, obj, null);
        }

        public override int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before the call, so an object of another type throws
            // InvalidCastException here, while null casts through and reaches the comparer both as
            // object and as typed value.
            return SyncMapComparer.CompareSyncMapsWithComparer(comp, this, obj, (ScoutEntitySyncMap)obj, null);
        }
    }

    /// <summary>
    /// The outcome of a store write.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class QueryWriteResult : StructuralUnion<QueryWriteResult>
    {
        /// <summary>
        /// Tag 0 is WriteSuccess and tag 1 is WriteFailure; the constructor is internal, so outside
        /// code gets a value only through the two members below.
        /// </summary>
        internal QueryWriteResult(int tag) : base(tag) { }

        /// <summary>
        /// WriteSuccess carries no data, so one instance is built once and shared by every read.
        /// </summary>
        public static QueryWriteResult WriteSuccess { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new QueryWriteResult(0);

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static QueryWriteResult NewWriteFailure(string item) { return new WriteFailure(item); }

        [Serializable]
        public class WriteFailure : QueryWriteResult
        {
            internal readonly string item;

            internal WriteFailure(string item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item { get { return item; } }

            /// <summary>
            /// Only the failure text is listed as case data; the tag itself comes from the base.
            /// </summary>
            internal override object[] CaseFields { get { return new object[] { item }; } }
        }
    }

    /// <summary>
    /// Paging of the stores' long listings: which page, and one page of results.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class DomainPaging
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class PagingType : StructuralValue<PagingType>
        {
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int PageNumber { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int PageSize { get; }

            public PagingType(int pageNumber, int pageSize)
            {
                PageNumber = pageNumber;
                PageSize = pageSize;
            }

            internal override object[] Fields() { return new object[] { PageNumber, PageSize }; }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class PagingResults<T> : StructuralValue<PagingResults<T>>
        {
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpList<T> Items { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int TotalCount { get; }

            /// <summary>
            /// TotalCount is stored as given and nothing here ties it to the length of Items, so a
            /// page of 10 items can report a TotalCount of 250.
            /// </summary>
            public PagingResults(FSharpList<T> items, int totalCount)
            {
                Items = items;
                TotalCount = totalCount;
            }

            internal override object[] Fields() { return new object[] { Items, TotalCount }; }
        }
    }
}
