/*
 * Holds one row for SQLite storage made of an auto-incrementing ID, an entity id and a serialized
 * payload, each a get/set property backed by an internal field. Shaped as an F# record, it is
 * equal, hashed and ordered by value over all three fields. Sorting goes ID, then EntityId, then
 * Serialized, and that rule is repeated in both CompareTo overloads, as the field checks are in
 * both Equals overloads, so they must be changed together.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using SQLite;


namespace Jalveren.Core.Mobile.Repository
{

    /// <summary>
    /// SQLite doesn't support Tuples. Adding this class as a simple stopgap.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [CLIMutable]
    public sealed class MobileToServerPushDb : IEquatable<MobileToServerPushDb>, IStructuralEquatable, IComparable<MobileToServerPushDb>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Feeds equality, ordering and hashing, so setting a new ID moves the instance to a
        /// different hash and sort position.
        /// </summary>
        internal int _id;

        internal string _entityId;

        internal string _serialized;

        /// <summary>
        /// PrimaryKey and AutoIncrement tell sqlite-net that the database generates this key; field
        /// index 0 puts it first in record order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [PrimaryKey]
        [AutoIncrement]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string EntityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Serialized
        {
            get { return _serialized; }
            set { _serialized = value; }
        }

        /// <summary>
        /// Assigns the three fields directly; no value is checked, so null strings pass through.
        /// </summary>
        public MobileToServerPushDb(int iD, string entityId, string serialized)
        {
            _id = iD;
            _entityId = entityId;
            _serialized = serialized;
        }

        /// <summary>
        /// Allows SQLite to construct a blank row object and populate it through the setters.
        /// </summary>
        public MobileToServerPushDb()
        {
        }

        public override string ToString()
        {
            // Formats the instance with F# %+A printing for display, listing fields and values.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MobileToServerPushDb, string>, Unit, string, string, MobileToServerPushDb>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Compares IDs first and, only when they tie, EntityId and then Serialized by ordinal
        /// string order. Example: ID 2 against ID 9 returns -1 at once; ID 4 against ID 4 with
        /// EntityId null against "x" returns a negative value because null sorts first. The string
        /// steps may return any magnitude, so rely on the sign.
        /// </summary>
        public int CompareTo(MobileToServerPushDb obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int result;
                    int thisId = this._id;
                    int otherId = obj._id;
                    int idComparison;
                    if (thisId < otherId)
                    {
                        idComparison = -1;
                    }
                    else
                    {
                        // A three-way branch on the ints; subtracting instead could overflow for
                        // IDs near int.MinValue or int.MaxValue and flip the sign.
                        idComparison = thisId > otherId ? 1 : 0;
                    }

                    result = idComparison;
                    if (result < 0) return result;
                    else if (result > 0) return result;
                    else
                    {
                        result = string.CompareOrdinal(this._entityId, obj._entityId);
                        if (result < 0) return result;
                        else if (result > 0) return result;
                        else
                        {
                            return string.CompareOrdinal(this._serialized, obj._serialized);
                        }
                    }
                }
                else
                {
                    // Null sorts before every instance, so a non-null receiver returns 1.
                    return 1;
                }
            }
            else
            {
                return obj != null ? -1 : 0;
            }
        }

        public int CompareTo(object obj)
        {
            // Casting means an argument of another type throws InvalidCastException; null flows to
            // the typed overload and returns 1.
            return CompareTo((MobileToServerPushDb)obj);
        }

        /// <summary>
        /// Applies the same null rules and ID, EntityId, Serialized order as the typed overload
        /// after casting obj.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            MobileToServerPushDb other = (MobileToServerPushDb)obj;
            if (this != null)
            {
                if (other != null)
                {
                    int result;
                    int thisId = this._id;
                    int otherId = other._id;
                    int idComparison;
                    if (thisId < otherId)
                    {
                        idComparison = -1;
                    }
                    else
                    {
                        idComparison = thisId > otherId ? 1 : 0;
                    }

                    result = idComparison;
                    if (result < 0) return result;
                    else if (result > 0) return result;
                    else
                    {
                        result = string.CompareOrdinal(this._entityId, other._entityId);
                        if (result < 0) return result;
                        else if (result > 0) return result;
                        else return string.CompareOrdinal(this._serialized, other._serialized);
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return other != null ? -1 : 0;
            }
        }

        /// <summary>
        /// Hashes Serialized first, EntityId second and ID last, each step setting hash =
        /// -1640531527 + fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2), with 0 for a null
        /// string. So a row whose Serialized is null has hash -1640531527 after the first step.
        /// Because the same three fields decide Equals, equal rows always hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                int seed = -1640531527;
                string text = this._serialized;
                int fieldHash;
                if (text != null)
                {
                    fieldHash = text.GetHashCode();
                }
                else
                {
                    fieldHash = 0;
                }

                hash = seed + (fieldHash + ((hash << 6) + (hash >> 2)));
                seed = -1640531527;
                text = this._entityId;
                if (text != null)
                {
                    fieldHash = text.GetHashCode();
                }
                else
                {
                    fieldHash = 0;
                }

                hash = seed + (fieldHash + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this._id + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            else
            {
                return 0;
            }
        }

        public override int GetHashCode()
        {
            // The parameterless hash goes through the structural overload using F#'s generic
            // equality comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Matches ID, then EntityId, then Serialized, failing on the first difference; strings use
        /// ordinal equality with null equal to null, and an argument that is null or not this type
        /// is unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                MobileToServerPushDb other = obj as MobileToServerPushDb;
                if (other != null)
                {
                    if (this._id == other._id)
                    {
                        if (string.Equals(this._entityId, other._entityId))
                        {
                            return string.Equals(this._serialized, other._serialized);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj != null ? false : true;
            }
        }

        /// <summary>
        /// Typed counterpart of the structural check above, with the same three fields in the same
        /// order.
        /// </summary>
        public bool Equals(MobileToServerPushDb obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (this._id == obj._id)
                    {
                        if (string.Equals(this._entityId, obj._entityId))
                        {
                            return string.Equals(this._serialized, obj._serialized);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj != null ? false : true;
            }
        }

        /// <summary>
        /// Delegates to the typed Equals when obj is this type and returns false otherwise.
        /// </summary>
        public override bool Equals(object obj)
        {
            MobileToServerPushDb other = obj as MobileToServerPushDb;
            if (other != null)
            {
                return this.Equals(other);
            }
            else
            {
                return false;
            }
        }
    }
}
