/*
 * Defines immutable survey value types: a named regular-expression rule that checks a single text
 * answer, and rating, date and image question records that each wrap a shared SurveyQuestionCommon
 * value. Each type stores its fields once in the constructor and exposes them through read-only
 * properties. Each also provides structural equality, hashing and ordering over those fields, so
 * instances can serve as dictionary keys, set members or sort inputs. The question types compare
 * and hash first through their Common value, cast to IStructuralComparable or called through its
 * Equals and GetHashCode(comp), and RatingQuestion then breaks ties by Min and then by Max.
 * SingleTextValidation.IsValid is the only member here that looks at answer text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// Pairs a display name with a regex pattern. Two instances are equal, hash alike and sort as
    /// equal only when both strings match ordinally, so the name alone does not identify a rule.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SingleTextValidation : IEquatable<SingleTextValidation>, IStructuralEquatable, IComparable<SingleTextValidation>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string validationName;
        /// <summary>
        /// Pattern text handed to Regex.Match on every IsValid call. It is not parsed when the
        /// object is built, so a bad pattern only shows up there, as an exception.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string validationRegex;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name
        {
            get
            {
                return this.validationName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Regex
        {
            get
            {
                return this.validationRegex;
            }
        }

        /// <summary>
        /// Stores both strings as given, null included. A null field still hashes as 0, and
        /// CompareOrdinal sorts it before any non-null string.
        /// </summary>
        public SingleTextValidation(string name, string regex)
        {
            this.validationName = name;
            this.validationRegex = regex;
        }

        /// <summary>
        /// Formats the instance with the FSharp.Core "%+A" structured printer, which lays out the
        /// record's fields. Each call builds a fresh format object and string.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SingleTextValidation, string>>(new PrintfFormat<FSharpFunc<SingleTextValidation, string>, Unit, string, string, SingleTextValidation>("%+A")).Invoke((SingleTextValidation)this);
        }

        /// <summary>
        /// Orders by Name first and uses Regex only to break a tie, both with CompareOrdinal, which
        /// compares UTF-16 code units and ignores culture. For example, names "Email" and "Phone"
        /// give a negative result whatever the patterns are, while two rules named "Zip" are
        /// ordered by their patterns. The nested sign tests simply return the name result whenever
        /// it is not zero.
        /// </summary>
        public int CompareTo(SingleTextValidation obj)
        {
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            int result;
            result = string.CompareOrdinal(this.validationName, obj.validationName);
            if (result >= 0)
            {
                if (result <= 0)
                {
                    return string.CompareOrdinal(this.validationRegex, obj.validationRegex);
                }
                else
                    return result;
            }
            else
                return result;
        }

        /// <summary>
        /// Casts and delegates. An argument of another type throws InvalidCastException, while null
        /// reaches the typed overload and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((SingleTextValidation)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo. comp is never consulted, because both fields are
        /// strings compared ordinally. The cast runs before the null checks, so a non-null argument
        /// of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SingleTextValidation singleTextValidation = (SingleTextValidation)obj;
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            int result;
            result = string.CompareOrdinal(this.validationName, singleTextValidation.validationName);
            if (result >= 0)
            {
                if (result <= 0)
                    return string.CompareOrdinal(this.validationRegex, singleTextValidation.validationRegex);
                else
                    return result;
            }
            else
                return result;
        }

        /// <summary>
        /// Mixes in the Regex hash first and then the Name hash. Each step adds a fixed constant,
        /// the field hash and a left-by-6 plus right-by-2 shift of the running value, and a null
        /// field counts as 0. Starting from 0, the first step reduces to the constant plus the
        /// Regex hash. Arithmetic wraps on overflow in the default unchecked context. comp is
        /// ignored, which matches Equals comparing the strings ordinally.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                hash = -1640531527 + ((object)this.validationRegex == null ? 0 : this.validationRegex.GetHashCode()) + ((hash << 6) + (hash >> 2));
                hash = -1640531527 + ((object)this.validationName == null ? 0 : this.validationName.GetHashCode()) + ((hash << 6) + (hash >> 2));
                return hash;
            }
            else
                return 0;
        }

        /// <summary>
        /// Routes through the structural overload so both hash entry points return the same value.
        /// Equal instances share a hash because both depend only on the same two strings.
        /// </summary>
        public override sealed int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses the same ordinal string equality as the typed Equals and ignores comp. Any object
        /// that is not a SingleTextValidation, including null, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            else if (obj is SingleTextValidation)
            {
                SingleTextValidation singleTextValidation = (SingleTextValidation)obj;
                if (string.Equals(this.validationName, singleTextValidation.validationName))
                    return string.Equals(this.validationRegex, singleTextValidation.validationRegex);
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Null, empty or whitespace-only answers fail before the pattern runs. Regex.Match
        /// searches anywhere in the text, so a pattern such as \d+ accepts "abc1" unless it is
        /// anchored with ^ and $. A null Regex throws ArgumentNullException and a malformed pattern
        /// throws ArgumentException here.
        /// </summary>
        public bool IsValid(string response)
        {
            if (String.IsNullOrWhiteSpace(response)) return false;
            return System.Text.RegularExpressions.Regex.Match(response, this.validationRegex).Success;
        }

        /// <summary>
        /// Two rules are equal only when both Name and Regex match exactly, case included. A null
        /// argument gives false.
        /// </summary>
        public bool Equals(SingleTextValidation obj)
        {
            if (this == null)
                return obj == null;
            if (obj == null)
                return false;
            if (string.Equals(this.validationName, obj.validationName))
                return string.Equals(this.validationRegex, obj.validationRegex);
            else
                return false;
        }

        /// <summary>
        /// Uses as, so null or a value of another type returns false instead of throwing, then
        /// defers to the typed Equals.
        /// </summary>
        public override sealed bool Equals(object obj)
        {
            SingleTextValidation singleTextValidation = obj as SingleTextValidation;
            if (singleTextValidation != null)
                return this.Equals(singleTextValidation);
            else
                return false;
        }
    }

    /// <summary>
    /// A rating question: shared question data plus an integer range given by Min and Max, which
    /// together take part in equality, hashing and ordering.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RatingQuestion : IEquatable<RatingQuestion>, IStructuralEquatable, IComparable<RatingQuestion>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyQuestionCommon questionCommon;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int minRating;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int maxRating;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionCommon Common
        {
            get
            {
                return this.questionCommon;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Min
        {
            get
            {
                return this.minRating;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int Max
        {
            get
            {
                return this.maxRating;
            }
        }

        /// <summary>
        /// Stores the values as given, with no check in this type that min is at most max. common
        /// must be non-null for Equals, GetHashCode and CompareTo to work, since they dereference
        /// or cast it.
        /// </summary>
        public RatingQuestion(SurveyQuestionCommon common, int min, int max)
        {
            this.questionCommon = common;
            this.minRating = min;
            this.maxRating = max;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RatingQuestion, string>>(new PrintfFormat<FSharpFunc<RatingQuestion, string>, Unit, string, string, RatingQuestion>("%+A")).Invoke((RatingQuestion)this);
        }

        /// <summary>
        /// Orders by Common first, passing FSharp.Core's GenericComparer down, then by Min and then
        /// by Max, each as a plain integer comparison returning -1, 0 or 1. For example, two
        /// questions with equal Common and ranges 1–5 and 1–10 tie on Min and return -1 from the
        /// Max step. A non-zero Common result is returned unchanged, so it may be any negative or
        /// positive value.
        /// </summary>
        public int CompareTo(RatingQuestion obj)
        {
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            int commonResult;
            IComparer comparer = LanguagePrimitives.GenericComparer;
            SurveyQuestionCommon thisCommon = this.questionCommon;
            SurveyQuestionCommon otherCommon = obj.questionCommon;
            commonResult = ((IStructuralComparable)thisCommon).CompareTo((object)otherCommon, (IComparer)comparer);
            if (commonResult >= 0)
            {
                if (commonResult <= 0)
                {
                    int minResult;
                    int thisMin = this.minRating;
                    int otherMin = obj.minRating;
                    if (thisMin < otherMin)
                        minResult = -1;
                    else
                        minResult = thisMin > otherMin ? 1 : 0;
                    if (minResult >= 0)
                    {
                        if (minResult <= 0)
                        {
                            int thisMax = this.maxRating;
                            int otherMax = obj.maxRating;
                            if (thisMax < otherMax)
                                return -1;
                            return thisMax > otherMax ? 1 : 0;
                        }
                        else
                            return minResult;
                    }
                    else
                        return minResult;
                }
                else
                    return commonResult;
            }
            else
                return commonResult;
        }

        /// <summary>
        /// Casts and delegates to the typed CompareTo. An argument of another type throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((RatingQuestion)obj);
        }

        /// <summary>
        /// Follows the same three-step order as the typed CompareTo, except that the caller's comp
        /// goes to the Common comparison instead of GenericComparer. The cast happens before the
        /// null checks, so a non-null argument of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            RatingQuestion ratingQuestion = (RatingQuestion)obj;
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            int commonResult;
            SurveyQuestionCommon thisCommon = this.questionCommon;
            SurveyQuestionCommon otherCommon = ratingQuestion.questionCommon;
            commonResult = ((IStructuralComparable)thisCommon).CompareTo((object)otherCommon, comp);
            if (commonResult >= 0)
            {
                if (commonResult <= 0)
                {
                    int minResult;
                    int thisMin = this.minRating;
                    int otherMin = ratingQuestion.minRating;
                    if (thisMin < otherMin)
                        minResult = -1;
                    else
                        minResult = thisMin > otherMin ? 1 : 0;
                    if (minResult >= 0)
                    {
                        if (minResult <= 0)
                        {
                            int thisMax = this.maxRating;
                            int otherMax = ratingQuestion.maxRating;
                            if (thisMax < otherMax)
                                return -1;
                            return thisMax > otherMax ? 1 : 0;
                        }
                        else
                            return minResult;
                    }
                    else
                        return minResult;
                }
                else
                    return commonResult;
            }
            else
                return commonResult;
        }

        /// <summary>
        /// Mixes the fields in reverse order: Max, then Min, then the Common hash computed with
        /// comp. From 0, the first step is the constant plus Max, so with Max 5 the hash becomes
        /// -1640531522 before Min is mixed in with the shifted value. Overflow wraps in the default
        /// unchecked context.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                hash = -1640531527 + (this.maxRating + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this.minRating + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this.questionCommon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            else
                return 0;
        }

        /// <summary>
        /// Feeds GenericEqualityComparer into the structural overload, which then passes it on to
        /// the Common hash.
        /// </summary>
        public override sealed int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal when Common is equal under comp and both bounds match. The bounds are compared
        /// only after the Common check succeeds.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            else if (obj is RatingQuestion)
            {
                RatingQuestion ratingQuestion = (RatingQuestion)obj;
                if (this.questionCommon.Equals((object)ratingQuestion.questionCommon, comp) && this.minRating == ratingQuestion.minRating)
                    return this.maxRating == ratingQuestion.maxRating;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks Common, then Min, then Max, stopping at the first mismatch. A null argument gives
        /// false.
        /// </summary>
        public bool Equals(RatingQuestion obj)
        {
            if (this == null)
                return obj == null;
            if (obj == null)
                return false;
            if (this.questionCommon.Equals(obj.questionCommon) && this.minRating == obj.minRating)
                return this.maxRating == obj.maxRating;
            else
                return false;
        }

        public override sealed bool Equals(object obj)
        {
            RatingQuestion ratingQuestion = obj as RatingQuestion;
            if (ratingQuestion != null)
                return this.Equals(ratingQuestion);
            else
                return false;
        }
    }

    /// <summary>
    /// A date question carries only the shared question data, so its equality, hashing and ordering
    /// all come from Common. The type checks still keep a DateQuestion from equalling an
    /// ImageQuestion with the same Common.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DateQuestion : IEquatable<DateQuestion>, IStructuralEquatable, IComparable<DateQuestion>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyQuestionCommon questionCommon;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionCommon Common
        {
            get
            {
                return this.questionCommon;
            }
        }

        public DateQuestion(SurveyQuestionCommon common)
        {
            this.questionCommon = common;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DateQuestion, string>>(new PrintfFormat<FSharpFunc<DateQuestion, string>, Unit, string, string, DateQuestion>("%+A")).Invoke((DateQuestion)this);
        }

        /// <summary>
        /// Null sorts before any instance. Otherwise the result is exactly Common's structural
        /// comparison under GenericComparer.
        /// </summary>
        public int CompareTo(DateQuestion obj)
        {
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            IComparer comparer = LanguagePrimitives.GenericComparer;
            SurveyQuestionCommon thisCommon = this.questionCommon;
            SurveyQuestionCommon otherCommon = obj.questionCommon;
            return ((IStructuralComparable)thisCommon).CompareTo((object)otherCommon, (IComparer)comparer);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((DateQuestion)obj);
        }

        /// <summary>
        /// Passes the caller's comp through to Common. The cast before the null checks throws
        /// InvalidCastException for a non-null argument of another type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DateQuestion dateQuestion = (DateQuestion)obj;
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            SurveyQuestionCommon thisCommon = this.questionCommon;
            SurveyQuestionCommon otherCommon = dateQuestion.questionCommon;
            return ((IStructuralComparable)thisCommon).CompareTo((object)otherCommon, comp);
        }

        /// <summary>
        /// With a single field, the mix reduces to the constant plus Common's hash, because the
        /// shifted starting value is 0. If Common hashes to 7, the result is -1640531520.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                hash = -1640531527 + (this.questionCommon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            else
                return 0;
        }

        public override sealed int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal exactly when the other object is a DateQuestion whose Common is equal under comp.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            if (obj is DateQuestion)
            {
                DateQuestion dateQuestion = (DateQuestion)obj;
                return this.questionCommon.Equals((object)dateQuestion.questionCommon, comp);
            }
            else
                return false;
        }

        /// <summary>
        /// Delegates to Common's Equals. A null argument gives false.
        /// </summary>
        public bool Equals(DateQuestion obj)
        {
            if (this == null)
                return obj == null;
            if (obj != null)
                return this.questionCommon.Equals(obj.questionCommon);
            else
                return false;
        }

        public override sealed bool Equals(object obj)
        {
            DateQuestion dateQuestion = obj as DateQuestion;
            if (dateQuestion != null)
                return this.Equals(dateQuestion);
            else
                return false;
        }
    }

    /// <summary>
    /// Same shape as DateQuestion: an image question holds only shared question data, and every
    /// comparison and hash comes from Common.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ImageQuestion : IEquatable<ImageQuestion>, IStructuralEquatable, IComparable<ImageQuestion>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyQuestionCommon questionCommon;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionCommon Common
        {
            get
            {
                return this.questionCommon;
            }
        }

        public ImageQuestion(SurveyQuestionCommon common)
        {
            this.questionCommon = common;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ImageQuestion, string>>(new PrintfFormat<FSharpFunc<ImageQuestion, string>, Unit, string, string, ImageQuestion>("%+A")).Invoke((ImageQuestion)this);
        }

        /// <summary>
        /// Null sorts first. Otherwise the result is Common's structural comparison under
        /// GenericComparer.
        /// </summary>
        public int CompareTo(ImageQuestion obj)
        {
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            IComparer comparer = LanguagePrimitives.GenericComparer;
            SurveyQuestionCommon thisCommon = this.questionCommon;
            SurveyQuestionCommon otherCommon = obj.questionCommon;
            return ((IStructuralComparable)thisCommon).CompareTo((object)otherCommon, (IComparer)comparer);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((ImageQuestion)obj);
        }

        /// <summary>
        /// Passes the caller's comp through to Common. The cast runs before the null checks, so a
        /// non-null argument of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ImageQuestion imageQuestion = (ImageQuestion)obj;
            if (this == null)
                return obj == null ? 0 : -1;
            if (obj == null)
                return 1;
            SurveyQuestionCommon thisCommon = this.questionCommon;
            SurveyQuestionCommon otherCommon = imageQuestion.questionCommon;
            return ((IStructuralComparable)thisCommon).CompareTo((object)otherCommon, comp);
        }

        /// <summary>
        /// Uses the same single-field mix as DateQuestion. A DateQuestion and an ImageQuestion with
        /// equal Common therefore get the same hash, while the type checks in Equals still keep
        /// them unequal.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                hash = -1640531527 + (this.questionCommon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            else
                return 0;
        }

        public override sealed int GetHashCode()
        {
            return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal exactly when the other object is an ImageQuestion whose Common is equal under
        /// comp. Anything else, including null, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            if (obj is ImageQuestion)
            {
                ImageQuestion imageQuestion = (ImageQuestion)obj;
                return this.questionCommon.Equals((object)imageQuestion.questionCommon, comp);
            }
            else
                return false;
        }

        /// <summary>
        /// Delegates to Common's Equals. A null argument gives false.
        /// </summary>
        public bool Equals(ImageQuestion obj)
        {
            if (this == null)
                return obj == null;
            if (obj != null)
                return this.questionCommon.Equals(obj.questionCommon);
            else
                return false;
        }

        public override sealed bool Equals(object obj)
        {
            ImageQuestion imageQuestion = obj as ImageQuestion;
            if (imageQuestion != null)
                return this.Equals(imageQuestion);
            else
                return false;
        }
    }
}
