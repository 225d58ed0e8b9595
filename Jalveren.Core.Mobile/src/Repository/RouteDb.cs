/*
 * Defines the row type for routes kept in a local SQLite table. It holds an integer key that
 * SQLite assigns and four string columns, with equality, hashing and ordering based on values. The
 * SQLite mapper creates instances through the parameterless constructor and then fills them
 * through the property setters; other code can use the five-argument constructor instead. Equals
 * and GetHashCode both read every field, so instances with the same ID and strings are equal and
 * hash alike. CompareTo settles the null cases itself and passes everything else to
 * RouteDbComparison.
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
    /// <summary>
    /// The properties are mutable, but equality and hashing cover every field. An instance that is
    /// changed while it sits in a hash set or serves as a dictionary key stays filed under its old
    /// hash.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RouteDb : IEquatable<RouteDb>, IStructuralEquatable, IComparable<RouteDb>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These backing fields are hidden from the debugger so that only the properties appear.
        /// The comparison and hashing methods below read the fields directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string entityId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string clientId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string serialized;
        /// <summary>
        /// SQLite assigns this key on insert, and a fresh instance holds 0 until then. ID takes
        /// part in Equals, so the same route compares unequal before and after it is inserted.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [SQLite.AutoIncrement]
        [PrimaryKey]
        public int ID { get { return this.id; } set { this.id = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string EntityId { get { return this.entityId; } set { this.entityId = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string ClientId { get { return this.clientId; } set { this.clientId = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Name { get { return this.name; } set { this.name = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Serialized { get { return this.serialized; } set { this.serialized = value; } }
        /// <summary>
        /// None of the arguments is checked, so any string may be null; Equals and the hash both
        /// accept nulls.
        /// </summary>
        public RouteDb(int iD, string entityId, string clientId, string name, string serialized)
        {
            this.id = iD;
            this.entityId = entityId;
            this.clientId = clientId;
            this.name = name;
            this.serialized = serialized;
        }
        /// <summary>
        /// Leaves ID at 0 and every string null until the setters run.
        /// </summary>
        public RouteDb()
        {
        }
        /// <summary>
        /// Prints the whole record with F#'s structured "%+A" pattern.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RouteDb, string>>(new PrintfFormat<FSharpFunc<RouteDb, string>, Unit, string, string, RouteDb>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Two nulls compare as 0, and null sorts before any instance. Only two non-null values
        /// reach RouteDbComparison.Compare, which receives a null comparer.
        /// </summary>
        public int CompareTo(RouteDb obj)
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
            return RouteDbComparison.Compare(this, obj, null);
        }
        /// <summary>
        /// The cast is unchecked, so an argument of another type throws InvalidCastException. A
        /// null argument passes the cast and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((RouteDb)obj);
        }
        /// <summary>
        /// comp is never passed on; CompareStructural receives null after the same null rules as
        /// the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            RouteDb other = (RouteDb)obj;
            if (this == null)
            {
                if ((RouteDb)obj == null)
                {
                    return 0;
                }
                return -1;
            }
            if ((RouteDb)obj == null)
            {
                return 1;
            }
            return RouteDbComparison.CompareStructural(this, other, null);
        }
        /// <summary>
        /// comp is not consulted. Fields are folded in reverse order (serialized, name, clientId,
        /// entityId, then id), and a null string counts as 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            int hash = 0;
            string field = this.serialized;
            int fieldHash;
            if (field == null)
            {
                fieldHash = 0;
            }
            else
            {
                fieldHash = field.GetHashCode();
            }
            // Each step adds the running hash shifted left by 6 and right by 2, the field's hash,
            // and a fixed constant. Starting from hash 0 with serialized null, both shifts give 0,
            // so hash becomes -1640531527 before name is mixed in.
            hash = -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
            field = this.name;
            if (field == null)
            {
                fieldHash = 0;
            }
            else
            {
                fieldHash = field.GetHashCode();
            }
            hash = -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
            field = this.clientId;
            if (field == null)
            {
                fieldHash = 0;
            }
            else
            {
                fieldHash = field.GetHashCode();
            }
            hash = -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
            field = this.entityId;
            if (field == null)
            {
                fieldHash = 0;
            }
            else
            {
                fieldHash = field.GetHashCode();
            }
            hash = -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
            // id is added as the raw integer rather than through GetHashCode.
            return -1640531527 + (this.id + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// The overload above ignores the comparer passed here, so both overloads return the same
        /// value.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// comp is ignored. Strings are compared with the static string.Equals, which is ordinal
        /// and treats two nulls as equal. Fields are checked in declaration order, and the first
        /// mismatch returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return (object)obj == null;
            }
            RouteDb other = obj as RouteDb;
            if (other != null)
            {
                if (this.id == other.id)
                {
                    if (string.Equals(this.entityId, other.entityId))
                    {
                        if (string.Equals(this.clientId, other.clientId))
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
        /// <summary>
        /// Applies the same field-by-field test to a typed argument; a null argument returns false.
        /// </summary>
        public bool Equals(RouteDb obj)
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
                        if (string.Equals(this.clientId, obj.clientId))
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
        }

        /// <summary>
        /// An argument that is not a RouteDb, including null, becomes null after the as-cast and
        /// returns false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            RouteDb other = obj as RouteDb;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }
    }
}
