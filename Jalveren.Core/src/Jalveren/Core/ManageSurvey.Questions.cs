/*
 * Holds the question-editing operations of ManageSurvey, each taking a SurveyDefinition and
 * returning a Chessie Result. Every public operation first gets a status Result, mostly from
 * validateSurveyEditStatus with its string messages converted to DomainMessage by a mapper object.
 * It then passes that Result to Trial.trial.Bind together with a continuation object that holds
 * the call's arguments, so the continuation runs only when the status check is Ok. The internal
 * helpers rebuild question items without mutating them, keeping Id, ParentInfo, Order and Rules.
 * They also check whether a display type suits a question's kind and look questions up with mapped
 * error messages.
 */
using System;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Jalveren.Core
{
    public static partial class ManageSurvey
    {

        /// <summary>
        /// Appends options built from the string pairs to a single- or multi-choice question and
        /// returns the rebuilt item as Some. Only the option list changes: Id, ParentInfo, Order
        /// and Rules are copied into the new QuestionItem, and unitVar is not read. _arg5 is
        /// expected to be a SurveyItem.SurveyQuestion, because the result of the as-cast is
        /// dereferenced directly.
        /// </summary>
        internal static FSharpOption<SurveyItem> AddOptionsToQuestionItem(FSharpList<Tuple<string, string>> items, SurveyItem _arg5, Unit unitVar)
        {
            var _arg6 = _arg5 as SurveyItem.SurveyQuestion;
            var item = _arg6.item;
            var _arg7 = item.Question;
            int newOptionIndex;
            if (_arg7.IsSingleChoice)
            {
                var item_1 = ((SurveyQuestion.SingleChoice)_arg7).item;
                var content = item_1.Options;
                // The start index handed to CreateOptionsFromPairs is one past the current option
                // count. With three existing options it is 4, and with no options it is 1.
                newOptionIndex = content.Length + 1;
                // ListModule.Append keeps the existing options first and puts the new ones after
                // them, and Common is carried over as it is. The rebuilt question stays in the
                // SingleChoice case.
                return FSharpOption<SurveyItem>.Some(
                    SurveyItem.NewSurveyQuestion(
                            new QuestionItem(item.Id, item.ParentInfo, SurveyQuestion.NewSingleChoice(
                                new SingleOptionQuestion(item_1.Common, ListModule.Append<QuestionOption>(item_1.Options, ManageSurvey.CreateOptionsFromPairs(items, newOptionIndex)))), item.Order, item.Rules)));
            }
            else
            {
                if (_arg7.IsMultiChoice)
                {
                    var item_1 = ((SurveyQuestion.MultiChoice)_arg7).item;
                    var content = item_1.Options;
                    // Uses the same index rule as the single-choice branch. Only the wrapping case
                    // differs, so the question stays multi-choice.
                    newOptionIndex = content.Length + 1;
                    return FSharpOption<SurveyItem>.Some(
                    SurveyItem.NewSurveyQuestion(
                                    new QuestionItem(item.Id, item.ParentInfo, SurveyQuestion.NewMultiChoice(
                                        new MultiOptionQuestion(item_1.Common, ListModule.Append<QuestionOption>(item_1.Options, ManageSurvey.CreateOptionsFromPairs(items, newOptionIndex)))), item.Order, item.Rules)));
                }
                else
                {
                    // Non-option questions are still returned as Some. A caller that needs an
                    // error for them has to check the type beforehand, as FindOptionQuestion does.
                    return FSharpOption<SurveyItem>.Some(SurveyItem.NewSurveyQuestion(item));
                }
            }
        }

        /// <summary>
        /// Adds options to an existing question. EnsureEditableForOption supplies the status
        /// Result, and Bind runs AddOptionItemsToQuestion only when it is Ok; a Bad status is
        /// returned without invoking the continuation. The Ok value pairs an optional item with the
        /// survey.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        public static Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage> addMultipleOptionsToOptionQuestion(FSharpList<Tuple<string, string>> items, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, Tuple<FSharpOption<SurveyItem>, SurveyDefinition>>(ManageSurvey.EnsureEditableForOption(survey),
                    new AddOptionItemsToQuestion(items, questionId, survey));
        }

        /// <summary>
        /// Runs validateSurveyEditStatus and converts its string messages into DomainMessage values
        /// through ItemMessageMapper, while the status value itself passes through. It is the gate
        /// used by clearOptionQuestionOptions.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForClearing(SurveyDefinition _arg3)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new ItemMessageMapper(), ManageSurvey.validateSurveyEditStatus(_arg3));
        }

        /// <summary>
        /// Binds ChangeQuestionKindFromStatus to the status check. This method does not look up the
        /// question or test its kind itself; it only orders the check before the continuation.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1 })]
        public static Result<Tuple<FSharpOption<SurveyItem>, SurveyDefinition>, DomainMessage> clearOptionQuestionOptions(SurveyItemId.T questionId, SurveyDefinition survey)
        {
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, Tuple<FSharpOption<SurveyItem>, SurveyDefinition>>(ManageSurvey.CheckSurveyStatusForClearing(survey),
                    new ChangeQuestionKindFromStatus(questionId, survey));
        }

        /// <summary>
        /// Status gate for addMultiOptionQuestion, following the same pattern as the other
        /// CheckSurveyStatusFor methods, with KindMessageMapper as the converter.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForMultiOption(SurveyDefinition _arg6)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new KindMessageMapper(), ManageSurvey.validateSurveyEditStatus(_arg6));
        }

        /// <summary>
        /// Passes parentInfo and survey to validateQuestionParentSurveyInfo and converts its string
        /// messages with ChoiceMessageMapper. On success the parent info comes back as the Ok
        /// value.
        /// </summary>
        internal static Result<QuestionParentInfo, DomainMessage> CheckParentInfoForMultiOption(QuestionParentInfo parentInfo, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, QuestionParentInfo>(new ChoiceMessageMapper(), ManageSurvey.validateQuestionParentSurveyInfo(parentInfo, survey));
        }

        /// <summary>
        /// Adds a question built from text and displayType. BindParentSectionForQuestion holds all
        /// four arguments and is invoked only if CheckSurveyStatusForMultiOption returns Ok. The Ok
        /// value pairs the new item with the survey.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1, 1 })]
        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> addMultiOptionQuestion(string text, QuestionDisplayType displayType, QuestionParentInfo parentSectionId, SurveyDefinition survey)
        {
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckSurveyStatusForMultiOption(survey),
                    new BindParentSectionForQuestion(text, displayType, parentSectionId, survey));
        }

        /// <summary>
        /// Status gate for addTextQuestion, with SectionMessageMapper as the converter passed to
        /// mapMessages.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForTextQuestion(SurveyDefinition _arg8)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new SectionMessageMapper(), ManageSurvey.validateSurveyEditStatus(_arg8));
        }

        /// <summary>
        /// Parent-info check for text questions; the messages from validateQuestionParentSurveyInfo
        /// are converted with ValidatedTextMessageMapper.
        /// </summary>
        internal static Result<QuestionParentInfo, DomainMessage> CheckParentInfoForText(QuestionParentInfo parentInfo, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, QuestionParentInfo>(new ValidatedTextMessageMapper(), ManageSurvey.validateQuestionParentSurveyInfo(parentInfo, survey));
        }

        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> addTextQuestion(string text, QuestionParentInfo parentSectionId, SurveyDefinition survey)
        {
            // Every text question added through this method gets this same fixed
            // SingleTextValidation, because callers have no parameter to supply their own.
            SingleTextValidation validation = new SingleTextValidation("nothing", "");
            // The validation object exists before the status check, but
            // AddTextQuestionWithValidation only uses it when the check returns Ok.
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckSurveyStatusForTextQuestion(survey),
                    new AddTextQuestionWithValidation(text, parentSectionId, survey, validation));
        }

        /// <summary>
        /// Status gate for addRatingQuestion; RatingLookupErrorMessage is the converter object
        /// given to mapMessages.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForRating(SurveyDefinition _arg9)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new RatingLookupErrorMessage(), ManageSurvey.validateSurveyEditStatus(_arg9));
        }

        /// <summary>
        /// Parent-info check for rating questions, with messages converted by
        /// SectionLookupErrorMessage.
        /// </summary>
        internal static Result<QuestionParentInfo, DomainMessage> CheckParentInfoForRating(QuestionParentInfo parentInfo, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, QuestionParentInfo>(new SectionLookupErrorMessage(), ManageSurvey.validateQuestionParentSurveyInfo(parentInfo, survey));
        }

        /// <summary>
        /// min and max are forwarded to AddRatingQuestionToSection exactly as given, alongside the
        /// text, parent info and survey.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1, 1, 1 })]
        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> addRatingQuestion(string text, QuestionParentInfo parentSectionId, int min, int max, SurveyDefinition survey)
        {
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckSurveyStatusForRating(survey),
                    new AddRatingQuestionToSection(text, parentSectionId, min, max, survey));
        }

        /// <summary>
        /// Status gate for updateRatingQuestionRanges, converting messages with
        /// RatingValidationErrorMessage.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForRatingRanges(SurveyDefinition _arg11)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new RatingValidationErrorMessage(), ManageSurvey.validateSurveyEditStatus(_arg11));
        }

        /// <summary>
        /// Returns only the updated SurveyDefinition, whereas the add operations also return the
        /// new item. UpdateRatingRangeInSurvey receives the question id, both range ends and the
        /// survey.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> updateRatingQuestionRanges(SurveyItemId.T questionId, int min, int max, SurveyDefinition survey)
        {
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ManageSurvey.CheckSurveyStatusForRatingRanges(survey),
                    new UpdateRatingRangeInSurvey(questionId, min, max, survey));
        }

        /// <summary>
        /// Status gate for addDateQuestion, converting messages with QuestionTextErrorMessage.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForDate(SurveyDefinition _arg13)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new QuestionTextErrorMessage(), ManageSurvey.validateSurveyEditStatus(_arg13));
        }

        /// <summary>
        /// Parent-info check for date questions, with messages converted by HelpTextErrorMessage.
        /// </summary>
        internal static Result<QuestionParentInfo, DomainMessage> CheckParentInfoForDate(QuestionParentInfo parentInfo, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, QuestionParentInfo>(new HelpTextErrorMessage(), ManageSurvey.validateQuestionParentSurveyInfo(parentInfo, survey));
        }

        /// <summary>
        /// The continuation here is AddPlainTextQuestionToSection, which receives only the text,
        /// the parent info and the survey; no display type or validation is passed.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> addDateQuestion(string text, QuestionParentInfo parentSectionId, SurveyDefinition survey)
        {
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckSurveyStatusForDate(survey),
                    new AddPlainTextQuestionToSection(text, parentSectionId, survey));
        }

        /// <summary>
        /// Status gate for addImageQuestion, converting messages with SectionTitleErrorMessage.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForImage(SurveyDefinition _arg15)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new SectionTitleErrorMessage(), ManageSurvey.validateSurveyEditStatus(_arg15));
        }

        /// <summary>
        /// Parent-info check for image questions, with messages converted by
        /// DisplayTypeErrorMessage.
        /// </summary>
        internal static Result<QuestionParentInfo, DomainMessage> CheckParentInfoForImage(QuestionParentInfo parentInfo, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, QuestionParentInfo>(new DisplayTypeErrorMessage(), ManageSurvey.validateQuestionParentSurveyInfo(parentInfo, survey));
        }

        /// <summary>
        /// The continuation is AddDisplayedQuestionToSection, invoked with the text, parent info
        /// and survey only after the image status check returns Ok.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        public static Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> addImageQuestion(string text, QuestionParentInfo parentSectionId, SurveyDefinition survey)
        {
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.CheckSurveyStatusForImage(survey),
                    new AddDisplayedQuestionToSection(text, parentSectionId, survey));
        }

        /// <summary>
        /// Rebuilds a question with updateTextFunc applied to its common part, the Common field
        /// of each question variant. All type-specific data (options, validation, rating ends) is kept
        /// as it was.
        /// </summary>
        internal static FSharpOption<SurveyItem> ApplyTextUpdate(FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc, SurveyItem _arg17, Unit unitVar)
        {
            // The as-cast expects a SurveyQuestion. updateSurveyQuestionCommon sends sections and
            // forms away before calling this method.
            var _arg18 = _arg17 as SurveyItem.SurveyQuestion;
            var item = _arg18.item;
            var _arg19 = item.Question;
            QuestionItem modified;
            // Each branch rebuilds the question in the same case it came in. For example, a Rating
            // stays a Rating with its Min and Max, and gets a new QuestionItem with the original
            // Id, ParentInfo, Order and Rules.
            if (_arg19.IsSingleChoice)
            {
                var item_1 = ((SurveyQuestion.SingleChoice)_arg19).item;
                modified = new QuestionItem(item.Id, item.ParentInfo, SurveyQuestion.NewSingleChoice(new SingleOptionQuestion(updateTextFunc.Invoke(item_1.Common), item_1.Options)), item.Order, item.Rules);
            }
            else
            {
                if (_arg19.IsMultiChoice)
                {
                    var item_1 = ((SurveyQuestion.MultiChoice)_arg19).item;
                    modified = new QuestionItem(item.Id, item.ParentInfo, SurveyQuestion.NewMultiChoice(new MultiOptionQuestion(updateTextFunc.Invoke(item_1.Common), item_1.Options)), item.Order, item.Rules);
                }
                else
                {
                    if (_arg19.IsSingleText)
                    {
                        var item_1 = ((SurveyQuestion.SingleText)_arg19).item;
                        modified = new QuestionItem(item.Id, item.ParentInfo, SurveyQuestion.NewSingleText(new SingleTextQuestion(updateTextFunc.Invoke(item_1.Common), item_1.Validation)), item.Order, item.Rules);
                    }
                    else
                    {
                        if (_arg19.IsRating)
                        {
                            var item_1 = ((SurveyQuestion.Rating)_arg19).item;
                            modified = new QuestionItem(item.Id, item.ParentInfo, SurveyQuestion.NewRating(new RatingQuestion(updateTextFunc.Invoke(item_1.Common), item_1.Min, item_1.Max)), item.Order, item.Rules);
                        }
                        else
                        {
                            if (_arg19.IsDate)
                            {
                                var item_1 = ((SurveyQuestion.Date)_arg19).item;
                                modified = new QuestionItem(item.Id, item.ParentInfo, SurveyQuestion.NewDate(new DateQuestion(updateTextFunc.Invoke(item_1.Common))), item.Order, item.Rules);
                            }
                            else
                            {
                                // Any question that none of the five earlier tests matched is cast
                                // to Image here.
                                var item_1 = ((SurveyQuestion.Image)_arg19).item;
                                modified = new QuestionItem(item.Id, item.ParentInfo, SurveyQuestion.NewImage(new ImageQuestion(updateTextFunc.Invoke(item_1.Common))), item.Order, item.Rules);
                            }
                        }
                    }
                }
            }

            // Whichever branch ran, the result is Some, so a question item never yields None from
            // this method.
            return FSharpOption<SurveyItem>.Some(
                SurveyItem.NewSurveyQuestion(modified));
        }

        /// <summary>
        /// Returns null, which is how FSharpOption represents None, for a section or a form, so a
        /// null result means no change was made. Every other item goes to ApplyTextUpdate, with
        /// null passed as the unit argument because that is unit's runtime value in F#.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1 })]
        internal static FSharpOption<SurveyItem> updateSurveyQuestionCommon(SurveyItem question, FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateTextFunc)
        {
            var _arg16 = question;
            if (_arg16 is SurveyItem.SurveySection)
            {
                return null;
            }
            else
            {
                if (_arg16 is SurveyItem.SurveyForm)
                {
                    return null;
                }
                else
                {
                    return ManageSurvey.ApplyTextUpdate(updateTextFunc, question, null);
                }
            }
        }

        /// <summary>
        /// Status gate for updateQuestionText, converting messages with ParentSectionErrorMessage.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForTextUpdate(SurveyDefinition _arg21)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new ParentSectionErrorMessage(), ManageSurvey.validateSurveyEditStatus(_arg21));
        }

        /// <summary>
        /// Runs findQuestion for the id and converts its string messages with
        /// ItemLookupErrorMessage. On success the Ok value is the found SurveyItem.
        /// </summary>
        internal static Result<SurveyItem, DomainMessage> LookupQuestion(SurveyItemId.T questionId, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyItem>(new ItemLookupErrorMessage(), ManageSurvey.findQuestion(questionId, survey));
        }

        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> updateQuestionText(string text, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            // UpdateQuestionText wraps the text as a function from SurveyQuestionCommon to
            // SurveyQuestionCommon, the same shape that ApplyTextUpdate accepts. It is built
            // before the status check but only applied if the continuation runs.
            FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateFunc = new UpdateQuestionText(text);
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ManageSurvey.CheckSurveyStatusForTextUpdate(survey),
                    new UpdateQuestionTextInSurvey(questionId, survey, updateFunc));
        }

        /// <summary>
        /// Status gate for updateQuestionHelp, converting messages with QuestionUpdateErrorMessage.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForHelpUpdate(SurveyDefinition _arg23)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new QuestionUpdateErrorMessage(), ManageSurvey.validateSurveyEditStatus(_arg23));
        }

        /// <summary>
        /// Same lookup as LookupQuestion, but the findQuestion messages are converted with
        /// ItemUpdateErrorMessage.
        /// </summary>
        internal static Result<SurveyItem, DomainMessage> LookupQuestionForHelp(SurveyItemId.T questionId, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyItem>(new ItemUpdateErrorMessage(), ManageSurvey.findQuestion(questionId, survey));
        }

        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> updateQuestionHelp(string help, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            // Help text is wrapped in the same common-part update shape as question text, so both
            // edits go through one rebuild path in ApplyTextUpdate.
            FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateFunc = new UpdateQuestionHelp(help);
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ManageSurvey.CheckSurveyStatusForHelpUpdate(survey),
                    new UpdateQuestionHelpInSurvey(questionId, survey, updateFunc));
        }

        /// <summary>
        /// Status gate for updateDisplayType, converting messages with HelpUpdateErrorMessage.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForDisplayType(SurveyDefinition _arg25)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new HelpUpdateErrorMessage(), ManageSurvey.validateSurveyEditStatus(_arg25));
        }

        /// <summary>
        /// Finds the question for a display-type change and converts the findQuestion messages with
        /// DisplayUpdateErrorMessage.
        /// </summary>
        internal static Result<SurveyItem, DomainMessage> LookupQuestionForDisplay(SurveyItemId.T questionId, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyItem>(new DisplayUpdateErrorMessage(), ManageSurvey.findQuestion(questionId, survey));
        }

        /// <summary>
        /// Checks that displayType suits the question's kind and, on success, returns question
        /// unchanged; the display type is not written into the item here.
        /// ApplyDisplayTypeToQuestion passes the same item as both question and _arg26, one to
        /// return and one to inspect. An Ok result carries an empty message list, and a Bad result
        /// carries a single UpdateDisplayType message.
        /// </summary>
        internal static Result<SurveyItem, DomainMessage> ApplyDisplayType(QuestionDisplayType displayType, SurveyItem question, SurveyItem _arg26, Unit unitVar)
        {
            var _arg27 = _arg26 as SurveyItem.SurveyQuestion;
            var item = _arg27.item;
            var _arg28 = item.Question;
            // A single-choice question accepts the Dropdown, LongListSingleOption and RadioList
            // types. Any other type, such as CheckboxList, gives Bad "Single Choice Invalid
            // Display Type".
            if (_arg28.IsSingleChoice)
            {
                var _arg29 = displayType;
                if (_arg29.IsDropdownDisplayType)
                {
                    return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                }
                else
                {
                    if (_arg29.IsLongListSingleOptionDisplayType)
                    {
                        return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                    }
                    else
                    {
                        if (_arg29.IsRadioListDisplayType)
                        {
                            return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                        }
                        else
                        {
                            return Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new[] { DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType("Single Choice Invalid Display Type") }));
                        }
                    }
                }
            }
            else
            {
                // A multi-choice question accepts the CheckboxList and LongListMultiOption types.
                // For example, Dropdown on a multi-choice question fails both tests and returns
                // the multi-choice error.
                if (_arg28.IsMultiChoice)
                {
                    var _arg30 = displayType;
                    if (_arg30.IsCheckboxListDisplayType)
                    {
                        return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                    }
                    else
                    {
                        if (_arg30.IsLongListMultiOptionDisplayType)
                        {
                            return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                        }
                        else
                        {
                            return Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new[] { DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType("Multi Choice Invalid Display Type") }));
                        }
                    }
                }
                else
                {
                    // Text, rating and date questions each accept exactly one matching display
                    // type and reject every other one with a message naming their kind.
                    if (_arg28.IsSingleText)
                    {
                        var _arg31 = displayType;
                        if (_arg31.IsTextboxDisplayType)
                        {
                            return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                        }
                        else
                        {
                            return Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new[] { DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType("Textbox invalid display type") }));
                        }
                    }
                    else
                    {
                        if (_arg28.IsRating)
                        {
                            var _arg32 = displayType;
                            if (_arg32.IsRatingDisplayType)
                            {
                                return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                            }
                            else
                            {
                                return Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new[] { DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType("Rating invalid display type") }));
                            }
                        }
                        else
                        {
                            if (_arg28.IsDate)
                            {
                                var _arg33 = displayType;
                                if (_arg33.IsDateDisplayType)
                                {
                                    return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                                }
                                else
                                {
                                    return Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new[] { DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType("Date invalid display type") }));
                                }
                            }
                            else
                            {
                                // This remaining case is handled as an image question and accepts
                                // only the Image display type.
                                var _arg34 = displayType;
                                if (_arg34.IsImageDisplayType)
                                {
                                    return Result<SurveyItem, DomainMessage>.NewOk(question, ListModule.Empty<DomainMessage>());
                                }
                                else
                                {
                                    return Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new[] { DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType("Image invalid display type") }));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only SurveyQuestion items reach ApplyDisplayType, so its cast always has a question to
        /// work on. Any other item, such as a section or form, gets Bad with the message "Invalid".
        /// </summary>
        internal static Result<SurveyItem, DomainMessage> ApplyDisplayTypeToQuestion(QuestionDisplayType displayType, SurveyItem question)
        {
            var _arg24 = question;
            if (_arg24 is SurveyItem.SurveyQuestion)
            {
                return ManageSurvey.ApplyDisplayType(displayType, question, question, null);
            }
            else
            {
                return Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new[] { DomainMessage.NewSurveyCreation_EditQuestion_UpdateDisplayType("Invalid") }));
            }
        }

        /// <summary>
        /// displayType goes into the UpdateQuestionDisplayType function and is also passed directly
        /// to DisplayTypeUpdateStatusHandler. The handler therefore has the raw value as well as
        /// the common-part update, and it runs only after the status check is Ok.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> updateDisplayType(QuestionDisplayType displayType, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            FSharpFunc<SurveyQuestionCommon, SurveyQuestionCommon> updateFunc = new UpdateQuestionDisplayType(displayType);
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ManageSurvey.CheckSurveyStatusForDisplayType(survey),
                    new DisplayTypeUpdateStatusHandler(displayType, questionId, survey, updateFunc));
        }

        /// <summary>
        /// Status gate for removeQuestion, converting messages with InvalidQuestionMessageFactory.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForRemoval(SurveyDefinition _arg35)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new InvalidQuestionMessageFactory(), ManageSurvey.validateSurveyEditStatus(_arg35));
        }

        /// <summary>
        /// Finds the question to be removed and converts the findQuestion messages with
        /// InvalidFormMessageFactory.
        /// </summary>
        internal static Result<SurveyItem, DomainMessage> LookupQuestionForRemoval(SurveyItemId.T questionId, SurveyDefinition survey)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyItem>(new InvalidFormMessageFactory(), ManageSurvey.findQuestion(questionId, survey));
        }

        /// <summary>
        /// ItemRemovalStatusHandler receives the id and survey and is invoked only when
        /// CheckSurveyStatusForRemoval returns Ok. The result is the survey alone, not the removed
        /// item.
        /// </summary>
        [CompilationArgumentCounts(new[] { 1, 1 })]
        public static Result<SurveyDefinition, DomainMessage> removeQuestion(SurveyItemId.T questionId, SurveyDefinition survey)
        {
            return Trial.trial.
                Bind<SurveyDefinitionStatus, DomainMessage, SurveyDefinition>(ManageSurvey.CheckSurveyStatusForRemoval(survey),
                    new ItemRemovalStatusHandler(questionId, survey));
        }

        /// <summary>
        /// Another status gate built on validateSurveyEditStatus, this one converting messages with
        /// InvalidSectionMessageFactory.
        /// </summary>
        internal static Result<SurveyDefinitionStatus, DomainMessage> CheckSurveyStatusForEdit(SurveyDefinition _arg38)
        {
            return ChessieExtend.mapMessages<string, DomainMessage, SurveyDefinitionStatus>(new InvalidSectionMessageFactory(), ManageSurvey.validateSurveyEditStatus(_arg38));
        }
    }
}
