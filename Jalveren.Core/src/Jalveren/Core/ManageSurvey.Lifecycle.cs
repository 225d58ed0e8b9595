/*
 * Implements survey lifecycle operations on immutable SurveyDefinition values: removing sections
 * and forms, reordering items, going live, archiving, cloning with fresh ids, and switching the
 * mobile location and respondent options. Most public operations first run a status check, where a
 * message factory turns the string errors from validateSurveyEditStatus into DomainMessage values.
 * The resulting status goes through Chessie's trial.Bind to a continuation object, so a Bad status
 * stops the operation and its messages come back unchanged. Helpers such as EnsureSectionEmpty,
 * FindItemOrError and ValidateLiveStateItems return Results of the same shape, so they can be
 * bound the same way. The nested FSharpFunc classes store their captured arguments in public
 * fields, and those with an Invoke build new records instead of changing their inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;

namespace Jalveren.Core
{
    public static partial class ManageSurvey
    {
        /// <summary>
        /// Returns Ok(id) with no warnings when nothing in survey.Items matches
        /// ItemsInSectionPredicate for id, and otherwise Bad with one SectionNotEmpty message. The
        /// count walks the whole filtered sequence, so a survey with no items, or a section id that
        /// matches nothing, counts as empty and passes.
        /// </summary>
        internal static Result<SurveyItemId.T, DomainMessage> EnsureSectionEmpty(SurveyItemId.T id, SurveyDefinition survey)
        {
            var children = survey.Items;
            if (SeqModule.Length(SeqModule.Filter<SurveyItem>(new ItemsInSectionPredicate(id), children)) > 0)
            {
                DomainMessage e = DomainMessage.NewSurveyCreation_RemoveSection_SectionNotEmpty("Section not empty");
                return Result<SurveyItemId.T, DomainMessage>.NewBad(ListModule.Singleton(e));
            }
            else
            {
                return Result<SurveyItemId.T, DomainMessage>.NewOk(id, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Runs CheckSurveyStatusForEdit on the survey and calls SectionRemovalContinuation, which
        /// holds sectionId and survey, only when that status is Ok. A Bad status is returned as it
        /// is and the continuation never runs.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> removeSection(SurveyItemId.T sectionId, SurveyDefinition survey)
        {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(CheckSurveyStatusForEdit(survey), new SectionRemovalContinuation(sectionId, survey));
        }

        /// <summary>
        /// Status check that removeForm binds on: MissingItemMessageFactory converts the string
        /// failures of validateSurveyEditStatus into DomainMessage values, and an Ok status passes
        /// through untouched.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> ValidateSectionRemovalStatus(SurveyDefinition survey) {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new MissingItemMessageFactory(), validateSurveyEditStatus(survey));
        }

        /// <summary>
        /// Works like EnsureSectionEmpty but filters with ChildOfParentFilter. Any match gives Bad
        /// with the text "Form not empty" under the SurveyCreation_RemoveSection_SectionNotEmpty
        /// case, so a caller that matches on the case sees a full form and a full section the same
        /// way.
        /// </summary>
        internal static Result<SurveyItemId.T, DomainMessage> EnsureFormEmpty(SurveyItemId.T id, SurveyDefinition survey)
        {
            var children = survey.Items;
            if (SeqModule.Length(SeqModule.Filter<SurveyItem>(new ChildOfParentFilter(id), children)) > 0)
            {
                DomainMessage e = DomainMessage.NewSurveyCreation_RemoveSection_SectionNotEmpty("Form not empty");
                return Result<SurveyItemId.T, DomainMessage>.NewBad(ListModule.Singleton(e));
            }
            else
            {
                return Result<SurveyItemId.T, DomainMessage>.NewOk(id, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Takes its status from ValidateSectionRemovalStatus, so a refused removal carries
        /// messages built by MissingItemMessageFactory. FormRemovalContinuation gets formId and
        /// survey only when that status is Ok.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> removeForm(SurveyItemId.T formId, SurveyDefinition survey)
        {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ValidateSectionRemovalStatus(survey), new FormRemovalContinuation(formId, survey));
        }

        /// <summary>
        /// Maps the validateSurveyEditStatus failures through DuplicateItemMessageFactory.
        /// updateOrder binds on this check.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> ValidateFormRemovalStatus(SurveyDefinition survey) {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new DuplicateItemMessageFactory(), validateSurveyEditStatus(survey));
        }

        /// <summary>
        /// Returns the first item in list order that ItemIdMatcher accepts for id, so if several
        /// items match, the later ones are ignored. When nothing matches, the result is Bad with
        /// one SurveyItemNotFound message.
        /// </summary>
        internal static Result<SurveyItem, DomainMessage> FindItemOrError(SurveyItemId.T id, SurveyDefinition survey)
        {
            var children = survey.Items;
            FSharpOption<SurveyItem> child = SeqModule.TryFind<SurveyItem>(new ItemIdMatcher(id), children);
            DomainMessage _;
            // F# represents None as null, so this branch is the None result of TryFind.
            if (child == null)
            {
                _ = DomainMessage.NewSurveyCreation_UpdateOrder_SurveyItemNotFound("Not Found");
                return Result<SurveyItem, DomainMessage>.NewBad(ListModule.Singleton(_));
            }
            else
            {
                FSharpOption<SurveyItem> _fsharpChild = child;
                var c = _fsharpChild.Value;
                return Result<SurveyItem, DomainMessage>.NewOk(c, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Runs the status check through ValidateFormRemovalStatus, then gives order, itemId and
        /// survey to ItemReorderStep. When the check is Bad, nothing is reordered and its messages
        /// are returned.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> updateOrder(int order, SurveyItemId.T itemId, SurveyDefinition survey)
        {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ValidateFormRemovalStatus(survey), new ItemReorderStep(order, itemId, survey));
        }

        /// <summary>
        /// Some(item) when no item of the survey has id as its parent, so the form or section is
        /// empty. Null is F# None and means it holds items.
        /// </summary>
        internal static FSharpOption<SurveyItem> SomeIfEmpty(SurveyDefinition survey, SurveyItem item, SurveyItemId.T id)
        {
            IdEqualityPredicate sameId = new IdEqualityPredicate(id);
            var children = survey.Items;
            // Choose keeps only the values ParentIdSelector returns Some for, so items it skips
            // can never make the container count as non-empty.
            IEnumerable<SurveyItemId.T> ids = SeqModule.Choose<SurveyItem, SurveyItemId.T>(new ParentIdSelector(), children);
            // With zero matching ids the result is Some(item); one match or many gives null.
            if (SeqModule.Length(SeqModule.Filter<SurveyItemId.T>(sameId, ids)) == 0)
            {
                return FSharpOption<SurveyItem>.Some(item);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A form or a section is checked by the Id inside its payload. Every other kind of item
        /// returns null, the same value as a container that has children, so a caller cannot tell
        /// "not a container" apart from "not empty".
        /// </summary>
        internal static FSharpOption<SurveyItem> FindEmptyContainer(SurveyDefinition survey, SurveyItem item)
        {
            if (item.IsSurveyForm)
            {
                SurveyItem.SurveyForm subform = (SurveyItem.SurveyForm)item;
                FormItem _1 = subform.Item;
                return ManageSurvey.SomeIfEmpty(survey, item, _1.Id);
            }
            else
            {
                if (item.IsSurveySection)
                {
                    SurveyItem.SurveySection section = (SurveyItem.SurveySection)item;
                    SurveySection _2 = section.Item;
                    return ManageSurvey.SomeIfEmpty(survey, item, _2.Id);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Runs LiveStateItemSelector, built with survey, over the candidate's items and keeps
        /// those it returns Some for. When none are kept, the candidate is returned as Ok, not
        /// survey.
        /// </summary>
        internal static Result<SurveyDefinition, DomainMessage> ValidateLiveStateItems(SurveyDefinition survey, SurveyDefinition candidate)
        {
            var items = candidate.Items;
            IEnumerable<SurveyItem> invalidItems = SeqModule.Choose<SurveyItem, SurveyItem>(new LiveStateItemSelector(survey), items);
            if (SeqModule.Length(invalidItems) > 0)
            {
                // The descriptions from ItemDescriptionFormatter are joined by string.Concat with
                // no separator, so two kept items give one SetLive_InvalidState message with both
                // texts back to back.
                DomainMessage _ = DomainMessage.NewSurveyCreation_SetLive_InvalidState(string.Concat(SeqModule.Map<SurveyItem, string>(new ItemDescriptionFormatter(), invalidItems)));
                return Result<SurveyDefinition, DomainMessage>.NewBad(ListModule.Singleton(_));
            }
            else
            {
                return Result<SurveyDefinition, DomainMessage>.NewOk(candidate, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Does the status check inline with LiveStateMessageFactory, then runs
        /// LiveStateContinuation(survey) only when the status is Ok.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> setLive(SurveyDefinition survey)
        {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new LiveStateMessageFactory(), validateSurveyEditStatus(survey)), new LiveStateContinuation(survey));
        }

        /// <summary>
        /// A Live or Edit survey comes back as a copy with status Archived and every other field
        /// carried over. A survey in any other status, for example one already Archived, is
        /// returned as the same instance.
        /// </summary>
        public static SurveyDefinition setArchived(SurveyDefinition survey) {
            if (survey.Status.IsLive) {
                return new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.Items, SurveyDefinitionStatus.Archived, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels);
            } else {
                if (survey.Status.IsEdit) {
                    return new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.Items, SurveyDefinitionStatus.Archived, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels);
                }
            }

            return survey;
        }

        /// <summary>
        /// Gives the option ids of a SingleChoice or MultiChoice question item, in option order.
        /// Any other question type, and any item that is not a question, gives an empty list.
        /// </summary>
        internal static FSharpList<SurveyQuestionOptionId.T> GetQuestionOptionIds(SurveyItem surveyItem) {
            var v = surveyItem.IsSurveyQuestion;
            if (v) {
                SurveyItem.SurveyQuestion questionItem = (SurveyItem.SurveyQuestion)surveyItem;
                QuestionItem _1 = questionItem.Item;
                SurveyQuestion surveyQualifier = _1.Question;
                if (surveyQualifier.IsSingleChoice) {
                    SurveyQuestion.SingleChoice singleChoice = (SurveyQuestion.SingleChoice)surveyQualifier;
                    SingleOptionQuestion _2 = singleChoice.Item;
                    return ListModule.Map<QuestionOption, SurveyQuestionOptionId.T>(new OptionIdSelector(), _2.Options);
                } else {
                    if (surveyQualifier.IsMultiChoice) {
                        SurveyQuestion.MultiChoice multiChoice = (SurveyQuestion.MultiChoice)surveyQualifier;
                        MultiOptionQuestion _3 = multiChoice.Item;
                        return ListModule.Map<QuestionOption, SurveyQuestionOptionId.T>(new MultiOptionIdSelector(), _3.Options);
                    }
                }
            }

            return FSharpList<SurveyQuestionOptionId.T>.Empty;
        }

        /// <summary>
        /// Rules that are not option rules come back unchanged as Some. An option-based skip is
        /// rebuilt, keeping its own Id, only when both its SurveyItemId and its OptionId have
        /// entries in the mappings; if either is missing, the rule becomes None (null).
        /// </summary>
        internal static FSharpOption<QuestionRule> RemapOptionRule(FSharpMap<SurveyItemId.T, SurveyItemId.T> surveyItemIdMapping, FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMappings, QuestionRule rule) {
            if (rule.IsOptionRule) {
                QuestionRule.OptionRule optionRule = (QuestionRule.OptionRule)rule;
                OptionRules optionRules = optionRule.Item;
                OptionBasedSkip_SurveyItemRule skip = optionRules.Item;
                bool canRemap;
                // The option map is checked only after the item map matches. Both checks must pass
                // before the map indexers below are used, because those indexers throw on a
                // missing key.
                if (surveyItemIdMapping.ContainsKey(skip.SurveyItemId)) {
                    canRemap = optionIdMappings.ContainsKey(skip.OptionId);
                } else {
                    canRemap = false;
                }
                if (canRemap) {
                    return FSharpOption<QuestionRule>.Some(QuestionRule.NewOptionRule(OptionRules.NewOptionBasedSkip(new OptionBasedSkip_SurveyItemRule(skip.Id, optionIdMappings[skip.OptionId], surveyItemIdMapping[skip.SurveyItemId]))));
                }
                return null;
            }
            return FSharpOption<QuestionRule>.Some(rule);
        }

        /// <summary>
        /// Rebuilds single- and multi-choice questions, keeping Common and passing each option
        /// through its remapper. Every other question type is returned as the same value.
        /// </summary>
        internal static SurveyQuestion RemapQuestionOptions(FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMappings, SurveyQuestion surveyQuestion) {
            if (surveyQuestion.IsSingleChoice) {
                SurveyQuestion.SingleChoice singleChoice = (SurveyQuestion.SingleChoice)surveyQuestion;
                SingleOptionQuestion single = singleChoice.Item;
                return SurveyQuestion.NewSingleChoice(new SingleOptionQuestion(single.Common, ListModule.Map<QuestionOption, QuestionOption>(new OptionIdRemapper(optionIdMappings), single.Options)));
            }
            if (surveyQuestion.IsMultiChoice) {
                SurveyQuestion.MultiChoice multiChoice = (SurveyQuestion.MultiChoice)surveyQuestion;
                MultiOptionQuestion multi = multiChoice.Item;
                return SurveyQuestion.NewMultiChoice(new MultiOptionQuestion(multi.Common, ListModule.Map<QuestionOption, QuestionOption>(new MultiOptionRemapper(optionIdMappings), multi.Options)));
            }
            return surveyQuestion;
        }

        /// <summary>
        /// Builds item and option id maps from the source survey, then maps every item through
        /// ItemRemapper. For example, a survey named "Q1" becomes "Q1 [Cloned]" with a new
        /// Guid-based id and status Edit, whatever the source status was. The owner is the given
        /// customerId when it is Some, and otherwise the source's CustomerId.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static SurveyDefinition clone(SurveyDefinition survey, FSharpOption<CustomerId.T> customerId) {
            // MapModule.OfSeq keeps the last pair when a key repeats, so duplicate item ids
            // collapse into one mapping entry.
            FSharpMap<SurveyItemId.T, SurveyItemId.T> itemIdMapping = MapModule.OfSeq(SeqModule.Map<SurveyItem, Tuple<SurveyItemId.T, SurveyItemId.T>>(new ItemIdPairGenerator(), survey.Items));
            // Collect flattens the option ids that ItemOptionIdsSelector returns for each item
            // into one list, in item order, before OptionIdPairSelector turns each id into a pair.
            FSharpList<Tuple<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T>> optionIdPairs = ListModule.Map<SurveyQuestionOptionId.T, Tuple<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T>>(new OptionIdPairSelector(), ListModule.Collect<SurveyItem, SurveyQuestionOptionId.T>(new ItemOptionIdsSelector(), survey.Items));
            FSharpMap<SurveyQuestionOptionId.T, SurveyQuestionOptionId.T> optionIdMapping = MapModule.OfSeq(optionIdPairs);
            FSharpFunc<SurveyItem, SurveyItem> remapItem = new ItemRemapper(itemIdMapping, optionIdMapping);
            SurveyId.T newId = SurveyId.T.NewSurveyId(Guid.NewGuid());
            string newName = string.Format("{0} [Cloned]", survey.Name);
            // A null customerId is F# None, which keeps the source owner.
            CustomerId.T owner = customerId == null ? survey.CustomerId : customerId.Value;
            return new SurveyDefinition(newId, newName, survey.Intro, survey.MobileOptions, owner, survey.CategoryId, ListModule.Map(remapItem, survey.Items), SurveyDefinitionStatus.Edit, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels);
        }

        /// <summary>
        /// Counts the items ParentChildFilter accepts for parentId and adds one: a parent with
        /// three children gives 4, and one with none gives 1. Only the count matters, not the
        /// existing Order values, so gaps or duplicates in them do not change the result.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static int getNextSurveyItemOrder(FSharpOption<SurveyItemId.T> parentId, SurveyDefinition survey) {
            return 1 + SeqModule.Length(SeqModule.Filter<SurveyItem>(new ParentChildFilter(parentId), survey.Items));
        }

        /// <summary>
        /// The four mobile-option setters below share one pattern. Each has its own message mapper
        /// over validateSurveyEditStatus and a continuation that gets the setting and survey only
        /// when the status is Ok.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> ValidateMobileCreationLocationStatus(SurveyDefinition survey) {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new MobileLocationCreationStatusMapper(), validateSurveyEditStatus(survey));
        }

        /// <summary>
        /// A Bad status from ValidateMobileCreationLocationStatus is returned and the setting is
        /// not applied.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> setEnableCreationOfLocationOnMobile(SurveyOptionSetting setting, SurveyDefinition survey) {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ValidateMobileCreationLocationStatus(survey), new MobileLocationCreationContinuation(setting, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> ValidateMobileSelectionLocationStatus(SurveyDefinition survey) {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new MobileLocationSelectionStatusMapper(), validateSurveyEditStatus(survey));
        }

        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> setEnableSelectionOfLocationOnMobile(SurveyOptionSetting setting, SurveyDefinition survey) {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ValidateMobileSelectionLocationStatus(survey), new MobileLocationSelectionContinuation(setting, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> ValidateMobileRespondentCreationStatus(SurveyDefinition survey) {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new MobileRespondentCreationStatusMapper(), validateSurveyEditStatus(survey));
        }

        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> setEnableCreationOfRespondentOnMobile(SurveyOptionSetting setting, SurveyDefinition survey) {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ValidateMobileRespondentCreationStatus(survey), new MobileRespondentCreationContinuation(setting, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> ValidateMobileRespondentSelectionStatus(SurveyDefinition survey) {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new MobileRespondentSelectionStatusMapper(), validateSurveyEditStatus(survey));
        }

        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> setEnableSelectionOfRespondentOnMobile(SurveyOptionSetting setting, SurveyDefinition survey) {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ValidateMobileRespondentSelectionStatus(survey), new MobileRespondentSelectionContinuation(setting, survey));
        }

        /// <summary>
        /// Invoke builds a category that keeps the captured categoryId and customerId and the
        /// Description and Order of the captured category, taking only the name from its argument.
        /// It always returns Ok.
        /// </summary>
        [Serializable]
        internal sealed class CategoryCreator : FSharpFunc<string, Result<SurveyCategory, DomainMessage>> {
            public CustomerId.T customerId;
            public SurveyCategory surveyCategory;
            public SurveyCategoryId.T categoryId;

            internal CategoryCreator(CustomerId.T customerId, SurveyCategory surveyCategory, SurveyCategoryId.T categoryId) {
                this.customerId = customerId;
                this.surveyCategory = surveyCategory;
                this.categoryId = categoryId;
            }

            public override Result<SurveyCategory, DomainMessage> Invoke(string name) {
                return Result<SurveyCategory, DomainMessage>.NewOk(new SurveyCategory(categoryId, surveyCategory.Description, name, customerId, surveyCategory.Order), FSharpList<DomainMessage>.Empty);
            }
        }

        [Serializable]
        internal sealed partial class CategoryIdRemapper : FSharpFunc<SurveyCategoryId.T, Result<SurveyCategory, DomainMessage>> {
            /// <summary>
            /// Set once by the constructor.
            /// </summary>
            public CustomerId.T customerId;
            public SurveyCategory surveyCategory;

            internal CategoryIdRemapper(CustomerId.T customerId, SurveyCategory surveyCategory) {
                this.customerId = customerId;
                this.surveyCategory = surveyCategory;
            }
        }

        /// <summary>
        /// Last step of survey creation, run once the category is valid.
        /// </summary>
        [Serializable]
        internal sealed class CategoryDefinitionFactory : FSharpFunc<SurveyCategory, Result<SurveyDefinition, DomainMessage>> {
            public string intro;
            public SurveyCustomLabels customLabels;
            public SurveyId.T id;
            public string surveyName;
            public CustomerId.T ownerId;

            internal CategoryDefinitionFactory(string intro, SurveyCustomLabels customLabels, SurveyId.T id, string surveyName, CustomerId.T ownerId) {
                this.intro = intro;
                this.customLabels = customLabels;
                this.id = id;
                this.surveyName = surveyName;
                this.ownerId = ownerId;
            }

            /// <summary>
            /// Builds an empty survey from the captured id, name, intro, labels and owner, with the
            /// category id from the validated category. It uses default options, status Edit,
            /// geolocation capture and geofencing not enforced, and respondent requirement
            /// Redundant, and always returns Ok.
            /// </summary>
            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyCategory category) {
                SurveyCategoryId.T categoryId = category.Id;
                return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(id, surveyName, intro, FSharpOption<SurveyOptions>.Some(SurveyOptions.defaultOptions), ownerId, categoryId, FSharpList<SurveyItem>.Empty, SurveyDefinitionStatus.Edit, SurveyGeoLocationCapture.GeoLocationCaptureNotEnforced, SurveyGeoFencing.GeoFencingNotEnforced, SurveyRespondentRequirement.Redundant, customLabels), FSharpList<DomainMessage>.Empty);
            }
        }

        [Serializable]
        internal sealed class CustomerDefinitionFactory : FSharpFunc<CustomerId.T, Result<SurveyDefinition, DomainMessage>> {
            public string intro;
            public CustomerId.T customerId;
            public SurveyCategory category;
            public SurveyCustomLabels customLabels;
            public SurveyId.T id;
            public string surveyName;

            internal CustomerDefinitionFactory(string intro, CustomerId.T customerId, SurveyCategory category, SurveyCustomLabels customLabels, SurveyId.T id, string surveyName) {
                this.intro = intro;
                this.customerId = customerId;
                this.category = category;
                this.customLabels = customLabels;
                this.id = id;
                this.surveyName = surveyName;
            }

            /// <summary>
            /// The category is validated against the captured customerId, while the owner passed on
            /// is validCustomerId, the value that ValidateCustomerId returned. A Bad category
            /// result ends the chain before any survey is built.
            /// </summary>
            public override Result<SurveyDefinition, DomainMessage> Invoke(CustomerId.T validCustomerId) {
                return Trial.trial.Bind<SurveyCategory, DomainMessage, SurveyDefinition>(ManageSurvey.validateCategory(customerId, category), new CategoryDefinitionFactory(intro, customLabels, id, surveyName, validCustomerId));
            }
        }

        [Serializable]
        internal sealed class IntroDefinitionFactory : FSharpFunc<string, Result<SurveyDefinition, DomainMessage>> {
            public string intro;
            public CustomerId.T customerId;
            public SurveyCategory category;
            public SurveyCustomLabels customLabels;
            public SurveyId.T id;

            internal IntroDefinitionFactory(string intro, CustomerId.T customerId, SurveyCategory category, SurveyCustomLabels customLabels, SurveyId.T id) {
                this.intro = intro;
                this.customerId = customerId;
                this.category = category;
                this.customLabels = customLabels;
                this.id = id;
            }

            /// <summary>
            /// Starts the creation chain: the customer is validated first, then the category, then
            /// the survey is built. The first Bad result stops everything after it, so a bad
            /// customer hides any category error.
            /// </summary>
            public override Result<SurveyDefinition, DomainMessage> Invoke(string surveyName) {
                return Trial.trial.Bind<CustomerId.T, DomainMessage, SurveyDefinition>(ManageSurvey.ValidateCustomerId(customerId), new CustomerDefinitionFactory(intro, customerId, category, customLabels, id, surveyName));
            }
        }

        /// <summary>
        /// Renames a survey inside a Bind chain.
        /// </summary>
        [Serializable]
        internal sealed class SurveyRenamer : FSharpFunc<SurveyDefinition, Result<SurveyDefinition, DomainMessage>> {
            public string surveyName;

            internal SurveyRenamer(string surveyName) {
                this.surveyName = surveyName;
            }

            /// <summary>
            /// Copies the survey with only the name replaced; status, items and every other field
            /// are kept. It always returns Ok.
            /// </summary>
            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinition survey) {
                return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(survey.Id, surveyName, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.Items, survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels), FSharpList<DomainMessage>.Empty);
            }
        }

        [Serializable]
        internal sealed partial class SurveyHolder : FSharpFunc<string, Result<SurveyDefinition, DomainMessage>> {
            /// <summary>
            /// Survey captured by the constructor for use when the function is invoked.
            /// </summary>
            public SurveyDefinition survey;
        }
	}
}
