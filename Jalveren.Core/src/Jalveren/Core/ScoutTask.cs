/*
 * Models a scout's survey task and where it stands. ScoutTaskStatus is a bare five-case tag, while
 * ScoutTaskStatusInfo carries a detail record for each case (ScoutTaskStarted, ScoutTaskCompleted,
 * ScoutTaskCancelled, SupervisorTaskCancelled). Those records get their equality, hashing and
 * ordering from StructuralValue over their Fields lists. ScoutTask holds both status forms
 * alongside its ids and dates, and it is immutable: WithStatus returns a new task. ScoutTask and
 * ScoutTaskStatusInfo route comparing and equality to ScoutTaskComparer, and ScoutTask routes its
 * hashing there as well.
 */
using System;
using System.Collections;
using App.Logging;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// Where a task stands; ScoutTaskStatusInfo holds the details of each step.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ScoutTaskStatus : StructuralUnion<ScoutTaskStatus>
    {
        /// <summary>
        /// Internal, so callers outside the assembly use the five static cases below; the tag given
        /// here is what tells them apart.
        /// </summary>
        internal ScoutTaskStatus(int tag) : base(tag) { }

        /// <summary>
        /// Tag 0. Each case is a single instance created when the type initialises, so every read
        /// of Assigned returns the same object.
        /// </summary>
        public static ScoutTaskStatus Assigned { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new ScoutTaskStatus(0);

        public static ScoutTaskStatus StartedByScout { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get; } = new ScoutTaskStatus(1);

        public static ScoutTaskStatus CompletedByScout { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get; } = new ScoutTaskStatus(2);

        public static ScoutTaskStatus CancelledByScout { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get; } = new ScoutTaskStatus(3);

        /// <summary>
        /// Tags 0 to 4 match ScoutTaskStatusInfo's cases in the same order, so Assigned pairs with
        /// Ready and CancelledBySupervisor with CancelledBySupervisorInfo.
        /// </summary>
        public static ScoutTaskStatus CancelledBySupervisor { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get; } = new ScoutTaskStatus(4);
    }

    /// <summary>
    /// The survey result a scout started for the task.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutTaskStarted : StructuralValue<ScoutTaskStarted>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyResultId.T SurveyResult { get; }

        public ScoutTaskStarted(SurveyResultId.T surveyResult)
        {
            SurveyResult = surveyResult;
        }

        /// <summary>
        /// The base compares and hashes over this array, so the single SurveyResult decides
        /// equality and order.
        /// </summary>
        internal override object[] Fields() { return new object[] { SurveyResult }; }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutTaskCompleted : StructuralValue<ScoutTaskCompleted>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTime DateCompleted { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ScoutMessage { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SurveyResultId.T SurveyResultId { get; }

        public ScoutTaskCompleted(DateTime dateCompleted, string scoutMessage, SurveyResultId.T surveyResultId)
        {
            DateCompleted = dateCompleted;
            ScoutMessage = scoutMessage;
            SurveyResultId = surveyResultId;
        }

        /// <summary>
        /// Order follows this array: two completions order by DateCompleted, then by ScoutMessage
        /// ordinally when the dates are equal (so "Done" sorts before "done"), and only then by
        /// SurveyResultId.
        /// </summary>
        internal override object[] Fields() { return new object[] { DateCompleted, ScoutMessage, SurveyResultId }; }
    }

    /// <summary>
    /// A scout's cancelling; the survey result is there when the task had been started.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutTaskCancelled : StructuralValue<ScoutTaskCancelled>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTime DateCancelled { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ScoutMessage { get; }

        /// <summary>
        /// None is null on the C# side, so check for null before reading Value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<SurveyResultId.T> SurveyResultId { get; }

        public ScoutTaskCancelled(DateTime dateCancelled, string scoutMessage, FSharpOption<SurveyResultId.T> surveyResultId)
        {
            DateCancelled = dateCancelled;
            ScoutMessage = scoutMessage;
            SurveyResultId = surveyResultId;
        }

        /// <summary>
        /// Under the base's F# comparison None sorts before Some, so among otherwise equal
        /// cancellings one without a result orders first.
        /// </summary>
        internal override object[] Fields() { return new object[] { DateCancelled, ScoutMessage, SurveyResultId }; }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SupervisorTaskCancelled : StructuralValue<SupervisorTaskCancelled>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTime DateCancelled { get; }

        public SupervisorTaskCancelled(DateTime dateCancelled)
        {
            DateCancelled = dateCancelled;
        }

        /// <summary>
        /// Only the date is kept; a supervisor's cancelling carries no message and no survey
        /// result.
        /// </summary>
        internal override object[] Fields() { return new object[] { DateCancelled }; }
    }

    /// <summary>
    /// The details of a task's status: Ready until a scout starts it, then started, completed or
    /// cancelled. Ordered and compared by ScoutTaskComparer; different cases order by tag.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class ScoutTaskStatusInfo : StructuralUnion<ScoutTaskStatusInfo>
    {
        /// <summary>
        /// Internal, so the cases come from Ready and the New factories; the tag, 0 to 4, picks the
        /// case.
        /// </summary>
        internal ScoutTaskStatusInfo(int tag) : base(tag) { }

        /// <summary>
        /// Ready carries no detail, so one shared instance serves every ready task.
        /// </summary>
        public static ScoutTaskStatusInfo Ready { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new ScoutTaskStatusInfo(0);

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ScoutTaskStatusInfo NewStartedByScoutInfo(ScoutTaskStarted item) { return new StartedByScoutInfo(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ScoutTaskStatusInfo NewCompletedByScoutInfo(ScoutTaskCompleted item) { return new CompletedByScoutInfo(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ScoutTaskStatusInfo NewCancelledByScoutInfo(ScoutTaskCancelled item) { return new CancelledByScoutInfo(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static ScoutTaskStatusInfo NewCancelledBySupervisorInfo(SupervisorTaskCancelled item) { return new CancelledBySupervisorInfo(item); }

        /// <summary>
        /// Only the first two cases get a tag test; tell the later ones apart with a type test on
        /// the nested case classes.
        /// </summary>
        public bool IsReady { get { return _tag == 0; } }

        public bool IsStartedByScoutInfo { get { return _tag == 1; } }

        public override int CompareTo(ScoutTaskStatusInfo obj)
        {
            return ScoutTaskComparer.CompareStatusInfo(this, obj, null);
        }

        public override int CompareTo(object obj, IComparer comp)
        {
            // The cast throws InvalidCastException when obj is not a ScoutTaskStatusInfo; a null
            // obj casts fine and is passed on to the comparer.
            return ScoutTaskComparer.CompareStatusInfoWithComparer(comp, this, obj, (ScoutTaskStatusInfo)obj, null);
        }

        /// <summary>
        /// Hashing is not overridden here, so it stays with the base while equality goes to
        /// ScoutTaskComparer.
        /// </summary>
        public override bool Equals(object obj, IEqualityComparer comp)
        {
            return ScoutTaskComparer.EqualsStatusInfoWithComparer(this, obj, comp, null);
        }

        [Serializable]
        public class StartedByScoutInfo : ScoutTaskStatusInfo
        {
            /// <summary>
            /// The detail record, read through Item, which returns this same reference.
            /// </summary>
            internal readonly ScoutTaskStarted item;

            internal StartedByScoutInfo(ScoutTaskStarted item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ScoutTaskStarted Item { get { return item; } }

            /// <summary>
            /// The one value the base sees for this case, alongside the tag.
            /// </summary>
            internal override object[] CaseFields { get { return new object[] { item }; } }
        }

        [Serializable]
        public class CompletedByScoutInfo : ScoutTaskStatusInfo
        {
            internal readonly ScoutTaskCompleted item;

            /// <summary>
            /// Tag 2, matching CompletedByScout; the completion record is stored as given,
            /// including null.
            /// </summary>
            internal CompletedByScoutInfo(ScoutTaskCompleted item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public ScoutTaskCompleted Item { get { return item; } }

            internal override object[] CaseFields { get { return new object[] { item }; } }
        }

        [Serializable]
        public class CancelledByScoutInfo : ScoutTaskStatusInfo
        {
            internal readonly ScoutTaskCancelled item;

            internal CancelledByScoutInfo(ScoutTaskCancelled item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public ScoutTaskCancelled Item { get { return item; } }

            internal override object[] CaseFields { get { return new object[] { item }; } }
        }

        [Serializable]
        public class CancelledBySupervisorInfo : ScoutTaskStatusInfo
        {
            internal readonly SupervisorTaskCancelled item;

            internal CancelledBySupervisorInfo(SupervisorTaskCancelled item) : base(4) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public SupervisorTaskCancelled Item { get { return item; } }

            internal override object[] CaseFields { get { return new object[] { item }; } }
        }
    }

    /// <summary>
    /// A survey a supervisor assigns to a scout, on a route, at a location, about a respondent.
    /// The server sends it Assigned and Ready; ManageScoutTask moves it on, and the phone pushes it
    /// back. Ordered, compared and hashed by ScoutTaskComparer (Id first).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutTask : StructuralValue<ScoutTask>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ScoutTaskId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public UserId.T CreatedBySupervisor { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public UserId.T Worker { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SurveyId.T SurveyId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public RouteId.T RouteId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public SurveyResultRespondent Respondent { get; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public LocationId.T LocationId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public string SupervisorInstructions { get; }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public DateTime DateAssigned { get; }

        /// <summary>
        /// Status and StatusInfo are set independently by the constructor and by WithStatus;
        /// nothing here checks that their tags agree.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public ScoutTaskStatus Status { get; }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public ScoutTaskStatusInfo StatusInfo { get; }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public DateTime DateRequired { get; }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public DateTime LastUpdated { get; }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public ClientId.T ClientId { get; }

        /// <summary>
        /// Stores every argument as given, with no null checks and no check of DateRequired or
        /// LastUpdated against DateAssigned.
        /// </summary>
        public ScoutTask(ScoutTaskId.T id, UserId.T createdBySupervisor, UserId.T worker, SurveyId.T surveyId, RouteId.T routeId, SurveyResultRespondent respondent, LocationId.T locationId, string supervisorInstructions, DateTime dateAssigned, ScoutTaskStatus status, ScoutTaskStatusInfo statusInfo, DateTime dateRequired, DateTime lastUpdated, ClientId.T clientId)
        {
            Id = id;
            CreatedBySupervisor = createdBySupervisor;
            Worker = worker;
            SurveyId = surveyId;
            RouteId = routeId;
            Respondent = respondent;
            LocationId = locationId;
            SupervisorInstructions = supervisorInstructions;
            DateAssigned = dateAssigned;
            Status = status;
            StatusInfo = statusInfo;
            DateRequired = dateRequired;
            LastUpdated = lastUpdated;
            ClientId = clientId;
        }

        internal override object[] Fields()
        {
            // Lists the fields in declaration order, matching the field indices; the comparison,
            // equality and hashing below go through ScoutTaskComparer rather than this array.
            return new object[] { Id, CreatedBySupervisor, Worker, SurveyId, RouteId, Respondent, LocationId, SupervisorInstructions, DateAssigned, Status, StatusInfo, DateRequired, LastUpdated, ClientId };
        }

        /// <summary>
        /// This task with another status; every other field is kept.
        /// </summary>
        internal ScoutTask WithStatus(ScoutTaskStatus status, ScoutTaskStatusInfo statusInfo)
        {
            // LastUpdated is copied unchanged, so a caller that wants it moved on must build the
            // task with the constructor.
            return new ScoutTask(Id, CreatedBySupervisor, Worker, SurveyId, RouteId, Respondent, LocationId, SupervisorInstructions, DateAssigned, status, statusInfo, DateRequired, LastUpdated, ClientId);
        }

        public override int CompareTo(ScoutTask obj)
        {
            // A null other task counts as smaller, so non-null tasks sort after null.
            if (obj == null)
            {
                return 1;
            }
            int order = Id.CompareTo(obj.Id);
            // Id decides alone when the two ids differ; CompareBySurveyKeys only breaks ties
            // between tasks that share an id.
            return order != 0 ? order : ScoutTaskComparer.CompareBySurveyKeys(this, obj, null);
        }

        public override int CompareTo(object obj, IComparer comp)
        {
            // The cast comes before the null check: another type throws InvalidCastException,
            // while null casts fine and returns 1.
            ScoutTask other = (ScoutTask)obj;
            if (other == null)
            {
                return 1;
            }
            // Same order as CompareTo(ScoutTask), but the given comparer is passed down to the id
            // and to the tie-break.
            int order = Id.CompareTo(other.Id, comp);
            return order != 0 ? order : ScoutTaskComparer.CompareBySurveyKeysWithComparer(comp, this, other, null);
        }

        public override int GetHashCode(IEqualityComparer comp)
        {
            // Delegated like equality; when changing which fields either one looks at, change the
            // other to match.
            return ScoutTaskComparer.ComputeHashWithComparer(comp, this, null);
        }

        public override bool Equals(object obj, IEqualityComparer comp)
        {
            ScoutTask other = obj as ScoutTask;
            // The as test makes any object that is not a ScoutTask, including null, unequal before
            // the comparer is called.
            return other != null && ScoutTaskComparer.EqualsFromTaskIdToRespondent(this, other, comp, null);
        }

        public override bool Equals(ScoutTask obj)
        {
            // Short-circuits on the four ids first, so ScoutTaskComparer sees the remaining fields
            // only for tasks whose Id, supervisor, worker and survey all match.
            return obj != null && Id.Equals(obj.Id) && CreatedBySupervisor.Equals(obj.CreatedBySupervisor) && Worker.Equals(obj.Worker)
                && SurveyId.Equals(obj.SurveyId) && ScoutTaskComparer.EqualsScoutTaskFields(this, obj, null);
        }
    }
}
