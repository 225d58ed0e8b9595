/*
 * Serves the survey pages by turning local domain data into flat page items and turning page
 * answers back into domain updates. A result call usually starts from loadWrapper, which loads the
 * stored result together with its survey definition and names, then runs the domain steps in a
 * Chessie Result chain with Bind, so the first failure skips every later step. The final Result
 * goes through operationResult, which maps only the success value and hands the outcome to
 * getROPOperationResult. Writes go through surveyPreSaveChecksAndUpdatesAndSave, and the saved
 * result is wrapped again (savedWrapper or toWorkflowWrapper) and projected by workflowItem.
 * UpdateScreenQuestions and the Validate methods take a wrapper the caller already holds, such as
 * the one GetSRWorkflowWrapperWrapper returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Chessie.ErrorHandling;
using Chessie.ErrorHandling.CSharp;
using Jalveren.Core.Mobile.Repository;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// The survey services the pages call. Surveys, results, routes, locations and respondents are
    /// read from the local database (JalverenDb, SettingsServiceM); a result changes only through
    /// SurveyResultWorkflow and is stored with JalverenServicesUtil.surveyPreSaveChecksAndUpdatesAndSave.
    /// A failure comes back as a Fail OperationResult with its DomainMessage texts.
    /// </summary>
    public static class SurveyUIServices
    {
        /// <summary>
        /// Trial.lift applies f to a success value and passes a failure's messages through
        /// untouched, so f runs only when there is a value and may rely on it.
        /// </summary>
        static OperationResult<R> operationResult<T, R>(Result<T, DomainMessage> result, Func<T, R> f) =>
            JalverenServicesUtil.getROPOperationResult(Trial.lift(FSharpFunc<T, R>.FromConverter(x => f(x)), result));

        /// <summary>
        /// Turns the option-returning load into a Result so it can start a Bind chain; a missing
        /// result becomes a single Mobile_Error, and every later Bind step is then skipped.
        /// </summary>
        static Result<SurveyResultWorkflowWrapper, DomainMessage> loadWrapper(Guid surveyResultId)
        {
            var wrapper = JalverenServicesUtil.loadSurveyResultWorkflowWrapper(surveyResultId);
            // An F# None option is null in C#, hence the null test.
            return wrapper == null ? Result<SurveyResultWorkflowWrapper, DomainMessage>.FailWith(DomainMessage.NewMobile_Error("Survey result not found"))
                : Result<SurveyResultWorkflowWrapper, DomainMessage>.Succeed(wrapper.Value);
        }

        /// <summary>
        /// The result stored (surveyPreSaveChecksAndUpdatesAndSave) and wrapped with the survey in
        /// hand, its names read as loadSurveyResultWorkflowWrapper reads them.
        /// </summary>
        static Result<SurveyResultWorkflowWrapper, DomainMessage> savedWrapper(SurveyDefinition survey, SurveyResult result) =>
            Result<SurveyResultWorkflowWrapper, DomainMessage>.Succeed(JalverenServicesUtil.mkWorkflowWrapperOpt(
                JalverenServicesUtil.surveyPreSaveChecksAndUpdatesAndSave(survey, result), FSharpOption<SurveyDefinition>.Some(survey), null).Value);

        /// <summary>
        /// Looks the scout up by the ScoutId held in the settings; ?. on a None option gives null,
        /// so this returns null while no user is stored under that id.
        /// </summary>
        static User scout() => JalverenDb.UserRepository.getByEntityId(MobileSettingsServiceM.getSettings().Result.ScoutId.ToString())?.Value.Entity;

        /// <summary>
        /// IsAssignedToScout is true only when the user is a Scout whose Surveys list holds this
        /// survey's id; a null user or a user of another case gives false.
        /// </summary>
        static ListSurveyItem listItem(SurveyDefinition survey, User scout)
        {
            // The category is looked up by the survey's CategoryId; when it is not stored, the row
            // shows "--" in its place.
            var category = JalverenDb.SurveyCategoryRepository.getByEntityId(survey.CategoryId.Item.ToString());
            // A survey without MobileOptions gives null here, and each of the four mobile flags
            // below is then false.
            var options = survey.MobileOptions?.Value;
            var labels = survey.CustomLabels;
            return new ListSurveyItem(survey.Id.Item, survey.Name, survey.Intro, category == null ? "--" : category.Value.Entity.Name, "", survey.Status.ToString(),
                survey.GeoLocationCaptureEnforcement.IsGeoLocationCaptureEnforced, options != null && options.SelectionOfLocationOnMobile.IsEnabled,
                options != null && options.CreationOfLocationOnMobile.IsEnabled, options != null && options.SelectionOfRespondentOnMobile.IsEnabled,
                options != null && options.CreationOfRespondentOnMobile.IsEnabled, labels.RouteLabel, labels.RespondentLabel, labels.LocationLabel,
                scout is User.Scout s && ListModule.Contains(survey.Id, s.Item.Surveys));
        }

        /// <summary>
        /// Every stored survey; IsAssignedToScout tells the ones the scout answers.
        /// </summary>
        public static ListSurveyItem[] GetAllSurveys()
        {
            // Read once before the loop, so every row is judged against the same scout and the
            // user table is queried a single time.
            var user = scout();
            return JalverenDb.SurveyDefinitionRepository.getAll().Select(x => listItem(x.Entity, user)).ToArray();
        }

        /// <summary>
        /// When loadSurveyDefinition fails, its messages are returned and scout() is never read; on
        /// success the scout is looked up for the assignment flag.
        /// </summary>
        public static OperationResult<ListSurveyItem> GetSurvey(Guid surveyId) => operationResult(ScoutTaskServices.loadSurveyDefinition(surveyId.ToString()), x => listItem(x, scout()));

        /// <summary>
        /// The scout on the device (its stored user; "--" before the first sync brings it).
        /// </summary>
        public static ScoutInfo GetScoutInfo()
        {
            var user = scout();
            // The id shown is taken from the settings, so it is filled in even while the name is
            // still "--".
            return new ScoutInfo(user == null ? "--" : user.GetUserInfo.GetFullName, MobileSettingsServiceM.getSettings().Result.ScoutId.ToString());
        }

        /// <summary>
        /// The client the device works for: its id and name.
        /// </summary>
        public static LookupItem GetClientInfo()
        {
            // Whatever getDefaultClient returns is used as is; its Guid id is turned into text for
            // the lookup item.
            var client = SettingsServiceM.getDefaultClient();
            return new LookupItem(client.Id.Item.ToString(), client.Name);
        }

        /// <summary>
        /// Route ids become text for the lookup, while IsAssignedToScout is passed through from
        /// SettingsServiceM unchanged.
        /// </summary>
        public static RouteLookupItem[] GetLookupRoutes() =>
            SettingsServiceM.AllRoutes().Select(x => new RouteLookupItem(x.Id.ToString(), x.Name, x.IsAssignedToScout)).ToArray();

        public static LookupItem[] GetLookupLocations(Guid routeId) =>
            SettingsServiceM.AllRouteLocations(routeId).Select(x => new LookupItem(x.Id.ToString(), x.Name)).ToArray();

        /// <summary>
        /// The respondents at the location; none without one.
        /// </summary>
        public static LookupItem[] GetLookupRespondents(Guid? locationId) => locationId == null ? new LookupItem[0] :
            SettingsServiceM.AllLocationRespondents(locationId.Value).Select(x => new LookupItem(x.Id.ToString(), x.Name)).ToArray();

        /// <summary>
        /// The stored locations that results (in progress or complete) were taken at.
        /// </summary>
        public static LocationItem[] getSurveyedResultLocations() =>
            new[] { SurveyResultStatus.SurveyResultInProgress, SurveyResultStatus.SurveyResultApproved }
                .SelectMany(status => JalverenDb.SurveyResultRepository.getByStatus(status))
                .Where(x => x.Entity.locationId != null).Select(x => x.Entity.locationId.Value.Item.ToString()).Distinct()
                .Select(id => JalverenDb.LocationRepository.getLocationByEntityId(id)).Where(x => x != null).Select(x => x.Value.Entity).ToArray();

        /// <summary>
        /// The survey only takes results where its geo-fencing lets it; GeoFencingNotEnforced (the
        /// one setting a survey has) lets every position through.
        /// </summary>
        public static OperationResult<GeoFencingResult> ValidateGeoFencing(Guid surveyId, Guid locationId, GeoRefPosition position) =>
            operationResult(ScoutTaskServices.loadSurveyDefinition(surveyId.ToString()), x => new GeoFencingResult());

        /// <summary>
        /// A new result of the live survey for the client, scout, location, respondent (anonymous
        /// for Guid.Empty), route and position given, started and stored.
        /// </summary>
        public static OperationResult<SurveyResultWorkflowItem> StartSurveyResponse(Guid surveyId, Guid appId, Guid scoutId, Guid? locationId, Guid respondentId,
            Guid? routeId, GeoRefPosition position) =>
            operationResult(ScoutTaskServices.loadSurveyDefinition(surveyId.ToString()).Bind(survey =>
                SurveyResultWorkflow.initializeSurveyResult(null, ClientId.T.NewClientId(appId), survey).Bind(initialized =>
                {
                    // Each update returns a new result, so the value is threaded through
                    // reassignment in this order: scout, location, route, respondent, coordinates;
                    // an optional step is skipped when its argument is absent.
                    var result = SurveyResultWorkflow.updateScout(UserId.create(scoutId), initialized);
                    result = locationId == null ? result : SurveyResultWorkflow.updateLocation(LocationId.create(locationId.Value), result);
                    result = routeId == null ? result : SurveyResultWorkflow.updateRoute(RouteId.T.NewRouteId(routeId.Value), result);
                    // Guid.Empty means no respondent was chosen, and the result keeps the
                    // respondent that initializeSurveyResult gave it.
                    result = respondentId == Guid.Empty ? result : SurveyResultWorkflow.updateRespondent(SurveyResultRespondent.NewDefinedRespondent(UserId.create(respondentId)), result);
                    // The position's latitude and longitude are converted to decimal, the type
                    // Coordinates takes; a null position leaves the coordinates as initialized.
                    result = position == null ? result : SurveyResultWorkflow.updateCoordinates(
                        FSharpOption<Coordinates>.Some(new Coordinates((decimal)position.Latitude, (decimal)position.Longitude)), result);
                    // startSurveyResult runs before storing, so the stored row already holds the
                    // started result; savedWrapper then stores it and wraps it with the survey
                    // loaded above.
                    return savedWrapper(survey, SurveyResultWorkflow.startSurveyResult(result));
                })), workflowItem);

        /// <summary>
        /// A new result of the same survey, scout, place and respondent with the answers of the
        /// given one, started now and with no task; None when there is no such result or its
        /// survey is no longer live.
        /// </summary>
        public static FSharpOption<SurveyResultWorkflowItem> CloneExistingSurveyResponse(Guid surveyResultId)
        {
            // The clone's question items come from a fresh initialization against the definition
            // held in the wrapper, and the original's answers are copied onto them by question id.
            var cloned = loadWrapper(surveyResultId).Bind(w => SurveyResultWorkflow.initializeSurveyResult(null, w.SurveyResult.clientId, w.SurveyDefinition).Bind(init =>
            {
                var r = w.SurveyResult;
                var answers = ListModule.Map(FSharpFunc<QuestionResponseItem, QuestionResponseItem>.FromConverter(item =>
                {
                    // ?.Value gives null when the original holds no answer for that question, and
                    // the initialized item is then kept as it is.
                    var answer = r.GetByQuestionId(item.questionId)?.Value;
                    // Status, response, attachment and comment are copied from the original; the
                    // response item id, question id and question type stay those of the new item.
                    return answer == null ? item : new QuestionResponseItem(item.questionResponseId, item.questionId, item.questionType, answer.status, answer.response, answer.attachment, answer.comment);
                }), init.questionResponseItems);
                // Scout, location, respondent, route and coordinates are the original's; ids,
                // start date and client come from the new initialization; the end date, submitted
                // date and scout task are left null, and the status is set straight to in
                // progress.
                var clone = new SurveyResult(init.surveyResultId, init.surveyId, SurveyResultStatus.SurveyResultInProgress, r.scoutId, r.locationId, r.respondent, r.routeId,
                    init.startDate, null, null, r.coordinates, answers, null, init.clientId);
                return savedWrapper(w.SurveyDefinition, clone);
            }));
            // Any failure along the chain, such as a missing result or a refused initialization,
            // gives None, and its messages are not returned to the caller.
            return cloned is Result<SurveyResultWorkflowWrapper, DomainMessage>.Ok ok ? FSharpOption<SurveyResultWorkflowItem>.Some(workflowItem(ok.Item1)) : null;
        }

        /// <summary>
        /// Complete maps to approved; every other ResultStatus value maps to in progress.
        /// </summary>
        static SurveyResultStatus stage(ResultStatus status) =>
            status == ResultStatus.Complete ? SurveyResultStatus.SurveyResultApproved : SurveyResultStatus.SurveyResultInProgress;

        /// <summary>
        /// The results at that stage (Started: in progress, Complete: approved), of one survey or
        /// of all.
        /// </summary>
        public static SurveyResultWorkflowItem[] GetSurveyResultsByStatus(Guid? surveyId, ResultStatus resultStatus) =>
            JalverenServicesUtil.loadSurveyResultWorkflowWrappersByStatus(surveyId == null ? null : FSharpOption<SurveyId.T>.Some(SurveyId.T.NewSurveyId(surveyId.Value)),
                stage(resultStatus)).Select(workflowItem).ToArray();

        /// <summary>
        /// When no result is stored under the id, this returns loadWrapper's "Survey result not
        /// found" failure.
        /// </summary>
        public static OperationResult<SurveyResultWorkflowItem> GetSurveyResultWorkflow(Guid surveyResultId) => operationResult(loadWrapper(surveyResultId), workflowItem);

        /// <summary>
        /// The stored result with its definition and names, as the answers are validated and saved
        /// against it (the result must be stored).
        /// </summary>
        public static SurveyResultWorkflowWrapper GetSRWorkflowWrapperWrapper(Guid surveyResultId) =>
            JalverenServicesUtil.loadSurveyResultWorkflowWrapper(surveyResultId).Value;

        /// <summary>
        /// Flattens a wrapper for the pages: Status is Complete only for an approved result,
        /// NextScreenId is null without a current screen, ScoutTaskId is Guid.Empty without a task,
        /// and DefaultScreenId is the first screen's id or Guid.Empty when there are no screens.
        /// Labels come from the definition, names from the wrapper.
        /// </summary>
        static SurveyResultWorkflowItem workflowItem(SurveyResultWorkflowWrapper w)
        {
            var r = w.SurveyResult;
            var labels = w.SurveyDefinition.CustomLabels;
            return new SurveyResultWorkflowItem
            {
                SurveyDefinitionId = w.SurveyDefinition.Id.Item, SurveyName = w.SurveyDefinition.Name, SurveyResultId = r.surveyResultId.Item,
                TotalNoScreens = w.TotalNoScreens, RemainingScreens = w.RemainingScreens, CompletedScreens = w.CompletedScreens, DateStarted = r.startDate,
                Status = r.surveyStage.IsSurveyResultApproved ? ResultStatus.Complete : ResultStatus.Started,
                NextScreenId = w.CurrentScreen == null ? (Guid?)null : w.CurrentScreen.Value.Id.Item,
                RespondentName = w.RespondentName, RespondentLabel = labels.RespondentLabel, LocationName = w.LocationName, LocationId = w.LocationId,
                LocationLabel = labels.LocationLabel, RouteName = w.RouteName, RouteLabel = labels.RouteLabel,
                ScoutTaskId = r.scoutTaskId == null ? Guid.Empty : r.scoutTaskId.Value.Item,
                DefaultScreenId = w.Screens.IsEmpty ? Guid.Empty : w.Screens.Head.Id.Item,
            };
        }

        /// <summary>
        /// The screen before this one in the survey's order, leaving out skipped screens; null for
        /// the first.
        /// </summary>
        public static Guid? attemptGetPreviousScreenId(Guid surveyResultId, Guid screenId)
        {
            var wrapper = JalverenServicesUtil.loadSurveyResultWorkflowWrapper(surveyResultId);
            // A result that is not stored gives an empty screen list, and the answer is then null.
            var screens = wrapper == null ? new List<ScreenInfo>() : wrapper.Value.Screens.ToList();
            // FindIndex gives -1 for an unknown screen, which Math.Max raises to 0, so Take(0) is
            // empty and the answer is null, as for the first screen. Example: screens A, B
            // (skipped), C with C current at index 2: Take(2) gives A and B, and the last one not
            // skipped is A.
            var previous = screens.Take(Math.Max(screens.FindIndex(s => s.Id.Item == screenId), 0)).LastOrDefault(s => !s.ScreenStatus.IsScreenSkipped);
            return previous == null ? (Guid?)null : previous.Id.Item;
        }

        // The numbers of Jalveren.Core's display types and screen statuses, one higher.
        static ScreenQuestionDisplayType displayType(QuestionDisplayType type) => (ScreenQuestionDisplayType)(type.Tag + 1);

        /// <summary>
        /// Example of the offset: a ScreenStatus whose Tag is 2 casts to the ScreenCompletionStatus
        /// value 3.
        /// </summary>
        static ScreenCompletionStatus screenStatus(ScreenStatus status) => (ScreenCompletionStatus)(status.Tag + 1);

        // By SurveyQuestion's case number.
        static readonly QuestionScreenResponseType[] responseTypes =
        {
            QuestionScreenResponseType.SingleOptionResponse, QuestionScreenResponseType.MultiOptionResponse, QuestionScreenResponseType.TextResponse,
            QuestionScreenResponseType.RatingResponse, QuestionScreenResponseType.DateResponse, QuestionScreenResponseType.ImageResponse,
        };

        /// <summary>
        /// Every question case keeps its text, help and display type in Common; any case not
        /// matched above is cast to Image, and that cast throws InvalidCastException for a case of
        /// another type.
        /// </summary>
        static SurveyQuestionCommon common(SurveyQuestion question)
        {
            switch (question)
            {
                case SurveyQuestion.SingleChoice x: return x.Item.Common;
                case SurveyQuestion.MultiChoice x: return x.Item.Common;
                case SurveyQuestion.SingleText x: return x.Item.Common;
                case SurveyQuestion.Rating x: return x.Item.Common;
                case SurveyQuestion.Date x: return x.Item.Common;
                default: return ((SurveyQuestion.Image)question).Item.Common;
            }
        }

        /// <summary>
        /// Only single- and multi-choice questions carry options; every other case yields an empty
        /// list, so the option lookups in screenQuestion and answerText find nothing for them.
        /// </summary>
        static FSharpList<QuestionOption> options(SurveyQuestion question) =>
            question is SurveyQuestion.SingleChoice single ? single.Item.Options : question is SurveyQuestion.MultiChoice multi ? multi.Item.Options : FSharpList<QuestionOption>.Empty;

        /// <summary>
        /// The questions the screen shows, in their order, each with its response item.
        /// </summary>
        static IEnumerable<Tuple<QuestionItem, QuestionResponseItem>> questionsOf(SurveyResultWorkflowWrapper w, ScreenInfo screen) =>
            screen.ItemIds.Select(id => w.SurveyDefinition.GetQuestionById(id)?.Value).OfType<SurveyItem.SurveyQuestion>()
                .Select(q => Tuple.Create(q.Item, w.SurveyResult.GetByQuestionId(q.Item.Id)?.Value)).Where(x => x.Item2 != null).OrderBy(x => x.Item1.Order);

        /// <summary>
        /// Builds the item for the question's case, reading a saved answer only when the response
        /// has the matching case (otherwise null), then fills in the fields that every case shares.
        /// </summary>
        static ScreenQuestionItem screenQuestion(QuestionItem question, QuestionResponseItem item)
        {
            ScreenQuestionItem screenItem;
            var response = item.response;
            // Built for every question but used only by the two choice cases below.
            var screenOptions = options(question.Question).Select(o => new ScreenQuestionOption { SurveyOptionId = o.Id.Item, Text = o.Text, Order = o.Order }).ToArray();
            switch (question.Question)
            {
                case SurveyQuestion.SingleChoice x:
                    // The saved answer is the chosen option's Guid, or null when the response is
                    // not yet a single-option answer.
                    screenItem = new ScreenSingleOptionQuestion { Options = screenOptions, SavedAnswer = (response as QuestionResponse.SingleOptionResponse)?.Item.SelectedOption.SurveyQuestionOptionId.Item };
                    break;
                case SurveyQuestion.MultiChoice x:
                    screenItem = new ScreenMultiOptionQuestion { Options = screenOptions,
                        SavedAnswers = (response as QuestionResponse.MultiOptionResponse)?.Item.SelectedOption.Select(o => o.SurveyQuestionOptionId.Item).ToArray() };
                    break;
                case SurveyQuestion.SingleText x:
                    screenItem = new ScreenTextQuestion { SavedAnswer = (response as QuestionResponse.TextResponse)?.Item.Text };
                    break;
                case SurveyQuestion.Rating x:
                    // Min and Max come from the question's definition, so the page can keep the
                    // rating within those bounds.
                    screenItem = new ScreenRatingQuestion { Min = x.Item.Min, Max = x.Item.Max, SavedAnswer = (response as QuestionResponse.RatingResponse)?.Item.Rating };
                    break;
                case SurveyQuestion.Date x:
                    screenItem = new ScreenDateQuestion { SavedAnswer = (response as QuestionResponse.DateResponse)?.Item.Date };
                    break;
                // Any other question is shown as an image question; only the saved image's name
                // and type are carried.
                default:
                    var image = (response as QuestionResponse.ImageResponse)?.Item;
                    screenItem = new ScreenImageQuestion { SavedImageName = image?.ImageName, SavedImageType = image?.ImageType };
                    break;
            }
            var c = common(question.Question);
            // Only the first CommentEnabled and ImageAttachmentEnabled rules count; their messages
            // become the prompts, and without such a rule the feature is turned off.
            var comment = question.Rules.OfType<QuestionRule.CommentEnabled>().FirstOrDefault();
            var attachment = question.Rules.OfType<QuestionRule.ImageAttachmentEnabled>().FirstOrDefault();
            screenItem.SurveyItemId = question.Id.Item;
            screenItem.QuestionResponseItemId = item.questionResponseId.Item;
            screenItem.Order = question.Order;
            screenItem.DisplayType = displayType(c.DisplayType);
            // A question counts as required when it has any rule of the GeneralRule case.
            screenItem.IsRequired = question.Rules.Any(r => r.IsGeneralRule);
            screenItem.QuestionCommentEnabled = comment != null;
            screenItem.QuestionCommentMessage = comment?.Item.Message;
            screenItem.QuestionHelp = c.Help;
            screenItem.QuestionImageAttachmentEnabled = attachment != null;
            screenItem.QuestionImageAttachmentMessage = attachment?.Item.Message;
            screenItem.QuestionText = c.Text;
            // Only the Comment case of QuestionComment yields text, and only a Photo attachment
            // yields a file name; every other case leaves these null.
            screenItem.SavedQuestionComment = (item.comment as QuestionComment.Comment)?.Item;
            screenItem.SavedQuestionImageAttachmentFilename = (item.attachment as QuestionResponseAttachment.Photo)?.Item.FileName;
            return screenItem;
        }

        /// <summary>
        /// The screen's questions with the saved answers; a question a skip rule has set to skipped
        /// is not shown (it takes no answer).
        /// </summary>
        public static OperationResult<ScreenQuestions> GetScreenQuestions(Guid surveyResultId, Guid screenId) =>
            JalverenServicesUtil.getROPOperationResult(loadWrapper(surveyResultId).Bind(w =>
            {
                // The screen is looked for among the wrapper's screens; an unknown id gives a
                // "Screen not found" failure rather than an exception.
                var screen = w.Screens.FirstOrDefault(s => s.Id.Item == screenId);
                return screen == null ? Result<ScreenQuestions, DomainMessage>.FailWith(DomainMessage.NewMobile_Error("Screen not found"))
                    : Result<ScreenQuestions, DomainMessage>.Succeed(new ScreenQuestions
                    {
                        SectionName = screen.SectionTitle, SectionOrder = screen.SectionOrder, SurveyDefinitionId = w.SurveyDefinition.Id.Item,
                        SurveyResultId = w.SurveyResult.surveyResultId.Item, ScreenId = screenId, Status = screenStatus(screen.ScreenStatus),
                        ScreenItems = questionsOf(w, screen).Where(x => !x.Item2.status.IsSettoSkipped).Select(x => screenQuestion(x.Item1, x.Item2)).ToArray(),
                    });
            }));

        /// <summary>
        /// Renders an answer as one line: a chosen option as its text (null when its id is not
        /// among the question's options), several options joined with ", ", a rating as its number,
        /// a date as year-month-day, an image as its name, and anything else as "". Example: Red
        /// and Blue both chosen give "Red, Blue".
        /// </summary>
        static string answerText(QuestionItem question, QuestionResponse response)
        {
            Func<ResponseOption, string> option = o => options(question.Question).FirstOrDefault(x => x.Id.Equals(o.SurveyQuestionOptionId))?.Text;
            switch (response)
            {
                case QuestionResponse.TextResponse x: return x.Item.Text;
                case QuestionResponse.SingleOptionResponse x: return option(x.Item.SelectedOption);
                case QuestionResponse.MultiOptionResponse x: return string.Join(", ", x.Item.SelectedOption.Select(option));
                case QuestionResponse.RatingResponse x: return x.Item.Rating.ToString();
                case QuestionResponse.DateResponse x: return x.Item.Date.ToString("yyyy-MM-dd");
                case QuestionResponse.ImageResponse x: return x.Item.ImageName;
                default: return "";
            }
        }

        /// <summary>
        /// The result's workflow item and each screen with its questions and their answers as text;
        /// null when no such result is stored.
        /// </summary>
        public static SurveyResultSummary GetSurveyResultSummary(Guid surveyResultId)
        {
            var w = JalverenServicesUtil.loadSurveyResultWorkflowWrapper(surveyResultId)?.Value;
            return w == null ? null : new SurveyResultSummary
            {
                WorkflowSummary = workflowItem(w),
                Screens = w.Screens.Select(s => new SurveyResultSummaryScreen
                {
                    SurveyItemId = s.Id.Item, Order = s.Position, Status = screenStatus(s.ScreenStatus), ParentInfo = s.SectionTitle, ParentOrder = s.SectionOrder,
                    Questions = questionsOf(w, s).Select(x =>
                    {
                        // Each question is built as for the screen page, and only some fields are
                        // kept. Unlike GetScreenQuestions, skipped questions are listed too, and
                        // ResponseType is looked up in responseTypes by the question's case tag.
                        var q = screenQuestion(x.Item1, x.Item2);
                        return new SurveyResultSummaryQuestion
                        {
                            SurveyItemId = q.SurveyItemId, QuestionResponseItemId = q.QuestionResponseItemId, QuestionText = q.QuestionText,
                            AnswerInText = answerText(x.Item1, x.Item2.response), DisplayType = q.DisplayType,
                            ResponseType = responseTypes[x.Item1.Question.Tag], Order = q.Order, IsRequired = q.IsRequired,
                        };
                    }).ToArray(),
                }).ToArray(),
            };
        }

        /// <summary>
        /// A null or empty id means no option (None); any other text goes through Guid.Parse, which
        /// throws FormatException when it is not a Guid.
        /// </summary>
        static FSharpOption<OptionParam> option(string optionId) => string.IsNullOrEmpty(optionId) ? null :
            FSharpOption<OptionParam>.Some(new OptionParam(SurveyQuestionOptionId.T.NewSurveyQuestionOptionId(Guid.Parse(optionId))));

        /// <summary>
        /// A null array is read as no options chosen; each id is turned into an option as option
        /// does.
        /// </summary>
        static FSharpList<OptionParam> optionList(string[] optionIds) => ListModule.OfSeq((optionIds ?? new string[0]).Select(id => option(id).Value));

        /// <summary>
        /// The answer built (and so checked against the question's rules) by SurveyResultWorkflow;
        /// OK with the response item id.
        /// </summary>
        static OperationResult<Guid> validated(Guid questionResponseItemId, Result<QuestionResponseItem, DomainMessage> built) =>
            operationResult(built, x => questionResponseItemId);

        /// <summary>
        /// The Validate methods build the answer only to check it: the built item is discarded, and
        /// nothing is written into the result or stored.
        /// </summary>
        public static OperationResult<Guid> ValidateTextResponse(SurveyResultWorkflowWrapper wrapper, string text, Guid questionResponseItemId, string attachmentFilename, string comment) =>
            validated(questionResponseItemId, SurveyResultWorkflow.buildTextResponse(wrapper, questionResponseItemId.ToString(), text, attachmentFilename, comment));

        public static OperationResult<Guid> ValidateSingleOptionResponse(SurveyResultWorkflowWrapper wrapper, string optionId, Guid questionResponseItemId, string attachmentFilename, string comment) =>
            validated(questionResponseItemId, SurveyResultWorkflow.buildSingleOptionResponse(wrapper, questionResponseItemId.ToString(), option(optionId), attachmentFilename, comment));

        public static OperationResult<Guid> ValidateMultiOptionResponse(SurveyResultWorkflowWrapper wrapper, string[] optionIds, Guid questionResponseItemId, string attachmentFilename, string comment) =>
            validated(questionResponseItemId, SurveyResultWorkflow.buildMultiOptionResponse(wrapper, questionResponseItemId.ToString(), optionList(optionIds), attachmentFilename, comment));

        public static OperationResult<Guid> ValidateRatingResponse(SurveyResultWorkflowWrapper wrapper, int rating, Guid questionResponseItemId, string attachmentFilename, string comment) =>
            validated(questionResponseItemId, SurveyResultWorkflow.buildRatingResponse(wrapper, questionResponseItemId.ToString(), rating, attachmentFilename, comment));

        public static OperationResult<Guid> ValidateDateResponse(SurveyResultWorkflowWrapper wrapper, DateTime date, Guid questionResponseItemId, string attachmentFilename, string comment) =>
            validated(questionResponseItemId, SurveyResultWorkflow.buildDateResponse(wrapper, questionResponseItemId.ToString(), date, attachmentFilename, comment));

        /// <summary>
        /// The image's type goes in as null, and there is no separate attachment argument, unlike
        /// the other builders.
        /// </summary>
        public static OperationResult<Guid> ValidateImageResponse(SurveyResultWorkflowWrapper wrapper, string imageFilename, Guid questionResponseItemId, string comment) =>
            validated(questionResponseItemId, SurveyResultWorkflow.buildImageResponse(wrapper, questionResponseItemId.ToString(), imageFilename, null, comment));

        /// <summary>
        /// A screen's answer as SurveyResultWorkflow builds it; a picture keeps only its file name.
        /// </summary>
        static Result<QuestionResponseItem, DomainMessage> built(SurveyResultWorkflowWrapper w, ScreenResponseItem item)
        {
            var id = item.SurveyQuestionResultId.ToString();
            var attachment = item.QuestionResponsePhotoAttachment;
            // The item's runtime subtype picks the builder; any subtype not listed is cast to
            // Image_ScreenResponseItem.
            switch (item)
            {
                case Text_ScreenResponseItem x: return SurveyResultWorkflow.buildTextResponse(w, id, x.TextResponse, attachment, item.QuestionComment);
                case SingleOption_ScreenResponseItem x: return SurveyResultWorkflow.buildSingleOptionResponse(w, id, option(x.SelectedOptionIdResponse), attachment, item.QuestionComment);
                case MultiOption_ScreenResponseItem x: return SurveyResultWorkflow.buildMultiOptionResponse(w, id, optionList(x.SelectedOptionsIdResponse), attachment, item.QuestionComment);
                case Rating_ScreenResponseItem x: return SurveyResultWorkflow.buildRatingResponse(w, id, x.RatingResponse, attachment, item.QuestionComment);
                case Date_ScreenResponseItem x: return SurveyResultWorkflow.buildDateResponse(w, id, x.DateResponse, attachment, item.QuestionComment);
                default:
                    var image = (Image_ScreenResponseItem)item;
                    // Path.GetFileName strips any folder from the saved image path, so
                    // "photos/x.jpg" becomes "x.jpg"; attachments on the other answers are passed
                    // on as given.
                    return SurveyResultWorkflow.buildImageResponse(w, id, Path.GetFileName(image.SavedImageNameResponse), image.SavedImageTypeResponse, item.QuestionComment);
            }
        }

        /// <summary>
        /// Every answer of the screen written into the result (the first refused one fails the
        /// whole screen and nothing is stored), the skip rules applied and the result stored.
        /// </summary>
        public static OperationResult<SurveyResultWorkflowItem> UpdateScreenQuestions(SurveyResultWorkflowWrapper wrapper, List<ScreenResponseItem> responseItems) =>
            operationResult(responseItems.Aggregate(Result<SurveyResult, DomainMessage>.Succeed(wrapper.SurveyResult),
                (result, item) => result.Bind(r => built(wrapper, item).Bind(answer => SurveyResultWorkflow.updateSurveyResultResponse(r, answer)))),
                r => workflowItem(SurveyResultWorkflow.toWorkflowWrapper(wrapper.SurveyDefinition, JalverenServicesUtil.surveyPreSaveChecksAndUpdatesAndSave(wrapper.SurveyDefinition, r),
                    wrapper.RespondentName, wrapper.LocationName, wrapper.RouteName)));

        /// <summary>
        /// The result in progress marked complete (approved, ended now), stored, and queued for the
        /// server with the pictures it holds (answers and attachments), which TriggerPushAttachments
        /// sends.
        /// </summary>
        public static OperationResult<bool> MarkSurveyCompleteAndQueueToServer(Guid surveyResultId) =>
            operationResult(loadWrapper(surveyResultId).Bind(w =>
            {
                var r = w.SurveyResult;
                // A copy of the result with status approved and the end date set to now; the
                // submitted date, task, coordinates and answers are kept.
                var complete = new SurveyResult(r.surveyResultId, r.surveyId, SurveyResultStatus.SurveyResultApproved, r.scoutId, r.locationId, r.respondent, r.routeId,
                    r.startDate, FSharpOption<DateTime>.Some(DateTime.Now), r.submittedDate, r.coordinates, r.questionResponseItems, r.scoutTaskId, r.clientId);
                // ScanRuleActions gets both the result as loaded and the completed copy; a failure
                // from it stops the chain before anything is saved or queued.
                return SurveyResultWorkflow.ScanRuleActions(r, complete).Bind(c =>
                {
                    var saved = JalverenServicesUtil.surveyPreSaveChecksAndUpdatesAndSave(w.SurveyDefinition, c);
                    // Picture names come from image answers and from photo attachments alike;
                    // empty names are dropped and each one is cut to its file name for its push
                    // id.
                    var pictures = saved.questionResponseItems.Select(i => (i.response as QuestionResponse.ImageResponse)?.Item.ImageName)
                        .Concat(saved.questionResponseItems.Select(i => (i.attachment as QuestionResponseAttachment.Photo)?.Item.FileName))
                        .Where(name => !string.IsNullOrEmpty(name)).Select(name => MobilePushId.NewImagePushId(Path.GetFileName(name)));
                    // The result's own push id is queued ahead of its pictures, and the queueing
                    // happens only after the result is stored.
                    JalverenServicesUtil.addToPushQueue(pictures.Prepend(MobilePushId.NewSurveyResultPushId(saved.surveyResultId)));
                    return Result<bool, DomainMessage>.Succeed(true);
                });
            }), x => x);
    }

    /// <summary>
    /// The names the response pages show for the route and location chosen.
    /// </summary>
    public static class SurveyResponseCreateHelper
    {
        /// <summary>
        /// First throws InvalidOperationException when no route has that id.
        /// </summary>
        public static string getRouteName(Guid routeId) => SettingsServiceM.AllRoutes().First(x => x.Id == routeId).Name;

        public static string getLocationName(Guid locationId) => SettingsServiceM.GetLocationInfo(locationId).Name;
    }
}
