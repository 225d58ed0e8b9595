/*
 * Holds the function objects that ManageSurvey's survey edits chain together with Chessie's trial
 * Bind: changing a question's display type, removing an item, section or form, reordering an item
 * and setting a survey live. A step invoked with a SurveyDefinitionStatus runs a lookup or check
 * on the captured survey. It then binds to a step that builds a new SurveyDefinition and returns
 * it as Ok with an empty message list. A changed item is appended after the list that
 * ExcludeSurveyItem returns for its id. The other members are predicates, selectors and remappers
 * that filter items by parent or id, describe items, and pair items, options and rules with fresh
 * ids.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Chessie.ErrorHandling;
using static Jalveren.Core.DomainMessage;

namespace Jalveren.Core
{
    public static partial class ManageSurvey
    {
        internal sealed partial class ApplyDisplayTypeUpdate : FSharpFunc<SurveyItem, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            /// <summary>
            /// This is the last step of a display type change. It receives the question that
            /// ApplyDisplayTypeToQuestion produced and rewrites the survey's items. The questionId,
            /// survey and updateDisplayTypeFunc it reads are the values that DisplayTypeUpdater
            /// hands to its constructor.
            /// </summary>
            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyItem question)
            {
                // The option returned here picks the branch below. Some leads to a rebuilt survey,
                // and None leads to the captured survey returned as it is.
                FSharpOption<SurveyItem> updatedItem = (Jalveren.Core.ManageSurvey.updateSurveyQuestionCommon(question, updateDisplayTypeFunc));
                SurveyDefinition updatedSurvey;

                // F# represents None as null, so this test selects the Some case.
                if (updatedItem != null)
                {
                    SurveyItem item = updatedItem.Value;
                    // Every field except the items is copied from the captured survey. The items
                    // are the list that ExcludeSurveyItem(questionId) returns, with the updated
                    // item appended as the last element. The question therefore ends up at the end
                    // of the list, wherever it stood before.
                    updatedSurvey = new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, Operators.op_Append(survey.ExcludeSurveyItem(questionId), FSharpList<SurveyItem>.Cons(item, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels);
                }
                else
                {
                    // This fallback still produces Ok, so a None from updateSurveyQuestionCommon
                    // is not reported as an error.
                    updatedSurvey = survey;
                }

                // Chessie's Bind joins in any messages that the earlier Ok results carried, so
                // this step adds none of its own.
                return Result<SurveyDefinition, DomainMessage>.NewOk(updatedSurvey, Microsoft.FSharp.Collections.ListModule.Empty<DomainMessage>());
            }
        }

        /// <summary>
        /// This is the middle step of a display type change, invoked with the question that
        /// LookupQuestionForDisplay found. It holds the four values that the last step needs so
        /// they pass down the chain unchanged.
        /// </summary>
        [Serializable]
        internal sealed class DisplayTypeUpdater : FSharpFunc<SurveyItem, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            /// <summary>
            /// These public fields are set only by the constructor. DisplayTypeUpdateStatusHandler
            /// passes in its own copies, so every step of one change sees the same question id and
            /// survey.
            /// </summary>
            public SurveyItemId.T questionId;
            public SurveyDefinition survey;
            public FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateDisplayTypeFunc;
            public QuestionDisplayType displayType;

            public DisplayTypeUpdater(Jalveren.Core.QuestionDisplayType displayType, Jalveren.Core.SurveyItemId.T questionId, Jalveren.Core.SurveyDefinition survey, Microsoft.FSharp.Core.FSharpFunc<Jalveren.Core.SurveyQuestionCommon, Jalveren.Core.SurveyQuestionCommon> updateDisplayTypeFunc)
            {
                this.displayType = displayType;
                this.questionId = questionId;
                this.survey = survey;
                this.updateDisplayTypeFunc = updateDisplayTypeFunc;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyItem question)
            {
                // If ApplyDisplayTypeToQuestion(displayType, question) yields a failure, Bind
                // returns that failure and never runs ApplyDisplayTypeUpdate, so the survey is not
                // rebuilt.
                return Trial.trial.Bind(Jalveren.Core.ManageSurvey.ApplyDisplayTypeToQuestion(displayType, question), new ApplyDisplayTypeUpdate(questionId, survey, updateDisplayTypeFunc));
            }
        }

        /// <summary>
        /// This is the first step of a display type change, invoked with a SurveyDefinitionStatus.
        /// It starts the chain LookupQuestionForDisplay, then DisplayTypeUpdater, then
        /// ApplyDisplayTypeUpdate.
        /// </summary>
        [Serializable]
        internal sealed class DisplayTypeUpdateStatusHandler : FSharpFunc<SurveyDefinitionStatus, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public Jalveren.Core.SurveyItemId.T questionId;
            public Jalveren.Core.SurveyDefinition survey;
            public FSharpFunc<Jalveren.Core.SurveyQuestionCommon, Jalveren.Core.SurveyQuestionCommon> updateDisplayTypeFunc;
            public QuestionDisplayType displayType;

            public DisplayTypeUpdateStatusHandler(Jalveren.Core.QuestionDisplayType displayType, Jalveren.Core.SurveyItemId.T questionId, Jalveren.Core.SurveyDefinition survey, Microsoft.FSharp.Core.FSharpFunc<Jalveren.Core.SurveyQuestionCommon, Jalveren.Core.SurveyQuestionCommon> updateDisplayTypeFunc)
            {
                this.displayType = displayType;
                this.questionId = questionId;
                this.survey = survey;
                this.updateDisplayTypeFunc = updateDisplayTypeFunc;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // The question is looked up by questionId in the captured survey. A failed lookup
                // ends the chain before any item changes, so the caller gets the failure and no
                // new survey.
                return Trial.trial.Bind(Jalveren.Core.ManageSurvey.LookupQuestionForDisplay(questionId, survey), new DisplayTypeUpdater(displayType, questionId, survey, updateDisplayTypeFunc));
            }
        }

        [Serializable]
        internal sealed partial class InvalidQuestionMessageFactory : FSharpFunc<string, DomainMessage>
        {
        }

        [Serializable]
        internal sealed partial class InvalidFormMessageFactory : FSharpFunc<string, DomainMessage>
        {
        }

        /// <summary>
        /// This is the removal step for one item, run after the item has been found. The rebuilt
        /// survey is keyed on the captured questionId rather than on the item passed to Invoke.
        /// </summary>
        [Serializable]
        internal sealed class ItemRemover : FSharpFunc<SurveyItem, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public Jalveren.Core.SurveyItemId.T questionId;
            public Jalveren.Core.SurveyDefinition survey;

            public ItemRemover(Jalveren.Core.SurveyItemId.T questionId, Jalveren.Core.SurveyDefinition survey)
            {
                this.questionId = questionId;
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyItem item)
            {
                // Only the items change. ExcludeSurveyItem(questionId) supplies the new list, and
                // status, labels, enforcement settings and every other field are carried over from
                // the captured survey.
                return Result<Jalveren.Core.SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.ExcludeSurveyItem(questionId), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels), Microsoft.FSharp.Collections.ListModule.Empty<DomainMessage>());
            }
        }

        [Serializable]
        internal sealed partial class ItemRemovalStatusHandler : FSharpFunc<SurveyDefinitionStatus, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            /// <summary>
            /// These fields hold the id and survey that the item removal chain starts from. The
            /// constructor is the only code shown that sets them.
            /// </summary>
            public SurveyItemId.T questionId;
            public SurveyDefinition survey;

            public ItemRemovalStatusHandler(Jalveren.Core.SurveyItemId.T questionId, Jalveren.Core.SurveyDefinition survey)
            {
                this.questionId = questionId;
                this.survey = survey;
            }
        }

        [Serializable]
        internal sealed partial class InvalidSectionMessageFactory : FSharpFunc<string, DomainMessage>
        {
        }

        /// <summary>
        /// This predicate is true for items whose parent id is Some(expectedParentId). Items whose
        /// parent id is None never match.
        /// </summary>
        [Serializable]
        internal sealed class ItemsInSectionPredicate : FSharpFunc<SurveyItem, bool>
        {
            public SurveyItemId.T expectedParentId;

            public ItemsInSectionPredicate(SurveyItemId.T parentId)
            {
                expectedParentId = parentId;
            }

            public override bool Invoke(SurveyItem x)
            {
                // Whole options are compared with F# structural equality. None against
                // Some(expectedParentId) gives false, and two Some values match only when the ids
                // inside are equal.
                return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<SurveyItemId.T>>(x.GetParentId, FSharpOption<SurveyItemId.T>.Some(expectedParentId));
            }
        }

        /// <summary>
        /// This is the last step of a section removal. It runs only after EnsureSectionEmpty has
        /// returned Ok, and the section it takes out is the captured sectionId.
        /// </summary>
        [Serializable]
        internal sealed class SectionRemover : FSharpFunc<SurveyItemId.T, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public SurveyItemId.T sectionId;
            public SurveyDefinition survey;

            public SectionRemover(Jalveren.Core.SurveyItemId.T sectionId, Jalveren.Core.SurveyDefinition survey)
            {
                this.sectionId = sectionId;
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyItemId.T emptySectionId)
            {
                // The survey is rebuilt with the list from ExcludeSurveyItem(sectionId) as its
                // items, and every other field is copied unchanged.
                return Result<Jalveren.Core.SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.ExcludeSurveyItem(sectionId), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels), Microsoft.FSharp.Collections.ListModule.Empty<DomainMessage>());
            }
        }

        /// <summary>
        /// This step is invoked with the section item that was found. Before anything is removed,
        /// EnsureSectionEmpty must return Ok for sectionId in the captured survey. Otherwise Bind
        /// returns that failure and SectionRemover never runs.
        /// </summary>
        [Serializable]
        internal sealed class SectionRemovalStep : FSharpFunc<SurveyItem, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public Jalveren.Core.SurveyItemId.T sectionId;
            public Jalveren.Core.SurveyDefinition survey;

            public SectionRemovalStep(Jalveren.Core.SurveyItemId.T sectionId, Jalveren.Core.SurveyDefinition survey)
            {
                this.sectionId = sectionId;
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyItem section)
            {
                return Trial.trial.Bind(Jalveren.Core.ManageSurvey.EnsureSectionEmpty(sectionId, survey), new SectionRemover(sectionId, survey));
            }
        }

        [Serializable]
        internal sealed partial class SectionRemovalContinuation : FSharpFunc<SurveyDefinitionStatus, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            /// <summary>
            /// These fields hold the section id and survey that the section removal chain starts
            /// from. SectionRemovalStep and SectionRemover receive these same values.
            /// </summary>
            public Jalveren.Core.SurveyItemId.T sectionId;
            public Jalveren.Core.SurveyDefinition survey;

            public SectionRemovalContinuation(Jalveren.Core.SurveyItemId.T sectionId, Jalveren.Core.SurveyDefinition survey)
            {
                this.sectionId = sectionId;
                this.survey = survey;
            }
        }

        [Serializable]
        internal sealed partial class MissingItemMessageFactory : FSharpFunc<string, DomainMessage>
        {
        }

        /// <summary>
        /// This filter applies the same parent test as ItemsInSectionPredicate. It is true only
        /// when the item's parent id equals Some(expectedParentId), so items without a parent are
        /// never selected.
        /// </summary>
        [Serializable]
        internal sealed class ChildOfParentFilter : FSharpFunc<SurveyItem, bool>
        {
            public Jalveren.Core.SurveyItemId.T expectedParentId;

            public ChildOfParentFilter(Jalveren.Core.SurveyItemId.T parentId)
            {
                expectedParentId = parentId;
            }

            public override bool Invoke(SurveyItem x)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<SurveyItemId.T>>(x.GetParentId, FSharpOption<SurveyItemId.T>.Some(expectedParentId));
            }
        }

        /// <summary>
        /// This is the last step of a form removal. It runs only once EnsureFormEmpty has returned
        /// Ok, and it removes the captured formId.
        /// </summary>
        [Serializable]
        internal sealed class FormRemover : FSharpFunc<SurveyItemId.T, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public Jalveren.Core.SurveyItemId.T formId;
            public Jalveren.Core.SurveyDefinition survey;

            public FormRemover(Jalveren.Core.SurveyItemId.T formId, Jalveren.Core.SurveyDefinition survey)
            {
                this.formId = formId;
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyItemId.T emptyFormId)
            {
                // The survey is rebuilt with the list from ExcludeSurveyItem(formId) as its items,
                // and the status and all other fields are copied from the captured survey.
                return Result<Jalveren.Core.SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.ExcludeSurveyItem(formId), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels), Microsoft.FSharp.Collections.ListModule.Empty<DomainMessage>());
            }
        }

        /// <summary>
        /// This step is invoked with the form item that was found. EnsureFormEmpty(formId, survey)
        /// must succeed before FormRemover runs, and a failure is returned as it is, with the
        /// survey unchanged.
        /// </summary>
        [Serializable]
        internal sealed class FormRemovalStep : FSharpFunc<SurveyItem, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public Jalveren.Core.SurveyItemId.T formId;
            public Jalveren.Core.SurveyDefinition survey;

            public FormRemovalStep(Jalveren.Core.SurveyItemId.T formId, Jalveren.Core.SurveyDefinition survey)
            {
                this.formId = formId;
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyItem form)
            {
                return Trial.trial.Bind(Jalveren.Core.ManageSurvey.EnsureFormEmpty(formId, survey), new FormRemover(formId, survey));
            }
        }

        [Serializable]
        internal sealed partial class FormRemovalContinuation : FSharpFunc<SurveyDefinitionStatus, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            /// <summary>
            /// These fields hold the form id and survey that the form removal chain starts from.
            /// FormRemovalStep and FormRemover receive these same values.
            /// </summary>
            public Jalveren.Core.SurveyItemId.T formId;
            public Jalveren.Core.SurveyDefinition survey;

            public FormRemovalContinuation(Jalveren.Core.SurveyItemId.T formId, Jalveren.Core.SurveyDefinition survey)
            {
                this.formId = formId;
                this.survey = survey;
            }
        }

        [Serializable]
        internal sealed partial class DuplicateItemMessageFactory : FSharpFunc<string, DomainMessage>
        {
        }

        /// <summary>
        /// This predicate matches an item by its own id. F# generic equality compares the ids by
        /// value, so two distinct instances carrying the same id match.
        /// </summary>
        [Serializable]
        internal sealed class ItemIdMatcher : FSharpFunc<SurveyItem, bool>
        {
            public SurveyItemId.T expectedId;

            public ItemIdMatcher(SurveyItemId.T id)
            {
                expectedId = id;
            }

            public override bool Invoke(SurveyItem x)
            {
                return x.GetId.Equals(expectedId, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// This step rebuilds the found item with its order set to the captured order and puts it
        /// back into the survey. All other item fields are kept.
        /// </summary>
        [Serializable]
        internal sealed class ItemReorderer : FSharpFunc<SurveyItem, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public int order;
            public Jalveren.Core.SurveyItemId.T itemId;
            public Jalveren.Core.SurveyDefinition survey;

            public ItemReorderer(int order, Jalveren.Core.SurveyItemId.T itemId, Jalveren.Core.SurveyDefinition survey)
            {
                this.order = order;
                this.itemId = itemId;
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyItem item)
            {
                SurveyItem reordered;

                // There are three cases: question, form, and a fallback that casts to
                // SurveySection. Any item that is neither a question nor a form takes the section
                // branch, where the cast throws InvalidCastException if the item is not a section.
                if (item is SurveyItem.SurveyQuestion)
                {
                    QuestionItem question = ((SurveyItem.SurveyQuestion)item).item;
                    // A question keeps its id, parentInfo, question and rules. Only the order
                    // field is replaced.
                    reordered = SurveyItem.NewSurveyQuestion(new QuestionItem(question.id, question.parentInfo, question.question, order, question.rules));
                }
                else if (item is SurveyItem.SurveyForm)
                {
                    FormItem form = ((SurveyItem.SurveyForm)item).item;
                    // A form keeps its id, parentId, name and intro. Only the order field is
                    // replaced.
                    reordered = SurveyItem.NewSurveyForm(new FormItem(form.id, form.parentId, form.name, form.intro, order));
                }
                else
                {
                    SurveySection section = ((SurveyItem.SurveySection)item).item;
                    reordered = SurveyItem.NewSurveySection(new SurveySection(section.id, section.parentId, section.title, section.intro, order));
                }

                // As in the other edits, the reordered item is appended after
                // ExcludeSurveyItem(itemId). The new position is held in the item's order field,
                // while in the list the item sits at the end.
                return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, Operators.op_Append(survey.ExcludeSurveyItem(itemId), FSharpList<SurveyItem>.Cons(reordered, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels), Microsoft.FSharp.Collections.ListModule.Empty<DomainMessage>());
            }
        }

        /// <summary>
        /// This is the first step of a reorder. FindItemOrError must find itemId in the captured
        /// survey, and a failure stops the chain. The order value passes through unchanged with no
        /// range check here, so any int, including negative numbers or a duplicate of another
        /// item's order, is stored as given.
        /// </summary>
        [Serializable]
        internal sealed class ItemReorderStep : FSharpFunc<SurveyDefinitionStatus, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public int order;
            public Jalveren.Core.SurveyItemId.T itemId;
            public Jalveren.Core.SurveyDefinition survey;

            public ItemReorderStep(int order, Jalveren.Core.SurveyItemId.T itemId, Jalveren.Core.SurveyDefinition survey)
            {
                this.order = order;
                this.itemId = itemId;
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                return Trial.trial.Bind(Jalveren.Core.ManageSurvey.FindItemOrError(itemId, survey), new ItemReorderer(order, itemId, survey));
            }
        }

        /// <summary>
        /// This predicate matches a bare SurveyItemId.T by value, using F# generic equality,
        /// against the id captured at construction.
        /// </summary>
        [Serializable]
        internal sealed class IdEqualityPredicate : FSharpFunc<SurveyItemId.T, bool>
        {
            public SurveyItemId.T id;

            public IdEqualityPredicate(SurveyItemId.T id)
            {
                this.id = id;
            }

            public override bool Invoke(SurveyItemId.T x)
            {
                return x.Equals(id, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// Returns the item's parent id.
        /// </summary>
        [Serializable]
        internal sealed class ParentIdSelector : FSharpFunc<SurveyItem, FSharpOption<SurveyItemId.T>>
        {
            public override FSharpOption<SurveyItemId.T> Invoke(SurveyItem x)
            {
                return x.GetParentId;
            }
        }

        [Serializable]
        internal sealed class LiveStateItemSelector : FSharpFunc<SurveyItem, FSharpOption<SurveyItem>>
        {
            public SurveyDefinition survey;

            public LiveStateItemSelector(SurveyDefinition survey)
            {
                this.survey = survey;
            }

            /// <summary>
            /// Keeps an item, as Some, when FindEmptyContainer picks it out. The whole survey
            /// is passed in so every item can be checked against all the others.
            /// </summary>
            public override FSharpOption<SurveyItem> Invoke(SurveyItem x)
            {
                return Jalveren.Core.ManageSurvey.FindEmptyContainer(survey, x);
            }
        }

        /// <summary>
        /// This formatter builds one short text per item. A section titled Intro gives "Section -
        /// Intro,", a form named Visit gives "Form - Visit,", and every other item, including a
        /// question, gives "--,". Each result ends with a comma.
        /// </summary>
        [Serializable]
        internal sealed class ItemDescriptionFormatter : FSharpFunc<SurveyItem, string>
        {
            public override string Invoke(SurveyItem x)
            {
                if (x is SurveyItem.SurveySection)
                {
                    SurveySection section = ((SurveyItem.SurveySection)x).item;
                    // The printf format "%s" yields a function of one string, so invoking it with
                    // the title gives the finished text.
                    return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Microsoft.FSharp.Core.Unit, string, string, string>("Section - %s,")).Invoke(section.title);
                }

                if (x is SurveyItem.SurveyForm)
                {
                    FormItem form = ((SurveyItem.SurveyForm)x).item;
                    return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<string, string>, Microsoft.FSharp.Core.Unit, string, string, string>("Form - %s,")).Invoke(form.name);
                }

                return "--,";
            }
        }

        /// <summary>
        /// This factory wraps a text in a SurveyCreation_SetLive_InvalidState domain message.
        /// </summary>
        [Serializable]
        internal sealed class LiveStateMessageFactory : FSharpFunc<string, DomainMessage>
        {
            public override DomainMessage Invoke(string x)
            {
                return Jalveren.Core.DomainMessage.NewSurveyCreation_SetLive_InvalidState(x);
            }
        }

        /// <summary>
        /// This is the last step of setting a survey live. It runs only after
        /// ValidateLiveStateItems has returned Ok, and it receives the survey that validation
        /// produced.
        /// </summary>
        [Serializable]
        internal sealed class SurveyLiveActivator : FSharpFunc<SurveyDefinition, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public SurveyDefinition survey;

            public SurveyLiveActivator(SurveyDefinition survey)
            {
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyDefinition validatedSurvey)
            {
                SurveyDefinition liveSurvey;

                // The survey goes live only when the validated survey's status is Edit. For any
                // other status the survey comes back unchanged, still as Ok.
                if (validatedSurvey.Status.IsEdit)
                {
                    // The live definition is built from the captured survey rather than from
                    // validatedSurvey. Only the status changes, to Live, and the items are kept as
                    // they are.
                    liveSurvey = new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.Items, SurveyDefinitionStatus.Live, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels);
                }
                else
                {
                    liveSurvey = survey;
                }

                return Result<SurveyDefinition, DomainMessage>.NewOk(liveSurvey, Microsoft.FSharp.Collections.ListModule.Empty<DomainMessage>());
            }
        }

        /// <summary>
        /// This is the first step of setting a survey live, invoked with a SurveyDefinitionStatus.
        /// It validates the captured survey and then hands the result to SurveyLiveActivator.
        /// </summary>
        [Serializable]
        internal sealed class LiveStateContinuation : FSharpFunc<SurveyDefinitionStatus, Result<Jalveren.Core.SurveyDefinition, DomainMessage>>
        {
            public SurveyDefinition survey;

            public LiveStateContinuation(SurveyDefinition survey)
            {
                this.survey = survey;
            }

            public override Result<Jalveren.Core.SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // ValidateLiveStateItems receives the captured survey as both of its arguments. A
                // failure there ends the chain, so the survey does not go live and no status
                // change is returned.
                return Trial.trial.Bind(Jalveren.Core.ManageSurvey.ValidateLiveStateItems(survey, survey), new SurveyLiveActivator(survey));
            }
        }

        /// <summary>
        /// This generator pairs each item's current id with a new id made from a fresh Guid. Each
        /// call draws a new Guid, so pairing the same item twice gives two different new ids. A
        /// mapping built from these pairs is consistent only if each item is paired once.
        /// </summary>
        [Serializable]
        internal sealed class ItemIdPairGenerator : FSharpFunc<SurveyItem, Tuple<SurveyItemId.T, SurveyItemId.T>>
        {
            public override Tuple<SurveyItemId.T, SurveyItemId.T> Invoke(SurveyItem x)
            {
                // Guid.NewGuid gives a random value, so the new ids differ from run to run.
                // Results therefore cannot be compared across runs by id.
                return new Tuple<SurveyItemId.T, SurveyItemId.T>(x.GetId, SurveyItemId.T.NewSurveyItemId(System.Guid.NewGuid()));
            }
        }

        /// <summary>
        /// This selector returns the id of one question option.
        /// </summary>
        [Serializable]
        internal sealed class OptionIdSelector : FSharpFunc<QuestionOption, SurveyQuestionOptionId.T>
        {
            public override SurveyQuestionOptionId.T Invoke(QuestionOption x)
            {
                return x.id;
            }
        }

        /// <summary>
        /// This selector gives the same result as OptionIdSelector: the option's id.
        /// </summary>
        [Serializable]
        internal sealed class MultiOptionIdSelector : FSharpFunc<QuestionOption, SurveyQuestionOptionId.T>
        {
            public override SurveyQuestionOptionId.T Invoke(QuestionOption x)
            {
                return x.id;
            }
        }

        /// <summary>
        /// This selector pairs an existing option id with a new id from a fresh Guid. As with item
        /// ids, calling it twice on one id gives two different new ids.
        /// </summary>
        [Serializable]
        internal sealed class OptionIdPairSelector : FSharpFunc<SurveyQuestionOptionId.T, Tuple<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T>>
        {
            public override Tuple<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> Invoke(SurveyQuestionOptionId.T x)
            {
                return new Tuple<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T>(x, SurveyQuestionOptionId.T.NewSurveyQuestionOptionId(System.Guid.NewGuid()));
            }
        }

        /// <summary>
        /// This selector delegates to GetQuestionOptionIds, giving the option ids of one item as an
        /// F# list.
        /// </summary>
        [Serializable]
        internal sealed class ItemOptionIdsSelector : FSharpFunc<SurveyItem, FSharpList<SurveyQuestionOptionId.T>>
        {
            public override FSharpList<SurveyQuestionOptionId.T> Invoke(SurveyItem si)
            {
                return Jalveren.Core.ManageSurvey.GetQuestionOptionIds(si);
            }
        }

        [Serializable]
        internal sealed class OptionIdRemapper : FSharpFunc<QuestionOption, QuestionOption>
        {
            /// <summary>
            /// The map is keyed by old option id and gives the new option id.
            /// </summary>
            public FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMappings;

            public OptionIdRemapper(FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMappings)
            {
                this.optionIdMappings = optionIdMappings;
            }

            public override QuestionOption Invoke(QuestionOption x)
            {
                // Text, value and order are kept, and only the id is swapped. With a map of o1 to
                // n1, an option (o1, "Yes", v, 2) becomes (n1, "Yes", v, 2). The FSharpMap indexer
                // throws KeyNotFoundException when an id is absent, so the map must hold every
                // option id passed through here.
                return new QuestionOption(optionIdMappings[x.id], x.text, x.value, x.order);
            }
        }

        [Serializable]
        internal sealed class MultiOptionRemapper : FSharpFunc<QuestionOption, QuestionOption>
        {
            public FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMappings;

            public MultiOptionRemapper(FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMappings)
            {
                this.optionIdMappings = optionIdMappings;
            }

            public override QuestionOption Invoke(QuestionOption x)
            {
                // This step behaves the same as OptionIdRemapper and has the same requirement that
                // every option id be present in the map.
                return new QuestionOption(optionIdMappings[x.id], x.text, x.value, x.order);
            }
        }

        [Serializable]
        internal sealed class QuestionRuleRemapper : FSharpFunc<QuestionRule, FSharpOption<QuestionRule>>
        {
            /// <summary>
            /// These fields hold the two maps that RemapOptionRule reads. The first is keyed by old
            /// survey item id and the second by old option id, and both give the matching new id.
            /// </summary>
            public FSharpMap<SurveyItemId.T, SurveyItemId.T> surveyItemIdMapping;
            public FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMappings;

            public QuestionRuleRemapper(FSharpMap<SurveyItemId.T, SurveyItemId.T> surveyItemIdMapping, Microsoft.FSharp.Collections.FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMappings)
            {
                this.surveyItemIdMapping = surveyItemIdMapping;
                this.optionIdMappings = optionIdMappings;
            }

            public override FSharpOption<QuestionRule> Invoke(QuestionRule r)
            {
                // The option that RemapOptionRule returns is passed through as it is, so the
                // result for a rule can be None as well as Some.
                return Jalveren.Core.ManageSurvey.RemapOptionRule(surveyItemIdMapping, optionIdMappings, r);
            }
        }
    }
}
