using System;
using System.Collections.Generic;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The parts of SurveyResultWorkflow the chains call and SurveyResultWorkflow.cs does not hold:
    /// creating and starting a result, the build functions of each question kind, the response
    /// item lookups and checks, and the writers that put an item into a result.
    /// </summary>
    public static partial class SurveyResultWorkflow
    {
        /// <summary>
        /// Only a live survey takes results. The result is built from the task when there is one
        /// (see SurveyResultFactory) and starts Initialized.
        /// </summary>
        public static Result<SurveyResult, DomainMessage> initializeSurveyResult(FSharpOption<ScoutTask> scoutTask, ClientId.T clientId, SurveyDefinition survey)
        {
            if (survey.Status.IsLive)
            {
                return Result<SurveyResult, DomainMessage>.NewOk(CreateSurveyResultFactory(scoutTask, clientId).Invoke(survey), FSharpList<DomainMessage>.Empty);
            }
            DomainMessage failure = DomainMessage.NewSurveyResult_Creation_InvalidSurveyStatus("Survey is not live");
            return Result<SurveyResult, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
        }

        /// <summary>
        /// An Initialized result moves to InProgress; a result in any other stage is returned as
        /// given.
        /// </summary>
        public static SurveyResult startSurveyResult(SurveyResult surveyResult)
        {
            if (surveyResult.surveyStage.IsSurveyResultInitialized)
            {
                return WithStageAndItems(surveyResult, SurveyResultStatus.SurveyResultInProgress, surveyResult.questionResponseItems);
            }
            return surveyResult;
        }

        // The build functions of the other kinds follow buildMultiOptionResponse: look up the
        // response item by its id (a GUID string), check it, then validate and build.
        public static Result<QuestionResponseItem, DomainMessage> buildTextResponse(SurveyResultWorkflowWrapper workflowWrapper, string questionResponseId, string text, string attachmentFilename, string comment)
        {
            return Trial.trial.Bind(GetQuestionResponseItemOfId(workflowWrapper, questionResponseId), new TextResponseWorkflowBinder(workflowWrapper, text, attachmentFilename, comment));
        }

        /// <summary>
        /// None means no option chosen, which only a required rule refuses.
        /// </summary>
        public static Result<QuestionResponseItem, DomainMessage> buildSingleOptionResponse(SurveyResultWorkflowWrapper workflowWrapper, string questionResponseId, FSharpOption<OptionParam> option, string attachmentFilename, string comment)
        {
            return Trial.trial.Bind(GetQuestionResponseItemOfId(workflowWrapper, questionResponseId), new OptionResponseWorkflowBinder(workflowWrapper, option, attachmentFilename, comment));
        }

        public static Result<QuestionResponseItem, DomainMessage> buildRatingResponse(SurveyResultWorkflowWrapper workflowWrapper, string questionResponseId, int rating, string attachmentFilename, string comment)
        {
            return Trial.trial.Bind(GetQuestionResponseItemOfId(workflowWrapper, questionResponseId), new IntResponseWorkflowBinder(rating, attachmentFilename, comment));
        }

        public static Result<QuestionResponseItem, DomainMessage> buildDateResponse(SurveyResultWorkflowWrapper workflowWrapper, string questionResponseId, DateTime date, string attachmentFilename, string comment)
        {
            return Trial.trial.Bind(GetQuestionResponseItemOfId(workflowWrapper, questionResponseId), new DateResponseWorkflowBinder(date, attachmentFilename, comment));
        }

        /// <summary>
        /// The photo is the answer itself, so an image question takes no attachment.
        /// </summary>
        public static Result<QuestionResponseItem, DomainMessage> buildImageResponse(SurveyResultWorkflowWrapper workflowWrapper, string questionResponseId, string imageName, string imageType, string comment)
        {
            return Trial.trial.Bind(GetQuestionResponseItemOfId(workflowWrapper, questionResponseId), new PhotoResponseWorkflowBinder(imageName, imageType, comment));
        }

        internal static Result<QuestionResponseItem, DomainMessage> GetQuestionResponseItemOfId(SurveyResultWorkflowWrapper workflowWrapper, string questionResponseId)
        {
            return GetQuestionResponseItem(workflowWrapper, SurveyQuestionResultId.T.NewSurveyQuestionResultId(Guid.Parse(questionResponseId)));
        }

        /// <summary>
        /// The item with this id in the wrapper's result, or Bad when the result holds none.
        /// </summary>
        internal static Result<QuestionResponseItem, DomainMessage> GetQuestionResponseItem(SurveyResultWorkflowWrapper workflowWrapper, SurveyQuestionResultId.T questionResponseId)
        {
            return ChessieExtend.okOrFail(DomainMessage.NewSurveyResult_UpdateResponse_ResponseItemNotFound("Response item not found"),
                ListModule.TryFind(new ResponseItemIdMatcher(questionResponseId), workflowWrapper.SurveyResult.questionResponseItems));
        }

        /// <summary>
        /// A question a skip rule has set to skipped takes no answer (the phone does not open it).
        /// </summary>
        internal static Result<QuestionResponseItem, DomainMessage> CheckQuestionResponseItem(QuestionResponseItem qry)
        {
            if (qry.status.IsSettoSkipped)
            {
                DomainMessage failure = DomainMessage.NewSurveyResult_UpdateResponse_InvalidStatus("Question is set to skipped");
                return Result<QuestionResponseItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
            }
            return Result<QuestionResponseItem, DomainMessage>.NewOk(qry, FSharpList<DomainMessage>.Empty);
        }

        /// <summary>
        /// The chosen option must be one of the single option question's own options.
        /// </summary>
        internal static Result<QuestionResponseItem, DomainMessage> CheckSelectedOption(SurveyResultWorkflowWrapper workflowWrapper, FSharpOption<OptionParam> option, QuestionResponseItem qry)
        {
            FSharpOption<SurveyItem> item = workflowWrapper.SurveyDefinition.GetQuestionById(qry.questionId);
            if (option == null || (item != null && item.Value is SurveyItem.SurveyQuestion question
                && question.Item.Question is SurveyQuestion.SingleChoice singleChoice
                && ListModule.Exists(new SurveyLookups.OptionIdMatcher(option.Value.SurveyQuestionOptionId), singleChoice.Item.Options)))
            {
                return Result<QuestionResponseItem, DomainMessage>.NewOk(qry, FSharpList<DomainMessage>.Empty);
            }
            DomainMessage failure = DomainMessage.NewSurveyResult_BuildSingleOptionResponse_InvalidResponseType("Option not in question");
            return Result<QuestionResponseItem, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
        }

        /// <summary>
        /// Responses are only written into a result that is in progress: the first result is
        /// tested and the second returned.
        /// </summary>
        internal static Result<SurveyResult, DomainMessage> ScanRuleActions(SurveyResult result, SurveyResult surveyResult)
        {
            if (result.surveyStage.IsSurveyResultInProgress)
            {
                return Result<SurveyResult, DomainMessage>.NewOk(surveyResult, FSharpList<DomainMessage>.Empty);
            }
            DomainMessage failure = DomainMessage.NewSurveyResult_UpdateResponse_InvalidStatus("Survey result is not in progress");
            return Result<SurveyResult, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
        }

        internal static SurveyResult WithStageAndItems(SurveyResult r, SurveyResultStatus stage, FSharpList<QuestionResponseItem> items)
        {
            return new SurveyResult(r.surveyResultId, r.surveyId, stage, r.scoutId, r.locationId, r.respondent, r.routeId, r.startDate,
                r.endDate, r.submittedDate, r.coordinates, items, r.scoutTaskId, r.clientId);
        }

        /// <summary>
        /// The item takes the place of the result's item with the same id; the others stay.
        /// </summary>
        internal static SurveyResult SetResponseItem(SurveyResult surveyResult, QuestionResponseItem responseItem)
        {
            return WithStageAndItems(surveyResult, surveyResult.surveyStage, ListModule.Map(new ResponseItemReplacer(responseItem), surveyResult.questionResponseItems));
        }

        /// <summary>
        /// A built item is Answered (even when left blank, so that its screen counts as done) and
        /// keeps its ids; the attachment keeps only its file name.
        /// </summary>
        internal static QuestionResponseItem AnsweredItem(QuestionResponseItem qry, QuestionResponse response, QuestionResponseAttachment attachment, string comment)
        {
            return new QuestionResponseItem(qry.questionResponseId, qry.questionId, qry.questionType, QuestionResponseStatus.Answered, response, attachment, buildComment(comment));
        }

        internal static QuestionResponseItem BuildTextResponseItem(string attachmentFilename, string comment, string txt, QuestionResponseItem qry)
        {
            return AnsweredItem(qry, QuestionResponse.NewTextResponse(new QuestionResponseText(txt)), buildQuestionResponseAttachment(attachmentFilename), comment);
        }

        /// <summary>
        /// No option chosen is recorded as NoResponse.
        /// </summary>
        internal static QuestionResponseItem BuildSingleOptionResponseItem(string attachmentFilename, string comment, FSharpOption<OptionParam> opt, QuestionResponseItem qry)
        {
            QuestionResponse response = opt == null
                ? QuestionResponse.NoResponse
                : QuestionResponse.NewSingleOptionResponse(new QuestionResponseSingleOption(opt.Value.ToResponseOption));
            return AnsweredItem(qry, response, buildQuestionResponseAttachment(attachmentFilename), comment);
        }

        internal static QuestionResponseItem BuildMultiOptionResponseItem(string attachmentFilename, string comment, IEnumerable<ResponseOption> respOption, QuestionResponseItem qry)
        {
            QuestionResponse response = QuestionResponse.NewMultiOptionResponse(new QuestionResponseMultiOption(SeqModule.ToList(respOption)));
            return AnsweredItem(qry, response, buildQuestionResponseAttachment(attachmentFilename), comment);
        }

        internal static QuestionResponseItem BuildNumericResponseItem(string attachmentFilename, string comment, int value, QuestionResponseItem qry)
        {
            return AnsweredItem(qry, QuestionResponse.NewRatingResponse(new QuestionResponseRating(value)), buildQuestionResponseAttachment(attachmentFilename), comment);
        }

        internal static QuestionResponseItem BuildDateTimeResponseItem(string attachmentFilename, string comment, DateTime value, QuestionResponseItem qry)
        {
            return AnsweredItem(qry, QuestionResponse.NewDateResponse(new QuestionResponseDate(value)), buildQuestionResponseAttachment(attachmentFilename), comment);
        }

        internal static QuestionResponseItem BuildPhotoResponseItem(string comment, string imageName, string imageType, QuestionResponseItem qry)
        {
            return AnsweredItem(qry, QuestionResponse.NewImageResponse(new QuestionResponseImage(imageName, imageType)), QuestionResponseAttachment.NoAttachment, comment);
        }

        internal sealed class ResponseItemIdMatcher : FSharpFunc<QuestionResponseItem, bool>
        {
            private readonly SurveyQuestionResultId.T id;

            internal ResponseItemIdMatcher(SurveyQuestionResultId.T id)
            {
                this.id = id;
            }

            public override bool Invoke(QuestionResponseItem item)
            {
                return item.questionResponseId.Equals(id);
            }
        }

        internal sealed class ResponseItemReplacer : FSharpFunc<QuestionResponseItem, QuestionResponseItem>
        {
            private readonly QuestionResponseItem responseItem;

            internal ResponseItemReplacer(QuestionResponseItem responseItem)
            {
                this.responseItem = responseItem;
            }

            public override QuestionResponseItem Invoke(QuestionResponseItem item)
            {
                return item.questionResponseId.Equals(responseItem.questionResponseId) ? responseItem : item;
            }
        }

        internal sealed class SelectedOptionChecker : FSharpFunc<QuestionResponseItem, Result<QuestionResponseItem, DomainMessage>>
        {
            private readonly SurveyResultWorkflowWrapper workflowWrapper;
            private readonly FSharpOption<OptionParam> option;

            internal SelectedOptionChecker(SurveyResultWorkflowWrapper workflowWrapper, FSharpOption<OptionParam> option)
            {
                this.workflowWrapper = workflowWrapper;
                this.option = option;
            }

            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return CheckSelectedOption(workflowWrapper, option, qry);
            }
        }

        internal sealed partial class TextResponseWorkflowBinder
        {
            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Trial.trial.Bind(CheckQuestionResponseItem(qry), new TextResponseRuleChecker(workflowWrapper, text, attachmentFilename, comment));
            }
        }

        /// <summary>
        /// The item check, then the option check, then the rules.
        /// </summary>
        internal sealed partial class OptionResponseWorkflowBinder
        {
            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Trial.trial.Bind(
                    Trial.trial.Bind(CheckQuestionResponseItem(qry), new SelectedOptionChecker(workflowWrapper, option)),
                    new OptionResponseRuleChecker(workflowWrapper, option, attachmentFilename, comment));
            }
        }

        // Ratings, dates and photos have no rules to validate: only the item check runs.
        internal sealed partial class IntResponseWorkflowBinder
        {
            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Trial.trial.Bind(CheckQuestionResponseItem(qry), new IntResponseItemBuilder(value, attachmentFilename, comment));
            }
        }

        internal sealed partial class DateResponseWorkflowBinder
        {
            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Trial.trial.Bind(CheckQuestionResponseItem(qry), new DateResponseItemBuilder(value, attachmentFilename, comment));
            }
        }

        internal sealed partial class PhotoResponseWorkflowBinder
        {
            public override Result<QuestionResponseItem, DomainMessage> Invoke(QuestionResponseItem qry)
            {
                return Trial.trial.Bind(CheckQuestionResponseItem(qry), new PhotoResponseItemBuilder(imageName, imageType, comment));
            }
        }

        /// <summary>
        /// Only an item the result already holds can be written.
        /// </summary>
        internal sealed partial class SurveyResultResponseBinder
        {
            public override Result<SurveyResult, DomainMessage> Invoke(SurveyResult surveyResult)
            {
                if (ListModule.Exists(new ResponseItemIdMatcher(responseItem.questionResponseId), surveyResult.questionResponseItems))
                {
                    return new SurveyResultItemUpdater(responseItem).Invoke(surveyResult);
                }
                DomainMessage failure = DomainMessage.NewSurveyResult_UpdateResponse_ResponseItemNotFound("Response item not found");
                return Result<SurveyResult, DomainMessage>.NewBad(FSharpList<DomainMessage>.Cons(failure, FSharpList<DomainMessage>.Empty));
            }
        }
    }
}
