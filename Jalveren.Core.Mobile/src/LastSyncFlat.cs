/*
 * Holds two integer epoch timestamps, one for the server and one for the mobile side, as an
 * immutable F#-style record with value semantics. Equality, ordering and hashing look only at
 * these two ints. Ordering is lexicographic with the server timestamp first, while the hash folds
 * in the mobile value before the server value. The typed and object overloads all reach the same
 * field checks, and the overloads that take a comparer pass the caller's comparer down to the int
 * steps. Empty builds a (0, 0) pair, and the two time properties convert the raw ints through
 * EpochUtil each time they are read.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// Sealed, and its fields are set only in the constructor, so an instance's equality and hash
    /// stay fixed while it sits in a set, dictionary or sorted collection.
    /// </summary>
    [SerializableAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LastSyncFlat : IEquatable<LastSyncFlat>, IStructuralEquatable, IComparable<LastSyncFlat>, global::System.IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for the server timestamp; it is hidden from the debugger so only the
        /// public property shows, and it is read directly by comparison, hashing and equality.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int lastSyncServerEpochTimestamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int lastSyncMobileEpochTimestamp;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int LastSync_ServerEpochTimestamp => this.lastSyncServerEpochTimestamp;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int LastSync_MobileEpochTimestamp => this.lastSyncMobileEpochTimestamp;

        /// <summary>
        /// Stores both values as given with no range check, so zero and negative timestamps are
        /// accepted.
        /// </summary>
        public LastSyncFlat(int lastSync_ServerEpochTimestamp, int lastSync_MobileEpochTimestamp)
        {
            this.lastSyncServerEpochTimestamp = lastSync_ServerEpochTimestamp;
            this.lastSyncMobileEpochTimestamp = lastSync_MobileEpochTimestamp;
        }

        public override string ToString()
        {
            // Formats through F# printf with the %+A structured pattern, so the text follows the
            // current record fields rather than a hand-written layout.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LastSyncFlat, string>>(new PrintfFormat<FSharpFunc<LastSyncFlat, string>, Unit, string, string, LastSyncFlat>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by server timestamp and reads the mobile timestamp only on a tie. For example,
        /// (5, 9) against (5, 3) ties on 5, then returns a positive value because 9 &gt; 3.
        /// </summary>
        public int CompareTo(LastSyncFlat obj)
        {
            // A null receiver sorts before any non-null argument and compares equal to a null one.
            if (this == null)
            {
                return obj == null ? 0 : -1;
            }
            if (obj == null)
            {
                return 1;
            }
            else
            {
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(LanguagePrimitives.GenericComparer, this.lastSyncServerEpochTimestamp, obj.lastSyncServerEpochTimestamp);
                if (num < 0)
                {
                    return num;
                }
                else if (num > 0)
                {
                    return num;
                }
                else
                {
                    return (LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(LanguagePrimitives.GenericComparer, this.lastSyncMobileEpochTimestamp, obj.lastSyncMobileEpochTimestamp));
                }
            }
        }

        /// <summary>
        /// Uses a direct cast, so a null argument becomes a null LastSyncFlat and yields 1, while
        /// an argument of any other type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((LastSyncFlat)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, but both int steps use the supplied comparer
        /// instead of the default generic one.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast runs before the null checks, so a foreign type throws here and null falls
            // through to the branch that returns 1.
            LastSyncFlat other = (LastSyncFlat)obj;
            if (this == null)
            {
                return other == null ? 0 : -1;
            }
            if ((LastSyncFlat)obj == null)
            {
                return 1;
            }
            else
            {
                int num;
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(comp, this.lastSyncServerEpochTimestamp, other.lastSyncServerEpochTimestamp);
                if (num < 0)
                {
                    return num;
                }
                else if (num > 0)
                {
                    return num;
                }
                else
                {
                    return (LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<int>(comp, this.lastSyncMobileEpochTimestamp, other.lastSyncMobileEpochTimestamp));
                }
            }
        }

        /// <summary>
        /// Folds field hashes into a running value h as seed + (fieldHash + (h &lt;&lt; 6) + (h
        /// &gt;&gt; 2)), mobile timestamp first and server timestamp second. Because of this,
        /// swapping the two values generally changes the result.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num;
                num = -1640531527;
                int value = this.lastSyncMobileEpochTimestamp;
                int value2 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, value);
                // With no previous value, the shift terms are (0 << 6) + (0 >> 2) = 0, so this
                // step reduces to seed + hash of the mobile timestamp.
                int hashCode = num + (value2 + ((0 << 6) + (0 >> 2)));
                num = -1640531527;
                value = this.lastSyncServerEpochTimestamp;
                value2 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, value);
                // The server hash is mixed over the mobile-based value, and the seed is added
                // again, so the server timestamp has the final, least-scrambled influence.
                return num + (value2 + ((hashCode << 6) + (hashCode >> 2)));
            }
            // Reached only for a null receiver.
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer, so this matches the hash that F# structural
            // equality expects for this record.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// True only when obj is a LastSyncFlat whose two timestamps both match under comp; any
        /// other type, or null with a non-null receiver, gives false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                LastSyncFlat lastSyncFlat = obj as LastSyncFlat;
                if (lastSyncFlat != null)
                {
                    LastSyncFlat lastSyncFlat2 = lastSyncFlat;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, this.lastSyncServerEpochTimestamp, lastSyncFlat2.lastSyncServerEpochTimestamp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, this.lastSyncMobileEpochTimestamp, lastSyncFlat2.lastSyncMobileEpochTimestamp);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Expression-bodied, so each read builds a new (0, 0) instance; compare it with Equals,
        /// not by reference.
        /// </summary>
        public static LastSyncFlat Empty => new LastSyncFlat(0, 0);

        /// <summary>
        /// Converted through EpochUtil.fromEpoch on every read; nothing is cached, so the value
        /// always tracks the stored int.
        /// </summary>
        public DateTime LastSyncServerTime => EpochUtil.fromEpoch(this.lastSyncServerEpochTimestamp);

        public DateTime LastSyncMobileTime => EpochUtil.fromEpoch(this.lastSyncMobileEpochTimestamp);

        /// <summary>
        /// Typed equality used by Equals(object); it compares both ints with F# generic equality
        /// and no comparer.
        /// </summary>
        public bool Equals(LastSyncFlat obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    LastSyncFlat lastSyncFlat = obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<int>(this.lastSyncServerEpochTimestamp, lastSyncFlat.lastSyncServerEpochTimestamp) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<int>(this.lastSyncMobileEpochTimestamp, lastSyncFlat.lastSyncMobileEpochTimestamp);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// The as-cast turns null and foreign types into false before delegating, so object
        /// equality and typed equality always agree.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            LastSyncFlat lastSyncFlat = obj as LastSyncFlat;
            if (lastSyncFlat != null)
            {
                LastSyncFlat obj2 = lastSyncFlat;
                return this.Equals(obj2);
            }
            else
            {
                return false;
            }
        }
    }
}
