using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The one value inside a single-case union: the Guid of every identifier module's T
    /// (QuestionRuleId.T, SurveyItemId.T, CustomerId.T, …) and the text of the wrapped strings
    /// (WrappedString.String100, PhoneNumber.T, …). Each kind is its own class, so a value of one
    /// kind cannot be passed where another is expected. The field is readonly, so an instance never
    /// changes after construction. The subclass carries the F# union attributes and its New* case.
    /// </summary>
    [Serializable]
    public abstract class SingleCaseUnion<TSelf, TItem> : IEquatable<TSelf>, IStructuralEquatable, IComparable<TSelf>, IComparable, IStructuralComparable where TSelf : SingleCaseUnion<TSelf, TItem>
    {
        internal readonly TItem item;

        /// <summary>
        /// Internal, so code outside this assembly can create an instance only through the
        /// module's New* function. No check is made on the Guid.
        /// </summary>
        internal SingleCaseUnion(TItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// Returns the same value as the module's value function.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public TItem Item
        {
            get { return item; }
        }

        public int Tag
        {
            get { return 0; }
        }

        public override string ToString()
        {
            // %+A writes the case name before the value ("QuestionRuleId 0f8f…", "String100 \"x\""),
            // which tells the kinds apart in logs.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TSelf, string>>(
                new PrintfFormat<FSharpFunc<TSelf, string>, Unit, string, string, TSelf>("%+A")).Invoke((TSelf)this);
        }

        public int CompareTo(TSelf obj)
        {
            if (obj == null)
            {
                // A non-null instance ranks above null, so nulls sort first.
                return 1;
            }
            // F# generic comparison: Guid.CompareTo, and ordinal for strings.
            return LanguagePrimitives.GenericComparison<TItem>(item, obj.item);
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and returns 1, but an object of any other type
            // throws InvalidCastException rather than being ordered.
            return CompareTo((TSelf)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            // Same cast rule as CompareTo(object): another type throws, null sorts below this
            // instance.
            TSelf other = (TSelf)obj;
            if (other == null)
            {
                return 1;
            }
            // Ordering is delegated to the supplied comparer, which may differ from
            // the generic comparison used by the typed overload.
            return comp.Compare(item, other.item);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the fixed offset plus the comparer's hash of the value (0 for a null
            // string), so values that are equal under that comparer always hash alike. Changing
            // the offset changes every stored hash, but it is the same for every kind.
            return -1640531527 + LanguagePrimitives.GenericHashWithComparer<TItem>(comp, item);
        }

        public override int GetHashCode()
        {
            // Routes through the F# generic comparer so the plain hash agrees with the
            // structural one used by F# collections.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Unlike the CompareTo overloads, `as` makes an object of another type compare
            // unequal instead of throwing, so a SurveyItemId.T never equals a
            // QuestionRuleId.T even with the same Guid.
            TSelf other = obj as TSelf;
            if (other == null)
            {
                return false;
            }
            return LanguagePrimitives.GenericEqualityWithComparer<TItem>(comp, item, other.item);
        }

        public bool Equals(TSelf obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Typed equality is Guid.Equals or ordinal string equality and never consults a
            // comparer.
            return LanguagePrimitives.GenericEqualityER<TItem>(item, obj.item);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TSelf);
        }
    }

    /// <summary>
    /// Holds the accessor function and the wrapper type for question rule IDs.
    /// </summary>
    public static class QuestionRuleId
    {
        public static Guid value(T id)
        {
            // The id must not be null; reading the field of a null reference throws
            // NullReferenceException.
            return id.item;
        }

        /// <summary>
        /// Wraps a Guid so that a rule ID cannot be passed where another ID kind is expected.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewQuestionRuleId(Guid item) { return new T(item); }
        }
    }

    /// <summary>
    /// Same contract as QuestionRuleId, for answer option IDs; the types are distinct, so the two
    /// never compare equal.
    /// </summary>
    public static class SurveyQuestionOptionId
    {
        public static Guid value(T id)
        {
            return id.item;
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewSurveyQuestionOptionId(Guid item) { return new T(item); }
        }
    }

    /// <summary>
    /// Same contract as QuestionRuleId, for survey item IDs.
    /// </summary>
    public static class SurveyItemId
    {
        public static Guid value(T id)
        {
            return id.item;
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewSurveyItemId(Guid item) { return new T(item); }
        }
    }

    /// <summary>
    /// Same contract as QuestionRuleId, for survey category IDs.
    /// </summary>
    public static class SurveyCategoryId
    {
        public static Guid value(T id)
        {
            return id.item;
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class T : SingleCaseUnion<T, Guid>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewSurveyCategoryId(Guid item) { return new T(item); }
        }
    }
}
