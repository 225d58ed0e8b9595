/*
 * Defines two closed two-case union types built on FSharp.Core: ServerToken is either an empty
 * case or a token string, and LocalLoginInfo is either an empty case or a ScoutLocalLoginInfo.
 * Each type has a shared instance for its empty case, a factory for its filled case, Is* tests and
 * a Tag of 0 for empty and 1 for filled. Equality, hashing and ordering all check the Tag before
 * they look at the carried value. As a result, any two empty values are equal, and an empty value
 * sorts before every filled one.
 */
namespace Jalveren.Core.Mobile
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections;
    using System.Diagnostics;

    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ServerToken : IEquatable<ServerToken>, IStructuralEquatable, IComparable<ServerToken>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// NoToken always returns this one instance, but equality never relies on reference
        /// identity because the cases are told apart by Tag.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ServerToken _unique_NoToken = new _NoToken();

        /// <summary>
        /// The internal constructor keeps the set of cases closed, so code outside the assembly can
        /// only get values through NoToken and NewToken.
        /// </summary>
        [DebuggerNonUserCode]
        internal ServerToken()
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ServerToken NoToken
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => 
                _unique_NoToken;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoToken => 
            this is _NoToken;

        /// <summary>
        /// The string is stored as given, including null, and Token's comparison, hashing and
        /// equality all handle a null item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ServerToken NewToken(string item) => 
            new Token(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsToken => 
            this is Token;

        /// <summary>
        /// Ordering depends on these numbers, with 0 for NoToken and 1 for Token.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => 
            (this is Token) ? 1 : 0;

        /// <summary>
        /// The debugger view and ToString both format the value with FSharp.Core's structured %A
        /// printing instead of hand-written text.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay() => 
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ServerToken, string>>(
                new PrintfFormat<FSharpFunc<ServerToken, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() => 
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ServerToken, string>>(
                new PrintfFormat<FSharpFunc<ServerToken, string>, Unit, string, string, ServerToken>("%+A")).Invoke(this);

        /// <summary>
        /// For the Token case the comparer goes unused, because the strings are compared ordinally.
        /// </summary>
        public int CompareTo(ServerToken obj) => 
            this.CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a ServerToken, but a null obj casts
        /// without error and returns 1.
        /// </summary>
        public int CompareTo(object obj) => 
            this.CompareTo((ServerToken) obj);

        public int CompareTo(object obj, IComparer comp)
        {
            ServerToken other = (ServerToken) obj;
            // Every value sorts after null.
            if (other == null)
            {
                return 1;
            }
            int thisTag = this.Tag;
            int otherTag = other.Tag;
            if (thisTag != otherTag)
            {
                // Comparing NoToken with a Token gives 0 - 1 = -1, so the empty case comes first.
                return thisTag - otherTag;
            }
            if (this is Token token)
            {
                // The two strings are compared by UTF-16 code unit, and a null item sorts before
                // any non-null one.
                return string.CompareOrdinal(token.item, ((Token) other).item);
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is Token token)
            {
                int num = 1;
                // With num set to 1, (1 << 6) + (1 >> 2) is 64, so the hash is -1640531527 +
                // itemHash + 64, and a null item gives -1640531463. The comp argument is not
                // consulted.
                num = -1640531527 + (((token.item != null) ? token.item.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                return num;
            }
            // NoToken hashes to its Tag, which is 0.
            return this.Tag;
        }

        public sealed override int GetHashCode() => 
            this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ServerToken other = obj as ServerToken;
            if (other == null)
            {
                return false;
            }
            if (this.Tag != other.Tag)
            {
                return false;
            }
            if (this is Token token)
            {
                // This is ordinal string equality, so two tokens with null items are equal.
                return string.Equals(token.item, ((Token) other).item);
            }
            return true;
        }

        public bool Equals(ServerToken obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (this.Tag != obj.Tag)
            {
                return false;
            }
            if (this is Token token)
            {
                return string.Equals(token.item, ((Token) obj).item);
            }
            return true;
        }

        public sealed override bool Equals(object obj)
        {
            // A null or non-ServerToken argument returns false here instead of throwing, unlike
            // CompareTo(object).
            ServerToken objB = obj as ServerToken;
            return ((objB != null) && this.Equals(objB));
        }

        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _NoToken : ServerToken
        {
            [DebuggerNonUserCode]
            internal _NoToken()
            {
            }
        }

        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Token : ServerToken
        {
            /// <summary>
            /// Because the field is readonly, a Token's value is fixed once it is built, which
            /// keeps its hash stable while it sits in a dictionary or set.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DebuggerNonUserCode]
            internal Token(string item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get => 
                    this.item;
            }
        }
    }

    /// <summary>
    /// Has the same structure as ServerToken, but here comparison, hashing and equality pass the
    /// comparer on to the carried ScoutLocalLoginInfo.
    /// </summary>
    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class LocalLoginInfo : IEquatable<LocalLoginInfo>, IStructuralEquatable, IComparable<LocalLoginInfo>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LocalLoginInfo _unique_NoLoginInfo = new _NoLoginInfo();

        [DebuggerNonUserCode]
        internal LocalLoginInfo()
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LocalLoginInfo NoLoginInfo
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => 
                _unique_NoLoginInfo;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoLoginInfo => 
            this is _NoLoginInfo;

        /// <summary>
        /// No null check is made, so a LoginInfo that holds null throws NullReferenceException when
        /// it is compared, hashed or tested for equality.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static LocalLoginInfo NewLoginInfo(ScoutLocalLoginInfo item) => 
            new LoginInfo(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLoginInfo => 
            this is LoginInfo;

        /// <summary>
        /// As with ServerToken, 0 stands for the empty case and 1 for LoginInfo, so NoLoginInfo
        /// sorts first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => 
            (this is LoginInfo) ? 1 : 0;

        [DebuggerNonUserCode]
        internal object __DebugDisplay() => 
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LocalLoginInfo, string>>(
                new PrintfFormat<FSharpFunc<LocalLoginInfo, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        public override string ToString() => 
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LocalLoginInfo, string>>(
                new PrintfFormat<FSharpFunc<LocalLoginInfo, string>, Unit, string, string, LocalLoginInfo>("%+A")).Invoke(this);

        public int CompareTo(LocalLoginInfo obj) => 
            this.CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => 
            this.CompareTo((LocalLoginInfo) obj);

        /// <summary>
        /// The cast throws InvalidCastException for a non-LocalLoginInfo argument, and a null
        /// argument returns 1.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            LocalLoginInfo other = (LocalLoginInfo) obj;
            if (other == null)
            {
                return 1;
            }
            int thisTag = this.Tag;
            int otherTag = other.Tag;
            if (thisTag != otherTag)
            {
                return thisTag - otherTag;
            }
            if (this is LoginInfo info)
            {
                // Unlike Token, the order between two LoginInfo values is left entirely to
                // ScoutLocalLoginInfo and the given comparer.
                return info.item.CompareTo((object) ((LoginInfo) other).item, comp);
            }
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is LoginInfo info)
            {
                int num = 1;
                // This uses the same mixing as ServerToken, adding -1640531527 and 64 to the
                // item's hash, but the item's hash is taken with the supplied comparer.
                num = -1640531527 + (info.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            // NoLoginInfo hashes to 0.
            return this.Tag;
        }

        public sealed override int GetHashCode() => 
            this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp)
        {
            LocalLoginInfo other = obj as LocalLoginInfo;
            if (other == null)
            {
                return false;
            }
            if (this.Tag != other.Tag)
            {
                return false;
            }
            if (this is LoginInfo info)
            {
                // The comparer-taking overload passes comp through to the item's equality check.
                return info.item.Equals((object) ((LoginInfo) other).item, comp);
            }
            return true;
        }

        public bool Equals(LocalLoginInfo obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (this.Tag != obj.Tag)
            {
                return false;
            }
            if (this is LoginInfo info)
            {
                // This overload calls the item's Equals without a comparer, so it agrees with the
                // overload above only if ScoutLocalLoginInfo's two Equals forms agree.
                return info.item.Equals(((LoginInfo) obj).item);
            }
            return true;
        }

        public sealed override bool Equals(object obj)
        {
            // A null or foreign-typed argument returns false.
            LocalLoginInfo objB = obj as LocalLoginInfo;
            return ((objB != null) && this.Equals(objB));
        }

        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _NoLoginInfo : LocalLoginInfo
        {
            [DebuggerNonUserCode]
            internal _NoLoginInfo()
            {
            }
        }

        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class LoginInfo : LocalLoginInfo
        {
            /// <summary>
            /// Being readonly fixes the reference to the login info once the case is created, but
            /// it does not stop that object from being changed inside.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ScoutLocalLoginInfo item;

            [DebuggerNonUserCode]
            internal LoginInfo(ScoutLocalLoginInfo item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public ScoutLocalLoginInfo Item
            {
                [DebuggerNonUserCode]
                get => 
                    this.item;
            }
        }
    }
}
