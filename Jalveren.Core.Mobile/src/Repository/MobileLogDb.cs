/*
 * Holds one log row for SQLite storage: an auto-incrementing ID plus an entity id, a timestamp, a
 * log type and a serialized payload, each a get/set property over an internal field. The F# record
 * shape makes the five fields the value, so two distinct instances with equal fields are Equal and
 * hash alike. Equality and hashing are written out here, while ordering is handed to
 * RecordComparison.MobileLog.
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
    public sealed class MobileLogDb : IEquatable<MobileLogDb>, IStructuralEquatable, IComparable<MobileLogDb>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// ID takes part in Equals and GetHashCode, so changing it after an instance sits in a
        /// hash-based collection makes later lookups miss it.
        /// </summary>
        internal int _id;

        internal string _entityId;

        internal DateTime _timeStamp;

        internal string _logType;

        internal string _serialized;

        /// <summary>
        /// sqlite-net reads PrimaryKey and AutoIncrement from this property, so the database
        /// supplies the key; the CompilationMapping indexes 0 to 4 fix the record field order.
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
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string LogType
        {
            get { return _logType; }
            set { _logType = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Serialized
        {
            get { return _serialized; }
            set { _serialized = value; }
        }

        /// <summary>
        /// Copies all five values as given with no checks; null strings stay null.
        /// </summary>
        public MobileLogDb(int iD, string entityId, DateTime timeStamp, string logType, string serialized)
        {
            _id = iD;
            _entityId = entityId;
            _timeStamp = timeStamp;
            _logType = logType;
            _serialized = serialized;
        }

        /// <summary>
        /// Lets SQLite create an empty instance and then fill it through the property setters.
        /// </summary>
        public MobileLogDb()
        {
        }

        public override string ToString()
        {
            // Renders the record with F# %+A structured formatting, listing its fields and values.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MobileLogDb, string>, Unit, string, string, MobileLogDb>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A non-null instance orders after null and returns 1; for two non-null instances the
        /// result comes entirely from RecordComparison.MobileLog.Compare.
        /// </summary>
        public int CompareTo(MobileLogDb obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return RecordComparison.MobileLog.Compare(this, obj, null);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return obj != null ? -1 : 0;
            }
        }

        /// <summary>
        /// Casts directly, so an argument of another type throws InvalidCastException, while null
        /// reaches the typed overload and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((MobileLogDb)obj);
        }

        /// <summary>
        /// Same null rules as the typed CompareTo, but passes comp through to
        /// RecordComparison.MobileLog.CompareWith.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            MobileLogDb other = (MobileLogDb)obj;
            if (this != null)
            {
                if (other != null)
                {
                    return RecordComparison.MobileLog.CompareWith(comp, this, other, null);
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
        /// Folds the fields in reverse record order, Serialized first and ID last, each step
        /// computing hash = -1640531527 + fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2), with a
        /// null string counting as 0. Example: from hash 0 with a null Serialized the first step
        /// yields -1640531527, which is then shifted into the LogType step.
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
                text = this._logType;
                if (text != null)
                {
                    fieldHash = text.GetHashCode();
                }
                else
                {
                    fieldHash = 0;
                }

                hash = seed + (fieldHash + ((hash << 6) + (hash >> 2)));
                // TimeStamp is the only field hashed through comp; the strings use
                // string.GetHashCode directly.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._timeStamp) + ((hash << 6) + (hash >> 2)));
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
        /// Uses F#'s generic equality comparer, so this hash follows the same field rules as
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Tests ID, EntityId, TimeStamp, LogType, then Serialized and stops at the first mismatch;
        /// strings compare ordinally and two nulls count as equal. A null or non-MobileLogDb
        /// argument gives false, and comp is used only for TimeStamp.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                MobileLogDb other = obj as MobileLogDb;
                if (other != null)
                {
                    if (this._id == other._id)
                    {
                        if (string.Equals(this._entityId, other._entityId))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this._timeStamp, other._timeStamp))
                            {
                                if (string.Equals(this._logType, other._logType))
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
        /// Same field sequence as the structural overload, with TimeStamp checked by F# generic
        /// equality instead of a supplied comparer; rows that share ID 7 and all strings but differ
        /// by one tick in TimeStamp are not equal.
        /// </summary>
        public bool Equals(MobileLogDb obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (this._id == obj._id)
                    {
                        if (string.Equals(this._entityId, obj._entityId))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(this._timeStamp, obj._timeStamp))
                            {
                                if (string.Equals(this._logType, obj._logType))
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
        /// Routes to the typed Equals so both overrides agree; null or another type returns false
        /// before any field is read.
        /// </summary>
        public override bool Equals(object obj)
        {
            MobileLogDb other = obj as MobileLogDb;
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
