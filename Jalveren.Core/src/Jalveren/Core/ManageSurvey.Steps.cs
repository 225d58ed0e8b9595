/*
 * Builds and rewrites immutable survey definitions: every edit makes a new SurveyDefinition with
 * WithItems, ReplaceItem or a full constructor copy, and never changes the one it was given. Most
 * steps are FSharpFunc closures that hold their arguments in fields and are chained with
 * Trial.trial.Bind. Bind runs a continuation only on Ok, so the first Bad ends the chain and no
 * later item is built. The message mappers turn a check's failure text into one DomainMessage
 * case, and several mappers share a case. New sections, forms, questions and options get a fresh
 * Guid id, and new items start at order 1.
 */
using System;
using System.Diagnostics;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The parts of ManageSurvey the other files call and do not hold: the item factories, the
    /// lookups, the mobile option setters, and the steps and message mappers of the bind chains.
    /// Each mapper turns a check's text into the DomainMessage case of the function it serves.
    /// </summary>
    public static partial class ManageSurvey
    {
        /// <summary>
        /// Ok with the question's item, or Bad "Question not found" when no question has this id.
        /// </summary>
        internal static Result<SurveyItem, string> findQuestion(SurveyItemId.T questionId, SurveyDefinition survey)
        {
            return ChessieExtend.okOrFail("Question not found", survey.GetQuestionById(questionId));
        }

        /// <summary>
        /// Copies every field except Items, in constructor order; a new SurveyDefinition field has
        /// to be added here and in IntroSetter and CustomLabelsSetter, which copy the same list.
        /// </summary>
        internal static SurveyDefinition WithItems(SurveyDefinition survey, FSharpList<SurveyItem> items)
        {
            return new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, items, survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels);
        }

        /// <summary>
        /// The item replaces the one with its id, at the end of the list (as every edit here does).
        /// </summary>
        internal static SurveyDefinition ReplaceItem(SurveyDefinition survey, SurveyItemId.T id, SurveyItem item)
        {
            // Removes the old item and then appends a one-element list, so items [A, B, C] with B
            // edited become [A, C, B'].
            return WithItems(survey, ListModule.Append(survey.ExcludeSurveyItem(id), FSharpList<SurveyItem>.Cons(item, FSharpList<SurveyItem>.Empty)));
        }

        /// <summary>
        /// Appends a new question under the parent, with a fresh id, order 1 and no rules, as the
        /// other add steps do.
        /// </summary>
        internal static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> AppendQuestion(SurveyDefinition survey, QuestionParentInfo parent, SurveyQuestion question)
        {
            // A new Guid on each call, so adding the same question twice makes two distinct items.
            SurveyItem newItem = SurveyItem.NewSurveyQuestion(new QuestionItem(SurveyItemId.T.NewSurveyItemId(Guid.NewGuid()), parent, question, 1, FSharpList<QuestionRule>.Empty));
            // Appended to survey.Items without looking at siblings, so order stays 1 however many
            // questions the parent already has.
            SurveyDefinition updated = WithItems(survey, ListModule.Append(survey.Items, FSharpList<SurveyItem>.Cons(newItem, FSharpList<SurveyItem>.Empty)));
            // Always Ok with no messages; the new item comes back beside the updated survey, so
            // the caller gets its fresh id.
            return Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>.NewOk(Tuple.Create(newItem, updated), FSharpList<DomainMessage>.Empty);
        }

        /// <summary>
        /// Like questions, sections and forms start at order 1 with a new Guid id; a None
        /// parentSectionId makes a section with no parent section.
        /// </summary>
        internal static SurveyItem CreateSection(string name, string intro, FSharpOption<SurveyItemId.T> parentSectionId)
        {
            return SurveyItem.NewSurveySection(new SurveySection(SurveyItemId.T.NewSurveyItemId(Guid.NewGuid()), parentSectionId, name, intro, 1));
        }

        internal static SurveyItem CreateForm(SurveyItemId.T parentId, string name, string intro)
        {
            return SurveyItem.NewSurveyForm(new FormItem(SurveyItemId.T.NewSurveyItemId(Guid.NewGuid()), parentId, name, intro, 1));
        }

        internal static SurveyQuestionCommon CreateCommon(string text, QuestionDisplayType displayType)
        {
            // The second text is always set to an empty string.
            return new SurveyQuestionCommon(text, "", displayType);
        }

        internal static SurveyQuestion CreateRatingQuestion(string text, int min, int max)
        {
            // min and max are taken as given; validateRatingOptions is the separate check on them.
            return SurveyQuestion.NewRating(new RatingQuestion(CreateCommon(text, QuestionDisplayType.RatingDisplayType), min, max));
        }

        internal static SurveyQuestion CreateDateQuestion(string text)
        {
            return SurveyQuestion.NewDate(new DateQuestion(CreateCommon(text, QuestionDisplayType.DateDisplayType)));
        }

        internal static SurveyQuestion CreateImageQuestion(string text)
        {
            return SurveyQuestion.NewImage(new ImageQuestion(CreateCommon(text, QuestionDisplayType.ImageDisplayType)));
        }

        /// <summary>
        /// A rating runs from min up to a larger max.
        /// </summary>
        internal static Result<Tuple<int, int>, DomainMessage> validateRatingOptions(int min, int max)
        {
            // Strictly less: (1, 5) passes and comes back unchanged, while (5, 5) or (5, 1) fails
            // with a single InvalidRatingOptions message.
            if (min < max)
            {
                return Result<Tuple<int, int>, DomainMessage>.NewOk(Tuple.Create(min, max), FSharpList<DomainMessage>.Empty);
            }
            DomainMessage msg = DomainMessage.NewSurveyCreation_AddRatingQuestion_InvalidRatingOptions("Invalid rating options");
            return Result<Tuple<int, int>, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(msg, FSharpList<DomainMessage>.Empty));
        }

        internal static FSharpOption<SurveyItemId.T> RemapParentId(FSharpMap<SurveyItemId.T, SurveyItemId.T> surveyItemIdMapping, FSharpOption<SurveyItemId.T> parentId)
        {
            // An F# None is null here, so a missing parent stays None. A Some id is replaced by
            // the id it maps to, and an id absent from the map makes the Map indexer throw
            // KeyNotFoundException.
            return parentId == null ? null : FSharpOption<SurveyItemId.T>.Some(surveyItemIdMapping[parentId.Value]);
        }

        /// <summary>
        /// A survey without options takes the defaults before the one setting changes.
        /// </summary>
        internal static SurveyOptions OptionsOrDefault(FSharpOption<SurveyOptions> options)
        {
            // An F# None arrives as null, and then all four settings start from
            // SurveyOptions.defaultOptions.
            return options == null ? SurveyOptions.defaultOptions : options.Value;
        }

        internal static FSharpOption<SurveyOptions> SetMobileLocationSelection(SurveyOptionSetting setting, FSharpOption<SurveyOptions> options)
        {
            // Each setter rebuilds SurveyOptions with the four settings in constructor order
            // (location selection, location creation, respondent selection, respondent creation)
            // and replaces just one. The result is always Some, even when the input was None.
            SurveyOptions o = OptionsOrDefault(options);
            return FSharpOption<SurveyOptions>.Some(new SurveyOptions(setting, o.CreationOfLocationOnMobile, o.SelectionOfRespondentOnMobile, o.CreationOfRespondentOnMobile));
        }

        internal static FSharpOption<SurveyOptions> SetMobileLocationCreation(SurveyOptionSetting setting, FSharpOption<SurveyOptions> options)
        {
            SurveyOptions o = OptionsOrDefault(options);
            // The new setting takes the second position, location creation.
            return FSharpOption<SurveyOptions>.Some(new SurveyOptions(o.SelectionOfLocationOnMobile, setting, o.SelectionOfRespondentOnMobile, o.CreationOfRespondentOnMobile));
        }

        internal static FSharpOption<SurveyOptions> SetMobileRespondentSelection(SurveyOptionSetting setting, FSharpOption<SurveyOptions> options)
        {
            SurveyOptions o = OptionsOrDefault(options);
            // The new setting takes the third position, respondent selection.
            return FSharpOption<SurveyOptions>.Some(new SurveyOptions(o.SelectionOfLocationOnMobile, o.CreationOfLocationOnMobile, setting, o.CreationOfRespondentOnMobile));
        }

        internal static FSharpOption<SurveyOptions> SetMobileRespondentCreation(SurveyOptionSetting setting, FSharpOption<SurveyOptions> options)
        {
            SurveyOptions o = OptionsOrDefault(options);
            // The new setting takes the last position, respondent creation.
            return FSharpOption<SurveyOptions>.Some(new SurveyOptions(o.SelectionOfLocationOnMobile, o.CreationOfLocationOnMobile, o.SelectionOfRespondentOnMobile, setting));
        }

        // ---- creation and categories ----

        internal sealed partial class CategoryIdRemapper
        {
            /// <summary>
            /// The category under the checked id and the survey's customer, with its own name.
            /// </summary>
            public override Result<SurveyCategory, DomainMessage> Invoke(SurveyCategoryId.T categoryId)
            {
                return new CategoryCreator(customerId, surveyCategory, categoryId).Invoke(surveyCategory.Name);
            }
        }

        internal sealed partial class IntroSetter
        {
            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinition survey)
            {
                // Always Ok; every field is copied from survey except Intro, which comes from the
                // captured intro.
                return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(survey.Id, survey.Name, intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.Items, survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels), FSharpList<DomainMessage>.Empty);
            }
        }

        internal sealed partial class CustomLabelsSetter
        {
            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinition survey)
            {
                // Always Ok; every field is copied from survey except CustomLabels, which comes
                // from the captured value.
                return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, survey.Items, survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, customLabels), FSharpList<DomainMessage>.Empty);
            }
        }

        // ---- sections and forms ----

        internal sealed partial class EnsureEditableNewSectionMapper
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddSection_InvalidSurveyStatus(x); }
        }

        internal sealed partial class MessageFromLabel
        {
            /// <summary>
            /// Gives the same AddSection_InvalidSurveyStatus case as
            /// EnsureEditableNewSectionMapper, so a failure mapped here matches a status failure by
            /// case and differs only in its text.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddSection_InvalidSurveyStatus(x); }
        }

        internal sealed partial class MessageFromTitle
        {
            /// <summary>
            /// A third mapper to AddSection_InvalidSurveyStatus; the three section mappers above
            /// yield one case.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddSection_InvalidSurveyStatus(x); }
        }

        internal sealed partial class AddFormEditMapper
        {
            /// <summary>
            /// The AddForm cases are spelled SurveyCreateion, and every AddForm mapper here uses
            /// that spelling.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreateion_AddForm_InvalidSurveyStatus(x); }
        }

        internal sealed partial class FormParentIdMapper
        {
            /// <summary>
            /// The only AddForm mapper that yields InvalidParentSection rather than the status
            /// case.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreateion_AddForm_InvalidParentSection(x); }
        }

        internal sealed partial class FormNameEditMapper
        {
            /// <summary>
            /// Name failures share the AddForm_InvalidSurveyStatus case with status failures, as
            /// intro failures do below.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreateion_AddForm_InvalidSurveyStatus(x); }
        }

        internal sealed partial class FormIntroEditMapper
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreateion_AddForm_InvalidSurveyStatus(x); }
        }

        internal sealed partial class FormIntroHolder
        {
            [DebuggerNonUserCode]
            internal FormIntroHolder(string intro, SurveyItemId.T formId, SurveyDefinition survey)
            {
                // Holds the new intro, the form's id and the survey that FormBindContinuation
                // receives.
                this.intro = intro;
                this.formId = formId;
                this.survey = survey;
            }

            /// <summary>
            /// Same lookup as renaming a form; FormBindContinuation sets the intro.
            /// </summary>
            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // status is not read. A form id with no form becomes Bad with
                // AddForm_InvalidSurveyStatus "failed to lookup form", and Bind then skips
                // FormBindContinuation.
                return Trial.trial.Bind(ChessieExtend.okOrFail(DomainMessage.NewSurveyCreateion_AddForm_InvalidSurveyStatus("failed to lookup form"), survey.GetFormById(formId)), new FormBindContinuation(intro, formId, survey));
            }
        }

        internal sealed partial class InvalidSectionMessageFactory
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_RemoveSection_InvalidSurveyStatus(x); }
        }

        internal sealed partial class SectionRemovalContinuation
        {
            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // status is not read. A section id with no section gives Bad
                // RemoveSection_SectionNotFound "Section not found", and SectionRemovalStep never
                // runs; otherwise it receives the found section.
                return Trial.trial.Bind(ChessieExtend.okOrFail(DomainMessage.NewSurveyCreation_RemoveSection_SectionNotFound("Section not found"), survey.GetSectionById(sectionId)), new SectionRemovalStep(sectionId, survey));
            }
        }

        internal sealed partial class MissingItemMessageFactory
        {
            /// <summary>
            /// Same RemoveSection_InvalidSurveyStatus case as InvalidSectionMessageFactory.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_RemoveSection_InvalidSurveyStatus(x); }
        }

        internal sealed partial class FormRemovalContinuation
        {
            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // A missing form is reported with the section case RemoveSection_SectionNotFound
                // and told apart only by the text "Form not found".
                return Trial.trial.Bind(ChessieExtend.okOrFail(DomainMessage.NewSurveyCreation_RemoveSection_SectionNotFound("Form not found"), survey.GetFormById(formId)), new FormRemovalStep(formId, survey));
            }
        }

        internal sealed partial class DuplicateItemMessageFactory
        {
            /// <summary>
            /// Texts given here become UpdateOrder_InvalidSurveyStatus.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_UpdateOrder_InvalidSurveyStatus(x); }
        }

        // ---- questions ----

        [Serializable]
        internal sealed class AddQuestionEditMapper : FSharpFunc<string, DomainMessage>
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus(x); }
        }

        [Serializable]
        internal sealed class FormNotFoundMessageMapper : FSharpFunc<string, DomainMessage>
        {
            /// <summary>
            /// Parent failures for single-choice questions get their own InvalidParentSection case.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddSingleChoiceQuestion_InvalidParentSection(x); }
        }

        /// <summary>
        /// addSingleOptionQuestion after the status check: the parent, then the display type, then
        /// a single-choice question with no options yet.
        /// </summary>
        [Serializable]
        internal sealed class BindQuestionParentInfo : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            /// <summary>
            /// Public fields hold the captured arguments for Invoke.
            /// </summary>
            public string text;
            public QuestionDisplayType displayType;
            public QuestionParentInfo parentInfo;
            public SurveyDefinition survey;

            internal BindQuestionParentInfo(string text, QuestionDisplayType displayType, QuestionParentInfo parentInfo, SurveyDefinition survey)
            {
                this.text = text;
                this.displayType = displayType;
                this.parentInfo = parentInfo;
                this.survey = survey;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // Each Bind continues only on Ok, so a bad parent stops the chain before the
                // display type is checked, and a bad display type stops it before any item is
                // made. The checked parent and display type, not the raw fields, go into the
                // question, which starts with an empty option list.
                return Trial.trial.Bind(ValidateQuestionParentMapped(parentInfo, survey), FSharpFunc<QuestionParentInfo, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>.FromConverter(parent =>
                    Trial.trial.Bind(ValidateQuestionDisplayType(displayType), FSharpFunc<QuestionDisplayType, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>.FromConverter(dt =>
                        AppendQuestion(survey, parent, SurveyQuestion.NewSingleChoice(new SingleOptionQuestion(CreateCommon(text, dt), FSharpList<QuestionOption>.Empty)))))));
            }
        }

        /// <summary>
        /// addMultiOptionQuestion after the status check: the parent, then a multi-choice question
        /// with no options yet.
        /// </summary>
        [Serializable]
        internal sealed class BindParentSectionForQuestion : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;
            public QuestionDisplayType displayType;
            public QuestionParentInfo parentInfo;
            public SurveyDefinition survey;

            internal BindParentSectionForQuestion(string text, QuestionDisplayType displayType, QuestionParentInfo parentInfo, SurveyDefinition survey)
            {
                this.text = text;
                this.displayType = displayType;
                this.parentInfo = parentInfo;
                this.survey = survey;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // There is no display type step here: displayType goes into the question as
                // captured. A parent rejected by CheckParentInfoForMultiOption stops the chain
                // before AppendQuestion.
                return Trial.trial.Bind(CheckParentInfoForMultiOption(parentInfo, survey), FSharpFunc<QuestionParentInfo, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>.FromConverter(parent =>
                    AppendQuestion(survey, parent, SurveyQuestion.NewMultiChoice(new MultiOptionQuestion(CreateCommon(text, displayType), FSharpList<QuestionOption>.Empty)))));
            }
        }

        [Serializable]
        internal sealed class KindMessageMapper : FSharpFunc<string, DomainMessage>
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus(x); }
        }

        [Serializable]
        internal sealed class ChoiceMessageMapper : FSharpFunc<string, DomainMessage>
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddMultiChoiceQuestion_InvalidParentSection(x); }
        }

        /// <summary>
        /// The text-question mappers follow the same pair as those above: a status case, then a
        /// parent case.
        /// </summary>
        [Serializable]
        internal sealed class SectionMessageMapper : FSharpFunc<string, DomainMessage>
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddTextQuestion_InvalidsurveyStatus(x); }
        }

        [Serializable]
        internal sealed class ValidatedTextMessageMapper : FSharpFunc<string, DomainMessage>
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddTextQuestion_InvalidParentSection(x); }
        }

        [Serializable]
        internal sealed partial class AddTextQuestionWithValidation
        {
            public string text;
            /// <summary>
            /// Holds a QuestionParentInfo, despite the field's name.
            /// </summary>
            public QuestionParentInfo parentSectionId;
            public SurveyDefinition survey;
            public SingleTextValidation tempValidation;
        }

        /// <summary>
        /// The text question itself, once its parent has passed the check.
        /// </summary>
        [Serializable]
        internal sealed class CreateValidatedQuestion : FSharpFunc<QuestionParentInfo, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;
            public SurveyDefinition survey;
            /// <summary>
            /// Attached to the new question unchanged.
            /// </summary>
            public SingleTextValidation tempValidation;

            internal CreateValidatedQuestion(string text, SurveyDefinition survey, SingleTextValidation tempValidation)
            {
                this.text = text;
                this.survey = survey;
                this.tempValidation = tempValidation;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(QuestionParentInfo parent)
            {
                // The display type is always TextboxDisplayType here, and the parent passed in is
                // the one the preceding Bind produced.
                return AppendQuestion(survey, parent, SurveyQuestion.NewSingleText(new SingleTextQuestion(CreateCommon(text, QuestionDisplayType.TextboxDisplayType), tempValidation)));
            }
        }

        internal sealed partial class InvalidQuestionMessageFactory
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_RemoveQuestion_InvalidSurveyStatus(x); }
        }

        internal sealed partial class InvalidFormMessageFactory
        {
            /// <summary>
            /// Question lookup failures use the RemoveQuestion_QuestionNotFound case.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_RemoveQuestion_QuestionNotFound(x); }
        }

        internal sealed partial class ItemRemovalStatusHandler
        {
            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // status is not read; ItemRemover runs only when LookupQuestionForRemoval gives
                // Ok, and it receives that value.
                return Trial.trial.Bind(LookupQuestionForRemoval(questionId, survey), new ItemRemover(questionId, survey));
            }
        }

        // ---- options ----

        [Serializable]
        internal sealed class AddOptionEditMapper : FSharpFunc<string, DomainMessage>
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddOptionToOptionQuestion_InvalidStatus(x); }
        }

        [Serializable]
        internal sealed class OptionEditMapper : FSharpFunc<string, DomainMessage>
        {
            /// <summary>
            /// The three option mappers all yield AddOptionToOptionQuestion_InvalidStatus, whatever
            /// check they serve.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddOptionToOptionQuestion_InvalidStatus(x); }
        }

        [Serializable]
        internal sealed class ItemMessageMapper : FSharpFunc<string, DomainMessage>
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_AddOptionToOptionQuestion_InvalidStatus(x); }
        }

        /// <summary>
        /// An option with a fresh id; the index given is its position among the question's options.
        /// </summary>
        [Serializable]
        internal sealed class OptionFactory : FSharpFunc<int, QuestionOption>
        {
            public string text;
            public string value;

            internal OptionFactory(string text, string value)
            {
                this.text = text;
                this.value = value;
            }

            /// <summary>
            /// A new Guid on every call, so the same text, value and index called twice give two
            /// options with different ids.
            /// </summary>
            public override QuestionOption Invoke(int index)
            {
                return new QuestionOption(SurveyQuestionOptionId.T.NewSurveyQuestionOptionId(Guid.NewGuid()), text, value, index);
            }
        }

        /// <summary>
        /// A (value, label) pair at position i of the list becomes the option numbered order + i.
        /// </summary>
        [Serializable]
        internal sealed class IndexedOptionFactory : OptimizedClosures.FSharpFunc<int, Tuple<string, string>, QuestionOption>
        {
            public int order;

            internal IndexedOptionFactory(int order)
            {
                this.order = order;
            }

            public override QuestionOption Invoke(int i, Tuple<string, string> pair)
            {
                // Item2 becomes the text and Item1 the value, so a pair reads (value, label). With
                // order 3, ("a", "Apple") at position 0 becomes option 3 with text Apple and value
                // a, and the pair at position 1 becomes option 4.
                return new OptionFactory(pair.Item2, pair.Item1).Invoke(order + i);
            }
        }

        /// <summary>
        /// Replaces the question with the rebuilt one and returns both.
        /// </summary>
        internal static Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage> ReplaceQuestion(SurveyDefinition survey, SurveyItemId.T questionId, FSharpOption<SurveyItem> updated)
        {
            // updated must be Some: its Value is read without a check, so a None (null) throws
            // NullReferenceException. Otherwise the result is always Ok, and through ReplaceItem
            // the question moves to the end of the items.
            return Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage>.NewOk(Tuple.Create(updated, ReplaceItem(survey, questionId, updated.Value)), FSharpList<DomainMessage>.Empty);
        }

        [Serializable]
        internal sealed class AddOptionToQuestion : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage>>
        {
            public string text;
            public string value;
            public SurveyItemId.T questionId;
            public SurveyDefinition survey;

            internal AddOptionToQuestion(string text, string value, SurveyItemId.T questionId, SurveyDefinition survey)
            {
                this.text = text;
                this.value = value;
                this.questionId = questionId;
                this.survey = survey;
            }

            public override Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // status is not read. The option is built only after FindOptionQuestion gives Ok,
                // and the changed question then replaces the old one at the end of the item list.
                return Trial.trial.Bind(FindOptionQuestion(survey, survey, questionId), FSharpFunc<SurveyItem, Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage>>.FromConverter(question =>
                    ReplaceQuestion(survey, questionId, AppendOptionToQuestion(MakeQuestionOption(text, value), question, null))));
            }
        }

        [Serializable]
        internal sealed class AddOptionItemsToQuestion : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage>>
        {
            public FSharpList<Tuple<string, string>> items;
            public SurveyItemId.T questionId;
            public SurveyDefinition survey;

            internal AddOptionItemsToQuestion(FSharpList<Tuple<string, string>> items, SurveyItemId.T questionId, SurveyDefinition survey)
            {
                this.items = items;
                this.questionId = questionId;
                this.survey = survey;
            }

            public override Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // Same shape as adding one option, but the whole list of pairs goes to
                // AddOptionsToQuestionItem.
                return Trial.trial.Bind(FindOptionQuestion(survey, survey, questionId), FSharpFunc<SurveyItem, Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage>>.FromConverter(question =>
                    ReplaceQuestion(survey, questionId, AddOptionsToQuestionItem(items, question, null))));
            }
        }

        /// <summary>
        /// clearOptionQuestionOptions after the status check: the option question keeps everything
        /// but its options.
        /// </summary>
        [Serializable]
        internal sealed class ChangeQuestionKindFromStatus : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage>>
        {
            public SurveyItemId.T questionId;
            public SurveyDefinition survey;

            internal ChangeQuestionKindFromStatus(SurveyItemId.T questionId, SurveyDefinition survey)
            {
                this.questionId = questionId;
                this.survey = survey;
            }

            internal static SurveyItem ClearOptions(SurveyItem surveyItem)
            {
                // surveyItem must be a question item; for a section or form this cast throws
                // InvalidCastException.
                QuestionItem item = ((SurveyItem.SurveyQuestion)surveyItem).item;
                // Anything other than SingleChoice is cast to MultiChoice, so only these two kinds
                // may reach here; any other kind throws at the cast.
                SurveyQuestion cleared = item.Question is SurveyQuestion.SingleChoice single
                    ? SurveyQuestion.NewSingleChoice(new SingleOptionQuestion(single.item.Common, FSharpList<QuestionOption>.Empty))
                    : SurveyQuestion.NewMultiChoice(new MultiOptionQuestion(((SurveyQuestion.MultiChoice)item.Question).item.Common, FSharpList<QuestionOption>.Empty));
                // Id, parent, order and rules are kept, so the cleared question stays in the same
                // place in the tree and keeps its rules.
                return SurveyItem.NewSurveyQuestion(new QuestionItem(item.Id, item.ParentInfo, cleared, item.Order, item.Rules));
            }

            public override Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status)
            {
                // status is not read; the cleared question goes through ReplaceQuestion and so
                // moves to the end of the items.
                return Trial.trial.Bind(FindOptionQuestion(survey, survey, questionId), FSharpFunc<SurveyItem, Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage>>.FromConverter(question =>
                    ReplaceQuestion(survey, questionId, FSharpOption<SurveyItem>.Some(ClearOptions(question)))));
            }
        }

        // ---- mobile options ----

        internal sealed partial class MobileLocationCreationStatusMapper
        {
            /// <summary>
            /// All four mobile option mappers yield SetSurveyOption_InvalidState and differ only in
            /// the text they carry.
            /// </summary>
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_SetSurveyOption_InvalidState(x); }
        }

        internal sealed partial class MobileLocationSelectionStatusMapper
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_SetSurveyOption_InvalidState(x); }
        }

        internal sealed partial class MobileRespondentCreationStatusMapper
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_SetSurveyOption_InvalidState(x); }
        }

        internal sealed partial class MobileRespondentSelectionStatusMapper
        {
            public override DomainMessage Invoke(string x) { return DomainMessage.NewSurveyCreation_SetSurveyOption_InvalidState(x); }
        }
    }
}
