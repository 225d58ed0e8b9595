/*
 * Defines the row type for survey categories kept in a local SQLite table. It has an auto-assigned
 * integer key and five strings: entity, customer, parent category and name identifiers plus a
 * serialized value. Ordering compares ID first and asks SurveyCategoryDbComparison about the other
 * fields only when the IDs are equal. Hashing is left entirely to
 * SurveyCategoryDbComparison.HashFields, while Equals is written out here and checks all six
 * fields in turn. SQLite builds rows through the parameterless constructor and the setters.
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
    public sealed class SurveyCategoryDb : IEquatable<SurveyCategoryDb>, IStructuralEquatable, IComparable<SurveyCategoryDb>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These fields are hidden from the debugger in favour of the properties. The comparison,
        /// hashing and equality code reads them directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string entityId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string customerId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string parentCategoryId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string serialized;
        /// <summary>
        /// SQLite assigns this key on insert, and it is 0 before that. Because the key takes part
        /// in Equals and in the ordering, inserting a row changes how it compares to copies made
        /// earlier.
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
        public string ParentCategoryId { get { return this.parentCategoryId; } set { this.parentCategoryId = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Name { get { return this.name; } set { this.name = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Serialized { get { return this.serialized; } set { this.serialized = value; } }
        /// <summary>
        /// The arguments are stored as given, with no checks, so parentCategoryId and the other
        /// strings may be null.
        /// </summary>
        public SurveyCategoryDb(int iD, string entityId, string customerId, string parentCategoryId, string name, string serialized)
        {
            this.id = iD;
            this.entityId = entityId;
            this.customerId = customerId;
            this.parentCategoryId = parentCategoryId;
            this.name = name;
            this.serialized = serialized;
        }
        /// <summary>
        /// Leaves ID at 0 and all five strings null, ready for the SQLite mapper to fill through
        /// the setters.
        /// </summary>
        public SurveyCategoryDb()
        {
        }
        /// <summary>
        /// Prints the record with F#'s structured "%+A" printf pattern.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SurveyCategoryDb, string>>(new PrintfFormat<FSharpFunc<SurveyCategoryDb, string>, Unit, string, string, SurveyCategoryDb>("%+A")).Invoke(this);
        }
        /// <summary>
        /// The null cases are settled first: two nulls give 0, and null sorts before any instance.
        /// </summary>
        public int CompareTo(SurveyCategoryDb obj)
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
            // The IDs decide the order whenever they differ. For this.id 3 against obj.id 7, left
            // < right sets order to -1, and that value is returned without looking at any other
            // field.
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
            // Only equal IDs get this far; for example, 4 against 4 gives order 0, and the
            // remaining fields are then ordered by SurveyCategoryDbComparison.CompareRemaining
            // with a null comparer.
            return SurveyCategoryDbComparison.CompareRemaining(this, obj, null);
        }
        public int CompareTo(object obj)
        {
            // An argument of another type makes the cast throw InvalidCastException. A null
            // argument reaches the typed overload and yields 1.
            return this.CompareTo((SurveyCategoryDb)obj);
        }
        /// <summary>
        /// Repeats the typed overload's null rules and ID comparison. comp is not forwarded; the
        /// tie-break call receives null.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SurveyCategoryDb other = (SurveyCategoryDb)obj;
            if (this == null)
            {
                if ((SurveyCategoryDb)obj == null)
                {
                    return 0;
                }
                return -1;
            }
            if ((SurveyCategoryDb)obj == null)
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
            return SurveyCategoryDbComparison.CompareRemainingStructural(this, other, null);
        }
        /// <summary>
        /// comp is dropped, and HashFields is given null. The result therefore does not depend on
        /// the comparer the caller supplies.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            return SurveyCategoryDbComparison.HashFields(this, null);
        }

        /// <summary>
        /// Uses the same path as the structural overload, so both overloads return the same hash.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// comp is ignored. Fields are compared in the order id, entityId, customerId,
        /// parentCategoryId, name, serialized, using ordinal string.Equals, under which two nulls
        /// count as equal. The first mismatch returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return (object)obj == null;
            }
            // If the argument is not a SurveyCategoryDb, including null, the as-cast yields null
            // and the method returns false.
            SurveyCategoryDb other = obj as SurveyCategoryDb;
            if (other != null)
            {
                if (this.id == other.id)
                {
                    if (string.Equals(this.entityId, other.entityId))
                    {
                        if (string.Equals(this.customerId, other.customerId))
                        {
                            if (string.Equals(this.parentCategoryId, other.parentCategoryId))
                            {
                                if (string.Equals(this.name, other.name))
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
        /// Applies the same six-field test to a typed argument; a null argument returns false.
        /// </summary>
        public bool Equals(SurveyCategoryDb obj)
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
                            if (string.Equals(this.parentCategoryId, obj.parentCategoryId))
                            {
                                if (string.Equals(this.name, obj.name))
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
        /// Sends any SurveyCategoryDb to the typed Equals; every other argument is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            SurveyCategoryDb other = obj as SurveyCategoryDb;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }
    }
}
