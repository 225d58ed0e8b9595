/*
 * Turns a survey definition into an ordered list of screens and then works out each screen's
 * status from a survey result. Sections are walked depth first: root sections go in ascending
 * Order, and each one is followed by its descendants, with siblings also sorted by Order. The
 * question and form items directly under each visited section, sorted by item order, then become
 * screens numbered by one running position. Each screen is created as pending, and
 * setCurrentScreenStatus later rebuilds it with a status taken from the result. The small closure
 * classes at the end are the predicates, keys and mappers passed to the F# Seq and List functions.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class SurveyHelper
    {
        /// <summary>
        /// Climbs the parent chain one section at a time and adds one to level for each parent
        /// found. For example, with level 1 and a parent A whose own ParentId is None, A is found,
        /// level becomes 2, and the loop ends, returning 2. SeqModule.Find throws if a parent id
        /// matches no section in allSections.
        /// </summary>
        internal static int GetNestingLevel(FSharpList<SurveySection> allSections, int level,
            FSharpOption<SurveyItemId.T> parentId)
        {
            while (parentId != null)
            {
                var parentId1 = parentId.Value;
                var parentSection = SeqModule.Find<SurveySection>(new SectionIdMatcher(parentId1), allSections);
                var allSections1 = allSections;
                var level1 = level + 1;
                parentId = parentSection.ParentId;
                level = level1;
                allSections = allSections1;
            }

            return level;
        }

        /// <summary>
        /// A section with no parent gets level 1, and each ancestor adds one. Only items that are
        /// sections are searched when looking up parents.
        /// </summary>
        public static int getSectionLevel(SurveySection section, SurveyDefinition survey)
        {
            // Choose keeps the section items and unwraps them, so every other kind of item is
            // dropped before the parent lookup.
            var matchValue = ListModule.Choose<SurveyItem, SurveySection>(new SectionOfItemSelector(), survey.Items);
            var level = 1;
            return SurveyHelper.GetNestingLevel(matchValue, level, section.ParentId);
        }

        /// <summary>
        /// Yields the descendants of section but not section itself, in pre-order. Each child is
        /// followed at once by its own subtree, and siblings are sorted by Order. The whole list is
        /// filtered again at every level, and nothing runs until the sequence is enumerated.
        /// </summary>
        internal static IEnumerable<SurveySection> getSectionTreeForRoot(FSharpList<SurveySection> sections, SurveySection section)
        {
            var children = SeqModule.SortBy<SurveySection, int>(new SectionOrderKey(),
                SeqModule.Filter<SurveySection>(new ChildSectionMatcher(section), sections));
            foreach (var currentSection in children)
            {
                yield return currentSection;

                foreach (var subsection in SurveyHelper.getSectionTreeForRoot(sections, currentSection))
                    yield return subsection;
            }
        }

        /// <summary>
        /// Pairs each section with its zero-based workflow index. For example, roots A (Order 2)
        /// and B (Order 1), where C is a child of B, give the sequence B, C, A, which becomes
        /// (0,B), (1,C), (2,A).
        /// </summary>
        public static FSharpList<Tuple<int, SurveySection>> getSectionsInWorkflowOrder(SurveyDefinition survey)
        {
            var allSections = survey.GetAllSections();
            return SeqModule.ToList<Tuple<int, SurveySection>>(
                SeqModule.MapIndexed<SurveySection, Tuple<int, SurveySection>>(new IndexedSectionPairer(),
                    SurveyHelper.SectionTreeSequence(allSections)));
        }

        /// <summary>
        /// Roots are the sections whose ParentId is None, taken in ascending Order. Each root is
        /// yielded before its subtree. Sections are reached only through this walk from the roots.
        /// </summary>
        private static IEnumerable<SurveySection> SectionTreeSequence(FSharpList<SurveySection> sections)
        {
            var roots = SeqModule.SortBy<SurveySection, int>(new SectionOrderSelector(),
                SeqModule.Filter<SurveySection>(new RootSectionFilter(), sections));
            foreach (var section2 in roots)
            {
                // This only builds a lazy sequence. The subtree is not searched until the inner
                // loop enumerates it.
                var subsections = SurveyHelper.getSectionTreeForRoot(sections, section2);
                yield return section2;

                foreach (var subsection in subsections)
                    yield return subsection;
            }
        }

        /// <summary>
        /// Only questions and forms whose parent id equals the section's id are kept, sorted by
        /// their item order. Nested sections are excluded here because each one gets its own pass
        /// in the workflow walk.
        /// </summary>
        internal static IEnumerable<SurveyItem> GetItemsInSection(SurveyDefinition survey, SurveySection section)
        {
            return
                SeqModule.SortBy<SurveyItem, int>(new ItemOrderKey(),
                    SeqModule.Choose<SurveyItem, SurveyItem>(new QuestionOrFormFilter(),
                        SeqModule.Filter<SurveyItem>(new ItemInSectionFilter(section), survey.Items)));
        }

        /// <summary>
        /// A form stands for the ids of its child questions. Any other item stands for just its own
        /// id.
        /// </summary>
        internal static FSharpList<SurveyItemId.T> GetScreenIdsForItem(SurveyDefinition survey, SurveyItemId.T screenId)
        {
            // OptionModule.GetValue throws if the id matches no survey item.
            var matchValue = OptionModule.GetValue<SurveyItem>(survey.GetSurveyItem(screenId));
            if (matchValue is SurveyItem.SurveyForm)
                return ListModule.Map<SurveyItem, SurveyItemId.T>(new ItemIdSelector(),
                    survey.GetQuestionsByParentId(screenId));

            return FSharpList<SurveyItemId.T>.Cons(screenId, FSharpList<SurveyItemId.T>.Empty);
        }

        /// <summary>
        /// Gives "--" when there is no parent id, or when the parent id matches no section.
        /// </summary>
        internal static string GetParentTitle(SurveyDefinition survey, FSharpOption<SurveyItemId.T> screenItemParent)
        {
            if (screenItemParent != null)
            {
                var screenItemParent1 = screenItemParent.Value;
                var matchValue = SeqModule.TryFind<SurveySection>(new SectionIdPredicate(screenItemParent1),
                    survey.GetAllSections());
                if (matchValue == null)
                    return "--";

                var result = matchValue.Value.Title;
                return result;
            }

            return "--";
        }

        /// <summary>
        /// Works like GetParentTitle but returns the section's Order, and 0 when there is no parent
        /// or no matching section.
        /// </summary>
        internal static int GetParentOrder(SurveyDefinition survey, FSharpOption<SurveyItemId.T> screenItemParent)
        {
            if (screenItemParent != null)
            {
                var screenItemParent1 = screenItemParent.Value;
                var matchValue = SeqModule.TryFind<SurveySection>(new SectionOrderIdPredicate(screenItemParent1),
                    survey.GetAllSections());
                if (matchValue == null)
                    return 0;

                var result = matchValue.Value.Order;
                return result;
            }

            return 0;
        }

        /// <summary>
        /// Positions are zero-based and run across sections without restarting. For example, two
        /// items in the first section and one in the next get positions 0, 1 and 2.
        /// </summary>
        public static IEnumerable<ScreenInfo> getSurveyScreenOrder(SurveyDefinition survey)
        {
            var orderedSections = SurveyHelper.getSectionsInWorkflowOrder(survey);
            return SeqModule.MapIndexed<SurveyItem, ScreenInfo>(new ScreenInfoFactory(survey),
                SurveyHelper.ScreenItemSequence(survey, orderedSections));
        }

        /// <summary>
        /// Flattens the items of every section in workflow order. The section index in Item1 is not
        /// read; only the list's order matters.
        /// </summary>
        private static IEnumerable<SurveyItem> ScreenItemSequence(SurveyDefinition survey,
            FSharpList<Tuple<int, SurveySection>> orderedSections)
        {
            foreach (var matchValue in orderedSections)
            {
                var section = matchValue.Item2;
                foreach (var screen in SurveyHelper.GetItemsInSection(survey, section))
                    yield return screen;
            }
        }

        internal static ScreenStatus GetScreenStatus(SurveyResult result, FSharpList<SurveyItem> itemsInScreen)
        {
            // Only the first item's recorded result decides the status of the whole screen.
            // An empty itemsInScreen has no first item to look up, so it gives Unknown.
            if (itemsInScreen.IsEmpty)
                return ScreenStatus.Unknown;

            // The lookup uses the id of the first item only.
            var matchValue = result.GetByQuestionId(itemsInScreen.Head.GetId);
            if (matchValue == null)
                return ScreenStatus.Unknown;

            var matchValue1 = matchValue.Value;
            // Tag 1 maps to skipped and tag 2 to completed. Any other tag, including 0, counts as
            // pending.
            switch (matchValue1.status.Tag)
            {
                case 1:
                    return ScreenStatus.ScreenSkipped;

                case 2:
                    return ScreenStatus.ScreenCompleted;

                default:
                    return ScreenStatus.ScreenPending;
            }
        }

        /// <summary>
        /// Returns a new ScreenInfo that copies every field except the status, which is recomputed
        /// from result.
        /// </summary>
        public static ScreenInfo setCurrentScreenStatus(SurveyDefinition survey, SurveyResult result,
            ScreenInfo screenInfo)
        {
            var matchValue = survey.GetSurveyItem(screenInfo.Id);
            FSharpList<SurveyItem> questionsInScreen;
            if (matchValue != null)
            {
                var matchValue1 = matchValue.Value;
                // A question screen is judged by the question itself.
                if (matchValue1 is SurveyItem.SurveyQuestion)
                {
                    questionsInScreen = FSharpList<SurveyItem>.Cons(matchValue1, FSharpList<SurveyItem>.Empty);
                }
                else if (matchValue1 is SurveyItem.SurveyForm)
                {
                    var itemForm = ((SurveyItem.SurveyForm) matchValue1).item;
                    // A form screen is judged by its child questions, so the first child found
                    // decides.
                    questionsInScreen = survey.GetQuestionsByParentId(itemForm.Id);
                }
                else
                {
                    // Any other item kind, or a missing item, leaves the list empty, which makes
                    // GetScreenStatus return Unknown.
                    questionsInScreen = FSharpList<SurveyItem>.Empty;
                }
            }
            else
            {
                questionsInScreen = FSharpList<SurveyItem>.Empty;
            }

            return new ScreenInfo(screenInfo.Id, screenInfo.Position,
                SurveyHelper.GetScreenStatus(result, questionsInScreen), screenInfo.ItemIds, screenInfo.SectionTitle,
                screenInfo.SectionOrder);
        }

        /// <summary>
        /// Returns Some only for section items, so Choose keeps the sections and drops everything
        /// else.
        /// </summary>
        [Serializable]
        internal sealed class SectionOfItemSelector : FSharpFunc<SurveyItem, FSharpOption<SurveySection>>
        {
            public override FSharpOption<SurveySection> Invoke(SurveyItem x)
            {
                if (x is SurveyItem.SurveySection)
                {
                    var x1 = (SurveyItem.SurveySection) x;
                    return new FSharpOption<SurveySection>(x1.item);
                }

                return null;
            }
        }

        /// <summary>
        /// Used by GetNestingLevel to find a parent section by its Id.
        /// </summary>
        [Serializable]
        internal sealed class SectionIdMatcher : FSharpFunc<SurveySection, bool>
        {
            public SurveyItemId.T sectionId;

            public SectionIdMatcher(SurveyItemId.T sectionId)
            {
                this.sectionId = sectionId;
            }

            public override bool Invoke(SurveySection x)
            {
                return x.Id.Equals(sectionId);
            }
        }

        /// <summary>
        /// Sort key for child sections in getSectionTreeForRoot.
        /// </summary>
        [Serializable]
        internal sealed class SectionOrderKey : FSharpFunc<SurveySection, int>
        {
            public override int Invoke(SurveySection x)
            {
                return x.Order;
            }
        }

        /// <summary>
        /// True only for direct children of the captured section. A section with no ParentId never
        /// matches.
        /// </summary>
        [Serializable]
        internal sealed class ChildSectionMatcher : FSharpFunc<SurveySection, bool>
        {
            public SurveySection section;

            public ChildSectionMatcher(SurveySection section)
            {
                this.section = section;
            }

            public override bool Invoke(SurveySection x)
            {
                var matchValue = x.ParentId;
                if (matchValue != null)
                {
                    var sId = matchValue.Value;
                    return sId.Equals(this.section.Id);
                }

                return false;
            }
        }

        /// <summary>
        /// Pairs the zero-based index given by MapIndexed with the section.
        /// </summary>
        [Serializable]
        internal sealed class IndexedSectionPairer : OptimizedClosures.FSharpFunc<int, SurveySection, Tuple<int, SurveySection>>
        {
            public override Tuple<int, SurveySection> Invoke(int i, SurveySection x)
            {
                return new Tuple<int, SurveySection>(i, x);
            }
        }

        /// <summary>
        /// Sort key for root sections in SectionTreeSequence.
        /// </summary>
        [Serializable]
        internal sealed class SectionOrderSelector : FSharpFunc<SurveySection, int>
        {
            public override int Invoke(SurveySection x)
            {
                return x.Order;
            }
        }

        /// <summary>
        /// F# represents None as null, so this equality holds exactly for sections with no parent.
        /// </summary>
        [Serializable]
        internal sealed class RootSectionFilter : FSharpFunc<SurveySection, bool>
        {
            public override bool Invoke(SurveySection x)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<SurveyItemId.T>>(
                    x.ParentId, null);
            }
        }

        /// <summary>
        /// Sort key for items within a section.
        /// </summary>
        [Serializable]
        internal sealed class ItemOrderKey : FSharpFunc<SurveyItem, int>
        {
            public override int Invoke(SurveyItem x)
            {
                return x.GetOrder;
            }
        }

        /// <summary>
        /// Keeps questions and forms unchanged. Any other item becomes None and is dropped by
        /// Choose.
        /// </summary>
        [Serializable]
        internal sealed class QuestionOrFormFilter : FSharpFunc<SurveyItem, FSharpOption<SurveyItem>>
        {
            public override FSharpOption<SurveyItem> Invoke(SurveyItem x)
            {
                var matchValue = x;
                if (matchValue is SurveyItem.SurveyQuestion || matchValue is SurveyItem.SurveyForm)
                    return FSharpOption<SurveyItem>.Some(x);

                return null;
            }
        }

        /// <summary>
        /// Compares the item's optional parent id structurally with Some of the section's id. An
        /// item with no parent never matches.
        /// </summary>
        [Serializable]
        internal sealed class ItemInSectionFilter : FSharpFunc<SurveyItem, bool>
        {
            public SurveySection section;

            public ItemInSectionFilter(SurveySection section)
            {
                this.section = section;
            }

            public override bool Invoke(SurveyItem x)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<SurveyItemId.T>>(
                    x.GetParentId, FSharpOption<SurveyItemId.T>.Some(this.section.Id));
            }
        }

        [Serializable]
        internal sealed class ItemIdSelector : FSharpFunc<SurveyItem, SurveyItemId.T>
        {
            public override SurveyItemId.T Invoke(SurveyItem x)
            {
                return x.GetId;
            }
        }

        /// <summary>
        /// Used by GetParentTitle to find the parent section.
        /// </summary>
        [Serializable]
        internal sealed class SectionIdPredicate : FSharpFunc<SurveySection, bool>
        {
            public SurveyItemId.T sectionId2;

            public SectionIdPredicate(SurveyItemId.T sectionId2)
            {
                this.sectionId2 = sectionId2;
            }

            public override bool Invoke(SurveySection x)
            {
                return x.Id.Equals(this.sectionId2);
            }
        }

        /// <summary>
        /// Performs the same Id test as SectionIdPredicate but serves GetParentOrder.
        /// </summary>
        [Serializable]
        internal sealed class SectionOrderIdPredicate : FSharpFunc<SurveySection, bool>
        {
            public SurveyItemId.T sectionId3;

            public SectionOrderIdPredicate(SurveyItemId.T sectionId3)
            {
                this.sectionId3 = sectionId3;
            }

            public override bool Invoke(SurveySection x)
            {
                return x.Id.Equals(this.sectionId3);
            }
        }

        /// <summary>
        /// Builds each screen from an item and its running position. Every screen starts as pending
        /// until setCurrentScreenStatus recomputes the status. The parent section's title and order
        /// are looked up separately, so each one scans the survey's sections again.
        /// </summary>
        [Serializable]
        internal sealed class ScreenInfoFactory : OptimizedClosures.FSharpFunc<int, SurveyItem, ScreenInfo>
        {
            public SurveyDefinition survey;

            public ScreenInfoFactory(SurveyDefinition survey)
            {
                this.survey = survey;
            }

            public override ScreenInfo Invoke(int i, SurveyItem s)
            {
                return new ScreenInfo(s.GetId, i, ScreenStatus.ScreenPending,
                    SurveyHelper.GetScreenIdsForItem(survey, s.GetId), SurveyHelper.GetParentTitle(survey, s.GetParentId),
                    SurveyHelper.GetParentOrder(survey, s.GetParentId));
            }
        }
    }
}
