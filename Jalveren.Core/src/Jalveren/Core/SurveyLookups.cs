/*
 * Function objects used in searches over survey items. Predicates match or exclude an item, an
 * option or a child by id. Selectors return an F# option, null for None, to pick out sections,
 * questions, option lists, the question owning an option, or the questions skipped on an option. A
 * mapper wraps a question back into a SurveyItem, and a fold step gathers siblings. Each closure
 * keeps only the id it was built with, so one instance can be reused over a whole list.
 * GetItemLevel is the one plain method, walking parent ids upward.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The closures behind SurveyDefinition's queries.
    /// </summary>
    internal static class SurveyLookups
    {
        /// <summary>
        /// The item's level: the starting level plus one for each parent above it (a top section
        /// is at the starting level, a form in it one below, a question in that form two below).
        /// </summary>
        internal static int GetItemLevel(SurveyDefinition survey, int level, SurveyItem item)
        {
            FSharpOption<SurveyItemId.T> parentId = item.GetParentId;
            // A parent id that no item in the survey carries ends the climb as if the item had no
            // parent, returning the level reached so far.
            FSharpOption<SurveyItem> parent = parentId == null ? null : survey.GetSurveyItem(parentId.Value);
            // One recursive call per ancestor, each adding 1 to the level.
            return parent == null ? level : GetItemLevel(survey, level + 1, parent.Value);
        }

        [Serializable]
        internal class ItemIdMatcher : FSharpFunc<SurveyItem, bool>
        {
            internal readonly SurveyItemId.T id;

            internal ItemIdMatcher(SurveyItemId.T id)
            {
                this.id = id;
            }

            public override bool Invoke(SurveyItem x)
            {
                // Compares SurveyItemId.T values, so an item matches on its id alone, whatever its
                // kind.
                return x.GetId.Equals(id);
            }
        }

        // The typed lookups match on the id alone; the caller then checks the item's kind.
        [Serializable]
        internal sealed class QuestionIdMatcher : ItemIdMatcher
        {
            internal QuestionIdMatcher(SurveyItemId.T id) : base(id) { }
        }

        [Serializable]
        internal sealed class SectionIdMatcher : ItemIdMatcher
        {
            internal SectionIdMatcher(SurveyItemId.T id) : base(id) { }
        }

        [Serializable]
        internal sealed class FormIdMatcher : ItemIdMatcher
        {
            internal FormIdMatcher(SurveyItemId.T id) : base(id) { }
        }

        [Serializable]
        internal sealed class ItemIdExcluder : FSharpFunc<SurveyItem, bool>
        {
            internal readonly SurveyItemId.T id;

            internal ItemIdExcluder(SurveyItemId.T id)
            {
                this.id = id;
            }

            public override bool Invoke(SurveyItem x)
            {
                // The negation of ItemIdMatcher, for dropping one item from a list.
                return !x.GetId.Equals(id);
            }
        }

        [Serializable]
        internal sealed class SectionSelector : FSharpFunc<SurveyItem, FSharpOption<SurveySection>>
        {
            public override FSharpOption<SurveySection> Invoke(SurveyItem x)
            {
                // Anything other than a section yields null (None), and a section has its record
                // unwrapped from the case.
                return x is SurveyItem.SurveySection s ? FSharpOption<SurveySection>.Some(s.item) : null;
            }
        }

        [Serializable]
        internal sealed class QuestionSelector : FSharpFunc<SurveyItem, FSharpOption<QuestionItem>>
        {
            public override FSharpOption<QuestionItem> Invoke(SurveyItem x)
            {
                return x is SurveyItem.SurveyQuestion q ? FSharpOption<QuestionItem>.Some(q.item) : null;
            }
        }

        [Serializable]
        internal sealed class QuestionToItemMapper : FSharpFunc<QuestionItem, SurveyItem>
        {
            public override SurveyItem Invoke(QuestionItem x)
            {
                // Wraps a question back into its SurveyItem case, the inverse of QuestionSelector.
                return SurveyItem.NewSurveyQuestion(x);
            }
        }

        [Serializable]
        internal sealed class ChildItemFilter : FSharpFunc<SurveyItem, bool>
        {
            internal readonly SurveyItemId.T parentId;

            internal ChildItemFilter(SurveyItemId.T parentId)
            {
                this.parentId = parentId;
            }

            public override bool Invoke(SurveyItem x)
            {
                FSharpOption<SurveyItemId.T> itemParent = x.GetParentId;
                // Top-level items have no parent and never match, so this finds children only;
                // SiblingItemFolder with None gathers the top sections.
                return itemParent != null && itemParent.Value.Equals(parentId);
            }
        }

        /// <summary>
        /// Keeps, in list order, the items whose parent is the given one (None: the top sections).
        /// </summary>
        [Serializable]
        internal sealed class SiblingItemFolder : OptimizedClosures.FSharpFunc<FSharpList<SurveyItem>, SurveyItem, FSharpList<SurveyItem>>
        {
            internal readonly FSharpOption<SurveyItemId.T> parentId;

            internal SiblingItemFolder(FSharpOption<SurveyItemId.T> parentId)
            {
                this.parentId = parentId;
            }

            public override FSharpList<SurveyItem> Invoke(FSharpList<SurveyItem> siblings, SurveyItem x)
            {
                // F# generic equality on the two options, so None equals None and a parentId of
                // None gathers the items without a parent.
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(x.GetParentId, parentId))
                {
                    // Appends at the end, so the result keeps input order: folding [a, b, c] where
                    // a and c match returns [a, c].
                    return ListModule.Append(siblings, FSharpList<SurveyItem>.Cons(x, FSharpList<SurveyItem>.Empty));
                }
                return siblings;
            }
        }

        [Serializable]
        internal sealed class OptionIdMatcher : FSharpFunc<QuestionOption, bool>
        {
            internal readonly SurveyQuestionOptionId.T optionId;

            internal OptionIdMatcher(SurveyQuestionOptionId.T optionId)
            {
                this.optionId = optionId;
            }

            public override bool Invoke(QuestionOption x)
            {
                // Matches an option on its id only, for the existence test in
                // OptionQuestionSelector.
                return x.Id.Equals(optionId);
            }
        }

        [Serializable]
        internal sealed class OptionListFlattener : FSharpFunc<FSharpList<QuestionOption>, FSharpList<QuestionOption>>
        {
            public override FSharpList<QuestionOption> Invoke(FSharpList<QuestionOption> x)
            {
                // The identity; handed to a collect over option lists, it just concatenates them.
                return x;
            }
        }

        /// <summary>
        /// The options of a single- or multi-choice question; None for the other kinds.
        /// </summary>
        [Serializable]
        internal sealed class QuestionOptionSelector : FSharpFunc<QuestionItem, FSharpOption<FSharpList<QuestionOption>>>
        {
            internal static FSharpList<QuestionOption> OptionsOf(SurveyQuestion question)
            {
                switch (question)
                {
                    case SurveyQuestion.SingleChoice single: return single.item.Options;
                    case SurveyQuestion.MultiChoice multi: return multi.item.Options;
                    // Here null means "not a choice question", not an empty list; Invoke turns it
                    // into None.
                    default: return null;
                }
            }

            public override FSharpOption<FSharpList<QuestionOption>> Invoke(QuestionItem x)
            {
                FSharpList<QuestionOption> options = OptionsOf(x.Question);
                // A choice question with no options still gives Some of the empty list; only the
                // other kinds give None.
                return options == null ? null : FSharpOption<FSharpList<QuestionOption>>.Some(options);
            }
        }

        [Serializable]
        internal sealed class OptionQuestionSelector : FSharpFunc<QuestionItem, FSharpOption<SurveyQuestion>>
        {
            internal readonly SurveyQuestionOptionId.T optionId;

            internal OptionQuestionSelector(SurveyQuestionOptionId.T optionId)
            {
                this.optionId = optionId;
            }

            public override FSharpOption<SurveyQuestion> Invoke(QuestionItem x)
            {
                FSharpList<QuestionOption> options = QuestionOptionSelector.OptionsOf(x.Question);
                // Gives Some of the question when any of its options has the id; otherwise, and
                // for questions that are not choice questions, None.
                return options != null && ListModule.Exists(new OptionIdMatcher(optionId), options) ? FSharpOption<SurveyQuestion>.Some(x.Question) : null;
            }
        }

        /// <summary>
        /// The questions that carry a skip rule on this option.
        /// </summary>
        [Serializable]
        internal sealed class SkippedQuestionSelector : FSharpFunc<QuestionItem, FSharpOption<QuestionItem>>
        {
            internal readonly SurveyQuestionOptionId.T optionId;

            internal SkippedQuestionSelector(SurveyQuestionOptionId.T optionId)
            {
                this.optionId = optionId;
            }

            public override FSharpOption<QuestionItem> Invoke(QuestionItem x)
            {
                // Other rule kinds are passed over. The loop stops at the first option rule on
                // this option, so a question is returned once however many such rules it carries.
                foreach (QuestionRule rule in x.Rules)
                {
                    // skip.item is the OptionRules value and its Item is the skip record, whose
                    // OptionId is the option given to createQuestionSkipRule.
                    if (rule is QuestionRule.OptionRule skip && skip.item.Item.OptionId.Equals(optionId))
                    {
                        return FSharpOption<QuestionItem>.Some(x);
                    }
                }
                return null;
            }
        }
    }
}
