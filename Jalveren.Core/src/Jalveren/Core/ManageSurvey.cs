/*
 * Validates survey input and edits survey definitions, built on Chessie's Result type, where Ok
 * carries a value plus a warning list and Bad carries a message list. Each public operation first
 * runs a check, then hands the Ok value to a continuation object through Trial.trial.Bind. A Bad
 * result skips the continuation and is returned as it is. The edit-status check reports plain
 * strings, so the EnsureEditableFor* helpers turn them into DomainMessage values through a mapper
 * chosen per operation. This lets every public method return a single error type.
 */
using System;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    public static partial class ManageSurvey
    {
        internal static Result<String, DomainMessage> validateName(String name)
        {
            // The whitespace test runs before the length test, so a null name returns Bad here.
            // Valid names are 1 to 100 characters and need at least one
            // non-whitespace character.
            if (!String.IsNullOrWhiteSpace(name) && name.Length <= 100)
                return Result<String, DomainMessage>.NewOk(name, ListModule.Empty<DomainMessage>());
            else
            {
                var msg = DomainMessage.NewSurveyCreation_InvalidSurveyName("Invalid SurveyName");
                return Result<String, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, ListModule.Empty<DomainMessage>()));
            }
        }

        /// <summary>
        /// Checks only that the wrapped Guid is not Guid.Empty. On success it builds a fresh
        /// SurveyCategoryId from the same Guid rather than returning the argument.
        /// </summary>
        internal static Result<SurveyCategoryId.T, DomainMessage> ValidateCategoryId(SurveyCategoryId.T categoryId)
        {
            System.Guid category = categoryId.Item;
            // A failure gives a one-element Bad list holding InvalidCategory, so callers see
            // exactly one message.
            if (category == System.Guid.Empty)
            {
                var msg = DomainMessage.NewSurveyCreation_InvalidCategory("Invalid Category Id");

                return Result<SurveyCategoryId.T, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, ListModule.Empty<DomainMessage>()));
            }
            else
                return Result<SurveyCategoryId.T, DomainMessage>.NewOk(SurveyCategoryId.T.NewSurveyCategoryId(category), ListModule.Empty<DomainMessage>());
        }

        /// <summary>
        /// Only the category's Id is checked here. CategoryIdRemapper runs only when that check
        /// passes; it receives the validated id and also holds the customer and the whole category.
        /// </summary>
        internal static Result<SurveyCategory, DomainMessage> validateCategory(CustomerId.T customerId, SurveyCategory surveyCategory)
        {
            // Trial.trial.Bind returns ValidateCategoryId's Bad list unchanged on failure, so the
            // remapper never sees an invalid id.
            return Trial.trial.Bind<SurveyCategoryId.T, DomainMessage, SurveyCategory>(ValidateCategoryId(surveyCategory.Id), new ManageSurvey.CategoryIdRemapper(customerId, surveyCategory));
        }

        /// <summary>
        /// Mirrors ValidateCategoryId: a CustomerId wrapping Guid.Empty is rejected, and any other
        /// value comes back rewrapped in a new CustomerId.
        /// </summary>
        internal static Result<CustomerId.T, DomainMessage> ValidateCustomerId(CustomerId.T customerId)
        {
            System.Guid custid = customerId.Item;
            if (custid == System.Guid.Empty)
            {
                var msg = DomainMessage.NewSurveyCreation_InvalidCustomerId("Invalid CustomerId");

                return Result<CustomerId.T, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, ListModule.Empty<DomainMessage>()));
            }
            else
                return Result<CustomerId.T, DomainMessage>.NewOk(CustomerId.T.NewCustomerId(custid), ListModule.Empty<DomainMessage>());
        }

        /// <summary>
        /// Only the name passes through validation before IntroDefinitionFactory runs. The factory
        /// receives intro, customerId, category and customLabels as given, together with the new
        /// id.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> create(String name, String intro, CustomerId.T customerId, SurveyCategory category, SurveyCustomLabels customLabels)
        {
            // The id is generated before the name is validated, so every call draws a new Guid,
            // even one that returns Bad.
            SurveyId.T surveyId = SurveyId.T.NewSurveyId(System.Guid.NewGuid());

            return Trial.trial.Bind<String, DomainMessage, SurveyDefinition>(validateName(name), new ManageSurvey.IntroDefinitionFactory(intro, customerId, category, customLabels, surveyId));
        }

        /// <summary>
        /// The survey is not status-checked here. The result depends only on validateName, then on
        /// SurveyHolder, which gets the validated name.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> updateSurveyName(String name, SurveyDefinition survey)
        {
            return
                Trial.trial.Bind<String, DomainMessage, SurveyDefinition>(validateName(name), new ManageSurvey.SurveyHolder(survey));
        }

        public static Result<SurveyDefinition, DomainMessage> updateSurveyCategory(SurveyCategory category, SurveyDefinition survey)
        {
            // The category is checked against the survey's existing CustomerId. If it passes,
            // CategoryValidator receives the category's validated form along with the original
            // category and survey.
            return Trial.trial.Bind<SurveyCategory, DomainMessage, SurveyDefinition>(validateCategory(survey.CustomerId, category), new ManageSurvey.CategoryValidator(category, survey));
        }

        /// <summary>
        /// Ok only when Status equals Edit under F# structural equality. Any other status gives Bad
        /// with the single string "Invalid Status", which the EnsureEditableFor* wrappers remap.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, String> validateSurveyEditStatus(SurveyDefinition survey)
        {
            if (survey.Status.Equals(SurveyDefinitionStatus.Edit, LanguagePrimitives.GenericEqualityComparer))
                return Result<SurveyDefinitionStatus, String>.NewOk(survey.Status, ListModule.Empty<String>());
            else
                return Result<SurveyDefinitionStatus, String>.NewBad(FSharpList<String>.Cons("Invalid Status", ListModule.Empty<String>()));
        }

        /// <summary>
        /// A null parentSectionId is F#'s None, meaning no parent, and is accepted as Ok None. A
        /// Some id must match an item in survey.Items by SectionExistsCheck. The current argument
        /// plays no part in the result.
        /// </summary>
        internal static Result<FSharpOption<SurveyItemId.T>, DomainMessage> ValidateOptionalParentSection(SurveyDefinition survey, FSharpOption<SurveyItemId.T> parentSectionId, SurveyDefinition current)
        {
            if (parentSectionId != null)
            {
                var sectionId = parentSectionId.Value;
                var survItems = survey.Items;
                // ListModule.Exists stops at the first matching item, so duplicate ids in Items
                // still pass once. An empty Items list always fails here.
                if (ListModule.Exists<SurveyItem>(new ManageSurvey.SectionExistsCheck(sectionId), survItems))
                    return Result<FSharpOption<SurveyItemId.T>, DomainMessage>.NewOk(FSharpOption<SurveyItemId.T>.Some(sectionId), ListModule.Empty<DomainMessage>());

                var msg = DomainMessage.NewSurveyCreation_AddSection_InvalidParentSection("Invalid Section");

                return Result<FSharpOption<SurveyItemId.T>, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, ListModule.Empty<DomainMessage>()));
            }
            else
                return Result<FSharpOption<SurveyItemId.T>, DomainMessage>.NewOk(FSharpOption<SurveyItemId.T>.None, ListModule.Empty<DomainMessage>());
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForNewSection(SurveyDefinition survey)
        {
            // Same status rule as validateSurveyEditStatus, with its string message mapped to the
            // message type this operation reports.
            return ChessieExtend.mapMessages(new ManageSurvey.EnsureEditableNewSectionMapper(), validateSurveyEditStatus(survey));
        }

        /// <summary>
        /// The result depends on the parent-section check, then on AddSectionWithOptionalId, which
        /// gets the validated optional parent id. No edit-status check appears in this method.
        /// </summary>
        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> addSection(String name, String intro, FSharpOption<SurveyItemId.T> parentSectionId, SurveyDefinition survey)
        {
            return Trial.trial.Bind<FSharpOption<SurveyItemId.T>, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ValidateOptionalParentSection(survey, parentSectionId, survey), new ManageSurvey.AddSectionWithOptionalId(name, intro, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForSectionName(SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages(new ManageSurvey.MessageFromLabel(), validateSurveyEditStatus(survey));
        }

        /// <summary>
        /// The status check runs before the section lookup, so a non-Edit survey fails without
        /// SectionLookupRename ever searching for sectionId.
        /// </summary>
        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> updateSectionName(String name, SurveyItemId.T sectionId, SurveyDefinition survey)
        {
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(EnsureEditableForSectionName(survey), new ManageSurvey.SectionLookupRename(name, sectionId, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForSectionIntro(SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages(new ManageSurvey.MessageFromTitle(), validateSurveyEditStatus(survey));
        }

        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> updateSectionIntro(String intro, SurveyItemId.T sectionId, SurveyDefinition survey)
        {
            // The status check comes first, as in updateSectionName. SectionIntroUpdateStep runs
            // only for surveys in Edit status.
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(EnsureEditableForSectionIntro(survey), new ManageSurvey.SectionIntroUpdateStep(intro, sectionId, survey));
        }

        /// <summary>
        /// Unlike ValidateOptionalParentSection, a parent is required here. None is rejected with
        /// "Invalid Parent Section - Null", and a Some id must match an item by
        /// FormParentSectionCheck.
        /// </summary>
        internal static Result<SurveyItemId.T, String> validateFormParentSection(FSharpOption<SurveyItemId.T> parentSectionId, SurveyDefinition survey)
        {
            if (parentSectionId != null)
            {
                var sectionId = parentSectionId.Value;
                var survItems = survey.Items;
                if (ListModule.Exists<SurveyItem>(new ManageSurvey.FormParentSectionCheck(sectionId), survItems))
                    return Result<SurveyItemId.T, String>.NewOk(sectionId, ListModule.Empty<String>());
                else
                    return Result<SurveyItemId.T, String>.NewBad(FSharpList<String>.Cons("Invalid Section", ListModule.Empty<String>()));
            }
            else
                return Result<SurveyItemId.T, String>.NewBad(FSharpList<String>.Cons("Invalid Parent Section - Null", ListModule.Empty<String>()));
        }

        /// <summary>
        /// Each branch rebuilds a QuestionParentInfo of the same case around the same id when a
        /// matching item exists. Messages are strings, and ValidateQuestionParentMapped turns them
        /// into DomainMessage values.
        /// </summary>
        internal static Result<QuestionParentInfo, String> validateQuestionParentSurveyInfo(QuestionParentInfo parentSurveyInfo, SurveyDefinition survey)
        {
            Result<QuestionParentInfo, String> _2;

            // The form case is matched by type. Everything else falls to the section branch below.
            if (parentSurveyInfo is QuestionParentInfo.ParentOfForm form)
            {

                var parentFormId = form.Item;
                var items = survey.Items;
                if (ListModule.Exists<SurveyItem>(new ManageSurvey.FormParentIdMatcher(parentFormId), items))
                    return Result<QuestionParentInfo, String>.NewOk(QuestionParentInfo.NewParentOfForm(parentFormId), ListModule.Empty<String>());
                else
                    return
                        Result<QuestionParentInfo, String>.NewBad(FSharpList<String>.Cons("Invalid Section",
                            ListModule.Empty<String>()));
                
            }
            else
            {
                // This direct cast assumes the only other case is ParentOfSection. A null
                // parentSurveyInfo also reaches here: the cast yields null, and reading Item then
                // throws.
                var section = (QuestionParentInfo.ParentOfSection)parentSurveyInfo;
                var parentSectionId = section.Item;
                var items = survey.Items;
                if (ListModule.Exists<SurveyItem>(new ManageSurvey.ParentOfSectionCheck(parentSectionId), items))
                    _2 = Result<QuestionParentInfo, String>.NewOk(QuestionParentInfo.NewParentOfSection(parentSectionId), ListModule.Empty<String>());
                else
                    _2 = Result<QuestionParentInfo, String>.NewBad(FSharpList<String>.Cons("invalid parent section", ListModule.Empty<String>()));

                return _2;
            }
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForAddForm(SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages(new ManageSurvey.AddFormEditMapper(), validateSurveyEditStatus(survey));
        }

        internal static Result<SurveyItemId.T, DomainMessage> ValidateFormParentSectionId(FSharpOption<SurveyItemId.T> parentSectionId, SurveyDefinition survey)
        {
            // Converts validateFormParentSection's string messages through FormParentIdMapper, so
            // a None parent or an unknown section reaches callers as a DomainMessage.
            return ChessieExtend.mapMessages(new ManageSurvey.FormParentIdMapper(), validateFormParentSection(parentSectionId, survey));
        }

        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> addSurveyForm(String name, String intro, QuestionParentInfo parentInfo, SurveyDefinition survey)
        {
            // Only the edit status is checked at this level. FormAddStep receives name, intro,
            // parentInfo and survey and runs only for Edit surveys.
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(EnsureEditableForAddForm(survey), new ManageSurvey.FormAddStep(name, intro, parentInfo, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForFormName(SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages(new ManageSurvey.FormNameEditMapper(), validateSurveyEditStatus(survey));
        }

        /// <summary>
        /// Unlike the section updates, this returns only the updated definition, not the changed
        /// item paired with it.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> updateSurveyFormName(String name, SurveyItemId.T formId, SurveyDefinition survey)
        {
            return
                Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(EnsureEditableForFormName(survey), new ManageSurvey.FormLookupRename(name, formId, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForFormIntro(SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages(new ManageSurvey.FormIntroEditMapper(), validateSurveyEditStatus(survey));
        }

        public static Result<SurveyDefinition, DomainMessage> updateSurveyFormIntro(String intro, SurveyItemId.T formId, SurveyDefinition survey)
        {
            // The status check comes first. FormIntroHolder receives the new intro, formId and
            // survey only when the survey is in Edit status.
            return
                Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(EnsureEditableForFormIntro(survey), new ManageSurvey.FormIntroHolder(intro, formId, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForAddQuestion(SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages(new ManageSurvey.AddQuestionEditMapper(), validateSurveyEditStatus(survey));
        }

        internal static Result<QuestionParentInfo, DomainMessage> ValidateQuestionParentMapped(QuestionParentInfo parentInfo, SurveyDefinition survey)
        {
            // Every failure from the parent check, whether form or section, passes through
            // FormNotFoundMessageMapper.
            return ChessieExtend.mapMessages(new ManageSurvey.FormNotFoundMessageMapper(), validateQuestionParentSurveyInfo(parentInfo, survey));
        }

        internal static Result<QuestionDisplayType, DomainMessage> ValidateQuestionDisplayType(QuestionDisplayType dt)
        {
            // The decision rests on the union case Tag. Tags 1 and 3 are accepted and returned
            // unchanged; every other tag gives InvalidDisplayType.
            switch (dt.Tag)
            {
                case 1:
                case 3:
                    return Result<QuestionDisplayType, DomainMessage>.NewOk(dt, ListModule.Empty<DomainMessage>());
                default:
                    {
                        var msg = DomainMessage.NewSurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType("Invalid Display Type ");

                        return Result<QuestionDisplayType, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, ListModule.Empty<DomainMessage>()));
                    }
            }
        }

        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> addSingleOptionQuestion(String text, QuestionDisplayType displayType, QuestionParentInfo parentInfo, SurveyDefinition survey)
        {
            // Status is checked first. BindQuestionParentInfo carries text, displayType,
            // parentInfo and survey into the later steps.
            return
                Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(EnsureEditableForAddQuestion(survey), new ManageSurvey.BindQuestionParentInfo(text, displayType, parentInfo, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForAddOption(SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages(new ManageSurvey.AddOptionEditMapper(), validateSurveyEditStatus(survey));
        }

        /// <summary>
        /// Returns a curried function that captures text and value and waits for the option's
        /// integer position. AppendOptionToQuestion supplies that position.
        /// </summary>
        internal static FSharpFunc<int, QuestionOption> MakeQuestionOption(String text, String value)
        {
            return new ManageSurvey.OptionFactory(text, value);
        }

        /// <summary>
        /// GetQuestionById returns an F# option, so null means not found. The three failure cases
        /// share one DomainMessage case and differ only in their text. The target argument is not
        /// read.
        /// </summary>
        internal static Result<SurveyItem, DomainMessage> FindOptionQuestion(SurveyDefinition survey, SurveyDefinition target, SurveyItemId.T questionId)
        {
            var q = survey.GetQuestionById(questionId);

            if (q == null)
            {
                var msg = DomainMessage.NewSurveyCreation_AddOptionToOptionQuestion_InvalidQuestion("Question not found");

                return Result<SurveyItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, ListModule.Empty<DomainMessage>()));
            }

            var q2 = q.Value;
            if (q2 is SurveyItem.SurveyQuestion question)
            {
                var item = question.Item;
                // Only single-choice and multi-choice questions take options. The item is returned
                // unchanged, so callers can rebuild it.
                if (item.Question.IsSingleChoice || item.Question.IsMultiChoice)
                    return Result<SurveyItem, DomainMessage>.NewOk(q2, ListModule.Empty<DomainMessage>());

                var msg = DomainMessage.NewSurveyCreation_AddOptionToOptionQuestion_InvalidQuestion("Not an option question");

                return Result<SurveyItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, ListModule.Empty<DomainMessage>()));
            }
            {
                var msg = DomainMessage.NewSurveyCreation_AddOptionToOptionQuestion_InvalidQuestion("Not a question");

                return Result<SurveyItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, ListModule.Empty<DomainMessage>()));
            };
        }

        /// <summary>
        /// The cast throws for any SurveyItem that is not a SurveyQuestion. Items are rebuilt
        /// rather than changed, so the caller must put the returned item back into the survey.
        /// </summary>
        internal static FSharpOption<SurveyItem> AppendOptionToQuestion(FSharpFunc<int, QuestionOption> opt, SurveyItem surveyItem, Unit unitVar)
        {
            var question = (SurveyItem.SurveyQuestion)surveyItem;
            var item = question.Item;

            if (item.Question is SurveyQuestion.SingleChoice single)
            {
                var sq = single.Item;
                // Positions are 1-based from the current count: a question with 2 options gives
                // the new option index 3, appended at the end of the list.
                var idx = sq.Options.Length + 1;
                var survQ = SurveyQuestion.NewSingleChoice(
                    new SingleOptionQuestion(sq.Common, ListModule.Append(sq.Options, FSharpList<QuestionOption>.Cons(opt.Invoke(idx), FSharpList<QuestionOption>.Empty))));

                // Id, ParentInfo, Order and Rules are copied, so only the option list differs from
                // the input item.
                return FSharpOption<SurveyItem>.Some(SurveyItem.NewSurveyQuestion(new QuestionItem(item.Id, item.ParentInfo, survQ, item.Order, item.Rules)));
            }

            if (item.Question is SurveyQuestion.MultiChoice multi)
            {
                var sq = multi.Item;
                var idx = sq.Options.Length + 1;
                var survQ = SurveyQuestion.NewMultiChoice(
                    new MultiOptionQuestion(sq.Common, ListModule.Append(sq.Options, FSharpList<QuestionOption>.Cons(opt.Invoke(idx), FSharpList<QuestionOption>.Empty))));

                return FSharpOption<SurveyItem>.Some(SurveyItem.NewSurveyQuestion(new QuestionItem(item.Id, item.ParentInfo, survQ, item.Order, item.Rules)));
            }

            // A question that is neither single- nor multi-choice is rewrapped unchanged and still
            // returned as Some.
            return FSharpOption<SurveyItem>.Some(SurveyItem.NewSurveyQuestion(item));
        }

        public static Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage> addOptionToOptionQuestion(String text, String value, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            // Status is checked first. AddOptionToQuestion gets text, value, questionId and survey
            // and returns the optional changed item with the definition.
            return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, Tuple<FSharpOption<SurveyItem>, SurveyDefinition>>(EnsureEditableForAddOption(survey), new ManageSurvey.AddOptionToQuestion(text, value, questionId, survey));
        }

        internal static Result<SurveyDefinitionStatus, DomainMessage> EnsureEditableForOption(SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages(new ManageSurvey.OptionEditMapper(), validateSurveyEditStatus(survey));
        }

        /// <summary>
        /// Builds one QuestionOption per (text, value) pair, in list order. An empty list gives an
        /// empty result.
        /// </summary>
        internal static FSharpList<QuestionOption> CreateOptionsFromPairs(FSharpList<Tuple<string, string>> items, int order)
        {
            // MapIndexed passes each pair's zero-based index to IndexedOptionFactory, which also
            // holds order. The sequence is lazy until SeqModule.ToList forces it.
            var seq = SeqModule.MapIndexed<Tuple<String, String>, QuestionOption>(new ManageSurvey.IndexedOptionFactory(order), items);
            return SeqModule.ToList(seq);
        }
    }
}
