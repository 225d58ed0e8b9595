/*
 * Models the system's users as a five-case union, User, whose cases each wrap one record: HQ,
 * customer admin, supervisor, scout and respondent, with UserType giving the same five kinds as
 * data-free tags in the same order. GetId and GetUserInfo read the common fields by switching on
 * the case tag, so code holding a User need not unwrap it. Ordering, equality and hashing of users
 * go through UserComparers: User compares tags first and only same-case pairs reach the comparer,
 * while SupervisorUser settles a lower Id itself before handing the rest on. ManageUsers reads the
 * fixed id that UserComparers holds.
 */
using System;
using System.Collections;
using App.Logging;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The kind of a user, one per User case; the local store files users by it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class UserType : StructuralUnion<UserType>
    {
        /// <summary>
        /// Tags 0 to 4 follow the order of User's cases: HQ, CustomerAdmin, Supervisor, Scout,
        /// Respondent, so a UserType tag equals the tag of the matching User case.
        /// </summary>
        internal UserType(int tag) : base(tag) { }

        /// <summary>
        /// Each kind carries no data, so each property returns one instance created once and
        /// shared.
        /// </summary>
        public static UserType HQUserType { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get; } = new UserType(0);

        public static UserType CustomerAdminUserType { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get; } = new UserType(1);

        public static UserType SupervisorUserType { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get; } = new UserType(2);

        public static UserType ScoutUserType { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get; } = new UserType(3);

        public static UserType RespondentUserType { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get; } = new UserType(4);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class HQUser : StructuralValue<HQUser>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public UserId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public UserInfo UserInfo { get; }

        public HQUser(UserId.T id, UserInfo userInfo)
        {
            Id = id;
            UserInfo = userInfo;
        }

        internal override object[] Fields() { return new object[] { Id, UserInfo }; }
    }

    /// <summary>
    /// CustomerAdminUser ties a user to one customer id; like HQUser it overrides no comparison
    /// here, so its ordering is left to its StructuralValue base.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CustomerAdminUser : StructuralValue<CustomerAdminUser>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public UserId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public CustomerId.T CustomerId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public UserInfo UserInfo { get; }

        public CustomerAdminUser(UserId.T id, CustomerId.T customerId, UserInfo userInfo)
        {
            Id = id;
            CustomerId = customerId;
            UserInfo = userInfo;
        }

        internal override object[] Fields() { return new object[] { Id, CustomerId, UserInfo }; }
    }

    /// <summary>
    /// A client's supervisor: may report to another supervisor; looks after routes. Ordered by
    /// Id, then UserComparers' chain over the other fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SupervisorUser : StructuralValue<SupervisorUser>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public UserId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ClientId.T ClientId { get; }

        /// <summary>
        /// None when the supervisor reports to no other supervisor; Some holds the id of the one
        /// above.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<UserId.T> ParentSupervisor { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<RouteId.T> Routes { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public UserInfo UserInfo { get; }

        public SupervisorUser(UserId.T id, ClientId.T clientId, FSharpOption<UserId.T> parentSupervisor, FSharpList<RouteId.T> routes, UserInfo userInfo)
        {
            Id = id;
            ClientId = clientId;
            ParentSupervisor = parentSupervisor;
            Routes = routes;
            UserInfo = userInfo;
        }

        internal override object[] Fields() { return new object[] { Id, ClientId, ParentSupervisor, Routes, UserInfo }; }

        /// <summary>
        /// Example: ids ordering to -1 return -1 without calling UserComparers; equal ids send n =
        /// 0 on, so the remaining fields decide.
        /// </summary>
        public override int CompareTo(SupervisorUser obj)
        {
            if (obj == null)
            {
                // Any supervisor sorts after null.
                return 1;
            }
            // The comparer returns a positive n as is and drops a negative one, so a negative
            // Id order is returned here.
            int n = Id.CompareTo(obj.Id);
            return n < 0 ? n : UserComparers.CompareSupervisorUsers(this, obj, n, null);
        }

        public override int CompareTo(object obj, IComparer comp)
        {
            // The cast throws InvalidCastException for an object of another type; null passes the
            // cast and yields 1 below.
            SupervisorUser other = (SupervisorUser)obj;
            if (other == null)
            {
                return 1;
            }
            // Unlike the typed overload, the Id is compared with the supplied comparer, and the
            // same comparer is handed on.
            int n = Id.CompareTo(other.Id, comp);
            return n < 0 ? n : UserComparers.CompareSupervisorUsersWith(comp, this, other, n, null);
        }
    }

    /// <summary>
    /// A field scout: the routes and surveys assigned to them are what a sync downloads.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScoutUser : StructuralValue<ScoutUser>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public UserId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<RouteId.T> Routes { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<SurveyId.T> Surveys { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public UserInfo UserInfo { get; }

        public ScoutUser(UserId.T id, FSharpList<RouteId.T> routes, FSharpList<SurveyId.T> surveys, UserInfo userInfo)
        {
            Id = id;
            Routes = routes;
            Surveys = surveys;
            UserInfo = userInfo;
        }

        internal override object[] Fields() { return new object[] { Id, Routes, Surveys, UserInfo }; }

        public override int CompareTo(ScoutUser obj)
        {
            // There is no Id step here: apart from the null case, the whole order comes from
            // CompareScoutUsers.
            return obj == null ? 1 : UserComparers.CompareScoutUsers(this, obj, null);
        }

        public override int CompareTo(object obj, IComparer comp)
        {
            ScoutUser other = (ScoutUser)obj;
            // Passes 0 where SupervisorUser passes its Id result, and hands the supplied comparer
            // on; a non-ScoutUser object fails the cast.
            return other == null ? 1 : UserComparers.CompareScoutUsersWith(comp, this, other, 0, null);
        }
    }

    /// <summary>
    /// Someone a survey is answered about, at one location of a client.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RespondentUser : StructuralValue<RespondentUser>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public UserId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ClientId.T ClientId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public LocationId.T LocationId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public UserInfo UserInfo { get; }

        public RespondentUser(UserId.T id, ClientId.T clientId, LocationId.T locationId, UserInfo userInfo)
        {
            Id = id;
            ClientId = clientId;
            LocationId = locationId;
            UserInfo = userInfo;
        }

        /// <summary>
        /// RespondentUser overrides no comparison either; its Fields order Id, ClientId,
        /// LocationId, UserInfo follows the property indices.
        /// </summary>
        internal override object[] Fields() { return new object[] { Id, ClientId, LocationId, UserInfo }; }
    }

    /// <summary>
    /// A user of one of five kinds; the sync zip and pushes carry it as JSON. Different cases
    /// order by tag; equality, hashing and same-case ordering are UserComparers'.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class User : StructuralUnion<User>
    {
        internal User(int tag) : base(tag) { }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static User NewHQ(HQUser item) { return new HQ(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static User NewCustomerAdmin(CustomerAdminUser item) { return new CustomerAdmin(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static User NewSupervisor(SupervisorUser item) { return new Supervisor(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static User NewScout(ScoutUser item) { return new Scout(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static User NewRespondent(RespondentUser item) { return new Respondent(item); }

        /// <summary>
        /// Tag 3 is the Scout case, as set by the Scout constructor.
        /// </summary>
        public bool IsScout { get { return _tag == 3; } }

        public UserInfo GetUserInfo
        {
            get
            {
                // The factories in this type only build tags 0 to 4, so the default branch is the
                // Respondent case; each branch casts to the case class and reads its item field
                // directly.
                switch (_tag)
                {
                    case 0: return ((HQ)this).item.UserInfo;
                    case 1: return ((CustomerAdmin)this).item.UserInfo;
                    case 2: return ((Supervisor)this).item.UserInfo;
                    case 3: return ((Scout)this).item.UserInfo;
                    default: return ((Respondent)this).item.UserInfo;
                }
            }
        }

        public UserId.T GetId
        {
            get
            {
                // Same dispatch as GetUserInfo: tags 0 to 3 by case, anything else read as
                // Respondent.
                switch (_tag)
                {
                    case 0: return ((HQ)this).item.Id;
                    case 1: return ((CustomerAdmin)this).item.Id;
                    case 2: return ((Supervisor)this).item.Id;
                    case 3: return ((Scout)this).item.Id;
                    default: return ((Respondent)this).item.Id;
                }
            }
        }

        // Every comparison below goes through UserComparers, so the cases list no CaseFields.
        public override int CompareTo(User obj)
        {
            // Null sorts before every user. Different cases order by tag difference: a Scout (3)
            // against a Supervisor (2) gives 3 - 2 = 1, and HQ (0) against Respondent (4) gives
            // -4; only pairs of the same case reach UserComparers.
            if (obj == null)
            {
                return 1;
            }
            // CompareUsers casts without checking the tags.
            return _tag != obj._tag ? _tag - obj._tag : UserComparers.CompareUsers(this, obj, null);
        }

        public override int CompareTo(object obj, IComparer comp)
        {
            // A non-User object throws InvalidCastException at the cast and null gives 1; anything
            // else is passed whole to CompareUsersWith with the supplied comparer.
            User other = (User)obj;
            return other == null ? 1 : UserComparers.CompareUsersWith(comp, this, other, null);
        }

        public override int GetHashCode(IEqualityComparer comp)
        {
            // Hashing goes to UserComparers with the caller's comparer, so it stays in step with
            // UsersEqual below rather than with any field list.
            return UserComparers.HashUser(comp, this, null);
        }

        public override bool Equals(object obj, IEqualityComparer comp)
        {
            // The as-cast yields null for null or for a non-User, so the result is false and
            // UsersEqual is not called.
            User other = obj as User;
            return other != null && UserComparers.UsersEqual(this, other, comp, null);
        }

        [Serializable]
        public class HQ : User
        {
            /// <summary>
            /// Each case class fixes its tag in its constructor and keeps its record in an internal
            /// readonly field, which the tag switches above read directly.
            /// </summary>
            internal readonly HQUser item;

            internal HQ(HQUser item) : base(0) { this.item = item; }

            /// <summary>
            /// Field 0 of case 0; the other case classes follow the same pattern with their own
            /// case index.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public HQUser Item { get { return item; } }
        }

        [Serializable]
        public class CustomerAdmin : User
        {
            internal readonly CustomerAdminUser item;

            internal CustomerAdmin(CustomerAdminUser item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public CustomerAdminUser Item { get { return item; } }
        }

        [Serializable]
        public class Supervisor : User
        {
            internal readonly SupervisorUser item;

            internal Supervisor(SupervisorUser item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public SupervisorUser Item { get { return item; } }
        }

        [Serializable]
        public class Scout : User
        {
            internal readonly ScoutUser item;

            internal Scout(ScoutUser item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public ScoutUser Item { get { return item; } }
        }

        [Serializable]
        public class Respondent : User
        {
            internal readonly RespondentUser item;

            internal Respondent(RespondentUser item) : base(4) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public RespondentUser Item { get { return item; } }
        }
    }

    /// <summary>
    /// The users module's start-up values, held in App.Logging.UserComparers as EpochHolder holds
    /// EpochUtil's: the fixed id, and the same id boxed, whose invariant text UserComparers keeps.
    /// </summary>
    public static class ManageUsers
    {
        /// <summary>
        /// Reads UserComparers.ComparerGuid on every access; nothing is cached here.
        /// </summary>
        internal static Guid azv { get { return UserComparers.ComparerGuid; } }

        /// <summary>
        /// Boxes the Guid anew on each read, so two reads are equal by Equals but are never the
        /// same object; azx behaves the same way.
        /// </summary>
        internal static object azw { get { return azv; } }

        internal static object azx { get { return azv; } }
    }
}
