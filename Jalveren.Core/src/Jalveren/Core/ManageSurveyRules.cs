/*
 * Adds validation, skip, image-attachment and comment rules to one question of a survey
 * definition, and removes rules by id, always building a new SurveyDefinition for the result. Each
 * public method runs the same chain: validateSurveyEditStatus, then a FindSurveyItemFor… lookup
 * that turns findQuestion's string error into AddRule_QuestionNotFound, then an Extract… check on
 * the kind of item, and only then builds the rule. The steps are linked with Chessie's Bind, so
 * the first Bad result is returned and later steps never run. On success the question is rebuilt
 * with its new rule list and placed as the last item, after survey.ExcludeSurveyItem for that id.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Chessie.ErrorHandling;
using Chessie.ErrorHandling.CSharp;
using static Chessie.ErrorHandling.Trial;
using static Jalveren.Core.ManageSurvey;

namespace Jalveren.Core
{
    public static partial class ManageSurveyRules
    {
        /// <summary>
        /// Gate for every public method here: only a survey whose Status equals Edit may have rules
        /// added or removed. On success the Ok value is the status itself, which every caller
        /// ignores; they only need the chain to go on.
        /// </summary>
        internal static Result<SurveyDefinitionStatus,DomainMessage> validateSurveyEditStatus(SurveyDefinition survey)
        {
            // Any status other than Edit, whatever case it is, takes the failure branch.
            if (!survey.Status.Equals(SurveyDefinitionStatus.Edit))
            {
                // The Bad result carries a one-element message list. Removal returns this same
                // AddRule_InvalidSurveyStatus case, because it shares this check.
                return Result<SurveyDefinitionStatus, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(DomainMessage.NewSurveyCreation_AddRule_InvalidSurveyStatus ("Invalid Status"), FSharpList<DomainMessage>.Empty));
            }
            else
            {
                // No warnings are attached, so the callers' Bind merges an empty list into the
                // later results.
                return Result<SurveyDefinitionStatus, DomainMessage>.NewOk(survey.Status, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// The lookup's string error is wrapped as AddRule_QuestionNotFound, so a missing question shows up as
        /// a domain message and not a raw string.
        /// </summary>
        internal static Result<SurveyItem,DomainMessage> FindSurveyItemForRequired(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));
        /// <summary>
        /// Accepts an item only if it is a question, of any question kind, and unwraps its
        /// QuestionItem. Any other SurveyItem case fails with AddRule_InvalidQuestionType.
        /// </summary>
        internal static Result<QuestionItem,DomainMessage> ExtractQuestionForRequired(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                // The cast cannot fail, because the type test above has just passed.
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                // q.item is the QuestionItem whose Id, ParentInfo, Question, Order and Rules the
                // caller copies into the rebuilt question.
                return Result<QuestionItem, DomainMessage>.NewOk(q.item, FSharpList<DomainMessage>.Empty);
            }
            else
            {
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Required - Is not a question");
                // A single message is wrapped in a one-element list, which is the shape Bad
                // expects.
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        // adding required rule to a question
        public static Result<SurveyDefinition, DomainMessage> addRequiredRuleToQuestion (FSharpOption<string> message, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            // An F# None option reaches C# as null, so a missing message takes the default text.
            // Some(x) uses x as given.
            var ruleMessage = message == null ? "This is a required field" : message.Value;
            // The status check runs first, so a survey outside Edit fails with the status error
            // even when the question id is also unknown.
            var validateStatusResult = validateSurveyEditStatus(survey);
            // Each Bind runs its lambda only on Ok. The lookup uses questionId, the extraction
            // receives the found item (_arg4), and the innermost lambda receives the unwrapped
            // QuestionItem (_arg5).
            return validateStatusResult.Bind(_arg3 => FindSurveyItemForRequired(questionId, survey).Bind(_arg4 => ExtractQuestionForRequired(_arg4).Bind(_arg5 => {
                    // The rule is built only after all checks pass, so a rejected request creates
                    // no rule.
                    var newRule = createRequiredQuestionRule (ruleMessage);
                    // Cons puts the new rule at the head, so rules [A, B] become [R, A, B].
                    // Calling this twice leaves two required rules, because nothing here looks for
                    // an existing one. The Order value is copied unchanged, even though the
                    // question's position in the item list changes.
                    var updatedQuestion = SurveyItem.NewSurveyQuestion(
                        new QuestionItem(
                            _arg5.Id,
                            _arg5.ParentInfo,
                            _arg5.Question,
                            _arg5.Order,
                            FSharpList<QuestionRule>.Cons(newRule, _arg5.Rules)
                        )
                    );
                    // replace out of date update
                    return Result<SurveyDefinition, DomainMessage>.NewOk(
                            new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(questionId), FSharpList<SurveyItem>.Cons(updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                            FSharpList<DomainMessage>.Empty);
                    
                })));
        }

        /// <summary>
        /// Removal uses the same lookup and AddRule_QuestionNotFound wrapping as the add methods.
        /// </summary>
        internal static Result<SurveyItem,DomainMessage> FindSurveyItemForRemoval(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));
        /// <summary>
        /// Same test and same InvalidQuestionType message text as ExtractQuestionForRequired, kept
        /// as a separate member for the removal chain.
        /// </summary>
        internal static Result<QuestionItem,DomainMessage> ExtractQuestionForRemoval(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                // Any question kind can have its rules removed; only non-question items are
                // refused.
                return Result<QuestionItem, DomainMessage>.NewOk(q.item, FSharpList<DomainMessage>.Empty);
            }
            else
            {
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Required - Is not a question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        //remove rule from question
        public static Result<SurveyDefinition, DomainMessage> removeRuleFromQuestion (SurveyItemId.T questionId, QuestionRuleId.T ruleId, SurveyDefinition survey)
        {
            // Removal is refused too unless the survey is in Edit status.
            var validateStatusResult = validateSurveyEditStatus(survey);
            // Checks run in this order: status, then whether questionId exists, then whether the
            // item is a question. The first failure is returned.
            return validateStatusResult.Bind(_arg2 => FindSurveyItemForRemoval(questionId, survey).Bind(_arg3 => ExtractQuestionForRemoval(_arg3).Bind(_arg4 => {
                    // Filter keeps each rule whose GetId differs from ruleId, so all rules with
                    // that id are dropped at once. An id that matches no rule is not an error: the
                    // result is Ok and rules [A, B] stay [A, B], but the question is still rebuilt
                    // and moved to the end of the item list.
                    var updatedQuestion = SurveyItem.NewSurveyQuestion(
                        new QuestionItem(
                            _arg4.Id,
                            _arg4.ParentInfo,
                            _arg4.Question,
                            _arg4.Order,
                            ListModule.Filter (FSharpFunc<QuestionRule, bool>.FromConverter((x) => !x.GetId.Equals(ruleId)), _arg4.Rules)
                        )
                    );
                    // The rebuilt survey keeps the current Status, so a later rule change still
                    // passes the Edit check.
                    return Result<SurveyDefinition, DomainMessage>.NewOk(
                        new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(questionId), FSharpList<SurveyItem>.Cons (updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                        FSharpList<DomainMessage>.Empty);
                    

                })));
        }

        /// <summary>
        /// Lookup for the regex chain; it wraps findQuestion's string error the same way as the
        /// other Find… members.
        /// </summary>
        internal static Result<SurveyItem,DomainMessage> FindSurveyItemForRegex(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));
        /// <summary>
        /// Stricter than the required-rule check: the item must be a question and its Question must
        /// be the SingleText case. Choice questions and any other question kind are rejected.
        /// </summary>
        internal static Result<QuestionItem,DomainMessage> ExtractTextQuestionForRegex(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                var surveyQ = q.item;
                // Comparing Tag tests the union case without a cast. A question that is not text
                // falls through to the failure below.
                if (surveyQ.Question.Tag == SurveyQuestion.Tags.SingleText)
                {
                    // The QuestionItem is returned unchanged; only its kind was checked.
                    return Result<QuestionItem, DomainMessage>.NewOk(surveyQ, FSharpList<DomainMessage>.Empty);
                }
                // Two different messages let a caller tell a non-question item apart from a
                // question of the wrong kind.
                var t = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Regex - Is not a text question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(t, FSharpList<DomainMessage>.Empty));
            }
            else
            {
                // Reached only when the item itself is not a question, before any look at question
                // kind.
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Regex - Is not a question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        //add text regex rule
        public static Result<SurveyDefinition, DomainMessage> addTextRegexRule(string regex, FSharpOption<string> message, SurveyItemId.T questionid, SurveyDefinition survey)
        {
            // Default text used when message is None, which arrives as null.
            var ruleMessage = message == null ? "Fails validation" : message.Value;
            // An Edit-status failure here stops the chain before the question is looked up.
            var validateStatusResult = validateSurveyEditStatus(survey);
            
            // The regex string is not parsed or checked in this method; it reaches createRegexRule
            // exactly as given.
            return validateStatusResult.Bind(_arg4 => FindSurveyItemForRegex(questionid, survey).Bind(_arg5 => ExtractTextQuestionForRegex(_arg5).Bind(_arg6 => {

                
                // Built inside the last Bind, after the text-question check, with the message
                // defaulted above.
                var matchRule = createRegexRule(regex, ruleMessage);

                // replace out of date update
                var updatedQuestion = SurveyItem.NewSurveyQuestion(new QuestionItem(
                        _arg6.Id,
                        _arg6.ParentInfo,
                        _arg6.Question,
                        _arg6.Order,
                        FSharpList<QuestionRule>.Cons(matchRule, _arg6.Rules)
                    ));
                // The returned survey keeps every other field as it was, including its status.
                // Only the item list differs.
                return Result<SurveyDefinition, DomainMessage>.NewOk(
                            new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(questionid), FSharpList<SurveyItem>.Cons(updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                            FSharpList<DomainMessage>.Empty);
            })));
        }

        /// <summary>
        /// Lookup for the email chain; its failure is the same AddRule_QuestionNotFound case as in
        /// the other chains.
        /// </summary>
        internal static Result<SurveyItem,DomainMessage> FindSurveyItemForEmail(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));
        /// <summary>
        /// Email rules, like regex, numeric and date rules, are allowed only on SingleText
        /// questions. The failure messages name the email rule.
        /// </summary>
        internal static Result<QuestionItem,DomainMessage> ExtractTextQuestionForEmail(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                var surveyQ = q.item;
                if (surveyQ.Question.Tag == SurveyQuestion.Tags.SingleText)
                {
                    return Result<QuestionItem, DomainMessage>.NewOk(surveyQ, FSharpList<DomainMessage>.Empty);
                }
                var t = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Email - Is not a text question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(t, FSharpList<DomainMessage>.Empty));
            }
            else
            {
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Email - Is not a question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        /// <summary>
        /// Adds an email-format rule built on a fixed pattern; the caller chooses only the message
        /// and the question.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> addEmailRule(FSharpOption<string> message, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            const string EMAIL_REGEX = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
            // The default message applies only when message is None.
            var ruleMessage = message == null ? "Please enter a valid email" : message.Value;    
            var validateStatusResult = validateSurveyEditStatus (survey);
            // Status, lookup and text-question checks run in that order before the rule is made.
            return validateStatusResult.Bind(_arg4 => FindSurveyItemForEmail(questionId, survey).Bind(_arg5 => ExtractTextQuestionForEmail(_arg5).Bind(_arg6 => {
                    // createEmailRule receives the fixed pattern together with the message.
                    var emailRule = createEmailRule(EMAIL_REGEX, ruleMessage);
                    // The new rule goes to the head of the existing list. Earlier rules stay,
                    // including any earlier email rule.
                    var updatedQuestion = SurveyItem.NewSurveyQuestion(new QuestionItem(
                            _arg6.Id,
                            _arg6.ParentInfo,
                            _arg6.Question,
                            _arg6.Order,
                            FSharpList<QuestionRule>.Cons(emailRule, _arg6.Rules)
                    ));
                    // Only the item list differs from the input survey: this question is put after
                    // the rest.
                    return Result<SurveyDefinition, DomainMessage>.NewOk(
                            new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(questionId), FSharpList<SurveyItem>.Cons(updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                            FSharpList<DomainMessage>.Empty);
            })));
            
        }

        internal static Result<SurveyItem,DomainMessage> FindSurveyItemForNumeric(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));
        /// <summary>
        /// Same SingleText requirement as the regex and email checks; only the message text
        /// differs.
        /// </summary>
        internal static Result<QuestionItem,DomainMessage> ExtractTextQuestionForNumeric(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                var surveyQ = q.item;
                if (surveyQ.Question.Tag == SurveyQuestion.Tags.SingleText)
                {
                    return Result<QuestionItem, DomainMessage>.NewOk(surveyQ, FSharpList<DomainMessage>.Empty);
                }
                var t = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Numeric - Is not a text question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(t, FSharpList<DomainMessage>.Empty));
            }
            else
            {
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Required - Is not a question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        /// <summary>
        /// Adds a digits-only rule to a SingleText question.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> addNumericRule(FSharpOption<string> message, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            // Allows only ASCII digits from start to end, so "042" matches while "-4", "4.5" and
            // "1 000" do not.
            const string NUMBER = @"^[0-9]*$";
	        // Default message when message is None.
	        var ruleMessage = message == null ? "Please enter a valid number" : message.Value;
            var validateStatusResult = validateSurveyEditStatus(survey);
            // Same three-step chain; the numeric rule is built only after it has passed.
            return validateStatusResult.Bind(_arg4 => FindSurveyItemForNumeric(questionId, survey).Bind(_arg5 => ExtractTextQuestionForNumeric(_arg5).Bind(_arg6 => {
                // The fixed pattern and the message are passed to createNumberRule.
                var numberRule = createNumberRule(NUMBER, ruleMessage);
                // The new rule goes in front of the question's existing rules.
                var updatedQuestion = SurveyItem.NewSurveyQuestion(new QuestionItem(
                        _arg6.Id,
                        _arg6.ParentInfo,
                        _arg6.Question,
                        _arg6.Order,
                        FSharpList<QuestionRule>.Cons(numberRule, _arg6.Rules)
                ));
                // The updated question is appended as the last item in the rebuilt survey.
                return Result<SurveyDefinition, DomainMessage>.NewOk(
                        new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(questionId), FSharpList<SurveyItem>.Cons(updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                        FSharpList<DomainMessage>.Empty);
            })));
        }

        /// <summary>
        /// Lookup for the date chain; its error wrapping is the same as in every other Find…
        /// member.
        /// </summary>
        internal static Result<SurveyItem,DomainMessage> FindSurveyItemForDate(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));
        /// <summary>
        /// Date rules also require a SingleText question; the message names the date rule.
        /// </summary>
        internal static Result<QuestionItem,DomainMessage> ExtractTextQuestionForDate(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                var surveyQ = q.item;
                if (surveyQ.Question.Tag == SurveyQuestion.Tags.SingleText)
                {
                    return Result<QuestionItem, DomainMessage>.NewOk(surveyQ, FSharpList<DomainMessage>.Empty);
                }
                var t = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Date - Is not a text question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(t, FSharpList<DomainMessage>.Empty));
            }
            else
            {
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Required - Is not a question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        /// <summary>
        /// Adds a date-range rule to a SingleText question. Either bound may be left out.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> addDateRule(FSharpOption<string> message, FSharpOption<DateTime> dateStart, FSharpOption<DateTime> dateEnd, SurveyItemId.T questionId, SurveyDefinition survey)
        {
            // A missing start becomes DateTime.MinValue and leaves the range open below. A missing
            // end, just after this line, becomes DateTime.MaxValue and leaves it open above. With
            // both None the range covers every DateTime value.
            var startDate = dateStart == null ? DateTime.MinValue : dateStart.Value;
            var endDate = dateEnd == null ? DateTime.MaxValue : dateEnd.Value;
            // Default message when message is None.
            var ruleMessage = message == null ? "Please enter a valid date" : message.Value;
            // The bounds are resolved before the status check, but they are used only if every
            // check passes.
            var validateStatusResult = validateSurveyEditStatus(survey);
            return validateStatusResult.Bind(_arg6 => FindSurveyItemForDate(questionId, survey).Bind(_arg7 => ExtractTextQuestionForDate(_arg7).Bind(_arg8 => {
                // createDateRule gets the resolved bounds rather than the options, so MinValue or
                // MaxValue stand where None was given.
                var dateRule = createDateRule(startDate, endDate, ruleMessage);
                // The date rule goes to the head of the rule list; existing rules are kept after
                // it.
                var updatedQuestion = SurveyItem.NewSurveyQuestion(new QuestionItem(
                        _arg8.Id,
                        _arg8.ParentInfo,
                        _arg8.Question,
                        _arg8.Order,
                        FSharpList<QuestionRule>.Cons(dateRule, _arg8.Rules)));

                // The rebuilt survey puts this question last in the item list.
                return Result<SurveyDefinition, DomainMessage>.NewOk(
                        new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(questionId), FSharpList<SurveyItem>.Cons(updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                        FSharpList<DomainMessage>.Empty);
            })));
        }

        /// <summary>
        /// General lookup that addSkipRule uses twice, once for the skipped question and once for
        /// the trigger question. Both failures use AddRule_QuestionNotFound.
        /// </summary>
        internal static Result<SurveyItem,DomainMessage> FindSurveyItemById(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));

        /// <summary>
        /// The trigger of a skip rule must be a choice question. SingleChoice and MultiChoice pass;
        /// every other question kind and every non-question item fail with
        /// AddRule_InvalidQuestionType.
        /// </summary>
        internal static Result<QuestionItem, DomainMessage> ExtractQuestionForSkip(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                var surveyQ = q.item;
                switch (surveyQ.Question.Tag)
                {
                // Both choice cases return the QuestionItem unchanged; only its kind is checked.
                case (SurveyQuestion.Tags.MultiChoice):
                    return Result<QuestionItem, DomainMessage>.NewOk(surveyQ, FSharpList<DomainMessage>.Empty);
                case (SurveyQuestion.Tags.SingleChoice):
                    return Result<QuestionItem, DomainMessage>.NewOk(surveyQ, FSharpList<DomainMessage>.Empty);
                default:
                    // The default branch covers every non-choice question kind, text questions
                    // among them.
                    var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Skip - Is not a valid question");
                    return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
                }
            }
            else
            {
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add Rule Required - Is not a question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        /// <summary>
        /// Searches the options of a single-choice or multi-choice question and returns the first
        /// option whose Id equals optionId. Every failing path returns the same
        /// AddRule_OptionNotFound result: a non-question item, another question kind, or no
        /// matching option.
        /// </summary>
        internal static Result<QuestionOption,DomainMessage> FindOptionForSkip(SurveyItem surveyItem, SurveyQuestionOptionId.T optionId)
        {   
            // Created once at the top, so each failure branch below can return the same Bad value.
            var O = DomainMessage.NewSurveyCreation_AddRule_OptionNotFound ("Skip option not found");
            // default
            Result<QuestionOption,DomainMessage> FSResult = Result<QuestionOption, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(O, FSharpList<DomainMessage>.Empty));

            // The item is tested again here because this method gets the SurveyItem, not the
            // unwrapped question.
            if (surveyItem is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)surveyItem;
                var surveyQuestion = q.item;
                var surveyQ = surveyQuestion.Question;
                switch (surveyQ.Tag)
                {
                    case (SurveyQuestion.Tags.SingleChoice):
                    {
                        var scQSurveyQuestion = (SurveyQuestion.SingleChoice)surveyQ;
                        var scQ = scQSurveyQuestion.item;
                        // The options of the single-choice question are searched.
                        var firstSubListSkip = scQ.Options;
                        // TryFind scans the options in list order and stops at the first match. It
                        // yields None, which is null in C#, when no option has that id.
                        FSharpOption<QuestionOption> skippedOption = SeqModule.TryFind<QuestionOption>(FSharpFunc<QuestionOption, bool>.FromConverter(x => x.Id.Equals(optionId)), firstSubListSkip);
                        if (skippedOption == null)
                        {
                            // skip option not found on single choice question
                            return FSResult;
                            
                        }
                        else
                        {
                            // The found option is returned as is; addSkipRule only reads its Id.
                            return Result<QuestionOption, DomainMessage>.NewOk(skippedOption.Value, FSharpList<DomainMessage>.Empty);
                        }
                    }
                    case (SurveyQuestion.Tags.MultiChoice):
                    {
                        // Same search as the single-choice case, but over the multi-choice
                        // options.
                        var mcQSurveyQuestion = (SurveyQuestion.MultiChoice)surveyQ;
                        var mcQ = mcQSurveyQuestion.item;
                        // For multi-choice questions, its options are searched.
                        var subListOption = mcQ.Options;
                        // With duplicate option ids only the first option is found.
                        FSharpOption<QuestionOption> skippedOption = SeqModule.TryFind<QuestionOption>(FSharpFunc<QuestionOption, bool>.FromConverter(x => x.Id.Equals(optionId)), subListOption);
                        if (skippedOption == null)
                        {
                            // skip option not found on multi choice question
                            return FSResult;
                            
                        }
                        else
                        {
                            return Result<QuestionOption, DomainMessage>.NewOk (skippedOption.Value, FSharpList<DomainMessage>.Empty);
                        }
                    }
                    // Other question kinds have no option list to search.
                    default:
                        return FSResult;
                }
            }
            else
            {
                // Not a question at all, so there are no options to search.
                return FSResult;
            }

        }

        // add skip rule
        public static Result<SurveyDefinition, DomainMessage> addSkipRule(SurveyQuestionOptionId.T unskipTriggerOptionId, SurveyItemId.T unskipTriggerQuestionId, SurveyItemId.T skippedQuestionId, SurveyDefinition survey)
        {
            // The rule is stored on the skipped question and refers to the trigger question and
            // option. An Edit status is required first.
            var validateStatusResult = validateSurveyEditStatus(survey);

            // The skipped question is looked up first, so an unknown skipped id is reported before
            // anything about the trigger.
            return validateStatusResult.Bind(_arg8 => FindSurveyItemById(skippedQuestionId, survey).Bind(_arg9 => {
                // The skipped question may be of any question kind. It only has to be a question,
                // unlike the trigger.
                Result<QuestionItem, DomainMessage> skippedQuestionResult;
                if (_arg9 is SurveyItem.SurveyQuestion)
                {
                    SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)_arg9;
                    skippedQuestionResult = Result<QuestionItem, DomainMessage>.NewOk(q.item, FSharpList<DomainMessage>.Empty);
                }
                else
                {
                    var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("skipped survey item should be a question ");
                    skippedQuestionResult = Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
                }
                // The trigger is checked in order: it exists, it is a choice question (_arg13),
                // and unskipTriggerOptionId is one of its options (_arg14). FindOptionForSkip gets
                // the SurveyItem _arg12 because it does its own case tests.
                return skippedQuestionResult.Bind(_arg11 => FindSurveyItemById(unskipTriggerQuestionId, survey).Bind(_arg12 => ExtractQuestionForSkip(_arg12).Bind(_arg13 => FindOptionForSkip(_arg12, unskipTriggerOptionId).Bind(_arg14 => {
                    // The rule records the trigger option's Id and the trigger question's Id. The
                    // skipped question's own id is not passed; the rule is tied to it by being
                    // added to its rule list.
                    var unskipRule = createQuestionSkipRule(_arg14.Id, _arg13.Id);
                    // Only the skipped question (_arg11) gets the new rule; the trigger question
                    // is left as it was.
                    var updatedQuestion = SurveyItem.NewSurveyQuestion(new QuestionItem(
                        _arg11.Id,
                        _arg11.ParentInfo,
                        _arg11.Question,
                        _arg11.Order,
                        FSharpList<QuestionRule>.Cons(unskipRule, _arg11.Rules)));
                    // The item list is rebuilt around skippedQuestionId, not the trigger id, so
                    // the skipped question is the one moved to the end.
                    return Result<SurveyDefinition, DomainMessage>.NewOk(
                        new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(skippedQuestionId), FSharpList<SurveyItem>.Cons (updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                        FSharpList<DomainMessage>.Empty);
                    
                }))));
            }));
        }

        internal static Result<SurveyItem,DomainMessage> FindSurveyItemForImage(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));
        /// <summary>
        /// Image attachment can be enabled on any question kind; only non-question items are
        /// refused.
        /// </summary>
        internal static Result<QuestionItem,DomainMessage> ExtractQuestionForImage(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                return Result<QuestionItem, DomainMessage>.NewOk(q.item, FSharpList<DomainMessage>.Empty);
            }
            else
            {
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add rule image attachment - Is not a question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        /// <summary>
        /// Unlike the validation rules, message is a plain string with no default and is stored as
        /// given.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> addEnableImageAttachmentRule(SurveyItemId.T questionId, string message, SurveyDefinition survey)
        {
            var validateStatusResult = validateSurveyEditStatus (survey);

            // The usual chain of status check, lookup and question check runs before the rule is
            // built.
            return validateStatusResult.Bind(_arg2 => FindSurveyItemForImage(questionId, survey).Bind(_arg3 => ExtractQuestionForImage(_arg3).Bind(_arg4 => {
                    // The rule id is a fresh Guid on each call, so two calls add two rules with
                    // different ids.
                    var newRule = QuestionRule.NewImageAttachmentEnabled (new QuestionImageAttachmentEnabled(
                                        QuestionRuleId.T.NewQuestionRuleId (Guid.NewGuid()), 
                                        message)
                                    );
                    // The attachment rule is put in front of the question's existing rules.
                    var updatedQuestion = SurveyItem.NewSurveyQuestion(new QuestionItem(
                            _arg4.Id,
                            _arg4.ParentInfo,
                            _arg4.Question,
                            _arg4.Order,
                            FSharpList<QuestionRule>.Cons(newRule, _arg4.Rules)));
                    // As in the other methods, the updated question becomes the last item of the
                    // new survey.
                    return Result<SurveyDefinition, DomainMessage>.NewOk(
                        new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(questionId), FSharpList<SurveyItem>.Cons(updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                        FSharpList<DomainMessage>.Empty);
                })));
        }

        internal static Result<SurveyItem,DomainMessage> FindSurveyItemForComment(SurveyItemId.T questionId, SurveyDefinition survey) => ChessieExtend.mapMessages(FSharpFunc<string, DomainMessage>.FromConverter((_arg1) => DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound (_arg1)), findQuestion(questionId, survey));
        /// <summary>
        /// Comments can be enabled on any question kind; the message names the comment rule.
        /// </summary>
        internal static Result<QuestionItem,DomainMessage> ExtractQuestionForComment(SurveyItem question)
        {
            if (question is SurveyItem.SurveyQuestion)
            {
                SurveyItem.SurveyQuestion q = (SurveyItem.SurveyQuestion)question;
                return Result<QuestionItem, DomainMessage>.NewOk(q.item, FSharpList<DomainMessage>.Empty);
            }
            else
            {
                var m = DomainMessage.NewSurveyCreation_AddRule_InvalidQuestionType ("Add rule comment - Is not a question");
                return Result<QuestionItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(m, FSharpList<DomainMessage>.Empty));
            }
        }

        /// <summary>
        /// Same shape as addEnableImageAttachmentRule: the message is a plain string, with no
        /// default.
        /// </summary>
        public static Result<SurveyDefinition, DomainMessage> addEnableCommentRule(SurveyItemId.T questionId, string message, SurveyDefinition survey)
        {
            var validateStatusResult = validateSurveyEditStatus(survey);

            // The lambda parameters are named _i and _j here, but the chain is the same: _i is the
            // found item and _j its QuestionItem.
            return validateStatusResult.Bind(_arg2 => FindSurveyItemForComment(questionId, survey).Bind(_i => ExtractQuestionForComment(_i).Bind(_j => {
                // Each call makes a new Guid, so repeated calls stack separate comment rules.
                var newRule = QuestionRule.NewCommentEnabled (new QuestionCommentEnabled(
                    QuestionRuleId.T.NewQuestionRuleId(Guid.NewGuid()), 
                    message)
                    );
                // The comment rule goes to the head of the rule list.
                var updatedQuestion = SurveyItem.NewSurveyQuestion(new QuestionItem(
                    _j.Id,
                    _j.ParentInfo,
                    _j.Question,
                    _j.Order,
                    FSharpList<QuestionRule>.Cons(newRule, _j.Rules)));
                // The returned survey lists this question last, after the remaining items.
                return Result<SurveyDefinition, DomainMessage>.NewOk(
                    new SurveyDefinition(survey.Id, survey.Name, survey.Intro, survey.MobileOptions, survey.CustomerId, survey.CategoryId, ListModule.Append(survey.ExcludeSurveyItem(questionId), FSharpList<SurveyItem>.Cons(updatedQuestion, FSharpList<SurveyItem>.Empty)), survey.Status, survey.GeoLocationCaptureEnforcement, survey.GeoFencingEnforcement, survey.RespondentRequirement, survey.CustomLabels),
                    FSharpList<DomainMessage>.Empty);
            })));
        }
    }
}
