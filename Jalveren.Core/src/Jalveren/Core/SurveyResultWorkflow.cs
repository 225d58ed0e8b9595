/*
 * Builds and edits immutable survey results. A factory turns a survey definition into a result
 * with one unanswered response item per question, and the update methods return a copy with one
 * field replaced while the result is still initialized or in progress. Answers are checked through
 * Chessie Result chains in which each step is an F# function object. Bind runs the next step only
 * when the previous one is Ok, so the first Bad stops the chain and carries its messages out.
 * Within one question, every rule is run and all failures are gathered before the response item is
 * built. toWorkflowWrapper derives screen progress, and scanAndUpdateSkippedQuestions rewrites
 * question statuses from option-based skip rules.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    public static partial class SurveyResultWorkflow
    {
        /// <summary>
        /// Gives a question a fresh response slot: a new random GUID id, the question's id and
        /// type, status Unanswered, and no response, attachment or comment. Each call yields a
        /// different id, even for the same question.
        /// </summary>
        internal static QuestionResponseItem NewQuestionResponseItem(QuestionItem questionItem)
        {
            return new QuestionResponseItem(
                SurveyQuestionResultId.T.NewSurveyQuestionResultId(Guid.NewGuid()),
                questionItem.Id,
                questionItem.Question.GetQuestionType,
                QuestionResponseStatus.Unanswered,
                QuestionResponse.NoResponse,
                QuestionResponseAttachment.NoAttachment,
                QuestionComment.NoComment);
        }

        /// <summary>
        /// Returns the factory as a curried F# function, so the task and client are fixed now and
        /// the survey definition is supplied later. Every Invoke of the returned function builds a
        /// separate result with its own id and start time.
        /// </summary>
        internal static FSharpFunc<SurveyDefinition, SurveyResult> CreateSurveyResultFactory(FSharpOption<ScoutTask> scoutTask, ClientId.T clientId)
        {
            return new SurveyResultFactory(scoutTask, clientId);
        }

        /// <summary>
        /// Replaces the respondent and keeps every other field; the parameter named userId carries
        /// a SurveyResultRespondent. When the stage is neither initialized nor in progress, the
        /// same instance comes back unchanged and no error is raised.
        /// </summary>
        public static SurveyResult updateRespondent(SurveyResultRespondent userId, SurveyResult surveyResult)
        {
            // This stage guard is shared by all five update methods. A result that has moved past
            // these two stages is returned as it is.
            if (surveyResult.surveyStage.IsSurveyResultInitialized || surveyResult.surveyStage.IsSurveyResultInProgress)
            {
                return new SurveyResult(
                    surveyResult.surveyResultId,
                    surveyResult.surveyId,
                    surveyResult.surveyStage,
                    surveyResult.scoutId,
                    surveyResult.locationId,
                    userId,
                    surveyResult.routeId,
                    surveyResult.startDate,
                    surveyResult.endDate,
                    surveyResult.submittedDate,
                    surveyResult.coordinates,
                    surveyResult.questionResponseItems,
                    surveyResult.scoutTaskId,
                    surveyResult.clientId);
            }
            return surveyResult;
        }

        /// <summary>
        /// Sets the scout to Some(userId). The argument is always wrapped, so this method cannot
        /// clear the scout. The stage rules are the same as in updateRespondent.
        /// </summary>
        public static SurveyResult updateScout(UserId.T userId, SurveyResult surveyResult)
        {
            if (surveyResult.surveyStage.IsSurveyResultInitialized || surveyResult.surveyStage.IsSurveyResultInProgress)
            {
                return new SurveyResult(
                    surveyResult.surveyResultId,
                    surveyResult.surveyId,
                    surveyResult.surveyStage,
                    FSharpOption<UserId.T>.Some(userId),
                    surveyResult.locationId,
                    surveyResult.respondent,
                    surveyResult.routeId,
                    surveyResult.startDate,
                    surveyResult.endDate,
                    surveyResult.submittedDate,
                    surveyResult.coordinates,
                    surveyResult.questionResponseItems,
                    surveyResult.scoutTaskId,
                    surveyResult.clientId);
            }
            return surveyResult;
        }

        /// <summary>
        /// Sets the location to Some(locationId) under the same stage guard. toWorkflowWrapper
        /// later reads this field to fill the wrapper's location GUID.
        /// </summary>
        public static SurveyResult updateLocation(LocationId.T locationId, SurveyResult surveyResult)
        {
            if (surveyResult.surveyStage.IsSurveyResultInitialized || surveyResult.surveyStage.IsSurveyResultInProgress)
            {
                return new SurveyResult(
                    surveyResult.surveyResultId,
                    surveyResult.surveyId,
                    surveyResult.surveyStage,
                    surveyResult.scoutId,
                    FSharpOption<LocationId.T>.Some(locationId),
                    surveyResult.respondent,
                    surveyResult.routeId,
                    surveyResult.startDate,
                    surveyResult.endDate,
                    surveyResult.submittedDate,
                    surveyResult.coordinates,
                    surveyResult.questionResponseItems,
                    surveyResult.scoutTaskId,
                    surveyResult.clientId);
            }
            return surveyResult;
        }

        /// <summary>
        /// Unlike the other updates, this takes the option itself. Passing None clears the stored
        /// coordinates and Some replaces them. Outside the two editable stages the input is
        /// returned untouched.
        /// </summary>
        public static SurveyResult updateCoordinates(FSharpOption<Coordinates> coordinates, SurveyResult surveyResult)
        {
            if (surveyResult.surveyStage.IsSurveyResultInitialized || surveyResult.surveyStage.IsSurveyResultInProgress)
            {
                return new SurveyResult(
                    surveyResult.surveyResultId,
                    surveyResult.surveyId,
                    surveyResult.surveyStage,
                    surveyResult.scoutId,
                    surveyResult.locationId,
                    surveyResult.respondent,
                    surveyResult.routeId,
                    surveyResult.startDate,
                    surveyResult.endDate,
                    surveyResult.submittedDate,
                    coordinates,
                    surveyResult.questionResponseItems,
                    surveyResult.scoutTaskId,
                    surveyResult.clientId);
            }
            return surveyResult;
        }

        /// <summary>
        /// Sets the route to Some(routeId) under the same stage guard. The copy keeps its
        /// surveyResultId, so it stands for the same survey result with a new route.
        /// </summary>
        public static SurveyResult updateRoute(RouteId.T routeId, SurveyResult surveyResult)
        {
            if (surveyResult.surveyStage.IsSurveyResultInitialized || surveyResult.surveyStage.IsSurveyResultInProgress)
            {
                return new SurveyResult(
                    surveyResult.surveyResultId,
                    surveyResult.surveyId,
                    surveyResult.surveyStage,
                    surveyResult.scoutId,
                    surveyResult.locationId,
                    surveyResult.respondent,
                    FSharpOption<RouteId.T>.Some(routeId),
                    surveyResult.startDate,
                    surveyResult.endDate,
                    surveyResult.submittedDate,
                    surveyResult.coordinates,
                    surveyResult.questionResponseItems,
                    surveyResult.scoutTaskId,
                    surveyResult.clientId);
            }
            return surveyResult;
        }

        /// <summary>
        /// Packs a definition and its result, together with display names and screen progress, into
        /// one wrapper. Example: with four screens where the status step marks the first two
        /// completed and the last two pending, currentScreen is the third screen, the total is 4,
        /// pending is 2 and completed is 2.
        /// </summary>
        public static SurveyResultWorkflowWrapper toWorkflowWrapper(SurveyDefinition survey, SurveyResult surveyResult, string respondentName, string locationName, string routeName)
        {
            // Screens come from the definition in their defined order, and that order decides
            // which pending screen becomes current.
            IEnumerable<ScreenInfo> screenOrder = SurveyHelper.getSurveyScreenOrder(survey);
            // Map is lazy, so each of the five enumerations below recomputes screens and calls
            // setCurrentScreenStatus again for every screen. That call must give the same status
            // for the same inputs, or the list and the counts can disagree.
            IEnumerable<ScreenInfo> screens = SeqModule.Map(new ScreenStatusUpdater(survey, surveyResult), screenOrder);
            // TryFind returns the first pending screen in order. It returns None when no screen
            // has the pending status.
            FSharpOption<ScreenInfo> currentScreen = SeqModule.TryFind(new ScreenPendingPredicate(), screens);
            // A screen whose status is neither pending nor completed counts toward the total only,
            // so pending plus completed can be less than the total.
            int pendingCount = SeqModule.Length(SeqModule.Filter(new ScreenPendingCounter(), screens));
            int completedCount = SeqModule.Length(SeqModule.Filter(new ScreenCompletedPredicate(), screens));

            // The wrapper stores a plain Guid rather than an option, so an absent location is
            // passed as Guid.Empty.
            Guid locationGuid = surveyResult.locationId == null
                ? Guid.Empty
                : surveyResult.locationId.Value.Item;

            return new SurveyResultWorkflowWrapper(
                survey,
                surveyResult,
                SeqModule.ToList(screens),
                currentScreen,
                SeqModule.Length(screens),
                pendingCount,
                completedCount,
                respondentName,
                locationName,
                locationGuid,
                routeName);
        }

        /// <summary>
        /// Null, empty or whitespace names mean no attachment. Otherwise only the final path
        /// segment is stored, using the current platform's separator rules; for example,
        /// photos/site/img01.jpg becomes img01.jpg.
        /// </summary>
        internal static QuestionResponseAttachment buildQuestionResponseAttachment(string attachmentFileName)
        {
            if (string.IsNullOrWhiteSpace(attachmentFileName))
            {
                return QuestionResponseAttachment.NoAttachment;
            }
            string picName = Path.GetFileName(attachmentFileName);
            return QuestionResponseAttachment.NewPhoto(new QuestionResponsePhotoAttachment(picName));
        }

        /// <summary>
        /// Whitespace-only input counts as no comment. Any other input is stored exactly as given,
        /// including leading and trailing spaces.
        /// </summary>
        internal static QuestionComment buildComment(string comment)
        {
            if (string.IsNullOrWhiteSpace(comment))
            {
                return QuestionComment.NoComment;
            }
            return QuestionComment.NewComment(comment);
        }

        // Text Input ================================================
        internal static Result<FSharpList<QuestionRule>, DomainMessage> GetTextQuestionRules(SurveyResultWorkflowWrapper workflowWrapper, SurveyItemId.T questionId)
        {
            // Looks the question up by id in the wrapper's definition. Only an item that exists
            // and is a SurveyQuestion yields its rule list. A missing id, or an item of another
            // kind, gives Bad with a single text-response rule failure, which stops any Bind chain
            // built on it.
            FSharpOption<SurveyItem> item = workflowWrapper.SurveyDefinition.GetQuestionById(questionId);
            if (item != null && item.Value is SurveyItem.SurveyQuestion question)
            {
                return Result<FSharpList<QuestionRule>, DomainMessage>.NewOk(question.Item.Rules, FSharpList<DomainMessage>.Empty);
            }
            DomainMessage failure = DomainMessage.NewSurveyResult_BuildTextResponse_RuleFail("Failed to retrieve question rules");
            return Result<FSharpList<QuestionRule>, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
        }

        /// <summary>
        /// Returns a function that turns a rule's message into a one-message Bad, falling back to
        /// defaultMessage when the rule's message is blank. The failure kind is the text-response
        /// rule failure whatever T is.
        /// </summary>
        internal static FSharpFunc<string, Result<T, DomainMessage>> CreateDefaultMessageFailure<T>(string defaultMessage)
        {
            return new DefaultMessageFailure<T>(defaultMessage);
        }

        /// <summary>
        /// Checks one text answer against one rule. A required rule fails only on null, empty or
        /// whitespace text. Regex, email and numeric rules delegate to the rule's ApplyRule and
        /// fail with the rule's message or a fixed default. Any other rule kind passes the text
        /// through as Ok.
        /// </summary>
        internal static Result<string, DomainMessage> ValidateTextRule(string txt, QuestionRule rule)
        {
            if (rule is QuestionRule.GeneralRule generalRule)
            {
                QuestionRequiredRule requiredRule = generalRule.Item.Item;
                // A required rule passes any text with a visible character, so a single space
                // fails but ' a ' passes.
                if (string.IsNullOrWhiteSpace(txt))
                {
                    // Uses the rule's own message when it has one and the built-in message
                    // otherwise. A blank RuleMessage therefore yields "Is a required field".
                    return CreateDefaultMessageFailure<string>("Is a required field").Invoke(requiredRule.RuleMessage);
                }
                return Result<string, DomainMessage>.NewOk(txt, FSharpList<DomainMessage>.Empty);
            }

            if (rule is QuestionRule.TextRule textRule)
            {
                TextRules textRules = textRule.Item;
                // The text rule cases are tested in order. A case that matches none of the three
                // falls through to the final Ok.
                if (textRules is TextRules.RegexRule regexRule)
                {
                    TextQuestion_RegexRule r = regexRule.Item;
                    // Blank text is not short-circuited here, so the regex rule itself decides
                    // whether an empty answer matches. The same holds for the email and numeric
                    // rules below.
                    if (r.ApplyRule(txt))
                    {
                        return Result<string, DomainMessage>.NewOk(txt, FSharpList<DomainMessage>.Empty);
                    }
                    return CreateDefaultMessageFailure<string>("Invalid Regex match").Invoke(r.RuleMessage);
                }
                if (textRules is TextRules.EmailRule emailRule)
                {
                    TextQuestion_EmailRule r = emailRule.Item;
                    if (r.ApplyRule(txt))
                    {
                        return Result<string, DomainMessage>.NewOk(txt, FSharpList<DomainMessage>.Empty);
                    }
                    return CreateDefaultMessageFailure<string>("Invalid email entered").Invoke(r.RuleMessage);
                }
                if (textRules is TextRules.NumericRule numericRule)
                {
                    TextQuestion_NumericRule r = numericRule.Item;
                    if (r.ApplyRule(txt))
                    {
                        return Result<string, DomainMessage>.NewOk(txt, FSharpList<DomainMessage>.Empty);
                    }
                    return CreateDefaultMessageFailure<string>("Invalid number entered").Invoke(r.RuleMessage);
                }
            }

            // This is reached for rule kinds that neither branch handles; the text passes
            // unchanged with no messages.
            return Result<string, DomainMessage>.NewOk(txt, FSharpList<DomainMessage>.Empty);
        }

        /// <summary>
        /// Runs every rule rather than stopping at the first failure, so all messages come back
        /// together. Example: with rules [required, email] and text x, the required rule gives Ok,
        /// and if the email rule rejects x the fold ends Bad with that one message. Two failing
        /// rules give Bad with both messages in rule order. With no rules, the fold keeps its Ok
        /// seed and the text comes back as Ok.
        /// </summary>
        internal static Result<string, DomainMessage> ValidateTextRules(string txt, FSharpList<QuestionRule> rules)
        {
            // The mapped sequence is lazy; the fold below enumerates it once, running each rule in
            // list order.
            IEnumerable<Result<string, DomainMessage>> scannedRules = SeqModule.Map(new TextRuleValidator(txt), rules);
            // The seed is Ok with an empty value list. TextValidationAccumulator switches it to
            // Bad at the first failing rule and from then on only appends messages.
            Result<FSharpList<string>, DomainMessage> folded = SeqModule.Fold(
                new TextValidationAccumulator(),
                Result<FSharpList<string>, DomainMessage>.NewOk(FSharpList<string>.Empty, FSharpList<DomainMessage>.Empty),
                scannedRules);
            // Lift changes only an Ok value, reversing the values that the accumulator prepended.
            // A Bad result passes through untouched.
            Result<FSharpList<string>, DomainMessage> reversed = Trial.lift(new ReverseStringList(), folded);
            // The bound step replaces the collected per-rule values with the original text, so a
            // successful validation returns the input string. A Bad skips this step and is
            // returned as is.
            return Trial.trial.Bind(reversed, new TextValidationResultWrapper(txt));
        }

        // Single Option Input ========================================
        internal static Result<FSharpList<QuestionRule>, DomainMessage> GetSingleOptionQuestionRules(SurveyResultWorkflowWrapper workflowWrapper, SurveyItemId.T questionId)
        {
            // Uses the same lookup as the text version but fails with the single-option rule
            // failure kind, so the message kind shows which response path stopped.
            FSharpOption<SurveyItem> item = workflowWrapper.SurveyDefinition.GetQuestionById(questionId);
            if (item != null && item.Value is SurveyItem.SurveyQuestion question)
            {
                return Result<FSharpList<QuestionRule>, DomainMessage>.NewOk(question.Item.Rules, FSharpList<DomainMessage>.Empty);
            }
            DomainMessage failure = DomainMessage.NewSurveyResult_BuildSingleOptionResponse_RuleFail("Failed to retrieve question rules");
            return Result<FSharpList<QuestionRule>, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
        }

        /// <summary>
        /// Takes the option twice: option is the value the required rule tests, and opt is what an
        /// Ok carries. OptionRuleValidator passes the same value for both. Only a required rule can
        /// fail, and only when nothing is selected; every other rule kind returns Ok(opt).
        /// </summary>
        internal static Result<FSharpOption<OptionParam>, DomainMessage> ValidateOptionRule(FSharpOption<OptionParam> option, FSharpOption<OptionParam> opt, QuestionRule rule)
        {
            if (rule is QuestionRule.GeneralRule generalRule)
            {
                QuestionRequiredRule requiredRule = generalRule.Item.Item;
                // An FSharpOption None is null in C#, so this tests for no selection.
                if (option == null)
                {
                    // The rule's message is used as is. Unlike the text path there is no default,
                    // so a blank RuleMessage yields a blank failure message.
                    DomainMessage failure = DomainMessage.NewSurveyResult_BuildSingleOptionResponse_RuleFail(requiredRule.RuleMessage);
                    return Result<FSharpOption<OptionParam>, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
                }
                return Result<FSharpOption<OptionParam>, DomainMessage>.NewOk(opt, FSharpList<DomainMessage>.Empty);
            }
            return Result<FSharpOption<OptionParam>, DomainMessage>.NewOk(opt, FSharpList<DomainMessage>.Empty);
        }

        /// <summary>
        /// Uses the same map, fold, reverse and bind pipeline as ValidateTextRules. All rule
        /// failures are gathered, and a success returns the caller's opt rather than the per-rule
        /// values.
        /// </summary>
        internal static Result<FSharpOption<OptionParam>, DomainMessage> ValidateOptionRules(FSharpOption<OptionParam> opt, FSharpList<QuestionRule> rules)
        {
            IEnumerable<Result<FSharpOption<OptionParam>, DomainMessage>> scannedRules = SeqModule.Map(new OptionRuleValidator(opt), rules);
            Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage> folded = SeqModule.Fold(
                new OptionValidationAccumulator(),
                Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>.NewOk(FSharpList<FSharpOption<OptionParam>>.Empty, FSharpList<DomainMessage>.Empty),
                scannedRules);
            Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage> reversed = Trial.lift(new ReverseOptionLists(), folded);
            return Trial.trial.Bind(reversed, new OptionResultWrapper(opt));
        }

        // MultiOption Input ======================================
        internal static Result<FSharpList<QuestionRule>, DomainMessage> GetMultiOptionQuestionRules(SurveyResultWorkflowWrapper workflowWrapper, SurveyItemId.T questionId)
        {
            // Lookup for multi-option questions; its failures use the multi-option rule failure
            // kind.
            FSharpOption<SurveyItem> item = workflowWrapper.SurveyDefinition.GetQuestionById(questionId);
            if (item != null && item.Value is SurveyItem.SurveyQuestion question)
            {
                return Result<FSharpList<QuestionRule>, DomainMessage>.NewOk(question.Item.Rules, FSharpList<DomainMessage>.Empty);
            }
            DomainMessage failure = DomainMessage.NewSurveyResult_BuildMultiOptionResponse_RuleFail("Failed to retrieve question rules");
            return Result<FSharpList<QuestionRule>, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
        }

        /// <summary>
        /// A required rule fails only for an empty selection, and one or more options of any kind
        /// pass. Other rule kinds always pass and return the list as given.
        /// </summary>
        internal static Result<FSharpList<OptionParam>, DomainMessage> ValidateMultiOptionRule(FSharpList<OptionParam> opts, QuestionRule rule)
        {
            if (rule is QuestionRule.GeneralRule generalRule)
            {
                QuestionRequiredRule requiredRule = generalRule.Item.Item;
                // Example: an empty list fails with the rule's message, while a one-option list
                // passes.
                if (SeqModule.Length(opts) == 0)
                {
                    DomainMessage failure = DomainMessage.NewSurveyResult_BuildMultiOptionResponse_RuleFail(requiredRule.RuleMessage);
                    return Result<FSharpList<OptionParam>, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
                }
                return Result<FSharpList<OptionParam>, DomainMessage>.NewOk(opts, FSharpList<DomainMessage>.Empty);
            }
            return Result<FSharpList<OptionParam>, DomainMessage>.NewOk(opts, FSharpList<DomainMessage>.Empty);
        }

        /// <summary>
        /// Mirror of ValidateOptionRules for option lists. Each rule yields a Result holding the
        /// whole list, the fold gathers them, and on success the original list comes back.
        /// </summary>
        internal static Result<FSharpList<OptionParam>, DomainMessage> ValidateMultiOptionRules(FSharpList<OptionParam> opts, FSharpList<QuestionRule> rules)
        {
            IEnumerable<Result<FSharpList<OptionParam>, DomainMessage>> scannedRules = SeqModule.Map(new MultiOptionRuleValidator(opts), rules);
            Result<FSharpList<FSharpList<OptionParam>>, DomainMessage> folded = SeqModule.Fold(
                new MultiOptionValidationAccumulator(),
                Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>.NewOk(FSharpList<FSharpList<OptionParam>>.Empty, FSharpList<DomainMessage>.Empty),
                scannedRules);
            Result<FSharpList<FSharpList<OptionParam>>, DomainMessage> reversed = Trial.lift(new ReverseOptionListOfLists(), folded);
            return Trial.trial.Bind(reversed, new MultiOptionResultWrapper(opts));
        }

        /// <summary>
        /// Entry point for a multi-option answer. questionResponseId must be a GUID string;
        /// Guid.Parse throws FormatException for any other text, and ArgumentNullException for
        /// null, instead of returning Bad. The item from GetQuestionResponseItem then goes through
        /// MultiOptionResponseWorkflowBinder: CheckQuestionResponseItem, the rule lookup,
        /// ValidateMultiOptionRules and BuildMultiOptionResponseItem run in turn, and the first Bad
        /// ends the chain.
        /// </summary>
        public static Result<QuestionResponseItem, DomainMessage> buildMultiOptionResponse(SurveyResultWorkflowWrapper workflowWrapper, string questionResponseId, FSharpList<OptionParam> options, string attachmentFilename, string comment)
        {
            SurveyQuestionResultId.T surveyQuestionResultId = SurveyQuestionResultId.T.NewSurveyQuestionResultId(Guid.Parse(questionResponseId));
            return Trial.trial.Bind(
                GetQuestionResponseItem(workflowWrapper, surveyQuestionResultId),
                new MultiOptionResponseWorkflowBinder(workflowWrapper, options, attachmentFilename, comment));
        }

        // Update Result ==============================================
        public static Result<SurveyResult, DomainMessage> updateSurveyResultResponse(SurveyResult result, QuestionResponseItem responseItem)
        {
            // ScanRuleActions receives the result as both arguments. Its outcome goes to
            // SurveyResultResponseBinder along with the new item, and a Bad from the scan is
            // returned without running the binder.
            return Trial.trial.Bind(ScanRuleActions(result, result), new SurveyResultResponseBinder(responseItem));
        }

        /// <summary>
        /// Decides whether a skip rule's trigger option was picked on the question that the rule
        /// points at. Example: rule (Q2, optB) is true when Q2's single-option response is optB, or
        /// when optB is among Q2's multi-option selections. It is false when Q2 has no response
        /// item, no response, or a response that is not option-based.
        /// </summary>
        internal static bool IsSkipRuleTriggered(SurveyResult result, OptionBasedSkip_SurveyItemRule rule)
        {
            FSharpOption<QuestionResponseItem> item = result.GetByQuestionId(rule.SurveyItemId);
            if (item == null)
            {
                return false;
            }

            QuestionResponse response = item.Value.response;
            if (response is QuestionResponse.SingleOptionResponse singleOption)
            {
                SurveyQuestionOptionId.T optionId = singleOption.Item.SelectedOption.SurveyQuestionOptionId;
                // Compares the selected option's id with the rule's option id using Equals.
                return optionId.Equals(rule.OptionId);
            }
            if (response is QuestionResponse.MultiOptionResponse multiOption)
            {
                // Exists stops at the first selected option whose id matches. An empty selection
                // gives false.
                return SeqModule.Exists(new OptionSkipMatcher(rule), multiOption.Item.SelectedOption);
            }
            return false;
        }

        /// <summary>
        /// Works out a question's skip status from the given result. It returns None when the
        /// result has no response item for the question, and the item unchanged when the question
        /// has no option skip rules. Otherwise it returns a copy with only the status replaced.
        /// </summary>
        internal static FSharpOption<QuestionResponseItem> FindSkippedQuestionResponse(SurveyResult result, QuestionItem item)
        {
            FSharpOption<QuestionResponseItem> responseItem = result.GetByQuestionId(item.Id);
            // Only OptionRule entries count as skip rules; required and text rules on the same
            // question are ignored here.
            IEnumerable<OptionBasedSkip_SurveyItemRule> skipRules = SeqModule.Choose(new OptionSkipRuleSelector(), item.Rules);
            // skipRules is lazy and is enumerated again by Exists below. Both passes see the same
            // rules because item.Rules is an immutable F# list.
            bool hasSkipRules = SeqModule.Length(skipRules) > 0;

            if (responseItem == null)
            {
                return null;
            }

            QuestionResponseItem qry = responseItem.Value;
            if (!hasSkipRules)
            {
                return FSharpOption<QuestionResponseItem>.Some(qry);
            }

            QuestionResponseStatus status;
            // If any skip rule fires, the question stays open: an Answered item stays Answered,
            // and every other status, including an earlier SettoSkipped, becomes Unanswered. If
            // none fires, the status becomes SettoSkipped. A question with skip rules therefore
            // stays open only while one of its trigger options is selected.
            if (SeqModule.Exists(new OptionSkipRuleChecker(result), skipRules))
            {
                status = qry.status.IsAnswered
                    ? QuestionResponseStatus.Answered
                    : QuestionResponseStatus.Unanswered;
            }
            else
            {
                status = QuestionResponseStatus.SettoSkipped;
            }

            // Response, attachment and comment are kept even when the status becomes SettoSkipped.
            // So a question that was Answered, then skipped, then triggered again comes back
            // Unanswered while its old response is still stored.
            return FSharpOption<QuestionResponseItem>.Some(new QuestionResponseItem(
                qry.questionResponseId,
                qry.questionId,
                qry.questionType,
                status,
                qry.response,
                qry.attachment,
                qry.comment));
        }

        /// <summary>
        /// Recomputes skip statuses for every question, but only while the result is in progress.
        /// An initialized result, or one at a later stage, is returned as is.
        /// </summary>
        public static SurveyResult scanAndUpdateSkippedQuestions(SurveyDefinition survey, SurveyResult result)
        {
            if (result.surveyStage.IsSurveyResultInProgress)
            {
                FSharpList<QuestionItem> questions = survey.GetAllQuestions();
                // The fold starts from result and applies the questions in the order
                // GetAllQuestions returns them. Each step reads triggers from the original result
                // captured in SkippedQuestionFolder, not from the partly updated one.
                return SeqModule.Fold(new SkippedQuestionFolder(result), result, questions);
            }
            return result;
        }

        /// <summary>
        /// Choose uses this in the factory. Questions map to a new response item, and every other
        /// kind of survey item maps to None.
        /// </summary>
        internal sealed class SurveyQuestionToResponseMapper : FSharpFunc<SurveyItem, FSharpOption<QuestionResponseItem>>
        {
            internal SurveyQuestionToResponseMapper()
            {
            }

            public override FSharpOption<QuestionResponseItem> Invoke(SurveyItem item)
            {
                if (item is SurveyItem.SurveyQuestion question)
                {
                    return FSharpOption<QuestionResponseItem>.Some(NewQuestionResponseItem(question.Item));
                }
                return null;
            }
        }

        internal sealed class SurveyResultFactory : FSharpFunc<SurveyDefinition, SurveyResult>
        {
            /// <summary>
            /// None means the result is created without a task: no scout, route, location or task
            /// id, and an anonymous respondent.
            /// </summary>
            private readonly FSharpOption<ScoutTask> scoutTask;
            private readonly ClientId.T clientId;

            internal SurveyResultFactory(FSharpOption<ScoutTask> scoutTask, ClientId.T clientId)
            {
                this.scoutTask = scoutTask;
                this.clientId = clientId;
            }

            public override SurveyResult Invoke(SurveyDefinition surveyDefinition)
            {
                // A fresh id is made on every call, so invoking the same factory twice on one
                // definition gives two distinct results.
                SurveyResultId.T surveyResultId = SurveyResultId.T.NewSurveyResultId(Guid.NewGuid());
                SurveyId.T surveyId = surveyDefinition.Id;
                SurveyResultStatus surveyResultStatus = SurveyResultStatus.SurveyResultInitialized;
                // Uses local machine time, not UTC. End date, submitted date and coordinates all
                // start empty.
                DateTime startDate = DateTime.Now;
                FSharpOption<DateTime> endDate = null;
                FSharpOption<DateTime> submittedDate = null;
                FSharpOption<Coordinates> coordinates = null;

                // Every task-derived field reads the same task. With a task present, the scout is
                // its Worker, and route, location, task id and respondent all come from it.
                FSharpOption<UserId.T> userId = scoutTask == null
                    ? null
                    : FSharpOption<UserId.T>.Some(scoutTask.Value.Worker);
                FSharpOption<RouteId.T> routeId = scoutTask == null
                    ? null
                    : FSharpOption<RouteId.T>.Some(scoutTask.Value.RouteId);
                FSharpOption<LocationId.T> locationId = scoutTask == null
                    ? null
                    : FSharpOption<LocationId.T>.Some(scoutTask.Value.LocationId);
                // The respondent is not an option: without a task it is AnonymousRespondent, and
                // with one it is the task's stored respondent.
                SurveyResultRespondent surveyResultRespondent = scoutTask == null
                    ? SurveyResultRespondent.AnonymousRespondent
                    : scoutTask.Value.Respondent;
                FSharpOption<ScoutTaskId.T> scoutTaskId = scoutTask == null
                    ? null
                    : FSharpOption<ScoutTaskId.T>.Some(scoutTask.Value.Id);

                // Only question items get a response item. Choose drops every other survey item,
                // and the order follows Items.
                FSharpList<QuestionResponseItem> questionResponseItems =
                    ListModule.Choose(new SurveyQuestionToResponseMapper(), surveyDefinition.Items);

                // Every new result starts in SurveyResultInitialized, one of the two stages in
                // which the update methods apply their changes.
                return new SurveyResult(
                    surveyResultId,
                    surveyId,
                    surveyResultStatus,
                    userId,
                    locationId,
                    surveyResultRespondent,
                    routeId,
                    startDate,
                    endDate,
                    submittedDate,
                    coordinates,
                    questionResponseItems,
                    scoutTaskId,
                    clientId);
            }
        }

        /// <summary>
        /// Function object for Seq.map in toWorkflowWrapper. It closes over the survey and result
        /// so that each screen's status is set from them alone.
        /// </summary>
        internal sealed class ScreenStatusUpdater : FSharpFunc<ScreenInfo, ScreenInfo>
        {
            private readonly SurveyDefinition survey;
            private readonly SurveyResult surveyResult;

            internal ScreenStatusUpdater(SurveyDefinition survey, SurveyResult surveyResult)
            {
                this.survey = survey;
                this.surveyResult = surveyResult;
            }

            public override ScreenInfo Invoke(ScreenInfo screenInfo)
            {
                return SurveyHelper.setCurrentScreenStatus(survey, surveyResult, screenInfo);
            }
        }

        /// <summary>
        /// TryFind uses this to pick the current screen: the first one whose status equals
        /// ScreenPending.
        /// </summary>
        internal sealed class ScreenPendingPredicate : FSharpFunc<ScreenInfo, bool>
        {
            internal ScreenPendingPredicate()
            {
            }

            public override bool Invoke(ScreenInfo screenInfo)
            {
                return screenInfo.ScreenStatus.Equals(ScreenStatus.ScreenPending);
            }
        }

        /// <summary>
        /// Applies the same test as ScreenPendingPredicate and is used with Filter to count pending
        /// screens. The two must stay in step for the current screen and the pending count to
        /// agree.
        /// </summary>
        internal sealed class ScreenPendingCounter : FSharpFunc<ScreenInfo, bool>
        {
            internal ScreenPendingCounter()
            {
            }

            public override bool Invoke(ScreenInfo screenInfo)
            {
                return screenInfo.ScreenStatus.Equals(ScreenStatus.ScreenPending);
            }
        }

        /// <summary>
        /// Counts screens whose status equals ScreenCompleted. Screens with any other status fall
        /// in neither count.
        /// </summary>
        internal sealed class ScreenCompletedPredicate : FSharpFunc<ScreenInfo, bool>
        {
            internal ScreenCompletedPredicate()
            {
            }

            public override bool Invoke(ScreenInfo screenInfo)
            {
                return screenInfo.ScreenStatus.Equals(ScreenStatus.ScreenCompleted);
            }
        }

        /// <summary>
        /// Curried form of a text-rule failure: the default is fixed at construction, and the
        /// rule's own message arrives at Invoke.
        /// </summary>
        internal sealed class DefaultMessageFailure<T> : FSharpFunc<string, Result<T, DomainMessage>>
        {
            private readonly string defaultMessage;

            internal DefaultMessageFailure(string defaultMessage)
            {
                this.defaultMessage = defaultMessage;
            }

            public override Result<T, DomainMessage> Invoke(string message)
            {
                // IsNullOrWhiteSpace selects the default for null, empty and blank messages, and
                // any other message is used verbatim. Example: the default Invalid email entered
                // with a message of two spaces gives Invalid email entered.
                DomainMessage failure = string.IsNullOrWhiteSpace(message)
                    ? DomainMessage.NewSurveyResult_BuildTextResponse_RuleFail(defaultMessage)
                    : DomainMessage.NewSurveyResult_BuildTextResponse_RuleFail(message);
                // The Bad built here always holds exactly one message.
                return Result<T, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
            }
        }

        /// <summary>
        /// Binds the answer text so that Seq.map can apply ValidateTextRule to each rule.
        /// </summary>
        internal sealed class TextRuleValidator : FSharpFunc<QuestionRule, Result<string, DomainMessage>>
        {
            private readonly string txt;

            internal TextRuleValidator(string txt)
            {
                this.txt = txt;
            }

            public override Result<string, DomainMessage> Invoke(QuestionRule rule)
            {
                return ValidateTextRule(txt, rule);
            }
        }

        /// <summary>
        /// Two-argument fold step that merges one rule's result into the running result.
        /// OptimizedClosures lets the fold call it with both arguments at once.
        /// </summary>
        internal sealed class TextValidationAccumulator : OptimizedClosures.FSharpFunc<Result<FSharpList<string>, DomainMessage>, Result<string, DomainMessage>, Result<FSharpList<string>, DomainMessage>>
        {
            internal TextValidationAccumulator()
            {
            }

            public override Result<FSharpList<string>, DomainMessage> Invoke(Result<FSharpList<string>, DomainMessage> result, Result<string, DomainMessage> next)
            {
                // Once the running result is Bad, it stays Bad. The next result's errors, or its
                // warnings if it was Ok, are appended after the existing messages.
                if (result is Result<FSharpList<string>, DomainMessage>.Bad badResult)
                {
                    FSharpList<DomainMessage> nextMessages = next is Result<string, DomainMessage>.Bad badNext
                        ? badNext.Item
                        : ((Result<string, DomainMessage>.Ok)next).Item2;
                    return Result<FSharpList<string>, DomainMessage>.NewBad(ListModule.Append(badResult.Item, nextMessages));
                }

                Result<FSharpList<string>, DomainMessage>.Ok okResult = (Result<FSharpList<string>, DomainMessage>.Ok)result;
                // The first failure turns Ok into Bad. The warnings collected so far come first,
                // then the new errors, and the values gathered so far are dropped.
                if (next is Result<string, DomainMessage>.Bad badItem)
                {
                    return Result<FSharpList<string>, DomainMessage>.NewBad(ListModule.Append(okResult.Item2, badItem.Item));
                }

                Result<string, DomainMessage>.Ok okNext = (Result<string, DomainMessage>.Ok)next;
                // When both are Ok, the value is prepended and the warnings are appended in order.
                // Prepending reverses rule order, which is why the caller reverses the list
                // afterwards. Example: values [a] followed by b give [b; a].
                return Result<FSharpList<string>, DomainMessage>.NewOk(
                    FSharpList<string>.Cons(okNext.Item1, okResult.Item1),
                    ListModule.Append(okResult.Item2, okNext.Item2));
            }
        }

        /// <summary>
        /// Restores rule order after the accumulator's prepending.
        /// </summary>
        internal sealed class ReverseStringList : FSharpFunc<FSharpList<string>, FSharpList<string>>
        {
            internal ReverseStringList()
            {
            }

            public override FSharpList<string> Invoke(FSharpList<string> list)
            {
                return ListModule.Reverse(list);
            }
        }

        /// <summary>
        /// Final step of ValidateTextRules: it ignores its argument and returns the captured text
        /// as Ok with no messages.
        /// </summary>
        internal sealed class TextValidationResultWrapper : FSharpFunc<FSharpList<string>, Result<string, DomainMessage>>
        {
            private readonly string txt;

            internal TextValidationResultWrapper(string txt)
            {
                this.txt = txt;
            }

            public override Result<string, DomainMessage> Invoke(FSharpList<string> scannedRules)
            {
                return Result<string, DomainMessage>.NewOk(txt, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Last link of the text chain. It wraps BuildTextResponseItem in Ok, so this step itself
        /// never produces Bad.
        /// </summary>
        internal sealed class TextResponseItemBuilder : FSharpFunc<string, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly string attachmentFilename;
            private readonly string comment;
            private readonly QuestionResponseItem questionResponseItem;

            internal TextResponseItemBuilder(string attachmentFilename, string comment, QuestionResponseItem questionResponseItem)
            {
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
                this.questionResponseItem = questionResponseItem;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(string txt)
            {
                return Result<QuestionResponseItem, DomainMessage>.NewOk(
                    BuildTextResponseItem(attachmentFilename, comment, txt, questionResponseItem),
                    FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Validates the text against the looked-up rules and, if the result is Ok, hands the text
        /// to TextResponseItemBuilder. A Bad from validation returns without building.
        /// </summary>
        internal sealed class TextRulesResponseBuilder : FSharpFunc<FSharpList<QuestionRule>, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly string text;
            private readonly string attachmentFilename;
            private readonly string comment;
            private readonly QuestionResponseItem questionResponseItem;

            internal TextRulesResponseBuilder(string text, string attachmentFilename, string comment, QuestionResponseItem questionResponseItem)
            {
                this.text = text;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
                this.questionResponseItem = questionResponseItem;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(FSharpList<QuestionRule> rules)
            {
                return Trial.trial.Bind(
                    ValidateTextRules(text, rules),
                    new TextResponseItemBuilder(attachmentFilename, comment, questionResponseItem));
            }
        }

        /// <summary>
        /// Takes the question id from the response item itself, looks up that question's rules, and
        /// then runs TextRulesResponseBuilder with the same item. The rules therefore always belong
        /// to the item being answered.
        /// </summary>
        internal sealed class TextResponseRuleChecker : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly SurveyResultWorkflowWrapper workflowWrapper;
            private readonly string text;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal TextResponseRuleChecker(SurveyResultWorkflowWrapper workflowWrapper, string text, string attachmentFilename, string comment)
            {
                this.workflowWrapper = workflowWrapper;
                this.text = text;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Trial.trial.Bind(
                    GetTextQuestionRules(workflowWrapper, qry.questionId),
                    new TextRulesResponseBuilder(text, attachmentFilename, comment, qry));
            }
        }

        internal sealed partial class TextResponseWorkflowBinder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            /// <summary>
            /// Holds the inputs for a text answer until the chain has a response item: the wrapper
            /// for rule lookup, the raw text, an attachment path and a comment.
            /// </summary>
            private readonly SurveyResultWorkflowWrapper workflowWrapper;
            private readonly string text;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal TextResponseWorkflowBinder(SurveyResultWorkflowWrapper workflowWrapper, string text, string attachmentFilename, string comment)
            {
                this.workflowWrapper = workflowWrapper;
                this.text = text;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }
        }

        /// <summary>
        /// Binds the selected option so that Seq.map can run ValidateOptionRule per rule, passing
        /// the option both as the tested value and as the returned one.
        /// </summary>
        internal sealed class OptionRuleValidator : FSharpFunc<QuestionRule, Result<FSharpOption<OptionParam>, DomainMessage>>
        {
            private readonly FSharpOption<OptionParam> opt;

            internal OptionRuleValidator(FSharpOption<OptionParam> opt)
            {
                this.opt = opt;
            }

            public override Result<FSharpOption<OptionParam>, DomainMessage> Invoke(QuestionRule rule)
            {
                return ValidateOptionRule(opt, opt, rule);
            }
        }

        /// <summary>
        /// Follows the same merging rules as TextValidationAccumulator, over single-option results.
        /// The first Bad sets the shape, later messages are appended, and Ok values are prepended.
        /// </summary>
        internal sealed class OptionValidationAccumulator : OptimizedClosures.FSharpFunc<Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>, Result<FSharpOption<OptionParam>, DomainMessage>, Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>>
        {
            internal OptionValidationAccumulator()
            {
            }

            public override Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage> Invoke(Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage> result, Result<FSharpOption<OptionParam>, DomainMessage> next)
            {
                if (result is Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>.Bad badResult)
                {
                    FSharpList<DomainMessage> nextMessages = next is Result<FSharpOption<OptionParam>, DomainMessage>.Bad badNext
                        ? badNext.Item
                        : ((Result<FSharpOption<OptionParam>, DomainMessage>.Ok)next).Item2;
                    return Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>.NewBad(ListModule.Append(badResult.Item, nextMessages));
                }

                Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>.Ok okResult = (Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>.Ok)result;
                if (next is Result<FSharpOption<OptionParam>, DomainMessage>.Bad badItem)
                {
                    return Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>.NewBad(ListModule.Append(okResult.Item2, badItem.Item));
                }

                Result<FSharpOption<OptionParam>, DomainMessage>.Ok okNext = (Result<FSharpOption<OptionParam>, DomainMessage>.Ok)next;
                return Result<FSharpList<FSharpOption<OptionParam>>, DomainMessage>.NewOk(
                    FSharpList<FSharpOption<OptionParam>>.Cons(okNext.Item1, okResult.Item1),
                    ListModule.Append(okResult.Item2, okNext.Item2));
            }
        }

        /// <summary>
        /// Reverses the prepend order left by OptionValidationAccumulator.
        /// </summary>
        internal sealed class ReverseOptionLists : FSharpFunc<FSharpList<FSharpOption<OptionParam>>, FSharpList<FSharpOption<OptionParam>>>
        {
            internal ReverseOptionLists()
            {
            }

            public override FSharpList<FSharpOption<OptionParam>> Invoke(FSharpList<FSharpOption<OptionParam>> list)
            {
                return ListModule.Reverse(list);
            }
        }

        /// <summary>
        /// Discards the per-rule values and returns the captured option as Ok.
        /// </summary>
        internal sealed class OptionResultWrapper : FSharpFunc<FSharpList<FSharpOption<OptionParam>>, Result<FSharpOption<OptionParam>, DomainMessage>>
        {
            private readonly FSharpOption<OptionParam> opt;

            internal OptionResultWrapper(FSharpOption<OptionParam> opt)
            {
                this.opt = opt;
            }

            public override Result<FSharpOption<OptionParam>, DomainMessage> Invoke(FSharpList<FSharpOption<OptionParam>> scannedRules)
            {
                return Result<FSharpOption<OptionParam>, DomainMessage>.NewOk(opt, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Wraps BuildSingleOptionResponseItem in Ok with the validated option, so this step cannot
        /// produce Bad.
        /// </summary>
        internal sealed class OptionResponseItemBuilder : FSharpFunc<FSharpOption<OptionParam>, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly string attachmentFilename;
            private readonly string comment;
            private readonly QuestionResponseItem questionResponseItem;

            internal OptionResponseItemBuilder(string attachmentFilename, string comment, QuestionResponseItem questionResponseItem)
            {
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
                this.questionResponseItem = questionResponseItem;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(FSharpOption<OptionParam> opt)
            {
                return Result<QuestionResponseItem, DomainMessage>.NewOk(
                    BuildSingleOptionResponseItem(attachmentFilename, comment, opt, questionResponseItem),
                    FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Runs ValidateOptionRules over the question's rules and builds the single-option item
        /// only if validation is Ok.
        /// </summary>
        internal sealed class OptionRulesResponseBuilder : FSharpFunc<FSharpList<QuestionRule>, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly FSharpOption<OptionParam> option;
            private readonly string attachmentFilename;
            private readonly string comment;
            private readonly QuestionResponseItem questionResponseItem;

            internal OptionRulesResponseBuilder(FSharpOption<OptionParam> option, string attachmentFilename, string comment, QuestionResponseItem questionResponseItem)
            {
                this.option = option;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
                this.questionResponseItem = questionResponseItem;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(FSharpList<QuestionRule> rules)
            {
                return Trial.trial.Bind(
                    ValidateOptionRules(option, rules),
                    new OptionResponseItemBuilder(attachmentFilename, comment, questionResponseItem));
            }
        }

        /// <summary>
        /// Looks up single-option rules by the item's own question id and continues with
        /// OptionRulesResponseBuilder for that same item.
        /// </summary>
        internal sealed class OptionResponseRuleChecker : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly SurveyResultWorkflowWrapper workflowWrapper;
            private readonly FSharpOption<OptionParam> option;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal OptionResponseRuleChecker(SurveyResultWorkflowWrapper workflowWrapper, FSharpOption<OptionParam> option, string attachmentFilename, string comment)
            {
                this.workflowWrapper = workflowWrapper;
                this.option = option;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Trial.trial.Bind(
                    GetSingleOptionQuestionRules(workflowWrapper, qry.questionId),
                    new OptionRulesResponseBuilder(option, attachmentFilename, comment, qry));
            }
        }

        internal sealed partial class OptionResponseWorkflowBinder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            /// <summary>
            /// Holds the inputs for a single-option answer. option is None when nothing is
            /// selected, and a required rule rejects that.
            /// </summary>
            private readonly SurveyResultWorkflowWrapper workflowWrapper;
            private readonly FSharpOption<OptionParam> option;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal OptionResponseWorkflowBinder(SurveyResultWorkflowWrapper workflowWrapper, FSharpOption<OptionParam> option, string attachmentFilename, string comment)
            {
                this.workflowWrapper = workflowWrapper;
                this.option = option;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }
        }

        /// <summary>
        /// Binds the selected options so that every rule is checked against the same list.
        /// </summary>
        internal sealed class MultiOptionRuleValidator : FSharpFunc<QuestionRule, Result<FSharpList<OptionParam>, DomainMessage>>
        {
            private readonly FSharpList<OptionParam> opts;

            internal MultiOptionRuleValidator(FSharpList<OptionParam> opts)
            {
                this.opts = opts;
            }

            public override Result<FSharpList<OptionParam>, DomainMessage> Invoke(QuestionRule rule)
            {
                return ValidateMultiOptionRule(opts, rule);
            }
        }

        /// <summary>
        /// Uses the same merge as the other accumulators, with whole option lists as values.
        /// MultiOptionResultWrapper later replaces the collected lists with the caller's list.
        /// </summary>
        internal sealed class MultiOptionValidationAccumulator : OptimizedClosures.FSharpFunc<Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>, Result<FSharpList<OptionParam>, DomainMessage>, Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>>
        {
            internal MultiOptionValidationAccumulator()
            {
            }

            public override Result<FSharpList<FSharpList<OptionParam>>, DomainMessage> Invoke(Result<FSharpList<FSharpList<OptionParam>>, DomainMessage> result, Result<FSharpList<OptionParam>, DomainMessage> next)
            {
                if (result is Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>.Bad badResult)
                {
                    FSharpList<DomainMessage> nextMessages = next is Result<FSharpList<OptionParam>, DomainMessage>.Bad badNext
                        ? badNext.Item
                        : ((Result<FSharpList<OptionParam>, DomainMessage>.Ok)next).Item2;
                    return Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>.NewBad(ListModule.Append(badResult.Item, nextMessages));
                }

                Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>.Ok okResult = (Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>.Ok)result;
                if (next is Result<FSharpList<OptionParam>, DomainMessage>.Bad badItem)
                {
                    return Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>.NewBad(ListModule.Append(okResult.Item2, badItem.Item));
                }

                Result<FSharpList<OptionParam>, DomainMessage>.Ok okNext = (Result<FSharpList<OptionParam>, DomainMessage>.Ok)next;
                return Result<FSharpList<FSharpList<OptionParam>>, DomainMessage>.NewOk(
                    FSharpList<FSharpList<OptionParam>>.Cons(okNext.Item1, okResult.Item1),
                    ListModule.Append(okResult.Item2, okNext.Item2));
            }
        }

        /// <summary>
        /// Reverses the collected lists back into rule order.
        /// </summary>
        internal sealed class ReverseOptionListOfLists : FSharpFunc<FSharpList<FSharpList<OptionParam>>, FSharpList<FSharpList<OptionParam>>>
        {
            internal ReverseOptionListOfLists()
            {
            }

            public override FSharpList<FSharpList<OptionParam>> Invoke(FSharpList<FSharpList<OptionParam>> list)
            {
                return ListModule.Reverse(list);
            }
        }

        /// <summary>
        /// Returns the caller's option list as Ok, however many rules ran.
        /// </summary>
        internal sealed class MultiOptionResultWrapper : FSharpFunc<FSharpList<FSharpList<OptionParam>>, Result<FSharpList<OptionParam>, DomainMessage>>
        {
            private readonly FSharpList<OptionParam> opts;

            internal MultiOptionResultWrapper(FSharpList<OptionParam> opts)
            {
                this.opts = opts;
            }

            public override Result<FSharpList<OptionParam>, DomainMessage> Invoke(FSharpList<FSharpList<OptionParam>> scannedRules)
            {
                return Result<FSharpList<OptionParam>, DomainMessage>.NewOk(opts, FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Converts each chosen OptionParam to the ResponseOption form stored in a multi-option
        /// response.
        /// </summary>
        internal sealed class OptionToResponseOption : FSharpFunc<OptionParam, ResponseOption>
        {
            internal OptionToResponseOption()
            {
            }

            public override ResponseOption Invoke(OptionParam option)
            {
                return option.ToResponseOption;
            }
        }

        internal sealed class MultiOptionResponseItemBuilder : FSharpFunc<FSharpList<OptionParam>, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly string attachmentFilename;
            private readonly string comment;
            private readonly QuestionResponseItem questionResponseItem;

            internal MultiOptionResponseItemBuilder(string attachmentFilename, string comment, QuestionResponseItem questionResponseItem)
            {
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
                this.questionResponseItem = questionResponseItem;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(FSharpList<OptionParam> opts)
            {
                // The mapped sequence is lazy, so ToResponseOption runs each time the builder
                // enumerates it.
                IEnumerable<ResponseOption> respOption = SeqModule.Map(new OptionToResponseOption(), opts);
                return Result<QuestionResponseItem, DomainMessage>.NewOk(
                    BuildMultiOptionResponseItem(attachmentFilename, comment, respOption, questionResponseItem),
                    FSharpList<DomainMessage>.Empty);
            }
        }

        /// <summary>
        /// Validates the options against the question's rules and then builds the multi-option
        /// item. A Bad from validation returns without building.
        /// </summary>
        internal sealed class MultiOptionRulesResponseBuilder : FSharpFunc<FSharpList<QuestionRule>, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly FSharpList<OptionParam> options;
            private readonly string attachmentFilename;
            private readonly string comment;
            private readonly QuestionResponseItem questionResponseItem;

            internal MultiOptionRulesResponseBuilder(FSharpList<OptionParam> options, string attachmentFilename, string comment, QuestionResponseItem questionResponseItem)
            {
                this.options = options;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
                this.questionResponseItem = questionResponseItem;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(FSharpList<QuestionRule> rules)
            {
                return Trial.trial.Bind(
                    ValidateMultiOptionRules(options, rules),
                    new MultiOptionResponseItemBuilder(attachmentFilename, comment, questionResponseItem));
            }
        }

        /// <summary>
        /// Looks up multi-option rules by the item's own question id and passes both the rules and
        /// the item on to MultiOptionRulesResponseBuilder.
        /// </summary>
        internal sealed class MultiOptionResponseRuleChecker : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly SurveyResultWorkflowWrapper workflowWrapper;
            private readonly FSharpList<OptionParam> options;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal MultiOptionResponseRuleChecker(SurveyResultWorkflowWrapper workflowWrapper, FSharpList<OptionParam> options, string attachmentFilename, string comment)
            {
                this.workflowWrapper = workflowWrapper;
                this.options = options;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Trial.trial.Bind(
                    GetMultiOptionQuestionRules(workflowWrapper, qry.questionId),
                    new MultiOptionRulesResponseBuilder(options, attachmentFilename, comment, qry));
            }
        }

        /// <summary>
        /// First step after buildMultiOptionResponse fetches the response item. It carries the
        /// answer inputs down the rest of the chain.
        /// </summary>
        internal sealed class MultiOptionResponseWorkflowBinder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly SurveyResultWorkflowWrapper workflowWrapper;
            private readonly FSharpList<OptionParam> options;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal MultiOptionResponseWorkflowBinder(SurveyResultWorkflowWrapper workflowWrapper, FSharpList<OptionParam> options, string attachmentFilename, string comment)
            {
                this.workflowWrapper = workflowWrapper;
                this.options = options;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                // CheckQuestionResponseItem runs before any rule lookup, so the rules of an item
                // it rejects are never read.
                return Trial.trial.Bind(
                    CheckQuestionResponseItem(qry),
                    new MultiOptionResponseRuleChecker(workflowWrapper, options, attachmentFilename, comment));
            }
        }

        /// <summary>
        /// Wraps BuildNumericResponseItem in Ok for an integer answer; this builder runs no rule
        /// validation.
        /// </summary>
        internal sealed class IntResponseItemBuilder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly int value;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal IntResponseItemBuilder(int value, string attachmentFilename, string comment)
            {
                this.value = value;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Result<QuestionResponseItem, DomainMessage>.NewOk(
                    BuildNumericResponseItem(attachmentFilename, comment, value, qry),
                    FSharpList<DomainMessage>.Empty);
            }
        }

        internal sealed partial class IntResponseWorkflowBinder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            /// <summary>
            /// Holds the inputs for an integer answer until a response item is available.
            /// </summary>
            private readonly int value;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal IntResponseWorkflowBinder(int value, string attachmentFilename, string comment)
            {
                this.value = value;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }
        }

        /// <summary>
        /// Wraps BuildDateTimeResponseItem in Ok; like the integer builder, it runs no rules.
        /// </summary>
        internal sealed class DateResponseItemBuilder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly DateTime value;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal DateResponseItemBuilder(DateTime value, string attachmentFilename, string comment)
            {
                this.value = value;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Result<QuestionResponseItem, DomainMessage>.NewOk(
                    BuildDateTimeResponseItem(attachmentFilename, comment, value, qry),
                    FSharpList<DomainMessage>.Empty);
            }
        }

        internal sealed partial class DateResponseWorkflowBinder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            /// <summary>
            /// Holds the inputs for a date answer until a response item is available.
            /// </summary>
            private readonly DateTime value;
            private readonly string attachmentFilename;
            private readonly string comment;

            internal DateResponseWorkflowBinder(DateTime value, string attachmentFilename, string comment)
            {
                this.value = value;
                this.attachmentFilename = attachmentFilename;
                this.comment = comment;
            }
        }

        /// <summary>
        /// Photo answers carry an image name and type instead of an attachment path.
        /// </summary>
        internal sealed class PhotoResponseItemBuilder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly string imageName;
            private readonly string imageType;
            private readonly string comment;

            internal PhotoResponseItemBuilder(string imageName, string imageType, string comment)
            {
                this.imageName = imageName;
                this.imageType = imageType;
                this.comment = comment;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                // BuildPhotoResponseItem takes the comment first, whereas the constructor takes it
                // last, so keep the argument order straight when editing.
                return Result<QuestionResponseItem, DomainMessage>.NewOk(
                    BuildPhotoResponseItem(comment, imageName, imageType, qry),
                    FSharpList<DomainMessage>.Empty);
            }
        }

        internal sealed partial class PhotoResponseWorkflowBinder : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            /// <summary>
            /// Holds the inputs for a photo answer: image name, image type and comment.
            /// </summary>
            private readonly string imageName;
            private readonly string imageType;
            private readonly string comment;

            internal PhotoResponseWorkflowBinder(string imageName, string imageType, string comment)
            {
                this.imageName = imageName;
                this.imageType = imageType;
                this.comment = comment;
            }
        }

        /// <summary>
        /// Wraps SetResponseItem so it can be bound in the Result chain.
        /// </summary>
        internal sealed class SurveyResultItemUpdater : FSharpFunc<SurveyResult, Result<SurveyResult, DomainMessage>>
        {
            private readonly QuestionResponseItem responseItem;

            internal SurveyResultItemUpdater(QuestionResponseItem responseItem)
            {
                this.responseItem = responseItem;
            }

            /// <summary>
            /// Always returns Ok with no messages, so binding this step never adds a failure.
            /// </summary>
            public override Result<SurveyResult, DomainMessage> Invoke(SurveyResult surveyResult)
            {
                return Result<SurveyResult, DomainMessage>.NewOk(
                    SetResponseItem(surveyResult, responseItem),
                    FSharpList<DomainMessage>.Empty);
            }
        }

        internal sealed partial class SurveyResultResponseBinder : FSharpFunc<SurveyResult, Result<SurveyResult, DomainMessage>>
        {
            /// <summary>
            /// The response item to apply once the rule-action scan in updateSurveyResultResponse
            /// comes back Ok.
            /// </summary>
            private readonly QuestionResponseItem responseItem;

            internal SurveyResultResponseBinder(QuestionResponseItem responseItem)
            {
                this.responseItem = responseItem;
            }
        }

        /// <summary>
        /// Predicate for Exists over a multi-option selection: it is true for the option whose id
        /// equals the rule's trigger option.
        /// </summary>
        internal sealed class OptionSkipMatcher : FSharpFunc<ResponseOption, bool>
        {
            private readonly OptionBasedSkip_SurveyItemRule rule;

            internal OptionSkipMatcher(OptionBasedSkip_SurveyItemRule rule)
            {
                this.rule = rule;
            }

            public override bool Invoke(ResponseOption option)
            {
                return option.SurveyQuestionOptionId.Equals(rule.OptionId);
            }
        }

        /// <summary>
        /// Choose uses this to keep only option-based skip rules, unwrapping each to its
        /// OptionBasedSkip_SurveyItemRule. Any other rule maps to None.
        /// </summary>
        internal sealed class OptionSkipRuleSelector : FSharpFunc<QuestionRule, FSharpOption<OptionBasedSkip_SurveyItemRule>>
        {
            internal OptionSkipRuleSelector()
            {
            }

            public override FSharpOption<OptionBasedSkip_SurveyItemRule> Invoke(QuestionRule rule)
            {
                if (rule is QuestionRule.OptionRule optionRule)
                {
                    return FSharpOption<OptionBasedSkip_SurveyItemRule>.Some(optionRule.Item.Item);
                }
                return null;
            }
        }

        /// <summary>
        /// Binds the result so that Exists tests every skip rule against the same responses.
        /// </summary>
        internal sealed class OptionSkipRuleChecker : FSharpFunc<OptionBasedSkip_SurveyItemRule, bool>
        {
            private readonly SurveyResult result;

            internal OptionSkipRuleChecker(SurveyResult result)
            {
                this.result = result;
            }

            public override bool Invoke(OptionBasedSkip_SurveyItemRule rule)
            {
                return IsSkipRuleTriggered(result, rule);
            }
        }

        /// <summary>
        /// Fold step for scanAndUpdateSkippedQuestions. result is the snapshot taken before the
        /// fold, and surveyResult is the accumulator. Triggers are read from the snapshot, while
        /// changes go into the accumulator.
        /// </summary>
        internal sealed class SkippedQuestionFolder : OptimizedClosures.FSharpFunc<SurveyResult, QuestionItem, SurveyResult>
        {
            private readonly SurveyResult result;

            internal SkippedQuestionFolder(SurveyResult result)
            {
                this.result = result;
            }

            public override SurveyResult Invoke(SurveyResult surveyResult, QuestionItem question)
            {
                // Because the snapshot is what gets read, a status written earlier in the fold
                // does not feed into later questions' skip decisions.
                FSharpOption<QuestionResponseItem> responseItem = FindSkippedQuestionResponse(result, question);
                // None means the question has no response item in the snapshot, and the
                // accumulator then passes through unchanged.
                if (responseItem != null)
                {
                    return SetResponseItem(surveyResult, responseItem.Value);
                }
                return surveyResult;
            }
        }
    }
}
