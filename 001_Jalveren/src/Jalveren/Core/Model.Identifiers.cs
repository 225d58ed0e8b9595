using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The Guid inside every identifier module's T (QuestionRuleId.T, SurveyItemId.T, CustomerId.T,
    /// …): one single-case union per id kind, so an id of one kind cannot be passed where another
    /// kind is expected. The field is readonly, so an instance never changes after construction.
    /// </summary>
    [Serializable]
    public abstract class GuidId<TSelf> : IEquatable<TSelf>, IStructuralEquatable, IComparable<TSelf>, IComparable, IStructuralComparable where TSelf : GuidId<TSelf>
    {
        internal readonly Guid item;

        /// <summary>
        /// Internal, so code outside this assembly can create an instance only through the
        /// module's New* function. No check is made on the Guid.
        /// </summary>
        internal GuidId(Guid item)
        {
            this.item = item;
        }

        /// <summary>
        /// Returns the same Guid as the module's value function.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public Guid Item
        {
            get { return item; }
        }

        public int Tag
        {
            get { return 0; }
        }

        public override string ToString()
        {
            // Uses the Guid's default hyphenated text after the type label, which tells the ID
            // kinds apart in logs.
            return GetType().DeclaringType.Name + " " + item;
        }

        public int CompareTo(TSelf obj)
        {
            if (obj == null)
            {
                // A non-null instance ranks above null, so nulls sort first.
                return 1;
            }
            return item.CompareTo(obj.item);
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
            // Guid.CompareTo used by the typed overload.
            return comp.Compare(item, other.item);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is the fixed offset plus the comparer's hash of the Guid, so IDs that
            // are equal under that comparer always hash alike. Changing the offset changes
            // every stored hash, but it is the same for every id kind.
            return -1640531527 + comp.GetHashCode(item);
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
            return comp.Equals(item, other.item);
        }

        public bool Equals(TSelf obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Typed equality uses Guid.Equals directly and never consults a comparer.
            return item.Equals(obj.item);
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
        public sealed class T : GuidId<T>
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
        public sealed class T : GuidId<T>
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
        public sealed class T : GuidId<T>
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
        public sealed class T : GuidId<T>
        {
            internal T(Guid item) : base(item) { }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static T NewSurveyCategoryId(Guid item) { return new T(item); }
        }
    }
}
