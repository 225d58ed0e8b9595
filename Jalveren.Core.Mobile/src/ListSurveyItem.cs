/*
 * Carries one survey entry as an immutable F#-style record with value semantics. Its fifteen
 * fields are a Guid, five descriptive strings, five boolean flags, three label strings and a final
 * assignment flag. Equality requires every field to match, with strings compared ordinally.
 * Ordering is lexicographic in declaration order, so the Guid decides first and later fields only
 * break ties. The hash walks the fields in the same order, folding each into a running value. The
 * overloads that take a comparer pass it to the Guid and bool fields, and, when ordering, also to
 * the three labels.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// Sealed, and every field is assigned only in the constructor, so an item's hash and ordering
    /// never change once it is stored in a set, dictionary or sorted list.
    /// </summary>
    [SerializableAttribute]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ListSurveyItem : IEquatable<ListSurveyItem>, IStructuralEquatable, IComparable<ListSurveyItem>, global::System.IComparable, IStructuralComparable
    {
        /// <summary>
        /// Leading key of the ordering: CompareTo checks this Guid before any other field, so two
        /// items with different ids never reach the name comparison.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal global::System.Guid id;
        /// <summary>
        /// This field and the four strings after it are ordered with String.CompareOrdinal and
        /// hashed with their own GetHashCode. Null is allowed: it sorts before any non-null string
        /// and hashes as 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string intro;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string category;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string subCategory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string status;
        /// <summary>
        /// This flag and the four after it are compared as bools in declaration order, with false
        /// sorting before true. Their hashes and equality go through the supplied comparer when one
        /// is given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool enforceGeoLocationCapture;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool selectionOfLocationOnMobileEnabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool creationOfLocationOnMobileEnabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool selectionOfRespondentOnMobileEnabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool creationOfRespondentOnMobileEnabled;
        /// <summary>
        /// The three label strings are ordered through the generic comparer rather than direct
        /// CompareOrdinal calls. That is where an IComparer passed to CompareTo(object, IComparer)
        /// takes effect for strings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string routeLabel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string respondentLabel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string locationLabel;
        /// <summary>
        /// Last tie-breaker in both overloads of CompareTo and the last value folded into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool isAssignedToScout;

        /// <summary>
        /// Read-only views of the fields. The CompilationMapping index gives each field's position,
        /// which is the same order used for comparison, hashing and equality.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public global::System.Guid Id => this.id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name => this.name;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Intro => this.intro;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Category => this.category;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string SubCategory => this.subCategory;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string Status => this.status;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public bool EnforceGeoLocationCapture => this.enforceGeoLocationCapture;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public bool SelectionOfLocationOnMobileEnabled => this.selectionOfLocationOnMobileEnabled;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public bool CreationOfLocationOnMobileEnabled => this.creationOfLocationOnMobileEnabled;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public bool SelectionOfRespondentOnMobileEnabled => this.selectionOfRespondentOnMobileEnabled;

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public bool CreationOfRespondentOnMobileEnabled => this.creationOfRespondentOnMobileEnabled;

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public string RouteLabel => this.routeLabel;

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public string RespondentLabel => this.respondentLabel;

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public string LocationLabel => this.locationLabel;

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public bool IsAssignedToScout => this.isAssignedToScout;

        /// <summary>
        /// Stores every argument unchanged, with no null or empty checks, so any string field may
        /// hold null. Ordering, hashing and equality all accept that without throwing.
        /// </summary>
        public ListSurveyItem(global::System.Guid id, string name, string intro, string category, string subCategory, string status, bool enforceGeoLocationCapture, bool selectionOfLocationOnMobileEnabled, bool creationOfLocationOnMobileEnabled, bool selectionOfRespondentOnMobileEnabled, bool creationOfRespondentOnMobileEnabled, string routeLabel, string respondentLabel, string locationLabel, bool isAssignedToScout)
        {
            this.id = id;
            this.name = name;
            this.intro = intro;
            this.category = category;
            this.subCategory = subCategory;
            this.status = status;
            this.enforceGeoLocationCapture = enforceGeoLocationCapture;
            this.selectionOfLocationOnMobileEnabled = selectionOfLocationOnMobileEnabled;
            this.creationOfLocationOnMobileEnabled = creationOfLocationOnMobileEnabled;
            this.selectionOfRespondentOnMobileEnabled = selectionOfRespondentOnMobileEnabled;
            this.creationOfRespondentOnMobileEnabled = creationOfRespondentOnMobileEnabled;
            this.routeLabel = routeLabel;
            this.respondentLabel = respondentLabel;
            this.locationLabel = locationLabel;
            this.isAssignedToScout = isAssignedToScout;
        }

        public override string ToString()
        {
            // Formats through F# printf with the %+A structured pattern, so all fifteen fields
            // appear in the output.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ListSurveyItem, string>>(new PrintfFormat<FSharpFunc<ListSurveyItem, string>, Unit, string, string, ListSurveyItem>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Walks the fields in declaration order and returns the first non-zero result. Only when
        /// the first fourteen fields all tie does it return the isAssignedToScout comparison, which
        /// may be 0. For example, equal ids with names "A" and "B" give a negative CompareOrdinal
        /// result, and no later field is read.
        /// </summary>
        public int CompareTo(ListSurveyItem obj)
        {
            // A null receiver sorts before any non-null argument and compares equal to a null one;
            // a null argument sorts after this item.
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
                // Guid order comes from the generic comparer, so items sort by id before any
                // human-readable field matters.
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Guid>(LanguagePrimitives.GenericComparer, this.id, obj.id);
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
                    // CompareOrdinal compares UTF-16 code units without case or culture folding,
                    // so "B" (66) sorts before "a" (97).
                    num = global::System.String.CompareOrdinal(this.name, obj.name);
                    // Callers should test only the sign. CompareOrdinal can return any magnitude,
                    // and it is passed through unchanged.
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
                        // Reached only when ids and names both tie; the same early-return pattern
                        // repeats for intro, category, subCategory and status.
                        num = global::System.String.CompareOrdinal(this.intro, obj.intro);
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
                            num = global::System.String.CompareOrdinal(this.category, obj.category);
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
                                num = global::System.String.CompareOrdinal(this.subCategory, obj.subCategory);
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
                                    num = global::System.String.CompareOrdinal(this.status, obj.status);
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
                                        // From here the flags compare with false before true, so
                                        // an item whose enforceGeoLocationCapture is false
                                        // precedes an otherwise equal item where it is true.
                                        num = (LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(LanguagePrimitives.GenericComparer, this.enforceGeoLocationCapture, obj.enforceGeoLocationCapture));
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
                                            // Each later flag is reached only if every earlier
                                            // field tied, so changing the order of these blocks
                                            // changes how lists of items sort.
                                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(LanguagePrimitives.GenericComparer, this.selectionOfLocationOnMobileEnabled, obj.selectionOfLocationOnMobileEnabled);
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
                                                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(LanguagePrimitives.GenericComparer, this.creationOfLocationOnMobileEnabled, obj.creationOfLocationOnMobileEnabled);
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
                                                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(LanguagePrimitives.GenericComparer, this.selectionOfRespondentOnMobileEnabled, obj.selectionOfRespondentOnMobileEnabled);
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
                                                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(LanguagePrimitives.GenericComparer, this.creationOfRespondentOnMobileEnabled, obj.creationOfRespondentOnMobileEnabled);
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
                                                            // F# generic comparison orders strings ordinally.
                                                            // With the default comparer, this label step
                                                            // therefore orders the same way as the
                                                            // CompareOrdinal steps above, and null labels sort
                                                            // first.
                                                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(LanguagePrimitives.GenericComparer, this.routeLabel, obj.routeLabel);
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
                                                                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(LanguagePrimitives.GenericComparer, this.respondentLabel, obj.respondentLabel);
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
                                                                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(LanguagePrimitives.GenericComparer, this.locationLabel, obj.locationLabel);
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
                                                                        // Final step, returned directly: two items that
                                                                        // match in every field compare as 0, which is
                                                                        // consistent with Equals returning true.
                                                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(LanguagePrimitives.GenericComparer, this.isAssignedToScout, obj.isAssignedToScout);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses a direct cast, so null becomes a null ListSurveyItem and yields 1, while an object
        /// of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ListSurveyItem)obj);
        }

        /// <summary>
        /// Mirrors CompareTo(ListSurveyItem) step for step, but the Guid, bool and label steps use
        /// comp; the five descriptive strings still use CompareOrdinal whatever comp is.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast runs before the null checks, so a foreign type throws here and null reaches
            // the branch that returns 1.
            ListSurveyItem other = (ListSurveyItem)obj;
            if (this == null)
            {
                return other == null ? 0 : -1;
            }
            if ((ListSurveyItem)obj == null)
            {
                return 1;
            }
            else
            {
                int num;
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Guid>(comp, this.id, other.id);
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
                    // Name through status ignore comp, so a case-insensitive comparer passed in
                    // has no effect on these five fields.
                    num = global::System.String.CompareOrdinal(this.name, other.name);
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
                        num = global::System.String.CompareOrdinal(this.intro, other.intro);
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
                            num = global::System.String.CompareOrdinal(this.category, other.category);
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
                                num = global::System.String.CompareOrdinal(this.subCategory, other.subCategory);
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
                                    num = global::System.String.CompareOrdinal(this.status, other.status);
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
                                        // The five flags are ordered through comp, so a custom
                                        // comparer can change how true and false rank against each
                                        // other.
                                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.enforceGeoLocationCapture, other.enforceGeoLocationCapture);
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
                                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.selectionOfLocationOnMobileEnabled, other.selectionOfLocationOnMobileEnabled);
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
                                                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.creationOfLocationOnMobileEnabled, other.creationOfLocationOnMobileEnabled);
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
                                                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.selectionOfRespondentOnMobileEnabled, other.selectionOfRespondentOnMobileEnabled);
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
                                                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.creationOfRespondentOnMobileEnabled, other.creationOfRespondentOnMobileEnabled);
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
                                                            // The labels are the first strings in this method to
                                                            // be compared with comp.
                                                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(comp, this.routeLabel, other.routeLabel);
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
                                                                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(comp, this.respondentLabel, other.respondentLabel);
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
                                                                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string>(comp, this.locationLabel, other.locationLabel);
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
                                                                        // The final flag goes through comp as well, and its
                                                                        // result is returned as is when every earlier field
                                                                        // ties.
                                                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<bool>(comp, this.isAssignedToScout, other.isAssignedToScout);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folds fields in declaration order into a running value h as seed + (fieldHash + (h
        /// &lt;&lt; 6) + (h &gt;&gt; 2)). Guid and bool hashes go through comp; strings use their
        /// own GetHashCode, and null strings count as 0.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num;
                num = -1640531527;
                global::System.Guid value = this.id;
                // The seed assigned just above is overwritten by the Guid hash. The first running
                // value is therefore just that hash plus (0 << 6) + (0 >> 2) = 0, with no seed
                // added.
                num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Guid>(comp, value);
                int hashCode = num + ((0 << 6) + (0 >> 2));
                num = -1640531527;
                string value2 = this.name;
                int hashCode2;
                // Null strings contribute 0 instead of calling GetHashCode. This keeps hashing
                // consistent with Equals, where two nulls are equal.
                if (value2 != null)
                {
                    hashCode2 = value2.GetHashCode();
                }
                else
                {
                    hashCode2 = 0;
                }
                // Every later step adds the seed again and mixes in the previous value shifted
                // left 6 and right 2. Field order therefore matters: swapping the name and intro
                // values generally changes the hash.
                hashCode = num + (hashCode2 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value2 = this.intro;
                if (value2 != null)
                {
                    hashCode2 = value2.GetHashCode();
                }
                else
                {
                    hashCode2 = 0;
                }
                hashCode = num + (hashCode2 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value2 = this.category;
                if (value2 != null)
                {
                    hashCode2 = value2.GetHashCode();
                }
                else
                {
                    hashCode2 = 0;
                }
                hashCode = num + (hashCode2 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value2 = this.subCategory;
                if (value2 != null)
                {
                    hashCode2 = value2.GetHashCode();
                }
                else
                {
                    hashCode2 = 0;
                }
                hashCode = num + (hashCode2 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value2 = this.status;
                if (value2 != null)
                {
                    hashCode2 = value2.GetHashCode();
                }
                else
                {
                    hashCode2 = 0;
                }
                hashCode = num + (hashCode2 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                // The five flags and isAssignedToScout are hashed through comp, so they and the
                // Guid are the only fields whose hash can depend on the comparer.
                int value3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, this.enforceGeoLocationCapture);
                hashCode = num + (value3 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, this.selectionOfLocationOnMobileEnabled);
                hashCode = num + (value3 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, this.creationOfLocationOnMobileEnabled);
                hashCode = num + (value3 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, this.selectionOfRespondentOnMobileEnabled);
                hashCode = num + (value3 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, this.creationOfRespondentOnMobileEnabled);
                hashCode = num + (value3 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                // Labels are hashed with their own GetHashCode, not comp, even though ordering
                // passes them through comp.
                value2 = this.routeLabel;
                if (value2 != null)
                {
                    hashCode2 = value2.GetHashCode();
                }
                else
                {
                    hashCode2 = 0;
                }
                hashCode = num + (hashCode2 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value2 = this.respondentLabel;
                if (value2 != null)
                {
                    hashCode2 = value2.GetHashCode();
                }
                else
                {
                    hashCode2 = 0;
                }
                hashCode = num + (hashCode2 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value2 = this.locationLabel;
                if (value2 != null)
                {
                    hashCode2 = value2.GetHashCode();
                }
                else
                {
                    hashCode2 = 0;
                }
                hashCode = num + (hashCode2 + ((hashCode << 6) + (hashCode >> 2)));
                num = -1640531527;
                value3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool>(comp, this.isAssignedToScout);
                // Final mix with isAssignedToScout; the result is returned with no further
                // scrambling.
                return num + (value3 + ((hashCode << 6) + (hashCode >> 2)));
            }
            // Reached only for a null receiver.
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer, so this matches the hash F# structural equality
            // expects for this record.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// A short-circuit &amp;&amp; chain that stops at the first mismatch, starting with id.
        /// Strings use static String.Equals, which is ordinal and treats two nulls as equal; the
        /// Guid and bool checks go through comp.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                ListSurveyItem listSurveyItem = obj as ListSurveyItem;
                if (listSurveyItem != null)
                {
                    ListSurveyItem listSurveyItem2 = listSurveyItem;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Guid>(comp, this.id, listSurveyItem2.id) && global::System.String.Equals(this.name, listSurveyItem2.name) && global::System.String.Equals(this.intro, listSurveyItem2.intro) && global::System.String.Equals(this.category, listSurveyItem2.category) && global::System.String.Equals(this.subCategory, listSurveyItem2.subCategory) && global::System.String.Equals(this.status, listSurveyItem2.status) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, this.enforceGeoLocationCapture, listSurveyItem2.enforceGeoLocationCapture) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, this.selectionOfLocationOnMobileEnabled, listSurveyItem2.selectionOfLocationOnMobileEnabled) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, this.creationOfLocationOnMobileEnabled, listSurveyItem2.creationOfLocationOnMobileEnabled) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, this.selectionOfRespondentOnMobileEnabled, listSurveyItem2.selectionOfRespondentOnMobileEnabled) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, this.creationOfRespondentOnMobileEnabled, listSurveyItem2.creationOfRespondentOnMobileEnabled) && global::System.String.Equals(this.routeLabel, listSurveyItem2.routeLabel) && global::System.String.Equals(this.respondentLabel, listSurveyItem2.respondentLabel) && global::System.String.Equals(this.locationLabel, listSurveyItem2.locationLabel) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool>(comp, this.isAssignedToScout, listSurveyItem2.isAssignedToScout);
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
        /// Typed equality with no comparer. The Guid goes through GenericEqualityERIntrinsic and
        /// the flags through plain generic equality, while strings are compared ordinally as in the
        /// comparer overload.
        /// </summary>
        public bool Equals(ListSurveyItem obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    ListSurveyItem listSurveyItem = obj;
                    // Every field checked here also feeds CompareTo and GetHashCode, so equal
                    // items compare as 0 and share a hash.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Guid>(this.id, listSurveyItem.id) && global::System.String.Equals(this.name, listSurveyItem.name) && global::System.String.Equals(this.intro, listSurveyItem.intro) && global::System.String.Equals(this.category, listSurveyItem.category) && global::System.String.Equals(this.subCategory, listSurveyItem.subCategory) && global::System.String.Equals(this.status, listSurveyItem.status) && (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<bool>(this.enforceGeoLocationCapture, listSurveyItem.enforceGeoLocationCapture) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<bool>(this.selectionOfLocationOnMobileEnabled, listSurveyItem.selectionOfLocationOnMobileEnabled) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<bool>(this.creationOfLocationOnMobileEnabled, listSurveyItem.creationOfLocationOnMobileEnabled) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<bool>(this.selectionOfRespondentOnMobileEnabled, listSurveyItem.selectionOfRespondentOnMobileEnabled) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<bool>(this.creationOfRespondentOnMobileEnabled, listSurveyItem.creationOfRespondentOnMobileEnabled) && global::System.String.Equals(this.routeLabel, listSurveyItem.routeLabel) && global::System.String.Equals(this.respondentLabel, listSurveyItem.respondentLabel) && global::System.String.Equals(this.locationLabel, listSurveyItem.locationLabel) && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<bool>(this.isAssignedToScout, listSurveyItem.isAssignedToScout));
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
            ListSurveyItem listSurveyItem = obj as ListSurveyItem;
            if (listSurveyItem != null)
            {
                ListSurveyItem obj2 = listSurveyItem;
                return this.Equals(obj2);
            }
            else
            {
                return false;
            }
        }
    }
}
