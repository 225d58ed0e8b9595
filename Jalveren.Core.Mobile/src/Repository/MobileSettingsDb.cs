/*
 * Holds one settings row for SQLite storage: an auto-incrementing ID, an entity id and a
 * serialized payload, each a get/set property over an internal field. As an F# record type it is
 * compared by value, with equality, hashing and ordering all built from these three fields.
 * Ordering runs ID first, then EntityId, then Serialized, and the paired CompareTo and Equals
 * overloads each repeat that logic, so a change to one must be copied to its twin.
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
    public sealed class MobileSettingsDb : IEquatable<MobileSettingsDb>, IStructuralEquatable, IComparable<MobileSettingsDb>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Part of equality, ordering and the hash, so reassigning it changes where an instance
        /// hashes and how it sorts.
        /// </summary>
        internal int _id;

        internal string _entityId;

        internal string _serialized;

        /// <summary>
        /// The database assigns this key through sqlite-net's PrimaryKey and AutoIncrement
        /// attributes.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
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
        /// Stores the three values unchanged; null strings are allowed and later compare equal to
        /// other nulls.
        /// </summary>
        public MobileSettingsDb(int iD, string entityId, string serialized)
        {
            _id = iD;
            _entityId = entityId;
            _serialized = serialized;
        }

        /// <summary>
        /// Gives SQLite a parameterless way to build an instance before setting its properties.
        /// </summary>
        public MobileSettingsDb()
        {
        }

        public override string ToString()
        {
            // Prints the record through F# %+A formatting, showing each field with its value.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MobileSettingsDb, string>, Unit, string, string, MobileSettingsDb>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by ID numerically, then EntityId, then Serialized, returning the first nonzero
        /// result. Example: IDs 3 and 5 give -1 without reading the strings; equal IDs with
        /// EntityId "a" and "c" give a negative value. Callers should test only the sign, since
        /// CompareOrdinal can return values other than -1 and 1.
        /// </summary>
        public int CompareTo(MobileSettingsDb obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int result;
                    int thisId = this._id;
                    int otherId = obj._id;
                    int idComparison;
                    // Compares with < and > rather than subtracting, so IDs far apart such as
                    // int.MinValue and 1 cannot overflow into the wrong sign.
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
                        // CompareOrdinal puts a null string before any non-null string and treats
                        // two nulls as equal.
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
                    // Any non-null instance sorts after null.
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
            // A direct cast: another type throws InvalidCastException, while null is passed on and
            // gives 1.
            return CompareTo((MobileSettingsDb)obj);
        }

        /// <summary>
        /// Casts like CompareTo(object) and then applies the same ID, EntityId, Serialized sequence
        /// as the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            MobileSettingsDb other = (MobileSettingsDb)obj;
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
        /// Combines Serialized, then EntityId, then ID, each as hash = -1640531527 + fieldHash +
        /// (hash &lt;&lt; 6) + (hash &gt;&gt; 2), where a null string adds 0. With a null
        /// Serialized the first step gives -1640531527 from the starting 0. Every field used by
        /// Equals feeds the hash, so equal instances get equal hashes.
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

        /// <summary>
        /// Delegates to the structural overload with F#'s generic equality comparer.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns true only when ID, EntityId and Serialized all match, checked in that order with
        /// ordinal string equality; a null or non-MobileSettingsDb argument returns false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                MobileSettingsDb other = obj as MobileSettingsDb;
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
        /// Same three checks as the structural overload; two null strings in the same field count
        /// as a match.
        /// </summary>
        public bool Equals(MobileSettingsDb obj)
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
        /// Sends matching types to the typed Equals; anything else, null included, is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            MobileSettingsDb other = obj as MobileSettingsDb;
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
