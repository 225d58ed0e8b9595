using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// Holds the accessor function and the wrapper type for question rule IDs.
    /// </summary>
    public static class QuestionRuleId
    {
        public static Guid value(QuestionRuleIdWrapper id)
        {
            // The id must not be null; reading the field of a null reference throws
            // NullReferenceException.
            return id.item;
        }

        /// <summary>
        /// Wraps a Guid so that a rule ID cannot be passed where another ID kind is expected. The
        /// field is readonly, so an instance never changes after construction.
        /// </summary>
        [Serializable]
        public sealed class QuestionRuleIdWrapper : IEquatable<QuestionRuleIdWrapper>, IStructuralEquatable, IComparable<QuestionRuleIdWrapper>, IComparable, IStructuralComparable
        {
            internal readonly Guid item;

            public static QuestionRuleIdWrapper NewQuestionRuleId(Guid item)
            {
                return new QuestionRuleIdWrapper(item);
            }

            /// <summary>
            /// Internal, so code outside this assembly can create an instance only through
            /// NewQuestionRuleId. No check is made on the Guid.
            /// </summary>
            internal QuestionRuleIdWrapper(Guid item)
            {
                this.item = item;
            }

            /// <summary>
            /// Returns the same Guid as QuestionRuleId.value.
            /// </summary>
            public Guid Item
            {
                get { return item; }
            }

            public override string ToString()
            {
                // Uses the Guid's default hyphenated text after the type label, which tells the ID
                // kinds apart in logs.
                return "QuestionRuleId " + item;
            }

            public int CompareTo(QuestionRuleIdWrapper obj)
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
                return CompareTo((QuestionRuleIdWrapper)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // Same cast rule as CompareTo(object): another type throws, null sorts below this
                // instance.
                QuestionRuleIdWrapper other = (QuestionRuleIdWrapper)obj;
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
                // every stored hash, but it is the same in all four wrappers.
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
                // unequal instead of throwing, so a SurveyItemIdWrapper never equals a
                // QuestionRuleIdWrapper even with the same Guid.
                QuestionRuleIdWrapper other = obj as QuestionRuleIdWrapper;
                if (other == null)
                {
                    return false;
                }
                return comp.Equals(item, other.item);
            }

            public bool Equals(QuestionRuleIdWrapper obj)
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
                return Equals(obj as QuestionRuleIdWrapper);
            }
        }
    }

    /// <summary>
    /// Same contract as QuestionRuleId, for answer option IDs; the types are distinct, so the two
    /// never compare equal.
    /// </summary>
    public static class SurveyQuestionOptionId
    {
        public static Guid value(SurveyQuestionOptionIdWrapper id)
        {
            return id.item;
        }

        [Serializable]
        public sealed class SurveyQuestionOptionIdWrapper : IEquatable<SurveyQuestionOptionIdWrapper>, IStructuralEquatable, IComparable<SurveyQuestionOptionIdWrapper>, IComparable, IStructuralComparable
        {
            internal readonly Guid item;

            public static SurveyQuestionOptionIdWrapper NewSurveyQuestionOptionId(Guid item)
            {
                return new SurveyQuestionOptionIdWrapper(item);
            }

            internal SurveyQuestionOptionIdWrapper(Guid item)
            {
                this.item = item;
            }

            public Guid Item
            {
                get { return item; }
            }

            public override string ToString()
            {
                return "SurveyQuestionOptionId " + item;
            }

            public int CompareTo(SurveyQuestionOptionIdWrapper obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                return item.CompareTo(obj.item);
            }

            public int CompareTo(object obj)
            {
                // Another type throws InvalidCastException; null returns 1.
                return CompareTo((SurveyQuestionOptionIdWrapper)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                SurveyQuestionOptionIdWrapper other = (SurveyQuestionOptionIdWrapper)obj;
                if (other == null)
                {
                    return 1;
                }
                return comp.Compare(item, other.item);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                return -1640531527 + comp.GetHashCode(item);
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Another type yields false rather than throwing.
                SurveyQuestionOptionIdWrapper other = obj as SurveyQuestionOptionIdWrapper;
                if (other == null)
                {
                    return false;
                }
                return comp.Equals(item, other.item);
            }

            public bool Equals(SurveyQuestionOptionIdWrapper obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return item.Equals(obj.item);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as SurveyQuestionOptionIdWrapper);
            }
        }
    }

    /// <summary>
    /// Same contract as QuestionRuleId, for survey item IDs.
    /// </summary>
    public static class SurveyItemId
    {
        public static Guid value(SurveyItemIdWrapper id)
        {
            return id.item;
        }

        [Serializable]
        public sealed class SurveyItemIdWrapper : IEquatable<SurveyItemIdWrapper>, IStructuralEquatable, IComparable<SurveyItemIdWrapper>, IComparable, IStructuralComparable
        {
            internal readonly Guid item;

            public static SurveyItemIdWrapper NewSurveyItemId(Guid item)
            {
                return new SurveyItemIdWrapper(item);
            }

            internal SurveyItemIdWrapper(Guid item)
            {
                this.item = item;
            }

            public Guid Item
            {
                get { return item; }
            }

            public override string ToString()
            {
                return "SurveyItemId " + item;
            }

            public int CompareTo(SurveyItemIdWrapper obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                return item.CompareTo(obj.item);
            }

            public int CompareTo(object obj)
            {
                // Another type throws InvalidCastException; null returns 1.
                return CompareTo((SurveyItemIdWrapper)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                SurveyItemIdWrapper other = (SurveyItemIdWrapper)obj;
                if (other == null)
                {
                    return 1;
                }
                return comp.Compare(item, other.item);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                return -1640531527 + comp.GetHashCode(item);
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                SurveyItemIdWrapper other = obj as SurveyItemIdWrapper;
                if (other == null)
                {
                    return false;
                }
                return comp.Equals(item, other.item);
            }

            public bool Equals(SurveyItemIdWrapper obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return item.Equals(obj.item);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as SurveyItemIdWrapper);
            }
        }
    }

    /// <summary>
    /// Same contract as QuestionRuleId, for survey category IDs.
    /// </summary>
    public static class SurveyCategoryId
    {
        public static Guid value(SurveyCategoryIdWrapper id)
        {
            return id.item;
        }

        [Serializable]
        public sealed class SurveyCategoryIdWrapper : IEquatable<SurveyCategoryIdWrapper>, IStructuralEquatable, IComparable<SurveyCategoryIdWrapper>, IComparable, IStructuralComparable
        {
            internal readonly Guid item;

            public static SurveyCategoryIdWrapper NewSurveyCategoryId(Guid item)
            {
                return new SurveyCategoryIdWrapper(item);
            }

            internal SurveyCategoryIdWrapper(Guid item)
            {
                this.item = item;
            }

            public Guid Item
            {
                get { return item; }
            }

            public override string ToString()
            {
                return "SurveyCategoryId " + item;
            }

            public int CompareTo(SurveyCategoryIdWrapper obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                return item.CompareTo(obj.item);
            }

            public int CompareTo(object obj)
            {
                // Another type throws InvalidCastException; null returns 1.
                return CompareTo((SurveyCategoryIdWrapper)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                SurveyCategoryIdWrapper other = (SurveyCategoryIdWrapper)obj;
                if (other == null)
                {
                    return 1;
                }
                return comp.Compare(item, other.item);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                return -1640531527 + comp.GetHashCode(item);
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                SurveyCategoryIdWrapper other = obj as SurveyCategoryIdWrapper;
                if (other == null)
                {
                    return false;
                }
                return comp.Equals(item, other.item);
            }

            public bool Equals(SurveyCategoryIdWrapper obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return item.Equals(obj.item);
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as SurveyCategoryIdWrapper);
            }
        }
    }
}
