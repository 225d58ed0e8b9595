/*
 * Pairs a token status with a token string as an immutable F#-style record with value semantics.
 * Ordering looks at status first and uses an ordinal comparison of the token only to break ties.
 * Equality needs both fields to match. The hash folds in the token's string hash first and the
 * status's underlying int last. Empty gives a NoToken status with an empty token, built fresh on
 * every read.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// Sealed, and both fields are set only in the constructor, so hash and ordering never change
    /// for a stored instance.
    /// </summary>
    [SerializableAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TokenInfoFlat : IEquatable<TokenInfoFlat>, IStructuralEquatable, IComparable<TokenInfoFlat>, global::System.IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ServerTokenStatusFlat status;
        /// <summary>
        /// May be null: it sorts first under CompareOrdinal, hashes as 0, and equals another null
        /// token.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string token;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ServerTokenStatusFlat Status => this.status;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Token => this.token;

        /// <summary>
        /// Stores both values unchanged; the token is not checked for null or content.
        /// </summary>
        public TokenInfoFlat(ServerTokenStatusFlat status, string token)
        {
            this.status = status;
            this.token = token;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TokenInfoFlat, string>>(new PrintfFormat<FSharpFunc<TokenInfoFlat, string>, Unit, string, string, TokenInfoFlat>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by status, and only when the statuses tie does it compare the tokens ordinally.
        /// </summary>
        public int CompareTo(TokenInfoFlat obj)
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
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ServerTokenStatusFlat>(LanguagePrimitives.GenericComparer, this.status, obj.status);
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
                    return global::System.String.CompareOrdinal(this.token, obj.token);
                }
            }
        }

        /// <summary>
        /// Uses a direct cast, so null yields 1 and a foreign type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((TokenInfoFlat)obj);
        }

        /// <summary>
        /// comp is applied only to status; the token always uses CompareOrdinal.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            TokenInfoFlat other = (TokenInfoFlat)obj;
            if (this == null)
            {
                return other == null ? 0 : -1;
            }
            if ((TokenInfoFlat)obj == null)
            {
                return 1;
            }
            else
            {
                int num;
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ServerTokenStatusFlat>(comp, this.status, other.status);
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
                    return global::System.String.CompareOrdinal(this.token, other.token);
                }
            }
        }

        /// <summary>
        /// Computes seed + (status + (h &lt;&lt; 6) + (h &gt;&gt; 2)), where h is seed + token
        /// hash, so the token is mixed in first and status last.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num;
                num = -1640531527;
                string value = this.token;
                int hashCode;
                if (value != null)
                {
                    hashCode = value.GetHashCode();
                }
                else
                {
                    hashCode = 0;
                }
                // With no previous value, the shift terms are (0 << 6) + (0 >> 2) = 0, so h is the
                // seed plus the token hash, or just the seed for a null token.
                int hashCode2 = num + (hashCode + ((0 << 6) + (0 >> 2)));
                num = -1640531527;
                // The enum is cast straight to int, without comp, so the status adds its
                // underlying value.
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
                TokenInfoFlat tokenInfoFlat = obj as TokenInfoFlat;
                if (tokenInfoFlat != null)
                {
                    TokenInfoFlat tokenInfoFlat2 = tokenInfoFlat;
                    // Status is compared with == and the token ordinally; comp is not used.
                    return this.status == tokenInfoFlat2.status && global::System.String.Equals(this.token, tokenInfoFlat2.token);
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
        public static TokenInfoFlat Empty => new TokenInfoFlat(ServerTokenStatusFlat.NoToken, "");

        public bool Equals(TokenInfoFlat obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    TokenInfoFlat tokenInfoFlat = obj;
                    return this.status == tokenInfoFlat.status && global::System.String.Equals(this.token, tokenInfoFlat.token);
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
            TokenInfoFlat tokenInfoFlat = obj as TokenInfoFlat;
            if (tokenInfoFlat != null)
            {
                TokenInfoFlat obj2 = tokenInfoFlat;
                return this.Equals(obj2);
            }
            else
            {
                return false;
            }
        }
    }
}
