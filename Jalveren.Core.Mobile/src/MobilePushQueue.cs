/*
 * The push queue is built from three parts: a two-case status, a six-case union naming what to
 * push, and an entry record that pairs them with the time the entry was queued. MobileToServerPush
 * holds the whole queue as one F# list. MobilePushService never changes a queue in place; each
 * call returns a new one. addToPush removes any entry with an equal id and puts a fresh pending
 * entry at the head, and markPushed rebuilds the list, turning matching entries to Pushed by id
 * kind and id text.
 */
using System;
using Jalveren.Core.Mobile.Repository;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// Where a queued entry stands: waiting for the next push, or acknowledged by the server.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class MobilePushStatus : StructuralUnion<MobilePushStatus>
    {
        /// <summary>
        /// The two statuses exist once each; the array index equals the tag, which equals the
        /// UnionCase number.
        /// </summary>
        internal static readonly MobilePushStatus[] _unique = { new MobilePushStatus(0), new MobilePushStatus(1) };

        internal MobilePushStatus(int _tag) : base(_tag) { }

        public static MobilePushStatus PendingPush { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique[0]; } }
        public static MobilePushStatus Pushed { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique[1]; } }

        /// <summary>
        /// These tests read the tag rather than comparing references, so they also hold for an
        /// instance built through the internal constructor, not taken from _unique.
        /// </summary>
        public bool IsPendingPush => _tag == 0;
        public bool IsPushed => _tag == 1;
    }

    /// <summary>
    /// What a queued entry pushes: an entity by its id (read from the local database when pushed),
    /// a route addition whole, or a picture by its file name in the camera's image folder.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class MobilePushId : StructuralUnion<MobilePushId>
    {
        /// <summary>
        /// The tags 0 to 5 passed up by the nested case classes must match the UnionCase numbers on
        /// the factories below and the Is… tests; PushUtils.pushIdTypeTag and markPushed compare by
        /// kind.
        /// </summary>
        internal MobilePushId(int _tag) : base(_tag) { }

        /// <summary>
        /// These factories are the public way to build a case, since every nested constructor is
        /// internal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static MobilePushId NewSurveyResultPushId(SurveyResultId.T item) { return new SurveyResultPushId(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static MobilePushId NewTaskPushId(ScoutTaskId.T item) { return new TaskPushId(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static MobilePushId NewLocationPushId(LocationId.T item) { return new LocationPushId(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static MobilePushId NewRespondentPushId(UserId.T item) { return new RespondentPushId(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static MobilePushId NewRouteAddLocationId(RouteAddLocationInfo item) { return new RouteAddLocationId(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static MobilePushId NewImagePushId(string item) { return new ImagePushId(item); }

        /// <summary>
        /// Each test reads the tag the case's constructor passed to the base class.
        /// </summary>
        public bool IsSurveyResultPushId => _tag == 0;
        public bool IsTaskPushId => _tag == 1;
        public bool IsLocationPushId => _tag == 2;
        public bool IsRespondentPushId => _tag == 3;
        public bool IsRouteAddLocationId => _tag == 4;
        public bool IsImagePushId => _tag == 5;

        /// <summary>
        /// Each case class holds one value; Field(case, 0) marks it as that case's first and only
        /// field for FSharp.Core's reflection.
        /// </summary>
        [Serializable]
        public sealed class SurveyResultPushId : MobilePushId
        {
            internal readonly SurveyResultId.T item;
            internal SurveyResultPushId(SurveyResultId.T item) : base(0) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public SurveyResultId.T Item => item;

            /// <summary>
            /// Hands the case's one value to the base class as its field list.
            /// </summary>
            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class TaskPushId : MobilePushId
        {
            internal readonly ScoutTaskId.T item;
            internal TaskPushId(ScoutTaskId.T item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ScoutTaskId.T Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class LocationPushId : MobilePushId
        {
            internal readonly LocationId.T item;
            internal LocationPushId(LocationId.T item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public LocationId.T Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class RespondentPushId : MobilePushId
        {
            internal readonly UserId.T item;
            internal RespondentPushId(UserId.T item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public UserId.T Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class RouteAddLocationId : MobilePushId
        {
            /// <summary>
            /// The whole route-addition record is queued, not just an id; idText identifies it by
            /// its LocationId.
            /// </summary>
            internal readonly RouteAddLocationInfo item;
            internal RouteAddLocationId(RouteAddLocationInfo item) : base(4) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public RouteAddLocationInfo Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class ImagePushId : MobilePushId
        {
            /// <summary>
            /// Holds a file name, not a path; PushAttachment joins it to the camera's image folder
            /// when sending.
            /// </summary>
            internal readonly string item;
            internal ImagePushId(string item) : base(5) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public string Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// One entry of the push queue: what to push, when it was queued (device epoch seconds) and
    /// whether the server has acknowledged it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobilePushInfoItem : StructuralRecord<MobilePushInfoItem>
    {
        /// <summary>
        /// The fields are readonly, so an entry never changes; markPushed replaces an entry with a
        /// new one carrying the Pushed status.
        /// </summary>
        internal readonly MobilePushId mobilePushId;
        internal readonly int createdTime;
        internal readonly MobilePushStatus status;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public MobilePushId MobilePushId => mobilePushId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int CreatedTime => createdTime;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public MobilePushStatus Status => status;

        public MobilePushInfoItem(MobilePushId mobilePushId, int createdTime, MobilePushStatus status)
        {
            this.mobilePushId = mobilePushId;
            this.createdTime = createdTime;
            this.status = status;
        }

        /// <summary>
        /// Lists the values in Field order, matching the constructor.
        /// </summary>
        internal override object[] FieldValues => new object[] { mobilePushId, createdTime, status };
    }

    /// <summary>
    /// The device's push queue, kept as one row (LocalEntityType.MobileToServerSync).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobileToServerPush : StructuralRecord<MobileToServerPush>
    {
        /// <summary>
        /// addToPush puts each new or re-queued entry at the head, so the list runs from the most
        /// recently queued entry to the oldest.
        /// </summary>
        internal readonly FSharpList<MobilePushInfoItem> items;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<MobilePushInfoItem> Items => items;

        public MobileToServerPush(FSharpList<MobilePushInfoItem> items)
        {
            this.items = items;
        }

        /// <summary>
        /// Lists the queue's only field for the base record.
        /// </summary>
        internal override object[] FieldValues => new object[] { items };
    }

    /// <summary>
    /// Changes to the push queue; the caller saves the queue returned.
    /// </summary>
    public static class MobilePushService
    {
        /// <summary>
        /// Queues the id as pending, stamped now; an entry the queue already holds for that id is
        /// replaced, so a changed entity is pushed again once.
        /// </summary>
        public static MobileToServerPush addToPush(MobilePushId id, MobileToServerPush queue) =>
            new MobileToServerPush(FSharpList<MobilePushInfoItem>.Cons(new MobilePushInfoItem(id, EpochUtil.toEpoch(DateTime.Now), MobilePushStatus.PendingPush),
                ListModule.Filter(FSharpFunc<MobilePushInfoItem, bool>.FromConverter(x => !x.mobilePushId.Equals(id)), queue.items)));

        /// <summary>
        /// Queues a task by its id; this is the same as addToPush with a TaskPushId.
        /// </summary>
        public static MobileToServerPush addScoutTaskToPush(ScoutTaskId.T id, MobileToServerPush queue) => addToPush(MobilePushId.NewTaskPushId(id), queue);

        /// <summary>
        /// Marks Pushed the entries of that id kind (PushUtils.pushIdTypeTag) whose id reads as
        /// the acknowledged one (a route addition by its location id).
        /// </summary>
        public static MobileToServerPush markPushed(int typeTag, string id, MobileToServerPush queue) =>
            new MobileToServerPush(ListModule.Map(FSharpFunc<MobilePushInfoItem, MobilePushInfoItem>.FromConverter(x =>
                PushUtils.pushIdTypeTag(x.mobilePushId) == typeTag && idText(x.mobilePushId) == id ? new MobilePushInfoItem(x.mobilePushId, x.createdTime, MobilePushStatus.Pushed) : x), queue.items));

        /// <summary>
        /// Reduces an id to the text markPushed compares with the server's acknowledgement: the
        /// inner value's ToString for the four entity kinds, the location id for a route addition
        /// (so one acknowledgement marks every queued addition for that location), and the file
        /// name for a picture. The last arm casts, so any case without its own arm must be
        /// ImagePushId or the cast throws.
        /// </summary>
        static string idText(MobilePushId id) => id switch
        {
            MobilePushId.SurveyResultPushId x => x.item.Item.ToString(),
            MobilePushId.TaskPushId x => x.item.Item.ToString(),
            MobilePushId.LocationPushId x => x.item.Item.ToString(),
            MobilePushId.RespondentPushId x => x.item.Item.ToString(),
            MobilePushId.RouteAddLocationId x => x.item.LocationId.ToString(),
            _ => ((MobilePushId.ImagePushId)id).item,
        };
    }
}
