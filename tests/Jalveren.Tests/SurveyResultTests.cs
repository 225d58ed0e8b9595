/*
 * Exercises how SurveyResultWorkflow answers a survey, starting from the Built fixture. Started
 * sets a survey live, initializes a result, starts it and wraps it with its definition; the
 * wrapper lists the screens and is what the build* functions validate against. Each answer is
 * built from a response item id and then applied with updateSurveyResultResponse, which returns a
 * new result. A wrapper reflects only the result it was made from, so a fresh one is built after
 * the result changes.
 */
using System;
using System.Linq;
using Chessie.ErrorHandling;
using Jalveren.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using Xunit;
using Built = Jalveren.Tests.SurveyDefinitionTests.Built;

namespace Jalveren.Tests
{
    // Answering a survey through SurveyResultWorkflow, screen by screen (SurveyHelper).
    public class SurveyResultTests
    {
        /// <summary>
        /// Shares the unwrapping helper from SurveyDefinitionTests.
        /// </summary>
        static T Ok<T>(Result<T, DomainMessage> result) => SurveyDefinitionTests.Ok(result);

        /// <summary>
        /// All messages of a Bad result, in the order the workflow reported them.
        /// </summary>
        static DomainMessage[] Errors<T>(Result<T, DomainMessage> result) => Assert.IsType<Result<T, DomainMessage>.Bad>(result).Item.ToArray();

        /// <summary>
        /// One client id for every result these tests create.
        /// </summary>
        static readonly ClientId.T Client = ClientId.T.NewClientId(Guid.NewGuid());

        // A started result on the survey set live, as Jalveren.Core.Mobile starts one, and its workflow wrapper.
        static SurveyResultWorkflowWrapper Started(SurveyDefinition survey)
        {
            // initializeSurveyResult refuses a survey that is not live, so it is set live first.
            var live = Ok(ManageSurvey.setLive(survey));
            // Initializing alone leaves the result outside the in-progress stage, where updates
            // are refused; startSurveyResult moves it in.
            var result = SurveyResultWorkflow.startSurveyResult(Ok(SurveyResultWorkflow.initializeSurveyResult(null, Client, live)));
            // The three strings are the display names the UI services also show for a result with
            // no respondent, route or location.
            return SurveyResultWorkflow.toWorkflowWrapper(live, result, "Anonymous", "---", "---");
        }

        /// <summary>
        /// The build* functions take the response item id as a string, not the question id.
        /// </summary>
        static string ItemId(SurveyResultWorkflowWrapper w, SurveyItemId.T questionId) => w.SurveyResult.GetByQuestionId(questionId).Value.questionResponseId.Item.ToString();

        /// <summary>
        /// Finds the only question of that kind; Single throws if there are several, so it is used
        /// just for kinds the extra sections in a test do not add.
        /// </summary>
        static SurveyItemId.T Kind(SurveyResultWorkflowWrapper w, int tag) => Question(w, tag).Id;

        static QuestionItem Question(SurveyResultWorkflowWrapper w, int tag) => w.SurveyDefinition.GetAllQuestions().Single(q => q.Question.Tag == tag);

        /// <summary>
        /// Fails the test if either building or applying the answer is refused.
        /// </summary>
        static SurveyResult Answer(SurveyResult result, Result<QuestionResponseItem, DomainMessage> item) => Ok(SurveyResultWorkflow.updateSurveyResultResponse(result, Ok(item)));

        [Fact]
        public void A_started_result_takes_an_answer_of_each_kind_moves_through_its_screens_and_round_trips_through_json()
        {
            var b = new Built();
            // A root section added after "Store", then a section nested in "Store": screens follow the tree, not the list.
            var (later, s1) = Ok(ManageSurvey.addSection("Later", "", null, b.Survey));
            // Passing Store as parent nests the new section inside Store, although it is added
            // after Later.
            var (nested, s2) = Ok(ManageSurvey.addSection("Nested", "", FSharpOption<SurveyItemId.T>.Some(b.Section.GetId), s1));
            var (laterQ, s3) = Ok(ManageSurvey.addTextQuestion("Last", QuestionParentInfo.NewParentOfSection(later.GetId), s2));
            var (nestedQ, s4) = Ok(ManageSurvey.addTextQuestion("Deeper", QuestionParentInfo.NewParentOfSection(nested.GetId), s3));
            var w = Started(s4);

            Assert.True(w.SurveyResult.surveyStage.IsSurveyResultInProgress);
            Assert.All(w.SurveyResult.questionResponseItems, i => Assert.True(i.status.IsUnanswered));
            // A form is one screen, so the first screen is the form and it lists the single-choice
            // question inside it.
            Assert.Equal(new[] { b.Form.GetId }, w.Screens.Take(1).Select(s => s.Id));
            Assert.Equal(new[] { b.Single.GetId }, w.Screens.Head.ItemIds);
            // Store's own six screens (the form plus five questions) fill positions 0 to 5, then
            // its nested section's question and then Later's follow.
            Assert.Equal(new[] { nestedQ.GetId, laterQ.GetId }, w.Screens.Skip(6).Select(s => s.Id));
            Assert.Equal(new[] { "Store", "Nested", "Later" }, w.Screens.Skip(5).Select(s => s.SectionTitle));
            Assert.Equal(Enumerable.Range(0, 8), w.Screens.Select(s => s.Position));

            var multi = (SurveyQuestion.MultiChoice)Question(w, SurveyQuestion.Tags.MultiChoice).Question;
            // Picks every option of the multi-choice question.
            var picked = ListModule.OfSeq(multi.Item.Options.Select(o => new OptionParam(o.Id)));
            var when = new DateTime(2024, 5, 1);
            var result = w.SurveyResult;
            // The attachment path is stored as the file name only, as checked below.
            result = Answer(result, SurveyResultWorkflow.buildTextResponse(w, ItemId(w, b.Text.GetId), "Clean", "/pics/shelf.jpg", "ok"));
            result = Answer(result, SurveyResultWorkflow.buildSingleOptionResponse(w, ItemId(w, b.Single.GetId), FSharpOption<OptionParam>.Some(new OptionParam(b.Acme)), "", null));
            result = Answer(result, SurveyResultWorkflow.buildMultiOptionResponse(w, ItemId(w, Kind(w, 1)), picked, "", ""));
            result = Answer(result, SurveyResultWorkflow.buildRatingResponse(w, ItemId(w, Kind(w, 3)), 4, "", ""));
            result = Answer(result, SurveyResultWorkflow.buildDateResponse(w, ItemId(w, Kind(w, 4)), when, "", ""));
            result = Answer(result, SurveyResultWorkflow.buildImageResponse(w, ItemId(w, Kind(w, 5)), "p1.jpg", "jpg", ""));

            var text = result.GetByQuestionId(b.Text.GetId).Value;
            Assert.Equal(QuestionResponse.NewTextResponse(new QuestionResponseText("Clean")), text.response);
            Assert.Equal(QuestionResponseAttachment.NewPhoto(new QuestionResponsePhotoAttachment("shelf.jpg")), text.attachment);
            Assert.Equal(QuestionComment.NewComment("ok"), text.comment);
            // The response union numbers its cases differently from the question union: the text
            // question (question tag 2) gives response tag 1 and the single-choice question (tag
            // 0) gives 2, while multi, rating, date and image each shift up by one.
            Assert.Equal(new[] { 2, 3, 1, 4, 5, 6 }, new[] { b.Single.GetId, Kind(w, 1), b.Text.GetId, Kind(w, 3), Kind(w, 4), Kind(w, 5) }
                .Select(id => result.GetByQuestionId(id).Value.response.Tag));
            Assert.Equal(when, ((QuestionResponse.DateResponse)result.GetByQuestionId(Kind(w, 4)).Value.response).Item.Date);

            // The Store screens are done; the next screen is the nested section's question.
            var after = SurveyResultWorkflow.toWorkflowWrapper(w.SurveyDefinition, result, "Anonymous", "---", "---");
            // Eight screens in total; Store's six are answered, which leaves the nested and the
            // later question screens.
            Assert.Equal((8, 2, 6), (after.TotalNoScreens, after.RemainingScreens, after.CompletedScreens));
            Assert.Equal(nestedQ.GetId, after.CurrentScreen.Value.Id);

            // The phone pushes the result to the server as JSON.
            Assert.Equal(result, JsonConvert.DeserializeObject<SurveyResult>(JsonConvert.SerializeObject(result)));
        }

        [Fact]
        public void Answers_that_break_a_rule_and_results_out_of_their_stage_are_refused_with_their_DomainMessage()
        {
            var b = new Built();
            // Four rules stacked on the text question, so one answer can break several of them at
            // once.
            var survey = Ok(ManageSurveyRules.addRequiredRuleToQuestion(FSharpOption<string>.Some("Required"), b.Text.GetId, b.Survey));
            survey = Ok(ManageSurveyRules.addTextRegexRule("^A", FSharpOption<string>.Some("Starts with A"), b.Text.GetId, survey));
            survey = Ok(ManageSurveyRules.addEmailRule(FSharpOption<string>.Some("Email"), b.Text.GetId, survey));
            survey = Ok(ManageSurveyRules.addNumericRule(FSharpOption<string>.Some("Number"), b.Text.GetId, survey));
            var w = Started(survey);

            // A blank answer reports only the required rule, although it fails the pattern rule as
            // well.
            Assert.Equal(new[] { DomainMessage.NewSurveyResult_BuildTextResponse_RuleFail("Required") },
                Errors(SurveyResultWorkflow.buildTextResponse(w, ItemId(w, b.Text.GetId), " ", "", "")));
            // A non-blank answer breaking the other three reports them in the reverse of the order
            // they were added.
            Assert.Equal(new[] { "Number", "Email", "Starts with A" }.Select(DomainMessage.NewSurveyResult_BuildTextResponse_RuleFail),
                Errors(SurveyResultWorkflow.buildTextResponse(w, ItemId(w, b.Text.GetId), "b", "", "")));

            // An option of another question.
            var other = ((SurveyQuestion.MultiChoice)Question(w, SurveyQuestion.Tags.MultiChoice).Question).Item.Options.Head.Id;
            // The option id is valid in the survey but belongs to the multi-choice question.
            Assert.Equal(new[] { DomainMessage.NewSurveyResult_BuildSingleOptionResponse_InvalidResponseType("Option not in question") },
                Errors(SurveyResultWorkflow.buildSingleOptionResponse(w, ItemId(w, b.Single.GetId), FSharpOption<OptionParam>.Some(new OptionParam(other)), "", "")));

            // The fixture survey is still in edit status.
            Assert.Equal(new[] { DomainMessage.NewSurveyResult_Creation_InvalidSurveyStatus("Survey is not live") },
                Errors(SurveyResultWorkflow.initializeSurveyResult(null, Client, b.Survey)));
            var notStarted = Ok(SurveyResultWorkflow.initializeSurveyResult(null, Client, w.SurveyDefinition));
            var answer = Ok(SurveyResultWorkflow.buildRatingResponse(w, ItemId(w, Kind(w, 3)), 2, "", ""));
            // The answer is valid, but the result was only initialized and never started.
            Assert.Equal(new[] { DomainMessage.NewSurveyResult_UpdateResponse_InvalidStatus("Survey result is not in progress") },
                Errors(SurveyResultWorkflow.updateSurveyResultResponse(notStarted, answer)));
            // A second started result has its own response item ids, so an answer built for w's
            // result matches no item.
            Assert.Equal(new[] { DomainMessage.NewSurveyResult_UpdateResponse_ResponseItemNotFound("Response item not found") },
                Errors(SurveyResultWorkflow.updateSurveyResultResponse(Started(b.Survey).SurveyResult, answer)));
        }

        [Fact]
        public void A_question_behind_a_skip_rule_is_skipped_until_its_option_is_chosen()
        {
            var b = new Built();
            var w = Started(Ok(ManageSurveyRules.addSkipRule(b.Acme, b.Single.GetId, b.Text.GetId, b.Survey)));

            // The trigger option has not been chosen, so the scan marks the question behind the
            // rule as skipped.
            var result = SurveyResultWorkflow.scanAndUpdateSkippedQuestions(w.SurveyDefinition, w.SurveyResult);
            Assert.True(result.GetByQuestionId(b.Text.GetId).Value.status.IsSettoSkipped);
            var skippedWrapper = SurveyResultWorkflow.toWorkflowWrapper(w.SurveyDefinition, result, "", "", "");
            Assert.True(skippedWrapper.Screens.Single(s => s.Id.Equals(b.Text.GetId)).ScreenStatus.IsScreenSkipped);
            // Uses the wrapper built from the scanned result; w still holds the result from before
            // the scan.
            Assert.Equal(new[] { DomainMessage.NewSurveyResult_UpdateResponse_InvalidStatus("Question is set to skipped") },
                Errors(SurveyResultWorkflow.buildTextResponse(skippedWrapper, ItemId(w, b.Text.GetId), "x", "", "")));

            // Item ids are the same in both results, so w can still build the answer.
            result = Answer(result, SurveyResultWorkflow.buildSingleOptionResponse(w, ItemId(w, b.Single.GetId), FSharpOption<OptionParam>.Some(new OptionParam(b.Acme)), "", ""));
            // Choosing the trigger option and scanning again sets the skipped question back to
            // unanswered.
            result = SurveyResultWorkflow.scanAndUpdateSkippedQuestions(w.SurveyDefinition, result);
            Assert.True(result.GetByQuestionId(b.Text.GetId).Value.status.IsUnanswered);
        }
    }
}
