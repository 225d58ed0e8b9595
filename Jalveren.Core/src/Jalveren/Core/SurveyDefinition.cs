/*
 * Holds one survey's definition as an F# record of twelve fields and answers lookups over its
 * ordered item list. The record fields are set once by the constructor and exposed through
 * read-only properties. Equality, ordering and hashing all walk the same fields: comparison and
 * equality in declaration order, the hash in reverse order. The lookup methods layer on each
 * other: GetSurveyItem feeds GetSurveyItemSiblings and GetSurveyItemLevel, and GetAllQuestions
 * feeds the question-parent, option and skip lookups. Predicates, selectors and folders come from
 * SurveyLookups and are handed to F# Seq, List and Option module functions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using App.Logging;

namespace Jalveren.Core
{
    /// <summary>
    /// Serializable plus the RecordType mapping lets F# code treat this class as a record. It also
    /// lets serializers persist the private backing fields below.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyDefinition : IEquatable<SurveyDefinition>, IComparable<SurveyDefinition>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so only the properties show. The twelve
        /// fields are the state that every equality, comparison and hash method below reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyId.T surveyId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string surveyName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string surveyIntro;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<SurveyOptions> mobileOptions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CustomerId.T owningCustomerId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyCategoryId.T categoryRef;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<SurveyItem> itemList;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyDefinitionStatus publishState;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyGeoLocationCapture geoLocationCapture;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyGeoFencing geoFence;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyRespondentRequirement respondentRule;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SurveyCustomLabels labelSet;

        /// <summary>
        /// Each Field index, 0 to 11, gives the record's positional order. It matches the
        /// constructor parameter order and the order CompareTo and Equals test the fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyId.T Id => surveyId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name => surveyName;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Intro => surveyIntro;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<SurveyOptions> MobileOptions => mobileOptions;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public CustomerId.T CustomerId => owningCustomerId;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public SurveyCategoryId.T CategoryId => categoryRef;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpList<SurveyItem> Items => itemList;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public SurveyDefinitionStatus Status => publishState;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public SurveyGeoLocationCapture GeoLocationCaptureEnforcement => geoLocationCapture;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public SurveyGeoFencing GeoFencingEnforcement => geoFence;

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public SurveyRespondentRequirement RespondentRequirement => respondentRule;

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public SurveyCustomLabels CustomLabels => labelSet;

        /// <summary>
        /// Stores every argument as given, with no null or range checks. A null name or intro is
        /// allowed, and the comparison, equality and hash methods handle null strings explicitly.
        /// </summary>
        public SurveyDefinition(SurveyId.T id, string name, string intro, FSharpOption<SurveyOptions> mobileOptions, CustomerId.T customerId, SurveyCategoryId.T categoryId, FSharpList<SurveyItem> items, SurveyDefinitionStatus status, SurveyGeoLocationCapture geoLocationCaptureEnforcement, SurveyGeoFencing geoFencingEnforcement, SurveyRespondentRequirement respondentRequirement, SurveyCustomLabels customLabels)
        {
            surveyId = id;
            surveyName = name;
            surveyIntro = intro;
            this.mobileOptions = mobileOptions;
            owningCustomerId = customerId;
            categoryRef = categoryId;
            itemList = items;
            publishState = status;
            geoLocationCapture = geoLocationCaptureEnforcement;
            geoFence = geoFencingEnforcement;
            respondentRule = respondentRequirement;
            labelSet = customLabels;
        }

        /// <summary>
        /// Uses F# printf structured formatting with the "%+A" specifier. The result is a
        /// multi-line rendering of all twelve fields, including the nested items list, so it can
        /// get long for large surveys.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SurveyDefinition, string>, Unit, string, string, SurveyDefinition>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders lexicographically by field: the first field whose comparison is non-zero decides
        /// the result, and later fields are never read. A non-null instance is greater than null,
        /// and two nulls compare equal.
        /// </summary>
        public int CompareTo(SurveyDefinition obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The identifier is the primary sort key and uses F#'s generic comparer. For
                    // example, if two definitions differ in Id, their names and items never
                    // influence the order.
                    int num = surveyId.CompareTo((object)obj.surveyId, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // Ordinal comparison makes the order culture-independent and case-sensitive.
                    // For example, "apple" against "Banana" is positive because 'a' (97) is
                    // greater than 'B' (66). A null name sorts before any non-null name.
                    num = string.CompareOrdinal(surveyName, obj.surveyName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = string.CompareOrdinal(surveyIntro, obj.surveyIntro);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // The optional mobile settings go through F# generic comparison, which handles
                    // the None case (a null reference) without throwing.
                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, mobileOptions, obj.mobileOptions);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = owningCustomerId.CompareTo((object)obj.owningCustomerId, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = categoryRef.CompareTo((object)obj.categoryRef, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // The item list is compared structurally, element by element, so two surveys
                    // with equal headers are ordered by their first differing item.
                    num = itemList.CompareTo((object)obj.itemList, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = publishState.CompareTo((object)obj.publishState, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = geoLocationCapture.CompareTo((object)obj.geoLocationCapture, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = geoFence.CompareTo((object)obj.geoFence, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = respondentRule.CompareTo((object)obj.respondentRule, LanguagePrimitives.GenericComparer);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // The custom labels are the last tie-breaker, so their result is returned
                    // directly. Zero here means every field compared equal.
                    return labelSet.CompareTo((object)obj.labelSet, LanguagePrimitives.GenericComparer);
                }
                // A non-null instance is greater than a null argument. This also covers a null
                // passed through CompareTo(object).
                return 1;
            }
            // This branch runs only when the receiver reference is null: a null receiver sorts
            // before any non-null argument and equals a null one.
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts then delegates. An argument of another type throws InvalidCastException, while
        /// null casts cleanly and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((SurveyDefinition)obj);
        }

        /// <summary>
        /// Same field order and null rules as CompareTo(SurveyDefinition), but nested comparisons
        /// use the supplied comparer. The name and intro strings stay ordinal regardless of comp.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // A hard cast: a non-SurveyDefinition argument throws InvalidCastException before any
            // field is read.
            SurveyDefinition surveyDefinition = (SurveyDefinition)obj;
            if (this != null)
            {
                if ((object)surveyDefinition != null)
                {
                    int num = surveyId.CompareTo((object)surveyDefinition.surveyId, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = string.CompareOrdinal(surveyName, surveyDefinition.surveyName);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = string.CompareOrdinal(surveyIntro, surveyDefinition.surveyIntro);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, mobileOptions, surveyDefinition.mobileOptions);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = owningCustomerId.CompareTo((object)surveyDefinition.owningCustomerId, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = categoryRef.CompareTo((object)surveyDefinition.categoryRef, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = itemList.CompareTo((object)surveyDefinition.itemList, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = publishState.CompareTo((object)surveyDefinition.publishState, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = geoLocationCapture.CompareTo((object)surveyDefinition.geoLocationCapture, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = geoFence.CompareTo((object)surveyDefinition.geoFence, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    num = respondentRule.CompareTo((object)surveyDefinition.respondentRule, comp);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return labelSet.CompareTo((object)surveyDefinition.labelSet, comp);
                }
                return 1;
            }
            if ((object)surveyDefinition != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Combines the field hashes starting from zero, taking the custom labels first and the Id
        /// last. Each step adds the field's hash and a shifted copy of the running value to a fixed
        /// constant. Fields that compare equal under Equals(object, comp) therefore produce equal
        /// hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // Each step sets num to the constant plus the field hash plus (num << 6) plus (num
                // >> 2), wrapping on overflow in the default unchecked context. For example,
                // starting at 0 with a label hash of 1640531528 gives num = 1. A next field hash
                // of 0 then gives -1640531527 + 64 + 0 = -1640531463.
                num = -1640531527 + (labelSet.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (respondentRule.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (geoFence.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (geoLocationCapture.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (publishState.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (itemList.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (categoryRef.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (owningCustomerId.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, mobileOptions) + ((num << 6) + (num >> 2)));
                // The strings use their own GetHashCode rather than comp, matching the plain
                // string.Equals used for them in Equals. A null string contributes 0.
                string text = surveyIntro;
                num = -1640531527 + (((text == null) ? 0 : text.GetHashCode()) + ((num << 6) + (num >> 2)));
                string text2 = surveyName;
                num = -1640531527 + (((text2 == null) ? 0 : text2.GetHashCode()) + ((num << 6) + (num >> 2)));
                // The Id is mixed last. It therefore shifts least through the later steps and
                // directly moves the final value.
                num = -1640531527 + (surveyId.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Routes through F#'s generic equality comparer so the default hash matches the structural
        /// Equals overloads.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with a supplied comparer for nested values. It stops at the first
        /// differing field, and an argument that is not a SurveyDefinition gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // The "as" cast turns a wrong-typed or null argument into null, which returns
                // false instead of throwing.
                SurveyDefinition surveyDefinition = obj as SurveyDefinition;
                if (surveyDefinition != null)
                {
                    if (surveyId.Equals((object)surveyDefinition.surveyId, comp))
                    {
                        // Both strings use ordinal equality, where two nulls are equal and null
                        // differs from any text. The comparer is not applied to them.
                        if (string.Equals(surveyName, surveyDefinition.surveyName))
                        {
                            if (string.Equals(surveyIntro, surveyDefinition.surveyIntro))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mobileOptions, surveyDefinition.mobileOptions))
                                {
                                    if (owningCustomerId.Equals((object)surveyDefinition.owningCustomerId, comp))
                                    {
                                        if (categoryRef.Equals((object)surveyDefinition.categoryRef, comp))
                                        {
                                            if (itemList.Equals((object)surveyDefinition.itemList, comp))
                                            {
                                                if (publishState.Equals((object)surveyDefinition.publishState, comp))
                                                {
                                                    if (geoLocationCapture.Equals((object)surveyDefinition.geoLocationCapture, comp))
                                                    {
                                                        if (geoFence.Equals((object)surveyDefinition.geoFence, comp))
                                                        {
                                                            if (respondentRule.Equals((object)surveyDefinition.respondentRule, comp))
                                                            {
                                                                return labelSet.Equals((object)surveyDefinition.labelSet, comp);
                                                            }
                                                            return false;
                                                        }
                                                        return false;
                                                    }
                                                    return false;
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // Reached only when the receiver reference is null: the result is true just when the
            // argument is null too.
            return obj == null;
        }

        /// <summary>
        /// Takes the first item the question-id predicate accepts. If that item is a question, it
        /// returns a new SurveyQuestion case wrapping the same inner QuestionItem. If that first
        /// match is some other kind of item, the result is None even when a later item would also
        /// match.
        /// </summary>
        public FSharpOption<SurveyItem> GetQuestionById(SurveyItemId.T id)
        {
            // F# represents None as a null reference, so the null check below is the "not found"
            // test.
            FSharpOption<SurveyItem> fSharpOption = SeqModule.TryFind((FSharpFunc<SurveyItem, bool>)new SurveyLookups.QuestionIdMatcher(id), itemList);
            if ((object)fSharpOption == null)
            {
                return null;
            }
            SurveyItem value = fSharpOption.Value;
            // Only the SurveyQuestion case is returned. Other cases fall through to None.
            if (value is SurveyItem.SurveyQuestion)
            {
                QuestionItem item = ((SurveyItem.SurveyQuestion)(object)value).item;
                return FSharpOption<SurveyItem>.Some(SurveyItem.NewSurveyQuestion(item));
            }
            return null;
        }

        /// <summary>
        /// Same pattern as GetQuestionById for sections: the first item accepted by the section-id
        /// predicate is returned only if it is a SurveySection. Otherwise the result is None.
        /// </summary>
        public FSharpOption<SurveyItem> GetSectionById(SurveyItemId.T id)
        {
            FSharpOption<SurveyItem> fSharpOption = SeqModule.TryFind((FSharpFunc<SurveyItem, bool>)new SurveyLookups.SectionIdMatcher(id), itemList);
            if ((object)fSharpOption == null)
            {
                return null;
            }
            SurveyItem value = fSharpOption.Value;
            // The inner SurveySection is rewrapped in a fresh SurveyItem case, so callers get an
            // item that is structurally equal but not the same reference.
            if (value is SurveyItem.SurveySection)
            {
                SurveySection item = ((SurveyItem.SurveySection)(object)value).item;
                return FSharpOption<SurveyItem>.Some(SurveyItem.NewSurveySection(item));
            }
            return null;
        }

        /// <summary>
        /// Same pattern for forms: the first item accepted by the form-id predicate becomes Some
        /// only when it is a SurveyForm case.
        /// </summary>
        public FSharpOption<SurveyItem> GetFormById(SurveyItemId.T id)
        {
            FSharpOption<SurveyItem> fSharpOption = SeqModule.TryFind((FSharpFunc<SurveyItem, bool>)new SurveyLookups.FormIdMatcher(id), itemList);
            if ((object)fSharpOption == null)
            {
                return null;
            }
            SurveyItem value = fSharpOption.Value;
            if (value is SurveyItem.SurveyForm)
            {
                FormItem item = ((SurveyItem.SurveyForm)(object)value).item;
                return FSharpOption<SurveyItem>.Some(SurveyItem.NewSurveyForm(item));
            }
            return null;
        }

        /// <summary>
        /// Returns the first item of any kind accepted by the item-id predicate, or None.
        /// GetSurveyItemSiblings and GetSurveyItemLevel rely on this.
        /// </summary>
        public FSharpOption<SurveyItem> GetSurveyItem(SurveyItemId.T id)
        {
            return SeqModule.TryFind((FSharpFunc<SurveyItem, bool>)new SurveyLookups.ItemIdMatcher(id), itemList);
        }

        /// <summary>
        /// Builds and returns a new filtered list and leaves this record's items untouched. Items
        /// keep their original order. If the predicate rejects nothing, the result has the same
        /// elements as Items.
        /// </summary>
        public FSharpList<SurveyItem> ExcludeSurveyItem(SurveyItemId.T id)
        {
            return ListModule.Filter((FSharpFunc<SurveyItem, bool>)new SurveyLookups.ItemIdExcluder(id), itemList);
        }

        /// <summary>
        /// Keeps only the items the section selector maps to Some, in list order. The result is
        /// empty when there are no sections.
        /// </summary>
        public FSharpList<SurveySection> GetAllSections()
        {
            FSharpList<SurveySection> source = ListModule.Choose((FSharpFunc<SurveyItem, FSharpOption<SurveySection>>)new SurveyLookups.SectionSelector(), itemList);
            return SeqModule.ToList(source);
        }

        /// <summary>
        /// Keeps only the items the question selector maps to Some, in list order. Several lookups
        /// below start from this list.
        /// </summary>
        public FSharpList<QuestionItem> GetAllQuestions()
        {
            FSharpList<QuestionItem> source = ListModule.Choose((FSharpFunc<SurveyItem, FSharpOption<QuestionItem>>)new SurveyLookups.QuestionSelector(), itemList);
            return SeqModule.ToList(source);
        }

        /// <summary>
        /// Considers only question items, so a form or section with the given parent id is never
        /// returned.
        /// </summary>
        public FSharpList<SurveyItem> GetQuestionsByParentId(SurveyItemId.T id)
        {
            SurveyDefinition surveyDefinition = this;
            // Questions are rewrapped as SurveyItem values so the child filter can run over the
            // same item type the other lookups use.
            IEnumerable<SurveyItem> source = SeqModule.Map((FSharpFunc<QuestionItem, SurveyItem>)new SurveyLookups.QuestionToItemMapper(), surveyDefinition.GetAllQuestions());
            return SeqModule.ToList(SeqModule.Filter((FSharpFunc<SurveyItem, bool>)new SurveyLookups.ChildItemFilter(id), source));
        }

        /// <summary>
        /// Looks up the item, works out its parent id, then folds over the whole item list with
        /// that parent. The fold collects the items the folder keeps, starting from an empty list.
        /// </summary>
        public FSharpList<SurveyItem> GetSurveyItemSiblings(SurveyItemId.T id)
        {
            SurveyDefinition surveyDefinition = this;
            // Option.GetValue throws when no item has this id, so callers must pass an existing
            // id.
            SurveyItem value = OptionModule.GetValue(surveyDefinition.GetSurveyItem(id));
            FSharpOption<SurveyItemId.T> fSharpOption;
            // The parent is found per case. Forms and questions always yield Some parent, while a
            // section's ParentId is already optional and is used unchanged.
            if (value is SurveyItem.SurveyForm)
            {
                FormItem item = ((SurveyItem.SurveyForm)value).item;
                fSharpOption = FSharpOption<SurveyItemId.T>.Some(item.ParentId);
            }
            else if (value is SurveyItem.SurveyQuestion)
            {
                QuestionItem item2 = ((SurveyItem.SurveyQuestion)value).item;
                QuestionParentInfo questionParentInfo = item2.ParentInfo;
                // A question's parent is either a form or a section. In both cases the carried id
                // becomes the parent used for the sibling match.
                if (questionParentInfo is QuestionParentInfo.ParentOfForm)
                {
                    QuestionParentInfo.ParentOfForm parentOfForm = (QuestionParentInfo.ParentOfForm)questionParentInfo;
                    fSharpOption = FSharpOption<SurveyItemId.T>.Some(parentOfForm.item);
                }
                else
                {
                    QuestionParentInfo.ParentOfSection parentOfSection = (QuestionParentInfo.ParentOfSection)questionParentInfo;
                    fSharpOption = FSharpOption<SurveyItemId.T>.Some(parentOfSection.item);
                }
            }
            else
            {
                // Any item that is not a form or question is cast to a section. An item of another
                // case would throw InvalidCastException here.
                SurveyItem.SurveySection surveySection = (SurveyItem.SurveySection)value;
                fSharpOption = surveySection.item.ParentId;
            }
            // The folder receives the parent option once and is applied to each item in list
            // order, threading the accumulated list from the empty start.
            FSharpFunc<FSharpList<SurveyItem>, FSharpFunc<SurveyItem, FSharpList<SurveyItem>>> folder = new SurveyLookups.SiblingItemFolder(fSharpOption);
            return ListModule.Fold(folder, FSharpList<SurveyItem>.Empty, itemList);
        }

        /// <summary>
        /// Searches every question's option list for the first option accepted by the option-id
        /// predicate. Questions without options are skipped by the selector. The sequence pipeline
        /// is lazy, so the search stops at the first match.
        /// </summary>
        public FSharpOption<QuestionOption> GetOptionQuestionOption(SurveyQuestionOptionId.T optionId)
        {
            FSharpFunc<QuestionOption, bool> predicate = (FSharpFunc<QuestionOption, bool>)new SurveyLookups.OptionIdMatcher(optionId);
            FSharpFunc<FSharpList<QuestionOption>, FSharpList<QuestionOption>> mapping = (FSharpFunc<FSharpList<QuestionOption>, FSharpList<QuestionOption>>)new SurveyLookups.OptionListFlattener();
            FSharpList<QuestionItem> source = this.GetAllQuestions();
            // Choose picks the option lists, Collect concatenates them after the flattening
            // mapping, and TryFind returns the first match or None.
            return SeqModule.TryFind(predicate, SeqModule.Collect<FSharpList<QuestionOption>, FSharpList<QuestionOption>, QuestionOption>(mapping, SeqModule.Choose((FSharpFunc<QuestionItem, FSharpOption<FSharpList<QuestionOption>>>)new SurveyLookups.QuestionOptionSelector(), source)));
        }

        /// <summary>
        /// Returns the first SurveyQuestion the selector produces for this option id, scanning
        /// questions in list order. The result is None when none match, and TryHead stops the lazy
        /// scan at the first hit.
        /// </summary>
        public FSharpOption<SurveyQuestion> GetOptionQuestionByOptionId(SurveyQuestionOptionId.T optionId)
        {
            SurveyDefinition surveyDefinition = this;
            return SeqModule.TryHead(SeqModule.Choose((FSharpFunc<QuestionItem, FSharpOption<SurveyQuestion>>)new SurveyLookups.OptionQuestionSelector(optionId), surveyDefinition.GetAllQuestions()));
        }

        /// <summary>
        /// The question list is built now, but the returned sequence is lazy. The selector runs
        /// again on every enumeration, and callers needing a stable snapshot should materialise it.
        /// </summary>
        public IEnumerable<QuestionItem> GetSkippedQuestionsByTriggerQuestionOptionId(SurveyQuestionOptionId.T optionId)
        {
            SurveyDefinition surveyDefinition = this;
            return SeqModule.Choose((FSharpFunc<QuestionItem, FSharpOption<QuestionItem>>)new SurveyLookups.SkippedQuestionSelector(optionId), surveyDefinition.GetAllQuestions());
        }

        /// <summary>
        /// Option.GetValue throws when the id is not found. Otherwise the level is computed for the
        /// found item, with SurveyLookups.GetItemLevel receiving this record and a starting value
        /// of 1.
        /// </summary>
        public int GetSurveyItemLevel(SurveyItemId.T id)
        {
            SurveyDefinition surveyDefinition = this;
            SurveyItem value = OptionModule.GetValue(surveyDefinition.GetSurveyItem(id));
            // Passing this lets the level helper look up parent items in the same definition.
            return SurveyLookups.GetItemLevel(this, 1, value);
        }

        /// <summary>
        /// Typed equality over all twelve fields in declaration order, short-circuiting on the
        /// first difference. A null receiver equals only a null argument.
        /// </summary>
        public bool Equals(SurveyDefinition obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The option and list fields use F# equivalence-relation equality, under which
                    // NaN equals itself, so Equals stays reflexive. The other fields use their own
                    // Equals, and the strings use ordinal equality.
                    return surveyId.Equals(obj.surveyId) && string.Equals(surveyName, obj.surveyName) && string.Equals(surveyIntro, obj.surveyIntro) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<SurveyOptions>>(mobileOptions, obj.mobileOptions) && owningCustomerId.Equals(obj.owningCustomerId) && categoryRef.Equals(obj.categoryRef) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SurveyItem>>(itemList, obj.itemList) && publishState.Equals(obj.publishState) && geoLocationCapture.Equals(obj.geoLocationCapture) && geoFence.Equals(obj.geoFence) && respondentRule.Equals(obj.respondentRule) && labelSet.Equals(obj.labelSet);
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// The "as" cast sends wrong-typed or null arguments to the typed overload as null. A
        /// non-null receiver then returns false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return Equals(obj as SurveyDefinition);
        }
    }

}
