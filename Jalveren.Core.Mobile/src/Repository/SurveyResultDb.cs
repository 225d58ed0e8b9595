/*
 * Defines the row type for survey results kept in a local SQLite table. Each row has an
 * auto-assigned integer key, an entity ID, the ID of the survey definition it belongs to, a status
 * string and a serialized value. Equality and the hash are computed here over all five fields, so
 * equal rows always hash alike. Ordering handles null and then passes to SurveyResultDbComparison.
 * SQLite creates rows through the parameterless constructor and the setters.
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
    /// The properties can be set at any time, but every field feeds Equals and GetHashCode.
    /// Changing Status on a row that is stored as a hash key moves its hash.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyResultDb : IEquatable<SurveyResultDb>, IStructuralEquatable, IComparable<SurveyResultDb>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These fields are hidden from the debugger so that the properties show instead. The
        /// methods below read the fields directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string entityId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string surveyDefinitionId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string serialized;
        /// <summary>
        /// SQLite assigns this key on insert, and a new row holds 0 until then. ID is part of
        /// equality, so a row is not equal to its copy from before the insert.
        /// </summary>
        [PrimaryKey]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [SQLite.AutoIncrement]
        public int ID { get { return this.id; } set { this.id = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string EntityId { get { return this.entityId; } set { this.entityId = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string SurveyDefinitionId { get { return this.surveyDefinitionId; } set { this.surveyDefinitionId = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Status { get { return this.status; } set { this.status = value; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Serialized { get { return this.serialized; } set { this.serialized = value; } }
        /// <summary>
        /// No argument is checked; null strings are accepted and are treated as equal to each other
        /// by Equals.
        /// </summary>
        public SurveyResultDb(int iD, string entityId, string surveyDefinitionId, string status, string serialized)
        {
            this.id = iD;
            this.entityId = entityId;
            this.surveyDefinitionId = surveyDefinitionId;
            this.status = status;
            this.serialized = serialized;
        }
        /// <summary>
        /// Starts with ID 0 and all strings null until the SQLite mapper sets the properties.
        /// </summary>
        public SurveyResultDb()
        {
        }
        /// <summary>
        /// Renders the record with F#'s structured "%+A" printf pattern.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SurveyResultDb, string>>(new PrintfFormat<FSharpFunc<SurveyResultDb, string>, Unit, string, string, SurveyResultDb>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Two nulls are equal, and null sorts before any instance. Only a pair of non-null values
        /// reaches SurveyResultDbComparison.Compare, which receives a null comparer.
        /// </summary>
        public int CompareTo(SurveyResultDb obj)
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
            return SurveyResultDbComparison.Compare(this, obj, null);
        }
        /// <summary>
        /// The cast throws InvalidCastException for an argument of another type, while a null
        /// argument returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((SurveyResultDb)obj);
        }
        /// <summary>
        /// Repeats the typed overload's null rules. comp is not forwarded; CompareStructural
        /// receives null.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SurveyResultDb other = (SurveyResultDb)obj;
            if (this == null)
            {
                if ((SurveyResultDb)obj == null)
                {
                    return 0;
                }
                return -1;
            }
            if ((SurveyResultDb)obj == null)
            {
                return 1;
            }
            return SurveyResultDbComparison.CompareStructural(this, other, null);
        }
        /// <summary>
        /// comp is unused. Fields are mixed in reverse order (serialized, status,
        /// surveyDefinitionId, entityId, then id), and a null string contributes 0.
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
            // Each step adds the field's hash, the running hash shifted left by 6 and right by 2,
            // and a fixed constant. From hash 0 with serialized null, both shifts are 0, so the
            // result is -1640531527.
            hash = -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
            field = this.status;
            if (field == null)
            {
                fieldHash = 0;
            }
            else
            {
                fieldHash = field.GetHashCode();
            }
            hash = -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
            field = this.surveyDefinitionId;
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
            // id is added as the raw integer in the final step instead of through a GetHashCode
            // call.
            return -1640531527 + (this.id + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// The overload above ignores the comparer passed here, so the two overloads match.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// comp is ignored. The checks run in the order id, entityId, surveyDefinitionId, status,
        /// serialized, using ordinal string.Equals with null equal to null, and the first mismatch
        /// returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return (object)obj == null;
            }
            SurveyResultDb other = obj as SurveyResultDb;
            if (other != null)
            {
                if (this.id == other.id)
                {
                    if (string.Equals(this.entityId, other.entityId))
                    {
                        if (string.Equals(this.surveyDefinitionId, other.surveyDefinitionId))
                        {
                            if (string.Equals(this.status, other.status))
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
        /// Applies the same five-field check to a typed argument; null returns false.
        /// </summary>
        public bool Equals(SurveyResultDb obj)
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
                        if (string.Equals(this.surveyDefinitionId, obj.surveyDefinitionId))
                        {
                            if (string.Equals(this.status, obj.status))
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
        /// Sends any SurveyResultDb to the typed Equals. Any other argument, or null, is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            SurveyResultDb other = obj as SurveyResultDb;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }
    }
}
