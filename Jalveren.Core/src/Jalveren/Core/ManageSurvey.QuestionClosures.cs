/*
 * Builds survey-editing pipelines out of F# function objects: each step is an FSharpFunc subclass
 * whose fields hold the values it closes over, and whose Invoke runs one stage. The outer stages
 * take a SurveyDefinitionStatus and use Chessie's Trial.Bind to run a check, such as a parent
 * lookup, a rating range validation or a question lookup. An Ok value is passed to the next
 * closure, while a Bad result skips it and comes back as the answer. The inner stages produce a
 * new SurveyDefinition that copies every field of the captured survey except Items. Small
 * string-to-DomainMessage classes pick an error case, and
 * SurveyQuestionCommon-to-SurveyQuestionCommon classes replace a single field of a question's
 * shared data.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using Chessie.ErrorHandling;

namespace Jalveren.Core
{
    public static partial class ManageSurvey
    {
        internal sealed partial class AddTextQuestionWithValidation : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            /// <summary>
            /// Captures the inputs for the text question add; Invoke reads them only later, when
            /// the bind calls it, so the values seen are the ones given here.
            /// </summary>
            [DebuggerNonUserCode]
            internal AddTextQuestionWithValidation(string text, QuestionParentInfo parentSectionId, SurveyDefinition survey, SingleTextValidation tempValidation)
            {
                this.text = text;
                this.parentSectionId = parentSectionId;
                this.survey = survey;
                this.tempValidation = tempValidation;
            }

            /// <summary>
            /// Runs CheckParentInfoForText first. Only an Ok result passes its parent info to a
            /// CreateValidatedQuestion built from the same text, survey and tempValidation. A Bad
            /// result is returned as is and that closure never runs.
            /// </summary>
            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus _arg1)
            {
                return Trial.trial.Bind<QuestionParentInfo, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckParentInfoForText(parentSectionId, survey), new CreateValidatedQuestion(text, survey, tempValidation));
            }
        }

        /// <summary>
        /// Maps a message string to the AddRatingQuestion_InvalidSurveyStatus case.
        /// RatingValidationErrorMessage below builds the same case, so for the same string both
        /// give equal messages.
        /// </summary>
        [Serializable]
        internal sealed class RatingLookupErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal RatingLookupErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_AddRatingQuestion_InvalidSurveyStatus(x);
            }
        }

        /// <summary>
        /// Maps a message string to the AddRatingQuestion_InvalidParentSection case.
        /// </summary>
        [Serializable]
        internal sealed class SectionLookupErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal SectionLookupErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_AddRatingQuestion_InvalidParentSection(x);
            }
        }

        /// <summary>
        /// Final stage of the rating add path: receives the (min, max) pair that
        /// validateRatingOptions returned as Ok and turns it into a new question item appended to
        /// the survey.
        /// </summary>
        [Serializable]
        internal sealed class AddTextQuestionWithRange : FSharpFunc<Tuple<int, int>, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;

            public SurveyDefinition survey;

            /// <summary>
            /// Parent info that CheckParentInfoForRating returned as Ok two stages earlier, carried
            /// through AddTextQuestionWithRatingRange; it is not the raw parentSectionId the entry
            /// stage captured.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public QuestionParentInfo _arg2;

            [DebuggerNonUserCode]
            internal AddTextQuestionWithRange(string text, SurveyDefinition survey, QuestionParentInfo _arg2)
            {
                this.text = text;
                this.survey = survey;
                this._arg2 = _arg2;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(Tuple<int, int> _arg3)
            {
                // Item1 is the minimum and Item2 the maximum, as packed by validateRatingOptions.
                // The question is built from this validated pair, not from the min and max
                // captured in earlier stages.
                int min = _arg3.Item1;
                int max = _arg3.Item2;

                SurveyQuestion question = ManageSurvey.CreateRatingQuestion(text, min, max);
                // Every new question gets a fresh Guid-based id, order 1 and an empty rule list,
                // whatever the survey already holds. Two questions added one after the other
                // therefore both carry order 1.
                SurveyItem newItem = SurveyItem.NewSurveyQuestion(new QuestionItem(SurveyItemId.T.NewSurveyItemId(Guid.NewGuid()), _arg2, question, 1, FSharpList<QuestionRule>.Empty));

                // The survey is rebuilt rather than mutated: the new item goes at the end of Items
                // and every other field is copied as is. The caller gets
                // both the new item and the new definition, so it can read the new id without
                // searching.
                return Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>.NewOk(new Tuple<SurveyItem, SurveyDefinition>(newItem, new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, Operators.op_Append<SurveyItem>(survey.Items, FSharpList<SurveyItem>.Cons(newItem, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels)), FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Middle stage of the rating add path: takes the parent info approved by the parent check
        /// and validates the captured min and max before anything is built.
        /// </summary>
        [Serializable]
        internal sealed class AddTextQuestionWithRatingRange : FSharpFunc<QuestionParentInfo, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;

            public int min;

            public int max;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal AddTextQuestionWithRatingRange(string text, int min, int max, SurveyDefinition survey)
            {
                this.text = text;
                this.min = min;
                this.max = max;
                this.survey = survey;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(QuestionParentInfo _arg2)
            {
                Trial.TrialBuilder trial = Trial.trial;

                // Validation runs only after the parent check has passed, so a bad parent is
                // reported before a bad range. With both wrong, only the parent error comes back.
                Result<Tuple<int, int>, DomainMessage> arg = ManageSurvey.validateRatingOptions(this.min, this.max);

                // The continuation carries the validated parent info forward in its _arg2 field.
                FSharpFunc<Tuple<int, int>, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> next = new AddTextQuestionWithRange(this.text, this.survey, _arg2);

                // If validateRatingOptions is Bad, its messages are returned and no item or id is
                // created. If it is Ok with (1, 5), for example, AddTextQuestionWithRange builds a
                // rating question from 1 and 5.
                return trial.Bind<Tuple<int, int>, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(arg, next);
            }
        }

        /// <summary>
        /// Entry stage of the rating add path. It runs the parent check, then the range validation,
        /// then the creation, and each stage is reached only when the one before returned Ok.
        /// </summary>
        [Serializable]
        internal sealed class AddRatingQuestionToSection : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;

            public QuestionParentInfo parentSectionId;

            public int min;

            public int max;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal AddRatingQuestionToSection(string text, QuestionParentInfo parentSectionId, int min, int max, SurveyDefinition survey)
            {
                this.text = text;
                this.parentSectionId = parentSectionId;
                this.min = min;
                this.max = max;
                this.survey = survey;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus _arg1)
            {
                // CheckParentInfoForRating checks parentSectionId against the captured survey. Its
                // Ok value, not parentSectionId itself, becomes the parent of the new item.
                return Trial.trial.Bind<QuestionParentInfo, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckParentInfoForRating(parentSectionId, survey), new AddTextQuestionWithRatingRange(text, min, max, survey));
            }
        }

        /// <summary>
        /// Builds AddRatingQuestion_InvalidSurveyStatus from the string, the same case
        /// RatingLookupErrorMessage produces.
        /// </summary>
        [Serializable]
        internal sealed class RatingValidationErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal RatingValidationErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_AddRatingQuestion_InvalidSurveyStatus(x);
            }
        }

        /// <summary>
        /// Last stage of the rating range edit: given the found item, it rebuilds the item with the
        /// new bounds and swaps it into the survey.
        /// </summary>
        [Serializable]
        internal sealed class ApplyRatingRangeToQuestion : FSharpFunc<SurveyItem, Result<SurveyDefinition, DomainMessage>>
        {
            public SurveyItemId.T questionId;

            public int min;

            public int max;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal ApplyRatingRangeToQuestion(SurveyItemId.T questionId, int min, int max, SurveyDefinition survey)
            {
                this.questionId = questionId;
                this.min = min;
                this.max = max;
                this.survey = survey;
            }

            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyItem _arg4)
            {
                SurveyItem item;
                // Only a question item whose question is a Rating gets new bounds. Any other item,
                // such as a question of another kind, passes through unchanged, but it is still
                // removed and re-appended below.
                if (_arg4 is SurveyItem.SurveyQuestion)
                {
                    SurveyItem.SurveyQuestion surveyQuestion = (SurveyItem.SurveyQuestion)_arg4;
                    QuestionItem questionItem = surveyQuestion.item;
                    SurveyQuestion question = questionItem.Question;

                    if (question is SurveyQuestion.Rating)
                    {
                        SurveyQuestion.Rating rating = (SurveyQuestion.Rating)question;
                        RatingQuestion ratingQuestion = rating.item;

                        // Keeps the id, parent info, order, rules and the rating's Common data,
                        // and replaces only min and max. For example, a 1..5 rating updated with
                        // min 0 and max 10 becomes 0..10 with the same text.
                        item = SurveyItem.NewSurveyQuestion(new QuestionItem(questionItem.Id, questionItem.ParentInfo, SurveyQuestion.NewRating(new RatingQuestion(ratingQuestion.Common, min, max)), questionItem.Order, questionItem.Rules));
                    }
                    else
                        item = _arg4;
                }
                else
                    item = _arg4;
                SurveyItem newItem = item;

                // Items is rebuilt as the list ExcludeSurveyItem(questionId) returns, followed by
                // the new item. The edited question therefore ends up last in Items even though
                // its Order field is kept, and all other survey fields are copied. The result is
                // Ok with no messages on both branches.
                return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.ExcludeSurveyItem(this.questionId), FSharpList<SurveyItem>.Cons(newItem, FSharpList<SurveyItem>.Empty)), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels), FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Middle stage of the rating range edit: once the range has been validated, it looks up
        /// the question by id and turns a missing question into a Bad result.
        /// </summary>
        [Serializable]
        internal sealed class FindRatingQuestionForUpdate : FSharpFunc<Tuple<int, int>, Result<SurveyDefinition, DomainMessage>>
        {
            public SurveyItemId.T questionId;

            public int min;

            public int max;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal FindRatingQuestionForUpdate(SurveyItemId.T questionId, int min, int max, SurveyDefinition survey)
            {
                this.questionId = questionId;
                this.min = min;
                this.max = max;
                this.survey = survey;
            }

            public override Result<SurveyDefinition, DomainMessage> Invoke(Tuple<int, int> _arg2)
            {
                // The lookup runs against the survey captured when the closure was built, not
                // against any later version.
                FSharpOption<SurveyItem> fSharpOption = this.survey.GetQuestionById(this.questionId);

                Trial.TrialBuilder trial = Trial.trial;

                Result<SurveyItem, DomainMessage> arg;
                // A null FSharpOption is F#'s None, meaning GetQuestionById found nothing for this
                // id.
                if (fSharpOption == null)
                {
                    // The missing question is reported through the
                    // AddRatingQuestion_InvalidSurveyStatus case with a fixed message string, as a
                    // single-message Bad.
                    DomainMessage item = DomainMessage.NewSurveyCreation_AddRatingQuestion_InvalidSurveyStatus("failed to lookup rating question");
                    arg = Result<SurveyItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(item, FSharpList<DomainMessage>.Empty));
                }
                else
                {
                    FSharpOption<SurveyItem> value = fSharpOption;
                    arg = Result<SurveyItem, DomainMessage>.NewOk(value.Value, FSharpList<DomainMessage>.Empty);
                }
                // Built before the bind runs, but invoked only when the lookup was Ok. On a Bad
                // lookup, the single message above is the whole result.
                FSharpFunc<SurveyItem, Result<SurveyDefinition, DomainMessage>> next = new ApplyRatingRangeToQuestion(this.questionId, this.min, this.max, this.survey);

                return trial.Bind<SurveyItem, DomainMessage, SurveyDefinition>(arg, next);
            }
        }

        /// <summary>
        /// Entry stage of the rating range edit. It chains validateRatingOptions, then the lookup
        /// in FindRatingQuestionForUpdate, then the rebuild in ApplyRatingRangeToQuestion.
        /// </summary>
        [Serializable]
        internal sealed class UpdateRatingRangeInSurvey : FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>>
        {
            public SurveyItemId.T questionId;

            public int min;

            public int max;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal UpdateRatingRangeInSurvey(SurveyItemId.T questionId, int min, int max, SurveyDefinition survey)
            {
                this.questionId = questionId;
                this.min = min;
                this.max = max;
                this.survey = survey;
            }

            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus _arg1)
            {
                // Here validation comes before the lookup, the reverse of the add path where the
                // parent check runs first. An invalid range is therefore reported even for an id
                // that does not exist in the survey.
                return Trial.trial.Bind<Tuple<int, int>, DomainMessage, SurveyDefinition>(ManageSurvey.validateRatingOptions(min, max), new FindRatingQuestionForUpdate(questionId, min, max, survey));
            }
        }

        /// <summary>
        /// Maps a string to the AddDateQuestion_InvalidSurveyStatus case.
        /// </summary>
        [Serializable]
        internal sealed class QuestionTextErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal QuestionTextErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_AddDateQuestion_InvalidSurveyStatus(x);
            }
        }

        /// <summary>
        /// Maps a string to the AddDateQuestion_InvalidParentSection case.
        /// </summary>
        [Serializable]
        internal sealed class HelpTextErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal HelpTextErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_AddDateQuestion_InvalidParentSection(x);
            }
        }

        /// <summary>
        /// Second stage of the add path built on CreateDateQuestion: with the parent info approved
        /// by CheckParentInfoForDate, it creates the question and appends it to the survey.
        /// </summary>
        [Serializable]
        internal sealed class AddPlainTextQuestion : FSharpFunc<QuestionParentInfo, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal AddPlainTextQuestion(string text, SurveyDefinition survey)
            {
                this.text = text;
                this.survey = survey;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(QuestionParentInfo _arg2)
            {
                // The question comes from CreateDateQuestion with the captured text; this stage
                // adds no check of its own on the text.
                SurveyQuestion question = ManageSurvey.CreateDateQuestion(this.text);
                // Same item shape as the rating add: a new Guid id, order 1 and no rules, under
                // the parent info the check returned.
                SurveyItem newItem = SurveyItem.NewSurveyQuestion(new QuestionItem(SurveyItemId.T.NewSurveyItemId(Guid.NewGuid()), _arg2, question, 1, FSharpList<QuestionRule>.Empty));

                // Returns the new item together with a survey whose Items has it appended last.
                // The captured survey object itself is left as it was.
                return Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>.NewOk(new Tuple<SurveyItem, SurveyDefinition>(newItem, new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.Items, FSharpList<SurveyItem>.Cons(newItem, FSharpList<SurveyItem>.Empty)), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels)), FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Entry stage of the same path: checks the parent with CheckParentInfoForDate and hands an
        /// Ok result to AddPlainTextQuestion.
        /// </summary>
        [Serializable]
        internal sealed class AddPlainTextQuestionToSection : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;

            public QuestionParentInfo parentSectionId;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal AddPlainTextQuestionToSection(string text, QuestionParentInfo parentSectionId, SurveyDefinition survey)
            {
                this.text = text;
                this.parentSectionId = parentSectionId;
                this.survey = survey;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus _arg1)
            {
                // A Bad parent check stops the chain here, so no Guid is generated and no item is
                // built.
                return Trial.trial.Bind<QuestionParentInfo, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckParentInfoForDate(parentSectionId, survey), new AddPlainTextQuestion(text, survey));
            }
        }

        /// <summary>
        /// Maps a string to the AddImageQuestion_InvalidSurveyStatus case.
        /// </summary>
        [Serializable]
        internal sealed class SectionTitleErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal SectionTitleErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_AddImageQuestion_InvalidSurveyStatus(x);
            }
        }

        /// <summary>
        /// Maps a string to the AddImageQuestion_InvalidParentSection case.
        /// </summary>
        [Serializable]
        internal sealed class DisplayTypeErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal DisplayTypeErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_AddImageQuestion_InvalidParentSection(x);
            }
        }

        /// <summary>
        /// Second stage of the add path built on CreateImageQuestion. Apart from the question
        /// constructor, it follows AddPlainTextQuestion step for step.
        /// </summary>
        [Serializable]
        internal sealed class AddDisplayedQuestion : FSharpFunc<QuestionParentInfo, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal AddDisplayedQuestion(string text, SurveyDefinition survey)
            {
                this.text = text;
                this.survey = survey;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(QuestionParentInfo _arg2)
            {
                SurveyQuestion question = ManageSurvey.CreateImageQuestion(this.text);
                // The parent used is the value CheckParentInfoForImage returned, passed in as
                // _arg2. The entry stage's captured parentSectionId never reaches this class.
                SurveyItem newItem = SurveyItem.NewSurveyQuestion(new QuestionItem(SurveyItemId.T.NewSurveyItemId(Guid.NewGuid()), _arg2, question, 1, FSharpList<QuestionRule>.Empty));

                return Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>.NewOk(new Tuple<SurveyItem, SurveyDefinition>(newItem, new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.Items, FSharpList<SurveyItem>.Cons(newItem, FSharpList<SurveyItem>.Empty)), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels)), FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Entry stage of the image path: CheckParentInfoForImage first, and AddDisplayedQuestion
        /// runs only on an Ok result.
        /// </summary>
        [Serializable]
        internal sealed class AddDisplayedQuestionToSection : FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>
        {
            public string text;

            public QuestionParentInfo parentSectionId;

            public SurveyDefinition survey;

            [DebuggerNonUserCode]
            internal AddDisplayedQuestionToSection(string text, QuestionParentInfo parentSectionId, SurveyDefinition survey)
            {
                this.text = text;
                this.parentSectionId = parentSectionId;
                this.survey = survey;
            }

            public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus _arg1)
            {
                return Trial.trial.Bind<QuestionParentInfo, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckParentInfoForImage(parentSectionId, survey), new AddDisplayedQuestion(text, survey));
            }
        }

        /// <summary>
        /// Maps a string to the EditQuestionText_InvalidSurveyStatus case.
        /// </summary>
        [Serializable]
        internal sealed class ParentSectionErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal ParentSectionErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_EditQuestionText_InvalidSurveyStatus(x);
            }
        }

        /// <summary>
        /// Maps a string to the EditQuestionText_QuestionNotFound case.
        /// </summary>
        [Serializable]
        internal sealed class ItemLookupErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal ItemLookupErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_EditQuestionText_QuestionNotFound(x);
            }
        }

        /// <summary>
        /// Text updater handed to updateSurveyQuestionCommon. It returns a new SurveyQuestionCommon
        /// with Text replaced and Help and DisplayType copied, leaving its input as it was.
        /// </summary>
        [Serializable]
        internal sealed class UpdateQuestionText : FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon>
        {
            public string text;

            [DebuggerNonUserCode]
            internal UpdateQuestionText(string text)
            {
                this.text = text;
            }

            public override SurveyQuestionCommon Invoke(SurveyQuestionCommon sqc)
            {
                return new SurveyQuestionCommon(this.text, sqc.Help, sqc.DisplayType);
            }
        }

        /// <summary>
        /// Final stage of the text edit: applies updateTextFunc to the found item through
        /// updateSurveyQuestionCommon and swaps the result into the survey.
        /// </summary>
        [Serializable]
        internal sealed class ApplyQuestionTextUpdate : FSharpFunc<SurveyItem, Result<SurveyDefinition, DomainMessage>>
        {
            public SurveyItemId.T questionId;

            public SurveyDefinition survey;

            public FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc;

            [DebuggerNonUserCode]
            internal ApplyQuestionTextUpdate(SurveyItemId.T questionId, SurveyDefinition survey, FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc)
            {
                this.questionId = questionId;
                this.survey = survey;
                this.updateTextFunc = updateTextFunc;
            }

            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyItem _arg2)
            {
                // updateSurveyQuestionCommon returns an option; a null (None) result means no
                // updated item was produced for this item.
                FSharpOption<SurveyItem> fSharpOption = ManageSurvey.updateSurveyQuestionCommon(_arg2, this.updateTextFunc);

                SurveyDefinition arg;
                if (fSharpOption != null)
                {
                    FSharpOption<SurveyItem> value = fSharpOption;
                    SurveyItem value2 = value.Value;

                    // Same swap as the rating edit: Items becomes the list
                    // ExcludeSurveyItem(questionId) returns, with the updated item added at the
                    // end.
                    arg = new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.ExcludeSurveyItem(this.questionId), FSharpList<SurveyItem>.Cons(value2, FSharpList<SurveyItem>.Empty)), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels);
                }
                else
                    arg = this.survey;

                // Both branches return Ok with no messages. When no updated item comes back, the
                // survey is returned as it was rather than as an error.
                return Result<SurveyDefinition, DomainMessage>.NewOk(arg, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Entry stage of the text edit: LookupQuestion finds the item by id, and only an Ok lookup
        /// reaches ApplyQuestionTextUpdate.
        /// </summary>
        [Serializable]
        internal sealed class UpdateQuestionTextInSurvey : FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>>
        {
            public SurveyItemId.T questionId;

            public SurveyDefinition survey;

            public FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc;

            [DebuggerNonUserCode]
            internal UpdateQuestionTextInSurvey(SurveyItemId.T questionId, SurveyDefinition survey, FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc)
            {
                this.questionId = questionId;
                this.survey = survey;
                this.updateTextFunc = updateTextFunc;
            }

            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus _arg1)
            {
                // The same questionId drives both the lookup and the later ExcludeSurveyItem call,
                // so the item taken out is the one that was looked up and updated.
                return Trial.trial.Bind<SurveyItem, DomainMessage, SurveyDefinition>(ManageSurvey.LookupQuestion(questionId, survey), new ApplyQuestionTextUpdate(questionId, survey, updateTextFunc));
            }
        }

        /// <summary>
        /// Maps a string to the EditQuestionHelp_InvalidSurveyStatus case.
        /// </summary>
        [Serializable]
        internal sealed class QuestionUpdateErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal QuestionUpdateErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_EditQuestionHelp_InvalidSurveyStatus(x);
            }
        }

        /// <summary>
        /// Maps a string to the EditQuestionHelp_QuestionNotFound case.
        /// </summary>
        [Serializable]
        internal sealed class ItemUpdateErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal ItemUpdateErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_EditQuestionHelp_QuestionNotFound(x);
            }
        }

        /// <summary>
        /// Help updater: returns a new SurveyQuestionCommon with Help replaced and Text and
        /// DisplayType copied.
        /// </summary>
        [Serializable]
        internal sealed class UpdateQuestionHelp : FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon>
        {
            public string help;

            [DebuggerNonUserCode]
            internal UpdateQuestionHelp(string help)
            {
                this.help = help;
            }

            public override SurveyQuestionCommon Invoke(SurveyQuestionCommon sqc)
            {
                return new SurveyQuestionCommon(sqc.Text, this.help, sqc.DisplayType);
            }
        }

        /// <summary>
        /// Final stage of the help edit. Its body matches ApplyQuestionTextUpdate, and the updater
        /// arrives through the field named updateTextFunc.
        /// </summary>
        [Serializable]
        internal sealed class ApplyQuestionHelpUpdate : FSharpFunc<SurveyItem, Result<SurveyDefinition, DomainMessage>>
        {
            public SurveyItemId.T questionId;

            public SurveyDefinition survey;

            /// <summary>
            /// Holds whatever SurveyQuestionCommon updater is passed to the constructor; the class
            /// applies it without regard to which field it changes.
            /// </summary>
            public FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc;

            [DebuggerNonUserCode]
            internal ApplyQuestionHelpUpdate(SurveyItemId.T questionId, SurveyDefinition survey, FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc)
            {
                this.questionId = questionId;
                this.survey = survey;
                this.updateTextFunc = updateTextFunc;
            }

            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyItem _arg2)
            {
                // The found item and the updater go to updateSurveyQuestionCommon, and an empty
                // result leaves the survey unchanged below.
                FSharpOption<SurveyItem> fSharpOption = ManageSurvey.updateSurveyQuestionCommon(_arg2, this.updateTextFunc);

                SurveyDefinition arg;
                if (fSharpOption != null)
                {
                    FSharpOption<SurveyItem> value = fSharpOption;
                    SurveyItem value2 = value.Value;

                    // Items becomes the list ExcludeSurveyItem(questionId) returns plus the
                    // updated item at the end, so an edited question moves to the end of Items.
                    arg = new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.ExcludeSurveyItem(this.questionId), FSharpList<SurveyItem>.Cons(value2, FSharpList<SurveyItem>.Empty)), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels);
                }
                else
                    arg = this.survey;

                // Ok with no messages in both cases, including when no updated item was produced.
                return Result<SurveyDefinition, DomainMessage>.NewOk(arg, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Entry stage of the help edit, using LookupQuestionForHelp instead of LookupQuestion for
        /// the lookup by id.
        /// </summary>
        [Serializable]
        internal sealed class UpdateQuestionHelpInSurvey : FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>>
        {
            public SurveyItemId.T questionId;

            public SurveyDefinition survey;

            public FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc;

            [DebuggerNonUserCode]
            internal UpdateQuestionHelpInSurvey(SurveyItemId.T questionId, SurveyDefinition survey, FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc)
            {
                this.questionId = questionId;
                this.survey = survey;
                this.updateTextFunc = updateTextFunc;
            }

            public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus _arg1)
            {
                return Trial.trial.Bind<SurveyItem, DomainMessage, SurveyDefinition>(ManageSurvey.LookupQuestionForHelp(questionId, survey), new ApplyQuestionHelpUpdate(questionId, survey, updateTextFunc));
            }
        }

        /// <summary>
        /// Maps a string to the EditQuestion_UpdateDisplayType case.
        /// </summary>
        [Serializable]
        internal sealed class HelpUpdateErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal HelpUpdateErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType(x);
            }
        }

        /// <summary>
        /// Builds the same EditQuestion_UpdateDisplayType case as HelpUpdateErrorMessage, so
        /// messages from the two cannot be told apart by case.
        /// </summary>
        [Serializable]
        internal sealed class DisplayUpdateErrorMessage : FSharpFunc<string, DomainMessage>
        {
            [DebuggerNonUserCode]
            internal DisplayUpdateErrorMessage()
            {
            }

            public override DomainMessage Invoke(string x)
            {
                return DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType(x);
            }
        }

        /// <summary>
        /// Display type updater: returns a new SurveyQuestionCommon with DisplayType replaced and
        /// Text and Help copied.
        /// </summary>
        [Serializable]
        internal sealed class UpdateQuestionDisplayType : FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon>
        {
            public QuestionDisplayType displayType;

            [DebuggerNonUserCode]
            internal UpdateQuestionDisplayType(QuestionDisplayType displayType)
            {
                this.displayType = displayType;
            }

            public override SurveyQuestionCommon Invoke(SurveyQuestionCommon sqc)
            {
                return new SurveyQuestionCommon(sqc.Text, sqc.Help, this.displayType);
            }
        }

        [Serializable]
        internal sealed partial class ApplyDisplayTypeUpdate : FSharpFunc<SurveyItem, Result<SurveyDefinition, DomainMessage>>
        {
            /// <summary>
            /// Id of the question to replace in the survey's Items, as in the other Apply*Update
            /// stages.
            /// </summary>
            public SurveyItemId.T questionId;

            public SurveyDefinition survey;

            /// <summary>
            /// Function from SurveyQuestionCommon to SurveyQuestionCommon, such as an
            /// UpdateQuestionDisplayType, to apply to the found question.
            /// </summary>
            public FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateDisplayTypeFunc;

            /// <summary>
            /// Only stores its three arguments; nothing is looked up or checked when the closure is
            /// built.
            /// </summary>
            [DebuggerNonUserCode]
            internal ApplyDisplayTypeUpdate(SurveyItemId.T questionId, SurveyDefinition survey, FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateDisplayTypeFunc)
            {
                this.questionId = questionId;
                this.survey = survey;
                this.updateDisplayTypeFunc = updateDisplayTypeFunc;
            }
        }
    }
}
