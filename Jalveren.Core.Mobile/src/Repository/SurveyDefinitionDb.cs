/*
 * Defines the row type for survey definitions kept in a local SQLite table. It has an
 * auto-assigned integer key and five strings, among them a category ID and a serialized value. Its
 * members follow the category row's pattern: ordering compares ID first and passes ties to
 * SurveyDefinitionDbComparison. Hashing is left to SurveyDefinitionDbComparison.HashFields, while
 * equality checks every field here. The parameterless constructor and the setters let the SQLite
 * mapper build rows.
 */
using Microsoft.FSharp.Core;
using SQLite;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Jalveren.Core.Mobile.Repository
{
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyDefinitionDb : IEquatable<SurveyDefinitionDb>, IStructuralEquatable, IComparable<SurveyDefinitionDb>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These are the backing fields that the comparison and equality code reads. They are
        /// hidden from the debugger so that only the properties show.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string entityId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string customerId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string categoryId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string serialized;
        /// <summary>
        /// SQLite fills in this primary key on insert, and it stays 0 before then. ID takes part in
        /// both equality and ordering.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [SQLite.AutoIncrement]
        [PrimaryKey]
        public int ID { get { return this.id; } set { this.id = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string EntityId { get { return this.entityId; } set { this.entityId = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string CustomerId { get { return this.customerId; } set { this.customerId = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Name { get { return this.name; } set { this.name = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string CategoryId { get { return this.categoryId; } set { this.categoryId = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Serialized { get { return this.serialized; } set { this.serialized = value; } }
        /// <summary>
        /// The parameter order puts name before categoryId, which matches the order of the
        /// properties and of the Equals checks. None of the values is validated.
        /// </summary>
        public SurveyDefinitionDb(int iD, string entityId, string customerId, string name, string categoryId, string serialized)
        {
            this.id = iD;
            this.entityId = entityId;
            this.customerId = customerId;
            this.name = name;
            this.categoryId = categoryId;
            this.serialized = serialized;
        }
        /// <summary>
        /// Gives an empty row with ID 0 and null strings, which the SQLite mapper populates through
        /// the setters.
        /// </summary>
        public SurveyDefinitionDb()
        {
        }
        /// <summary>
        /// Prints the record with F#'s structured "%+A" printf pattern.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SurveyDefinitionDb, string>>(new PrintfFormat<FSharpFunc<SurveyDefinitionDb, string>, Unit, string, string, SurveyDefinitionDb>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Two nulls compare as 0, and null sorts before any instance, so no null ever reaches the
        /// field comparison.
        /// </summary>
        public int CompareTo(SurveyDefinitionDb obj)
        {
            if (this == null)
            {
                if (obj == null)
                {
                    return 0;
                }
                return -1;
            }
            if (obj == null)
            {
                return 1;
            }
            int result;
            // A difference in ID settles the order on its own. For IDs 9 and 2, left > right gives
            // order 1, which is returned at once.
            int left = this.id;
            int right = obj.id;
            int order;
            if (left < right)
            {
                order = -1;
            }
            else
            {
                order = left > right ? 1 : 0;
            }
            result = order;
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            // Only tied IDs arrive here; SurveyDefinitionDbComparison.CompareRemaining then orders
            // the other fields, and it receives a null comparer.
            return SurveyDefinitionDbComparison.CompareRemaining(this, obj, null);
        }
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an argument of another type. A null
            // argument sorts after this instance with result 1.
            return this.CompareTo((SurveyDefinitionDb)obj);
        }
        /// <summary>
        /// Follows the same null rules and ID-first logic as the typed overload. comp is discarded,
        /// and CompareRemainingStructural receives null.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SurveyDefinitionDb other = (SurveyDefinitionDb)obj;
            if (this == null)
            {
                if ((SurveyDefinitionDb)obj == null)
                {
                    return 0;
                }
                return -1;
            }
            if ((SurveyDefinitionDb)obj == null)
            {
                return 1;
            }
            int result;
            int left = this.id;
            int right = other.id;
            int order;
            if (left < right)
            {
                order = -1;
            }
            else
            {
                order = left > right ? 1 : 0;
            }
            result = order;
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            return SurveyDefinitionDbComparison.CompareRemainingStructural(this, other, null);
        }
        /// <summary>
        /// comp is not forwarded; HashFields always receives null.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            return SurveyDefinitionDbComparison.HashFields(this, null);
        }

        /// <summary>
        /// Both hash overloads end up at HashFields, so they agree.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// comp is ignored. Fields are checked in the order id, entityId, customerId, name,
        /// categoryId, serialized, using ordinal string.Equals, under which two nulls are equal.
        /// The method stops at the first field that differs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return (object)obj == null;
            }
            // An argument of any other type, or null, becomes null after the as-cast and makes the
            // method return false.
            SurveyDefinitionDb other = obj as SurveyDefinitionDb;
            if (other != null)
            {
                if (this.id == other.id)
                {
                    if (string.Equals(this.entityId, other.entityId))
                    {
                        if (string.Equals(this.customerId, other.customerId))
                        {
                            if (string.Equals(this.name, other.name))
                            {
                                if (string.Equals(this.categoryId, other.categoryId))
                                {
                                    return string.Equals(this.serialized, other.serialized);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Applies the same six-field check to a typed argument, and a null argument is unequal.
        /// This is the method that the object override calls.
        /// </summary>
        public bool Equals(SurveyDefinitionDb obj)
        {
            if (this == null)
            {
                return (object)obj == null;
            }
            if (obj == null)
            {
                return false;
            }
            else
            {
                if (this.id == obj.id)
                {
                    if (string.Equals(this.entityId, obj.entityId))
                    {
                        if (string.Equals(this.customerId, obj.customerId))
                        {
                            if (string.Equals(this.name, obj.name))
                            {
                                if (string.Equals(this.categoryId, obj.categoryId))
                                {
                                    return string.Equals(this.serialized, obj.serialized);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Any argument that is not a SurveyDefinitionDb, including null, returns false without
        /// reaching the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            SurveyDefinitionDb other = obj as SurveyDefinitionDb;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }
    }
}
