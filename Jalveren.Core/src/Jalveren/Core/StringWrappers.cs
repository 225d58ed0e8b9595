/*
 * Wraps strings in distinct types. PhoneNumber, EmailAddress and ClientCode each nest a sealed T
 * over SingleCaseUnion<T, string> that also exposes the raw string through IWrappedString; the
 * three entity-code unions use the same base without the interface. PersonalName.T is an F# record
 * of two String50 values that implements equality, hashing and ordering itself, field by field,
 * using the comparer it is given. The factories here pass the string straight to the base
 * constructor.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static Jalveren.Core.WrappedString;

namespace Jalveren.Core
{
    public static class PhoneNumber
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, string>, IWrappedString
        {
            internal T(string item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewPhoneNumber(string item) { return new T(item); }

            /// <summary>
            /// Explicit implementation, so Value is reachable only through an IWrappedString
            /// reference, which is how fullNameRaw reads its String50 parts.
            /// </summary>
            string IWrappedString.Value { get { return item; } }
        }
    }

    public static class EmailAddress
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, string>, IWrappedString
        {
            internal T(string item) : base(item) { }

            /// <summary>
            /// Takes any string as given; nothing on this path checks its format.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewEmailAddress(string item) { return new T(item); }

            string IWrappedString.Value { get { return item; } }
        }
    }

    public static class ClientCode
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, string>, IWrappedString
        {
            internal T(string item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewClientCode(string item) { return new T(item); }

            string IWrappedString.Value { get { return item; } }
        }
    }

    /// <summary>
    /// A person's name: first and last, each a String50.
    /// </summary>
    public static class PersonalName
    {
        /// <summary>
        /// The two names joined by a space.
        /// </summary>
        public static string fullNameRaw(T personalName)
        {
            // Casts each String50 to IWrappedString and joins the raw values: "Ann" and "Lee" give
            // "Ann Lee". A null name throws NullReferenceException, and an empty last name leaves
            // a trailing space.
            return ((IWrappedString)personalName.FirstNameValue).Value + " " + ((IWrappedString)personalName.LastNameValue).Value;
        }

        /// <summary>
        /// Equal when both names are equal; ordered by first name, then last name.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class T : IEquatable<T>, IStructuralEquatable, IComparable<T>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal and not readonly, so code in the assembly can overwrite these; outside it
            /// they are read through FirstName and LastName.
            /// </summary>
            internal String50 FirstNameValue;
            internal String50 LastNameValue;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public String50 FirstName
            {
                get { return FirstNameValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public String50 LastName
            {
                get { return LastNameValue; }
            }

            public T(String50 firstName, String50 lastName)
            {
                FirstNameValue = firstName;
                LastNameValue = lastName;
            }

            public override string ToString()
            {
                // Formats with F#'s %+A, the same structured printing F# gives records.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<T, string>>(
                    new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A")).Invoke(this);
            }

            public int CompareTo(T obj)
            {
                // GenericComparer lets F# comparison handle the String50 fields as it would inside
                // an F# record.
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // An argument of another type throws InvalidCastException; null casts fine and
                // compares as 1.
                return CompareTo((T)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                T other = (T)obj;
                if (other == null)
                {
                    return 1;
                }
                // The first name decides unless the two are equal: ("Ann", "Zed") orders before
                // ("Bob", "Abe"), and the last name only breaks ties.
                int result = FirstNameValue.CompareTo((object)other.FirstNameValue, comp);
                return result != 0 ? result : LastNameValue.CompareTo((object)other.LastNameValue, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Mixes the last name in first, starting from 0, so after this step the hash is
                // -1640531527 plus the last-name hash; swapping the two names usually changes the
                // result.
                hash = -1640531527 + (LastNameValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (FirstNameValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                T other = obj as T;
                // The as test makes a null argument, or one that is not a T, unequal; otherwise
                // both names must match under comp.
                return other != null && FirstNameValue.Equals((object)other.FirstNameValue, comp) && LastNameValue.Equals((object)other.LastNameValue, comp);
            }

            public bool Equals(T obj)
            {
                // Uses String50's own equality with no comparer, unlike the overload above.
                return obj != null && FirstNameValue.Equals(obj.FirstNameValue) && LastNameValue.Equals(obj.LastNameValue);
            }

            public override bool Equals(object obj)
            {
                // Routes through Equals(T), so an object of another type gives false rather than
                // throwing.
                return Equals(obj as T);
            }
        }
    }

    /// <summary>
    /// The codes that name a user, a route and a location to people; the stores check them for
    /// duplicates and generate new ones.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class UserEntityCode : SingleCaseUnion<UserEntityCode, string>
    {
        /// <summary>
        /// Internal, so outside the assembly a code is made through NewUserEntityCode, which takes
        /// the string as given.
        /// </summary>
        internal UserEntityCode(string item) : base(item) { }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static UserEntityCode NewUserEntityCode(string item) { return new UserEntityCode(item); }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class RouteEntityCode : SingleCaseUnion<RouteEntityCode, string>
    {
        internal RouteEntityCode(string item) : base(item) { }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static RouteEntityCode NewRouteEntityCode(string item) { return new RouteEntityCode(item); }
    }

    /// <summary>
    /// A type of its own, so a location code cannot be passed where a user or route code is
    /// expected.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class LocationEntityCode : SingleCaseUnion<LocationEntityCode, string>
    {
        internal LocationEntityCode(string item) : base(item) { }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static LocationEntityCode NewLocationEntityCode(string item) { return new LocationEntityCode(item); }
    }
}
