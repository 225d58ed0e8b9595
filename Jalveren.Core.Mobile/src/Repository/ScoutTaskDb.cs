/*
 * Holds one task row for SQLite storage: an auto-incrementing ID plus entity, survey and route
 * ids, a status and a serialized payload, each a get/set property over an internal field. As an F#
 * record type it is equal by value over all six fields, checked here in record order with ordinal
 * string equality. Ordering compares ID here and hands ties to RecordComparison.ScoutTask, and
 * hashing is wholly delegated to RecordComparison.ScoutTask.HashFields, so field changes must be
 * kept in step across those helpers.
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
    public sealed class ScoutTaskDb : IEquatable<ScoutTaskDb>, IStructuralEquatable, IComparable<ScoutTaskDb>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Part of equality and ordering, so assigning a new ID after an instance is stored in a
        /// sorted collection changes where it belongs.
        /// </summary>
        internal int _id;
        internal string _entityId;
        internal string _surveyId;
        internal string _routeId;
        internal string _status;
        internal string _serialized;
        /// <summary>
        /// sqlite-net treats this as an auto-incrementing primary key, and field index 0 makes it
        /// the first record field.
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
        public string SurveyId
        {
            get { return _surveyId; }
            set { _surveyId = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string RouteId
        {
            get { return _routeId; }
            set { _routeId = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Serialized
        {
            get { return _serialized; }
            set { _serialized = value; }
        }

        /// <summary>
        /// Sets all six fields in record order with no checks; any of the strings may be null.
        /// </summary>
        public ScoutTaskDb(int iD, string entityId, string surveyId, string routeId, string status, string serialized)
        {
            _id = iD;
            _entityId = entityId;
            _surveyId = surveyId;
            _routeId = routeId;
            _status = status;
            _serialized = serialized;
        }

        /// <summary>
        /// Lets SQLite build an empty instance and fill the six properties through their setters.
        /// </summary>
        public ScoutTaskDb()
        {
        }

        public override string ToString()
        {
            // Shows the record via F# %+A formatting, field names with their values.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ScoutTaskDb, string>, Unit, string, string, ScoutTaskDb>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by ID first; only when IDs are equal does RecordComparison.ScoutTask.CompareRest
        /// decide from the remaining fields. Example: ID 10 against ID 12 returns -1 without
        /// consulting CompareRest. A non-null instance sorts after null.
        /// </summary>
        public int CompareTo(ScoutTaskDb obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int result;
                    int thisId = this._id;
                    int otherId = obj._id;
                    int idComparison;
                    // Branches with < and > instead of subtracting, so widely separated IDs such
                    // as int.MaxValue and -1 cannot overflow.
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
                    else return RecordComparison.ScoutTask.CompareRest(this, obj, null);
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

        public int CompareTo(object obj)
        {
            // A direct cast: an object of another type throws InvalidCastException, and null goes
            // to the typed overload, which returns 1.
            return CompareTo((ScoutTaskDb)obj);
        }

        /// <summary>
        /// Same ID-first order and null rules as the typed overload, but ties go to
        /// RecordComparison.ScoutTask.CompareRestStructural.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ScoutTaskDb other = (ScoutTaskDb)obj;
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
                    else return RecordComparison.ScoutTask.CompareRestStructural(this, other, null);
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
        /// The whole hash comes from RecordComparison.ScoutTask.HashFields. Equal instances must
        /// hash alike, so any field added to Equals needs to be covered there as well.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return RecordComparison.ScoutTask.HashFields(this, null);
            }
            else
            {
                return 0;
            }
        }

        public override int GetHashCode()
        {
            // Delegates to the structural overload with F#'s generic equality comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks ID, EntityId, SurveyId, RouteId, Status and Serialized in that order and stops at
        /// the first mismatch; strings compare ordinally, two nulls match, and a null or
        /// non-ScoutTaskDb argument gives false. For example, two rows alike except Status "open"
        /// against "Open" are unequal, since case matters.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ScoutTaskDb other = obj as ScoutTaskDb;
                if (other != null)
                {
                    if (this._id == other._id)
                    {
                        if (string.Equals(this._entityId, other._entityId))
                        {
                            if (string.Equals(this._surveyId, other._surveyId))
                            {
                                if (string.Equals(this._routeId, other._routeId))
                                {
                                    if (string.Equals(this._status, other._status))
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
                    return false;
                }
            }
            else
            {
                return obj != null ? false : true;
            }
        }

        /// <summary>
        /// Typed form of the check above, with the same six fields and order; a null argument
        /// yields false.
        /// </summary>
        public bool Equals(ScoutTaskDb obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (this._id == obj._id)
                    {
                        if (string.Equals(this._entityId, obj._entityId))
                        {
                            if (string.Equals(this._surveyId, obj._surveyId))
                            {
                                if (string.Equals(this._routeId, obj._routeId))
                                {
                                    if (string.Equals(this._status, obj._status))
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
                    return false;
                }
            }
            else
            {
                return obj != null ? false : true;
            }
        }

        public override bool Equals(object obj)
        {
            // Sends ScoutTaskDb arguments to the typed Equals; any other type, or null, is
            // unequal.
            ScoutTaskDb other = obj as ScoutTaskDb;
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
