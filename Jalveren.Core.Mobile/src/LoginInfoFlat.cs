/*
 * Holds a login state together with two strings, mobile and pin, as an immutable F#-style record
 * with value semantics. Ordering compares status first, then mobile, then pin, with each string
 * compared ordinally. Equality requires all three to match, using enum equality and ordinal string
 * equality. The hash folds the fields in reverse order, pin first and status last, with status
 * contributing its underlying int. Empty supplies a NotSetup state with both strings empty, and
 * the overloads that take a comparer pass it only to the status comparison.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// Sealed, and its fields are assigned only in the constructor, so hash and ordering stay fixed
    /// for an instance held in a collection.
    /// </summary>
    [SerializableAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LoginInfoFlat : IEquatable<LoginInfoFlat>, IStructuralEquatable, IComparable<LoginInfoFlat>, global::System.IComparable, IStructuralComparable
    {
        /// <summary>
        /// Ordered through the generic comparer, tested with == for equality and cast to int for
        /// hashing, so all three paths depend only on the enum's underlying value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LocalLoginInfoStatusFlat status;
        /// <summary>
        /// May be null: CompareOrdinal sorts null first, hashing maps it to 0, and String.Equals
        /// treats two nulls as equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string mobile;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string pin;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public LocalLoginInfoStatusFlat Status => this.status;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Mobile => this.mobile;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Pin => this.pin;

        /// <summary>
        /// Stores the three values unchanged; no string is checked for null, emptiness or format.
        /// </summary>
        public LoginInfoFlat(LocalLoginInfoStatusFlat status, string mobile, string pin)
        {
            this.status = status;
            this.mobile = mobile;
            this.pin = pin;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoginInfoFlat, string>>(new PrintfFormat<FSharpFunc<LoginInfoFlat, string>, Unit, string, string, LoginInfoFlat>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Status decides first, then mobile. For example, two entries with the same status and
        /// mobile are ordered by pin alone, ordinally.
        /// </summary>
        public int CompareTo(LoginInfoFlat obj)
        {
            // A null receiver sorts before any non-null argument and equals a null one.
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
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocalLoginInfoStatusFlat>(LanguagePrimitives.GenericComparer, this.status, obj.status);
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
                    num = global::System.String.CompareOrdinal(this.mobile, obj.mobile);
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
                        return global::System.String.CompareOrdinal(this.pin, obj.pin);
                    }
                }
            }
        }

        /// <summary>
        /// Uses a direct cast, so null yields 1 and a foreign type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((LoginInfoFlat)obj);
        }

        /// <summary>
        /// Same order as the typed overload; comp is used only for status, and both strings always
        /// go through CompareOrdinal.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            LoginInfoFlat other = (LoginInfoFlat)obj;
            if (this == null)
            {
                return other == null ? 0 : -1;
            }
            if ((LoginInfoFlat)obj == null)
            {
                return 1;
            }
            else
            {
                int num;
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LocalLoginInfoStatusFlat>(comp, this.status, other.status);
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
                    num = global::System.String.CompareOrdinal(this.mobile, other.mobile);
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
                        return global::System.String.CompareOrdinal(this.pin, other.pin);
                    }
                }
            }
        }

        /// <summary>
        /// Folds the fields as seed + (fieldHash + (h &lt;&lt; 6) + (h &gt;&gt; 2)), starting from
        /// pin, then mobile, then status, so reordering the fields changes the result.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num;
                num = -1640531527;
                string value = this.pin;
                int hashCode;
                if (value != null)
                {
                    hashCode = value.GetHashCode();
                }
                else
                {
                    hashCode = 0;
                }
                // With no previous value, the shift terms are (0 << 6) + (0 >> 2) = 0, so this
                // reduces to seed + pin hash, or just the seed when pin is null.
                int hashCode2 = num + (hashCode + ((0 << 6) + (0 >> 2)));
                num = -1640531527;
                value = this.mobile;
                if (value != null)
                {
                    hashCode = value.GetHashCode();
                }
                else
                {
                    hashCode = 0;
                }
                hashCode2 = num + (hashCode + ((hashCode2 << 6) + (hashCode2 >> 2)));
                num = -1640531527;
                // The enum is cast straight to int, without comp, so its contribution is the
                // status's underlying value.
                hashCode = (int)this.status;
                return num + (hashCode + ((hashCode2 << 6) + (hashCode2 >> 2)));
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                LoginInfoFlat loginInfoFlat = obj as LoginInfoFlat;
                if (loginInfoFlat != null)
                {
                    LoginInfoFlat loginInfoFlat2 = loginInfoFlat;
                    // Status is compared with == and both strings ordinally; comp is not used for
                    // any field.
                    return this.status == loginInfoFlat2.status && global::System.String.Equals(this.mobile, loginInfoFlat2.mobile) && global::System.String.Equals(this.pin, loginInfoFlat2.pin);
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
        /// Built anew on every read, so compare it with Equals rather than by reference.
        /// </summary>
        public static LoginInfoFlat Empty => new LoginInfoFlat(LocalLoginInfoStatusFlat.NotSetup, "", "");

        /// <summary>
        /// Typed equality used by Equals(object); it applies the same three checks as the comparer
        /// overload.
        /// </summary>
        public bool Equals(LoginInfoFlat obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    LoginInfoFlat loginInfoFlat = obj;
                    return this.status == loginInfoFlat.status && global::System.String.Equals(this.mobile, loginInfoFlat.mobile) && global::System.String.Equals(this.pin, loginInfoFlat.pin);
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
        /// The as-cast turns null and foreign types into false before delegating to the typed
        /// Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            LoginInfoFlat loginInfoFlat = obj as LoginInfoFlat;
            if (loginInfoFlat != null)
            {
                LoginInfoFlat obj2 = loginInfoFlat;
                return this.Equals(obj2);
            }
            else
            {
                return false;
            }
        }
    }
}
