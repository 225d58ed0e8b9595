/*
 * Supplies ordering, equality and hashing for User, SupervisorUser, ScoutUser, UserInfo,
 * LoginMethod and LogDetails values, built on the F# LanguagePrimitives comparers. For the tagged
 * types (User, LoginMethod, LogDetails), each method switches on the case tag, casts both values
 * to that case and works on the case's fields or payload. For the record types, fields are checked
 * in a fixed order and the method stops at the first non-zero or false result. Most types get a
 * pair of compare methods: one fixed to GenericComparer, and a "With" form that passes a caller's
 * IComparer down to the fields. Hashes start from a seed, often the case tag, and fold in each
 * part with the same shift-and-add step, so the order of the steps is part of every hash value. A
 * static constructor fills the ManageUsers-derived fields once, before the class is first used.
 */
namespace App.Logging
{
    using Microsoft.FSharp.Core;
    using Jalveren.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds static members only. Apart from the fields set in the static constructor and
    /// SequenceNumber, no call here keeps state for later calls, and each method's result depends
    /// only on its arguments.
    /// </summary>
    internal static class UserComparers
    {

        /// <summary>
        /// DebuggerBrowsable(Never) hides this field and the ones below from debugger variable
        /// windows and does not change run-time behaviour. ManageUsersText is never null once
        /// initialised, because a null source becomes an empty string in the static constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly string ManageUsersText;
        /// <summary>
        /// Set once from a fixed literal in the static constructor and readonly after that.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Guid ComparerGuid;
        /// <summary>
        /// Taken from ManageUsers.azv when the static constructor runs and not refreshed
        /// afterwards.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Guid ManageUsersId;
        /// <summary>
        /// Taken from ManageUsers.azw when the static constructor runs, typed only as object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object ManageUsersValue;
        /// <summary>
        /// The only field here that is not readonly, and it has no initializer, so it holds 0 until
        /// some code assigns it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int SequenceNumber;

        /// <summary>
        /// The runtime runs this once, before the first access to any static member of the class.
        /// If Guid.Parse or ManageUsers' own initialisation throws, later uses of the class get a
        /// TypeInitializationException.
        /// </summary>
        static UserComparers()
        {
            // Guid.Parse accepts the hyphenated 8-4-4-4-12 hex form used here and would throw
            // FormatException on any other shape.
            UserComparers.ComparerGuid = Guid.Parse("0255A3AA-AF68-40A3-8DD6-3F54AC0C9A92");
            UserComparers.ManageUsersId = ManageUsers.azv;
            UserComparers.ManageUsersValue = ManageUsers.azw;
            // ManageUsers.azx is read up to three times. A null value gives an empty string. An
            // IFormattable value is formatted with the default format and the invariant culture,
            // so a decimal 1.5 becomes "1.5" even under a culture that writes "1,5". Any other
            // object uses its own ToString().
            UserComparers.ManageUsersText=(ManageUsers.azx != null) ? (!(ManageUsers.azx is IFormattable) ? ManageUsers.azx.ToString() : ((IFormattable)ManageUsers.azx).ToString(null, CultureInfo.InvariantCulture)) : "";
        }

        internal static int CompareUsers(User @this, User obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0x00:
                    {
                        User.HQ left = (User.HQ)@this;
                        User.HQ right = (User.HQ)obj;
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        HQUser leftUser = left.item;
                        HQUser rightUser = right.item;
                        // The payload's result is returned unchanged, so its sign and size are
                        // whatever HQUser.CompareTo gives.
                        return leftUser.CompareTo(rightUser, comparer);
                    }
                case 1:
                    {
                        User.CustomerAdmin left = (User.CustomerAdmin)@this;
                        User.CustomerAdmin right = (User.CustomerAdmin)obj;
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        CustomerAdminUser leftUser = left.item;
                        CustomerAdminUser rightUser = right.item;
                        // Same pattern as the HQ branch: cast both sides, then delegate to the
                        // payload's CompareTo.
                        return leftUser.CompareTo(rightUser, comparer);
                    }
                case 2:
                    {
                        User.Supervisor left = (User.Supervisor)@this;
                        User.Supervisor right = (User.Supervisor)obj;
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        SupervisorUser leftUser = left.item;
                        SupervisorUser rightUser = right.item;
                        return leftUser.CompareTo(rightUser, comparer);
                    }
                case 3:
                    {
                        User.Scout left = (User.Scout)@this;
                        User.Scout right = (User.Scout)obj;
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        ScoutUser leftUser = left.item;
                        ScoutUser rightUser = right.item;
                        // A Scout payload is a ScoutUser. Its ordering (Id, Routes, Surveys,
                        // UserInfo) is given by the ScoutUser compare methods further down.
                        return leftUser.CompareTo(rightUser, comparer);
                    }
                case 4:
                    {
                        User.Respondent left = (User.Respondent)@this;
                        User.Respondent right = (User.Respondent)obj;
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        RespondentUser leftUser = left.item;
                        RespondentUser rightUser = right.item;
                        return leftUser.CompareTo(rightUser, comparer);
                    }
            }
            // Reached only when Tag is outside 0 to 4. In that case both values are read as the HQ
            // case.
            User.HQ fallbackLeft = (User.HQ) @this;
            User.HQ fallbackRight = (User.HQ) obj;
            return fallbackLeft.item.CompareTo(fallbackRight.item, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Same case-by-case delegation as CompareUsers, but the caller's comparer reaches the
        /// payloads. Values of different cases are ordered by tag alone, before any payload is
        /// looked at.
        /// </summary>
        internal static int CompareUsersWith(IComparer comp, User @this, User objTemp, Unit unitVar)
        {
            int tag = @this._tag;
            int otherTag = objTemp._tag;
            if (tag != otherTag)
            {
                // With tags 0 to 4 the difference lies between -4 and 4. For example, Supervisor
                // (2) against HQ (0) gives 2, and Scout (3) against Respondent (4) gives -1. So
                // all HQ users sort before all CustomerAdmin users, and so on.
                return (tag - otherTag);
            }
            switch (@this.Tag)
            {
                case 0:
                    {
                        User.HQ left = (User.HQ)@this;
                        User.HQ right = (User.HQ)objTemp;
                        HQUser leftUser = left.item;
                        HQUser rightUser = right.item;
                        // Passing comp on lets a custom comparer decide the ordering of fields
                        // nested inside the payload.
                        return leftUser.CompareTo(rightUser, comp);
                    }
                case 1:
                    {
                        User.CustomerAdmin left = (User.CustomerAdmin)@this;
                        User.CustomerAdmin right = (User.CustomerAdmin)objTemp;
                        CustomerAdminUser leftUser = left.item;
                        CustomerAdminUser rightUser = right.item;
                        return leftUser.CompareTo(rightUser, comp);
                    }
                case 2:
                    {
                        User.Supervisor left = (User.Supervisor)@this;
                        User.Supervisor right = (User.Supervisor)objTemp;
                        SupervisorUser leftUser = left.item;
                        SupervisorUser rightUser = right.item;
                        return leftUser.CompareTo(rightUser, comp);
                    }
                case 3:
                    {
                        User.Scout left = (User.Scout)@this;
                        User.Scout right = (User.Scout)objTemp;
                        ScoutUser leftUser = left.item;
                        ScoutUser rightUser = right.item;
                        return leftUser.CompareTo(rightUser, comp);
                    }
                case 4:
                    {
                        User.Respondent left = (User.Respondent)@this;
                        User.Respondent right = (User.Respondent)objTemp;
                        RespondentUser leftUser = left.item;
                        RespondentUser rightUser = right.item;
                        // Reached only when both values are Respondent, since the tag check above
                        // has already returned for mixed cases.
                        return leftUser.CompareTo(rightUser, comp);
                    }
            }
            User.HQ fallbackLeft = (User.HQ) @this;
            User.HQ fallbackRight = (User.HQ) objTemp;
            return fallbackLeft.item.CompareTo(fallbackRight.item, comp);
        }

        /// <summary>
        /// Each case seeds hash with its tag, then returns the constant plus the payload hash plus
        /// (tag &lt;&lt; 6) + (tag &gt;&gt; 2). The mix term is 0 for HQ, 64 for CustomerAdmin, 128
        /// for Supervisor, 192 for Scout and 257 for Respondent (256 + 1). So equal payloads under
        /// different cases usually hash apart. The additions rely on C#'s default unchecked int
        /// arithmetic, where overflow wraps around.
        /// </summary>
        internal static int HashUser(IEqualityComparer comp, User @this, Unit unitVar)
        {
            int hash = 0;
            switch (@this.Tag)
            {
                case 0:
                    {
                        User.HQ hq = (User.HQ)@this;
                        hash = 0;
                        // hash is 0 here, so the mix term vanishes and the result is just the
                        // constant plus the HQUser hash.
                        return (-1640531527 + (hq.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
                    }
                case 1:
                    {
                        User.CustomerAdmin customerAdmin = (User.CustomerAdmin)@this;
                        hash = 1;
                        return (-1640531527 + (customerAdmin.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
                    }
                case 2:
                    {
                        User.Supervisor supervisor = (User.Supervisor)@this;
                        hash = 2;
                        // For tag 2, (2 << 6) + (2 >> 2) = 128 + 0, so the result is the constant
                        // + payload hash + 128.
                        return (-1640531527 + (supervisor.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
                    }
                case 3:
                    {
                        User.Scout scout = (User.Scout)@this;
                        hash = 3;
                        return (-1640531527 + (scout.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
                    }
                case 4:
                    {
                        User.Respondent respondent = (User.Respondent)@this;
                        hash = 4;
                        // For tag 4, (4 << 6) + (4 >> 2) = 256 + 1 = 257 is added to the constant
                        // and the payload hash.
                        return (-1640531527 + (respondent.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
                    }
            }
            // Tags outside 0 to 4 are hashed as HQ with a zero seed.
            User.HQ fallbackHq = (User.HQ) @this;
            hash = 0;
            return (-1640531527 + (fallbackHq.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
        }

        /// <summary>
        /// Values of different cases are unequal without any payload being read. For the same case,
        /// the payloads' Equals decides, with comp passed down so nested fields use the caller's
        /// equality.
        /// </summary>
        internal static bool UsersEqual(User @this, User that, IEqualityComparer comp, Unit unitVar)
        {
            int tag = @this._tag;
            int otherTag = that._tag;
            if (tag != otherTag)
            {
                // Returning here also keeps the casts below from meeting a value of another case.
                return false;
            }
            switch (@this.Tag)
            {
                case 0:
                    {
                        User.HQ left = (User.HQ)@this;
                        User.HQ right = (User.HQ)that;
                        HQUser leftUser = left.item;
                        HQUser rightUser = right.item;
                        return leftUser.Equals(rightUser, comp);
                    }
                case 1:
                    {
                        User.CustomerAdmin left = (User.CustomerAdmin)@this;
                        User.CustomerAdmin right = (User.CustomerAdmin)that;
                        CustomerAdminUser leftUser = left.item;
                        CustomerAdminUser rightUser = right.item;
                        return leftUser.Equals(rightUser, comp);
                    }
                case 2:
                    {
                        User.Supervisor left = (User.Supervisor)@this;
                        User.Supervisor right = (User.Supervisor)that;
                        SupervisorUser leftUser = left.item;
                        SupervisorUser rightUser = right.item;
                        return leftUser.Equals(rightUser, comp);
                    }
                case 3:
                    {
                        User.Scout left = (User.Scout)@this;
                        User.Scout right = (User.Scout)that;
                        ScoutUser leftUser = left.item;
                        ScoutUser rightUser = right.item;
                        return leftUser.Equals(rightUser, comp);
                    }
                case 4:
                    {
                        User.Respondent left = (User.Respondent)@this;
                        User.Respondent right = (User.Respondent)that;
                        RespondentUser leftUser = left.item;
                        RespondentUser rightUser = right.item;
                        return leftUser.Equals(rightUser, comp);
                    }
            }
            User.HQ fallbackLeft = (User.HQ) @this;
            User.HQ fallbackRight = (User.HQ) that;
            // Reached only for a tag outside 0 to 4, where both values are read as HQ.
            return fallbackLeft.item.Equals(fallbackRight.item, comp);
        }

        /// <summary>
        /// A positive n is returned at once, before any field is read. Zero or a negative n lets
        /// the fields decide, and n is not added to their result.
        /// </summary>
        internal static int CompareSupervisorUsers(SupervisorUser @this, SupervisorUser obj, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }
            // Fields are tried in the order ClientId, ParentSupervisor, Routes, UserInfo. The first
            // non-zero result is passed on without being clamped to -1 or 1.
            int clientOrder = @this.ClientId.CompareTo(obj.ClientId, LanguagePrimitives.GenericComparer);
            if (clientOrder < 0)
            {
                return clientOrder;
            }
            if (clientOrder > 0)
            {
                return clientOrder;
            }
            // ParentSupervisor is optional, and None sorts before any Some.
            int userOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.UserId.T>>(LanguagePrimitives.GenericComparer, @this.ParentSupervisor, obj.ParentSupervisor);
            if (userOrder < 0)
            {
                return userOrder;
            }
            if (userOrder > 0)
            {
                return userOrder;
            }
            // Reached only when ClientId and ParentSupervisor both tie. Routes are ordered by
            // their own CompareTo.
            int routeOrder = @this.Routes.CompareTo(obj.Routes, LanguagePrimitives.GenericComparer);
            if (routeOrder < 0)
            {
                return routeOrder;
            }
            if (routeOrder > 0)
            {
                return routeOrder;
            }
            // UserInfo is the last tie-breaker, so this returns 0 only when all four fields tie.
            return @this.UserInfo.CompareTo(obj.UserInfo, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// Same rules as CompareSupervisorUsers, including the early return of a positive n. The
        /// only difference is that comp, not GenericComparer, is handed to every field.
        /// </summary>
        internal static int CompareSupervisorUsersWith(IComparer comp, SupervisorUser @this, SupervisorUser objTemp, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }
            int clientOrder = @this.ClientId.CompareTo(objTemp.ClientId, comp);
            if (clientOrder < 0)
            {
                return clientOrder;
            }
            if (clientOrder > 0)
            {
                return clientOrder;
            }
            // comp also governs the optional ParentSupervisor, including how two Some values are
            // ordered.
            int userOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.UserId.T>>(comp, @this.ParentSupervisor, objTemp.ParentSupervisor);
            if (userOrder < 0)
            {
                return userOrder;
            }
            if (userOrder > 0)
            {
                return userOrder;
            }
            int routeOrder = @this.Routes.CompareTo(objTemp.Routes, comp);
            if (routeOrder < 0)
            {
                return routeOrder;
            }
            if (routeOrder > 0)
            {
                return routeOrder;
            }
            // The comparer reaches UserInfo too, whose own comparison code may in turn pass it to
            // its fields.
            return @this.UserInfo.CompareTo(objTemp.UserInfo, comp);
        }

        /// <summary>
        /// Uses the same field order as CompareScoutUsersWith (Id, Routes, Surveys, UserInfo), but
        /// with the generic F# comparer and without an n argument.
        /// </summary>
        internal static int CompareScoutUsers(ScoutUser @this, ScoutUser obj, Unit unitVar)
        {
            // Id is checked first, so two scouts with different Ids are ordered by Id whatever
            // their Routes, Surveys or UserInfo hold.
            int userOrder = @this.Id.CompareTo(obj.Id, LanguagePrimitives.GenericComparer);
            if (userOrder < 0)
            {
                return userOrder;
            }
            if (userOrder > 0)
            {
                return userOrder;
            }
            int routeOrder = @this.Routes.CompareTo(obj.Routes, LanguagePrimitives.GenericComparer);
            if (routeOrder < 0)
            {
                return routeOrder;
            }
            if (routeOrder > 0)
            {
                return routeOrder;
            }
            // Surveys are read only once Id and Routes both tie.
            int surveyOrder = @this.Surveys.CompareTo(obj.Surveys, LanguagePrimitives.GenericComparer);
            if (surveyOrder < 0)
            {
                return surveyOrder;
            }
            if (surveyOrder > 0)
            {
                return surveyOrder;
            }
            return @this.UserInfo.CompareTo(obj.UserInfo, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// A positive n is returned unchanged before any field is compared, as in
        /// CompareSupervisorUsersWith. Otherwise comp is passed to Id, Routes, Surveys and UserInfo
        /// in turn.
        /// </summary>
        internal static int CompareScoutUsersWith(IComparer comp, ScoutUser @this, ScoutUser objTemp, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }
            int userOrder = @this.Id.CompareTo(objTemp.Id, comp);
            if (userOrder < 0)
            {
                return userOrder;
            }
            if (userOrder > 0)
            {
                return userOrder;
            }
            int routeOrder = @this.Routes.CompareTo(objTemp.Routes, comp);
            if (routeOrder < 0)
            {
                return routeOrder;
            }
            if (routeOrder > 0)
            {
                return routeOrder;
            }
            int surveyOrder = @this.Surveys.CompareTo(objTemp.Surveys, comp);
            if (surveyOrder < 0)
            {
                return surveyOrder;
            }
            if (surveyOrder > 0)
            {
                return surveyOrder;
            }
            // Full tie on Id, Routes and Surveys: the UserInfo comparison is the final answer.
            return @this.UserInfo.CompareTo(objTemp.UserInfo, comp);
        }

        /// <summary>
        /// Second half of the UserInfo ordering. CompareUserInfoOrdered calls it once personalName,
        /// username, email and homePhone all tie. Called on its own it ignores those four fields.
        /// </summary>
        internal static int CompareUserInfoFields(UserInfo @this, UserInfo obj, Unit unitVar)
        {
            // Compares mobile, workPhone, workPhoneExt, address and then login. The first non-zero
            // result wins and is returned as is. None sorts before Some.
            int phoneOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(LanguagePrimitives.GenericComparer, @this.mobile, obj.mobile);
            if (phoneOrder < 0)
            {
                return phoneOrder;
            }
            if (phoneOrder > 0)
            {
                return phoneOrder;
            }
            int otherPhoneOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(LanguagePrimitives.GenericComparer, @this.workPhone, obj.workPhone);
            if (otherPhoneOrder < 0)
            {
                return otherPhoneOrder;
            }
            if (otherPhoneOrder > 0)
            {
                return otherPhoneOrder;
            }
            // workPhoneExt is an optional plain string, ordered by the generic comparer rather
            // than by string.CompareOrdinal.
            int textOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, @this.workPhoneExt, obj.workPhoneExt);
            if (textOrder < 0)
            {
                return textOrder;
            }
            if (textOrder > 0)
            {
                return textOrder;
            }
            int addressOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PostalAddress.T>>(LanguagePrimitives.GenericComparer, @this.address, obj.address);
            if (addressOrder < 0)
            {
                return addressOrder;
            }
            if (addressOrder > 0)
            {
                return addressOrder;
            }
            // login is the last field, compared with the LoginMethod's own CompareTo and the
            // generic comparer.
            return @this.login.CompareTo(obj.login, LanguagePrimitives.GenericComparer);
        }

        internal static int CompareUserInfoOrdered(UserInfo @this, UserInfo obj, Unit unitVar)
        {
            if (obj == null)
            {
                return 1;
            }
            // Orders by personalName, then username, email and homePhone. On a full tie it hands
            // over to CompareUserInfoFields for mobile through login. A None option sorts before
            // any Some.
            int nameOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PersonalName.T>>(LanguagePrimitives.GenericComparer, @this.personalName, obj.personalName);
            if (nameOrder < 0)
            {
                return nameOrder;
            }
            if (nameOrder > 0)
            {
                return nameOrder;
            }
            // Ordinal comparison works on UTF-16 code units and ignores culture, so "Zed" sorts
            // before "adam" because 'Z' has a lower code than 'a'. A null username sorts before
            // any non-null one.
            int textOrder = string.CompareOrdinal(@this.username, obj.username);
            if (textOrder < 0)
            {
                return textOrder;
            }
            if (textOrder > 0)
            {
                return textOrder;
            }
            int emailOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.EmailAddress.T>>(LanguagePrimitives.GenericComparer, @this.email, obj.email);
            if (emailOrder < 0)
            {
                return emailOrder;
            }
            if (emailOrder > 0)
            {
                return emailOrder;
            }
            int phoneOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(LanguagePrimitives.GenericComparer, @this.homePhone, obj.homePhone);
            if (phoneOrder < 0)
            {
                return phoneOrder;
            }
            if (phoneOrder > 0)
            {
                return phoneOrder;
            }
            // Passes null as the Unit argument, the value these methods use for unit, and returns
            // whatever the second half decides.
            return CompareUserInfoFields(@this, obj, null);
        }

        /// <summary>
        /// Counterpart of CompareUserInfoFields that hands comp to every optional field and to
        /// login, with the same field order and early returns.
        /// </summary>
        internal static int CompareUserInfoFieldsWith(IComparer comp, UserInfo @this, UserInfo objTemp, Unit unitVar)
        {
            int phoneOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.mobile, objTemp.mobile);
            if (phoneOrder < 0)
            {
                return phoneOrder;
            }
            if (phoneOrder > 0)
            {
                return phoneOrder;
            }
            int otherPhoneOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.workPhone, objTemp.workPhone);
            if (otherPhoneOrder < 0)
            {
                return otherPhoneOrder;
            }
            if (otherPhoneOrder > 0)
            {
                return otherPhoneOrder;
            }
            int textOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, @this.workPhoneExt, objTemp.workPhoneExt);
            if (textOrder < 0)
            {
                return textOrder;
            }
            if (textOrder > 0)
            {
                return textOrder;
            }
            int addressOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PostalAddress.T>>(comp, @this.address, objTemp.address);
            if (addressOrder < 0)
            {
                return addressOrder;
            }
            if (addressOrder > 0)
            {
                return addressOrder;
            }
            // login is compared last, with comp, so a custom comparer reaches the login method's
            // fields.
            return @this.login.CompareTo(objTemp.login, comp);
        }

        /// <summary>
        /// obj is used only for the null test, giving 1 when it is null. All fields below are read
        /// from objTemp.
        /// </summary>
        internal static int CompareUserInfoOrderedWith(IComparer comp, UserInfo @this, object obj, UserInfo objTemp, Unit unitVar)
        {
            if ((UserInfo)obj == null)
            {
                return 1;
            }
            int nameOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PersonalName.T>>(comp, @this.personalName, objTemp.personalName);
            if (nameOrder < 0)
            {
                return nameOrder;
            }
            if (nameOrder > 0)
            {
                return nameOrder;
            }
            // username is compared ordinally here as well, ignoring comp.
            int textOrder = string.CompareOrdinal(@this.username, objTemp.username);
            if (textOrder < 0)
            {
                return textOrder;
            }
            if (textOrder > 0)
            {
                return textOrder;
            }
            // email and homePhone, like personalName, are compared with comp, unlike username
            // above.
            int emailOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.EmailAddress.T>>(comp, @this.email, objTemp.email);
            if (emailOrder < 0)
            {
                return emailOrder;
            }
            if (emailOrder > 0)
            {
                return emailOrder;
            }
            int phoneOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.homePhone, objTemp.homePhone);
            if (phoneOrder < 0)
            {
                return phoneOrder;
            }
            if (phoneOrder > 0)
            {
                return phoneOrder;
            }
            // On a full tie over the first four fields, the result comes from the comp-based
            // second half.
            return CompareUserInfoFieldsWith(comp, @this, objTemp, null);
        }

        /// <summary>
        /// Hashes a UserInfo for use with comp. Starting from 0, the first step gives the constant
        /// plus the login hash, since (0 &lt;&lt; 6) + (0 &gt;&gt; 2) is 0.
        /// </summary>
        internal static int HashUserInfo(IEqualityComparer comp, UserInfo @this, Unit unitVar)
        {
            int hash = 0;
            // The fields are folded in from login back to personalName. Each step seeds the next
            // with (hash << 6) + (hash >> 2), so reordering these lines changes every resulting
            // hash. Equal values still hash alike only while every field stays in.
            hash = -1640531527 + (@this.login.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // From here on, each step seeds with the previous result. For example, a previous hash
            // of 256 adds (256 << 6) + (256 >> 2) = 16384 + 64 = 16448 before the field's own hash
            // and the constant.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Jalveren.Core.PostalAddress.T>>(comp, @this.address) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, @this.workPhoneExt) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.workPhone) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.mobile) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.homePhone) + ((hash << 6) + (hash >> 2)));
            // Optional fields go through the generic hasher with comp, which also covers None
            // values.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Jalveren.Core.EmailAddress.T>>(comp, @this.email) + ((hash << 6) + (hash >> 2)));
            // A null username hashes as 0. string.GetHashCode can differ between processes, so none
            // of these hashes may be saved or sent elsewhere.
            hash = -1640531527 + ((@this.username != null ? @this.username.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
            // personalName is folded in last, and the final sum is returned without being stored
            // back in hash.
            return (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Jalveren.Core.PersonalName.T>>(comp, @this.personalName) + ((hash << 6) + (hash >> 2))));
        }

        /// <summary>
        /// comp is passed to every optional field and to login. username uses the static
        /// string.Equals, which is ordinal and case-sensitive, treats two nulls as equal and does
        /// not throw on null.
        /// </summary>
        internal static bool UserInfoEqual(UserInfo @this, UserInfo that, IEqualityComparer comp, Unit unitVar)
        {
            // The && chain stops at the first mismatch. It tests username, email, homePhone,
            // mobile, workPhone, workPhoneExt and address in turn, then login with comp.
            return ((((((string.Equals(@this.username, that.username) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Jalveren.Core.EmailAddress.T>>(comp, @this.email, that.email)) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.homePhone, that.homePhone)) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.mobile, that.mobile)) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(comp, @this.workPhone, that.workPhone)) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, @this.workPhoneExt, that.workPhoneExt)) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Jalveren.Core.PostalAddress.T>>(comp, @this.address, that.address)) && @this.login.Equals(that.login, comp);
        }

        internal static int CompareLoginMethods(LoginMethod @this, LoginMethod obj, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 1:
                    {
                        LoginMethod.UsernamePassword left = (LoginMethod.UsernamePassword)@this;
                        LoginMethod.UsernamePassword right = (LoginMethod.UsernamePassword)obj;
                        // Both fields of UsernamePassword are strings compared ordinally. item2 is
                        // reached only when item1 ties.
                        int order = string.CompareOrdinal(left.item1, right.item1);
                        if (order < 0)
                        {
                            return order;
                        }
                        if (order > 0)
                        {
                            return order;
                        }
                        return string.CompareOrdinal(left.item2, right.item2);
                    }
                case 2:
                    {
                        LoginMethod.EmailPassword left = (LoginMethod.EmailPassword)@this;
                        LoginMethod.EmailPassword right = (LoginMethod.EmailPassword)obj;
                        // The cast to object selects item1's CompareTo(object, IComparer)
                        // overload, with the generic comparer. item2 then breaks ties ordinally.
                        int order = left.item1.CompareTo((object)right.item1, (LanguagePrimitives.GenericComparer));
                        if (order < 0)
                        {
                            return order;
                        }
                        if (order > 0)
                        {
                            return order;
                        }
                        return string.CompareOrdinal(left.item2, right.item2);
                    }
                case 3:
                    {
                        LoginMethod.MobilePassword left = (LoginMethod.MobilePassword)@this;
                        LoginMethod.MobilePassword right = (LoginMethod.MobilePassword)obj;
                        // MobilePassword follows the same steps as EmailPassword: item1 by its own
                        // CompareTo, then item2 ordinally.
                        int order = left.item1.CompareTo((object)right.item1, (LanguagePrimitives.GenericComparer));
                        if (order < 0)
                        {
                            return order;
                        }
                        if (order > 0)
                        {
                            return order;
                        }
                        return string.CompareOrdinal(left.item2, right.item2);
                    }
            }
            // Cases without fields reach here, so any two of them compare as equal.
            return 0;
        }

        /// <summary>
        /// Same as CompareLoginMethods, except that comp is passed to item1 in cases 2 and 3. The
        /// item2 strings are compared ordinally whatever comparer is given.
        /// </summary>
        internal static int CompareLoginMethodsWith(IComparer comp, LoginMethod @this, LoginMethod objTemp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 1:
                    {
                        LoginMethod.UsernamePassword left = (LoginMethod.UsernamePassword)@this;
                        LoginMethod.UsernamePassword right = (LoginMethod.UsernamePassword)objTemp;
                        int order = string.CompareOrdinal(left.item1, right.item1);
                        if (order < 0)
                        {
                            return order;
                        }
                        if (order > 0)
                        {
                            return order;
                        }
                        return string.CompareOrdinal(left.item2, right.item2);
                    }
                case 2:
                    {
                        LoginMethod.EmailPassword left = (LoginMethod.EmailPassword)@this;
                        LoginMethod.EmailPassword right = (LoginMethod.EmailPassword)objTemp;
                        int order = left.item1.CompareTo(right.item1, comp);
                        if (order < 0)
                        {
                            return order;
                        }
                        if (order > 0)
                        {
                            return order;
                        }
                        return string.CompareOrdinal(left.item2, right.item2);
                    }
                case 3:
                    {
                        LoginMethod.MobilePassword left = (LoginMethod.MobilePassword)@this;
                        LoginMethod.MobilePassword right = (LoginMethod.MobilePassword)objTemp;
                        int order = left.item1.CompareTo(right.item1, comp);
                        if (order < 0)
                        {
                            return order;
                        }
                        if (order > 0)
                        {
                            return order;
                        }
                        return string.CompareOrdinal(left.item2, right.item2);
                    }
            }
            return 0;
        }

        /// <summary>
        /// Cases 1 to 3 seed with their tag, fold in item2 and then item1, and return the result.
        /// For tag 1 the first mix term is (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64. A null string
        /// contributes 0.
        /// </summary>
        internal static int HashLoginMethod(IEqualityComparer comp, LoginMethod @this, Unit unitVar)
        {
            int hash = 0;
            switch (@this.Tag)
            {
                case 1:
                    {
                        LoginMethod.UsernamePassword usernamePassword = (LoginMethod.UsernamePassword)@this;
                        hash = 1;
                        hash = -1640531527 + ((usernamePassword.item2 != null ? usernamePassword.item2.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
                        return (-1640531527 + ((usernamePassword.item1 != null ? usernamePassword.item1.GetHashCode() : 0) + ((hash << 6) + (hash >> 2))));
                    }
                case 2:
                    {
                        LoginMethod.EmailPassword emailPassword = (LoginMethod.EmailPassword)@this;
                        hash = 2;
                        hash = -1640531527 + ((emailPassword.item2 != null ? emailPassword.item2.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
                        // item1 is hashed with comp, unlike item2 in the line above, which uses
                        // string.GetHashCode.
                        return (-1640531527 + (emailPassword.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
                    }
                case 3:
                    {
                        LoginMethod.MobilePassword mobilePassword = (LoginMethod.MobilePassword)@this;
                        hash = 3;
                        hash = -1640531527 + ((mobilePassword.item2 != null ? mobilePassword.item2.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
                        return (-1640531527 + (mobilePassword.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
                    }
            }
            // Any other tag, such as 0, hashes to the tag number itself, so two such values of the
            // same case hash alike.
            return @this._tag;
        }

        /// <summary>
        /// Values of different cases are unequal. For cases 1 to 3, both fields must match, with
        /// string fields compared by the static string.Equals, which is ordinal and null-safe.
        /// </summary>
        internal static bool LoginMethodsEqual(LoginMethod @this, LoginMethod that, IEqualityComparer comp, Unit unitVar)
        {
            int tag = @this._tag;
            int otherTag = that._tag;
            if (tag != otherTag)
            {
                return false;
            }
            switch (@this.Tag)
            {
                case 1:
                    {
                        LoginMethod.UsernamePassword left = (LoginMethod.UsernamePassword)@this;
                        LoginMethod.UsernamePassword right = (LoginMethod.UsernamePassword)that;
                        return string.Equals(left.item1, right.item1) && string.Equals(left.item2, right.item2);
                    }
                case 2:
                    {
                        LoginMethod.EmailPassword left = (LoginMethod.EmailPassword)@this;
                        LoginMethod.EmailPassword right = (LoginMethod.EmailPassword)that;
                        // && stops at item1, so item2 is read only when item1 is equal under comp.
                        return ((left.item1.Equals(right.item1, comp) && string.Equals(left.item2, right.item2)));
                    }
                case 3:
                    {
                        LoginMethod.MobilePassword left = (LoginMethod.MobilePassword)@this;
                        LoginMethod.MobilePassword right = (LoginMethod.MobilePassword)that;
                        return ((left.item1.Equals(right.item1, comp) && string.Equals(left.item2, right.item2)));
                    }
            }
            // The tags match here and the case has no listed fields, so the values count as equal.
            return true;
        }

        /// <summary>
        /// Equality without a comparer. A null obj gives false. personalName is checked first, then
        /// the same fields as UserInfoEqual in the same order, ending with login.Equals(object).
        /// The ER forms of generic equality are the ones F# uses for Equals(object), where NaN
        /// counts as equal to NaN.
        /// </summary>
        internal static bool UserInfoEquals(UserInfo @this, UserInfo obj, Unit unitVar)
        {
            return obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Jalveren.Core.PersonalName.T>>(@this.personalName, obj.personalName) && ((((((string.Equals(@this.username, obj.username) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Jalveren.Core.EmailAddress.T>>(@this.email, obj.email)) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(@this.homePhone, obj.homePhone)) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(@this.mobile, obj.mobile)) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Jalveren.Core.PhoneNumber.T>>(@this.workPhone, obj.workPhone)) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(@this.workPhoneExt, obj.workPhoneExt)) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Jalveren.Core.PostalAddress.T>>(@this.address, obj.address)) && @this.login.Equals(obj.login);
        }

        /// <summary>
        /// Ordering, equality and hashing of two LogDetails of one case (LogDetails compares the
        /// tags first). Every case holds one text: texts compare ordinally, and the hash mixes the
        /// tag in as HashUser does.
        /// </summary>
        internal static class MobileLogComparison
        {
            /// <summary>
            /// Returns the single string each case carries. Tags 0 to 7 each name their case. The
            /// default branch covers every other tag by reading the value as OtherLogDetails.
            /// </summary>
            private static string Text(LogDetails details)
            {
                switch (details.Tag)
                {
                    case 0: return ((LogDetails.ScreenLogDetails)details).item;
                    case 1: return ((LogDetails.ServiceLogDetails)details).item;
                    case 2: return ((LogDetails.GlobalExceptionLogDetails)details).item;
                    case 3: return ((LogDetails.LocalExceptionLogDetails)details).item;
                    case 4: return ((LogDetails.PushLogDetails)details).item;
                    case 5: return ((LogDetails.PullLogDetails)details).item;
                    case 6: return ((LogDetails.CameraDetails)details).item;
                    case 7: return ((LogDetails.GeoRefDetails)details).item;
                    // Any tag above 7 ends up here, and so does a negative tag.
                    default: return ((LogDetails.OtherLogDetails)details).item;
                }
            }

            /// <summary>
            /// Looks at the texts only. A ScreenLogDetails "a" and a PushLogDetails "a" give 0
            /// here. A null text sorts before any non-null one.
            /// </summary>
            internal static int CompareLogDetails(LogDetails @this, LogDetails obj, Unit unitVar)
            {
                return string.CompareOrdinal(Text(@this), Text(obj));
            }

            /// <summary>
            /// Plain alias of CompareLogDetails with the same argument order and result.
            /// </summary>
            internal static int CompareLogDetailsItems(LogDetails @this, LogDetails obj, Unit unitVar)
            {
                return CompareLogDetails(@this, obj, unitVar);
            }

            /// <summary>
            /// Same formula as HashUser with the tag as seed. ScreenLogDetails (0) adds nothing.
            /// GeoRefDetails (7) adds (7 &lt;&lt; 6) + (7 &gt;&gt; 2) = 448 + 1 = 449 to the
            /// constant and the text hash. A null text counts as 0.
            /// </summary>
            internal static int GetLogDetailsHashCode(LogDetails @this, Unit unitVar)
            {
                string text = Text(@this);
                int tag = @this.Tag;
                return -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((tag << 6) + (tag >> 2)));
            }

            /// <summary>
            /// Ordinal, case-sensitive text match. Two null texts are equal, and the case itself is
            /// not checked here.
            /// </summary>
            internal static bool LogDetailsItemsEqual(LogDetails @this, LogDetails obj, Unit unitVar)
            {
                return string.Equals(Text(@this), Text(obj));
            }

            /// <summary>
            /// Plain alias of LogDetailsItemsEqual.
            /// </summary>
            internal static bool SameLogDetailsItem(LogDetails @this, LogDetails obj, Unit unitVar)
            {
                return LogDetailsItemsEqual(@this, obj, unitVar);
            }
        }
    }
}
