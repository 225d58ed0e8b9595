/*
 * Wire types for scout login, PIN change and pushing queued entities, with their acknowledgements.
 * Each record derives from StructuralRecord and lists its values in FieldValues in the order of
 * its Field indices. The two unions derive from StructuralUnion: each nested case passes its tag
 * to the base constructor and exposes its single value through Item and CaseFields. A push goes
 * out as MobilePush pages of MobilePushItem cases under one ScoutId. The reply,
 * MobilePushResponse, carries MobilePushResponseItem acknowledgements, which also cover
 * attachments, a kind that has no MobilePushItem case.
 */
using System;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// The server's answer to a login or a PIN change: on Success, the scout as the JSON of a
    /// User (Scout case), a token for the session and the scout's id.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutLoginResponse : StructuralRecord<ScoutLoginResponse>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool Success { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string SerializedScout { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string LoginToken { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Guid ScoutId { get; }

        /// <summary>
        /// The arguments are stored exactly as given, with no null or empty checks, so
        /// SerializedScout and LoginToken can be null even when Success is true.
        /// </summary>
        public ScoutLoginResponse(bool success, string serializedScout, string loginToken, Guid scoutId)
        {
            Success = success;
            SerializedScout = serializedScout;
            LoginToken = loginToken;
            ScoutId = scoutId;
        }

        /// <summary>
        /// The array follows Field indices 0 to 3. A new field needs both its CompilationMapping
        /// index and a slot here, in the same position, or the two orders fall out of step.
        /// </summary>
        internal override object[] FieldValues => new object[] { Success, SerializedScout, LoginToken, ScoutId };
    }

    /// <summary>
    /// A scout's PIN change, sent to the server at EndPoint.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ChangePWInfo : StructuralRecord<ChangePWInfo>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Mobile { get; }

        /// <summary>
        /// The PINs stay strings, so leading zeros survive: "0042" stays four characters, where an
        /// int would turn it into 42.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string OldPin { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string NewPin { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string EndPoint { get; }

        public ChangePWInfo(string mobile, string oldPin, string newPin, string endPoint)
        {
            Mobile = mobile;
            OldPin = oldPin;
            NewPin = newPin;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Same order as the Field indices 0 to 3: Mobile, OldPin, NewPin, EndPoint.
        /// </summary>
        internal override object[] FieldValues => new object[] { Mobile, OldPin, NewPin, EndPoint };
    }

    /// <summary>
    /// A location the scout added to a route on the phone.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RouteAddLocationInfo : StructuralRecord<RouteAddLocationInfo>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid RouteId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Guid LocationId { get; }

        /// <summary>
        /// Both arguments are Guids, so the compiler cannot catch them being swapped; the order is
        /// route first, then location.
        /// </summary>
        public RouteAddLocationInfo(Guid routeId, Guid locationId)
        {
            RouteId = routeId;
            LocationId = locationId;
        }

        /// <summary>
        /// The order matches Field indices 0 and 1.
        /// </summary>
        internal override object[] FieldValues => new object[] { RouteId, LocationId };
    }

    /// <summary>
    /// One page of queued entities a scout pushes to the server.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobilePush : StructuralRecord<MobilePush>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid ScoutId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public MobilePushItem[] PushItems { get; }

        /// <summary>
        /// The array reference is stored, not copied, so later changes to the caller's array show
        /// through PushItems.
        /// </summary>
        public MobilePush(Guid scoutId, MobilePushItem[] pushItems)
        {
            ScoutId = scoutId;
            PushItems = pushItems;
        }

        /// <summary>
        /// The PushItems array sits in FieldValues as a single element.
        /// </summary>
        internal override object[] FieldValues => new object[] { ScoutId, PushItems };
    }

    /// <summary>
    /// The server's answer to a push: one acknowledgement per entity it recorded.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobilePushResponse : StructuralRecord<MobilePushResponse>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid ScoutId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public MobilePushResponseItem[] PushedAckItems { get; }

        /// <summary>
        /// The reply repeats the ScoutId beside the acknowledgements. The acknowledgement array can
        /// mix entity, route-addition and attachment cases.
        /// </summary>
        public MobilePushResponse(Guid scoutId, MobilePushResponseItem[] pushedAckItems)
        {
            ScoutId = scoutId;
            PushedAckItems = pushedAckItems;
        }

        internal override object[] FieldValues => new object[] { ScoutId, PushedAckItems };
    }

    /// <summary>
    /// One entity in a push.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class MobilePushItem : StructuralUnion<MobilePushItem>
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can derive from the union.
        /// The tag each case passes here decides which Is property returns true.
        /// </summary>
        internal MobilePushItem(int _tag) : base(_tag) { }

        /// <summary>
        /// Each New factory returns the base type. Callers recover the case through an Is property
        /// or a type test on the nested class, then read Item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static MobilePushItem NewSurveyResultPushItem(SurveyResult item) { return new SurveyResultPushItem(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static MobilePushItem NewScoutTaskPushItem(ScoutTask item) { return new ScoutTaskPushItem(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static MobilePushItem NewLocationPushItem(LocationItem item) { return new LocationPushItem(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static MobilePushItem NewRespondentPushItem(User item) { return new RespondentPushItem(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static MobilePushItem NewRouteAddLocationPushItem(RouteAddLocationInfo item) { return new RouteAddLocationPushItem(item); }

        /// <summary>
        /// The tags 0 to 4 match the UnionCase indices above and the base(n) call in each nested
        /// case. Renumbering one without the other two makes an Is property disagree with the
        /// actual case.
        /// </summary>
        public bool IsSurveyResultPushItem => _tag == 0;
        public bool IsScoutTaskPushItem => _tag == 1;
        public bool IsLocationPushItem => _tag == 2;
        public bool IsRespondentPushItem => _tag == 3;
        public bool IsRouteAddLocationPushItem => _tag == 4;

        [Serializable]
        public sealed class SurveyResultPushItem : MobilePushItem
        {
            internal readonly SurveyResult item;
            /// <summary>
            /// base(0) agrees with UnionCase 0 and with the Field(0, 0) attribute on Item: union
            /// case 0, field 0.
            /// </summary>
            internal SurveyResultPushItem(SurveyResult item) : base(0) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public SurveyResult Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class ScoutTaskPushItem : MobilePushItem
        {
            internal readonly ScoutTask item;
            internal ScoutTaskPushItem(ScoutTask item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ScoutTask Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class LocationPushItem : MobilePushItem
        {
            internal readonly LocationItem item;
            internal LocationPushItem(LocationItem item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public LocationItem Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class RespondentPushItem : MobilePushItem
        {
            /// <summary>
            /// A respondent is carried as a full User, the same type the login response serializes
            /// for the scout.
            /// </summary>
            internal readonly User item;
            internal RespondentPushItem(User item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public User Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class RouteAddLocationPushItem : MobilePushItem
        {
            internal readonly RouteAddLocationInfo item;
            /// <summary>
            /// Route additions have tag 4 in this union but tag 5 in MobilePushResponseItem. Tags
            /// must never be compared across the two unions.
            /// </summary>
            internal RouteAddLocationPushItem(RouteAddLocationInfo item) : base(4) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public RouteAddLocationInfo Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// The server's acknowledgement of one pushed entity or attachment, by the id the phone's push
    /// queue holds for it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class MobilePushResponseItem : StructuralUnion<MobilePushResponseItem>
    {
        /// <summary>
        /// As in MobilePushItem, each nested case fixes its own tag here. These tags run from 0 to
        /// 5 because this union has the extra attachment case.
        /// </summary>
        internal MobilePushResponseItem(int _tag) : base(_tag) { }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static MobilePushResponseItem NewSurveyResultPushedAck(Guid item) { return new SurveyResultPushedAck(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static MobilePushResponseItem NewScoutTaskPushedAck(Guid item) { return new ScoutTaskPushedAck(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static MobilePushResponseItem NewLocationPushAck(Guid item) { return new LocationPushAck(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static MobilePushResponseItem NewRespondentPushAck(Guid item) { return new RespondentPushAck(item); }

        /// <summary>
        /// Attachments are acknowledged by a string rather than a Guid. ToDebugStr prints that
        /// string as it stands.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static MobilePushResponseItem NewAttachmentPushedAck(string item) { return new AttachmentPushedAck(item); }

        /// <summary>
        /// A route addition is acknowledged with the whole RouteAddLocationInfo rather than one id,
        /// so the acknowledgement holds both the route and the location.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static MobilePushResponseItem NewRouteAddLocationPushAck(RouteAddLocationInfo item) { return new RouteAddLocationPushAck(item); }

        /// <summary>
        /// These checks must stay in step with UnionCase 0 to 5 and with each nested case's base(n)
        /// call.
        /// </summary>
        public bool IsSurveyResultPushedAck => _tag == 0;
        public bool IsScoutTaskPushedAck => _tag == 1;
        public bool IsLocationPushAck => _tag == 2;
        public bool IsRespondentPushAck => _tag == 3;
        public bool IsAttachmentPushedAck => _tag == 4;
        public bool IsRouteAddLocationPushAck => _tag == 5;

        /// <summary>
        /// The case name and the acknowledged id (a route addition's location id), for the push
        /// progress messages.
        /// </summary>
        public string ToDebugStr => GetType().Name + " " + (CaseFields[0] is RouteAddLocationInfo added ? added.LocationId : CaseFields[0]);

        [Serializable]
        public sealed class SurveyResultPushedAck : MobilePushResponseItem
        {
            internal readonly Guid item;
            internal SurveyResultPushedAck(Guid item) : base(0) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Guid Item => item;

            /// <summary>
            /// Every case in this union holds exactly one value. ToDebugStr relies on that when it
            /// reads CaseFields[0] without checking the length.
            /// </summary>
            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class ScoutTaskPushedAck : MobilePushResponseItem
        {
            internal readonly Guid item;
            internal ScoutTaskPushedAck(Guid item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public Guid Item => item;

            /// <summary>
            /// This case holds a single Guid, so ToDebugStr prints the name followed by that Guid.
            /// </summary>
            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class LocationPushAck : MobilePushResponseItem
        {
            internal readonly Guid item;
            internal LocationPushAck(Guid item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public Guid Item => item;

            /// <summary>
            /// Only the nested class name separates this case from the other Guid cases in
            /// ToDebugStr. Renaming the class changes the progress text.
            /// </summary>
            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class RespondentPushAck : MobilePushResponseItem
        {
            internal readonly Guid item;
            internal RespondentPushAck(Guid item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public Guid Item => item;

            /// <summary>
            /// A respondent acknowledgement holds only the Guid, not the User that was pushed.
            /// </summary>
            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class AttachmentPushedAck : MobilePushResponseItem
        {
            internal readonly string item;
            internal AttachmentPushedAck(string item) : base(4) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public string Item => item;

            /// <summary>
            /// The string is stored as given, so a null passed to NewAttachmentPushedAck stays null
            /// here. ToDebugStr then appends an empty string after the case name.
            /// </summary>
            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class RouteAddLocationPushAck : MobilePushResponseItem
        {
            internal readonly RouteAddLocationInfo item;
            internal RouteAddLocationPushAck(RouteAddLocationInfo item) : base(5) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public RouteAddLocationInfo Item => item;

            /// <summary>
            /// ToDebugStr pattern-matches this case and prints only LocationId. For route R and
            /// location L it gives "RouteAddLocationPushAck L", and the route id does not appear.
            /// </summary>
            internal override object[] CaseFields => new object[] { item };
        }
    }
}
