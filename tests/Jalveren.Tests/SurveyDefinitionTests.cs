/*
 * Exercises how ManageSurvey and ManageSurveyRules build a survey definition and what they refuse.
 * Every ManageSurvey step returns a new definition, usually paired with the item it added, and the
 * next step must be given that newest definition. Built assembles one fixture survey that both
 * this class and the result tests start from. The tests then set it live and read it back through
 * its queries and JSON, check the DomainMessage each refused edit returns, and clone a survey that
 * has a skip rule.
 */
using System;
using System.Linq;
using Chessie.ErrorHandling;
using Jalveren.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using Xunit;

namespace Jalveren.Tests
{
    // Building a survey definition with ManageSurvey and ManageSurveyRules.
    public class SurveyDefinitionTests
    {
        /// <summary>
        /// Unwraps a Chessie result and fails the test when it is Bad; Item1 is the value, and
        /// Item2 holds any warnings, which are ignored. Internal so the result tests can reuse it.
        /// </summary>
        internal static T Ok<T>(Result<T, DomainMessage> result) => Assert.IsType<Result<T, DomainMessage>.Ok>(result).Item1;

        /// <summary>
        /// Expects a Bad result holding exactly one message; Assert.Single fails if there are none
        /// or several.
        /// </summary>
        static DomainMessage OnlyError<T>(Result<T, DomainMessage> result) =>
            Assert.Single(Assert.IsType<Result<T, DomainMessage>.Bad>(result).Item);

        /// <summary>
        /// A fresh id that matches no item in any survey, used to make parent and question lookups
        /// fail.
        /// </summary>
        static SurveyItemId.T NewItemId() => SurveyItemId.T.NewSurveyItemId(Guid.NewGuid());

        // A section holding a form and five questions, the single-choice one in the form; options on
        // both choice questions.
        internal sealed class Built
        {
            /// <summary>
            /// The last definition produced; the item fields below hold each item as it was when
            /// first added, so only their ids are reliable.
            /// </summary>
            public SurveyDefinition Survey;
            public SurveyCategory Category;
            public SurveyItem Section, Form, Single, Text;
            /// <summary>
            /// Id of the single option on the single-choice question, read after the option is
            /// added because the Single field still has no options.
            /// </summary>
            public SurveyQuestionOptionId.T Acme;

            public Built()
            {
                var customer = CustomerId.T.NewCustomerId(Guid.NewGuid());
                var category = Category = new SurveyCategory(SurveyCategoryId.T.NewSurveyCategoryId(Guid.NewGuid()), "Retail", "Shops", customer, 1);
                // create returns Ok here; the custom labels are the route, respondent and location
                // names the survey shows.
                var survey = Ok(ManageSurvey.create("Shop audit", "Welcome", customer, category, new SurveyCustomLabels("Route", "Shopper", "Store")));
                (Section, survey) = Ok(ManageSurvey.addSection("Store", "About the store", null, survey));
                // Every question except the single-choice one is placed directly in the section,
                // which gives its screen count in the result tests.
                var inSection = QuestionParentInfo.NewParentOfSection(Section.GetId);
                (Form, survey) = Ok(ManageSurvey.addSurveyForm("Shelf", "", inSection, survey));
                (Single, survey) = Ok(ManageSurvey.addSingleOptionQuestion("Brand?", QuestionDisplayType.RadioListDisplayType, QuestionParentInfo.NewParentOfForm(Form.GetId), survey));
                // The returned survey s1 already holds the multi-choice question, so the next add
                // must build on s1 and not on the older survey.
                var (multi, s1) = Ok(ManageSurvey.addMultiOptionQuestion("Which?", QuestionDisplayType.CheckboxListDisplayType, inSection, survey));
                (Text, survey) = Ok(ManageSurvey.addTextQuestion("Notes", inSection, s1));
                // Only the new definition (Item2) is kept for the questions whose ids the tests
                // never need; rating runs from 1 to 5.
                survey = Ok(ManageSurvey.addRatingQuestion("Stars", inSection, 1, 5, survey)).Item2;
                survey = Ok(ManageSurvey.addDateQuestion("When", inSection, survey)).Item2;
                survey = Ok(ManageSurvey.addImageQuestion("Photo", inSection, survey)).Item2;
                var (single, s2) = Ok(ManageSurvey.addOptionToOptionQuestion("Acme", "acme", Single.GetId, survey));
                // Casts through the item and question unions to reach the single-choice question's
                // options, where exactly one exists.
                Acme = ((SurveyQuestion.SingleChoice)((SurveyItem.SurveyQuestion)single.Value).Item.Question).Item.Options.Single().Id;
                // Each pair is (value, text); the options get orders 1 and 2 from their list
                // position, as the first test checks.
                var pairs = ListModule.OfArray(new[] { Tuple.Create("a", "Apples"), Tuple.Create("b", "Bread") });
                Survey = Ok(ManageSurvey.addMultipleOptionsToOptionQuestion(pairs, multi.GetId, s2)).Item2;
            }
        }

        [Fact]
        public void A_built_survey_goes_live_reads_back_through_its_queries_and_round_trips_through_json()
        {
            var b = new Built();
            var live = Ok(ManageSurvey.setLive(b.Survey));

            // setLive returns a new definition; the input stays in edit status.
            Assert.True(live.Status.IsLive);
            Assert.Equal("Store", Assert.Single(live.GetAllSections()).Title);
            // Question tags run 0 to 5, one per question kind, so this proves each of the six
            // kinds was added exactly once.
            Assert.Equal(Enumerable.Range(0, 6), live.GetAllQuestions().Select(q => q.Question.Tag).OrderBy(t => t));
            // Only the single-choice question has the form as its parent.
            Assert.Equal(b.Single.GetId, Assert.Single(live.GetQuestionsByParentId(b.Form.GetId)).GetId);
            // Levels count down from the root: section 1, form 2, and the question inside the form
            // 3.
            Assert.Equal(3, live.GetSurveyItemLevel(b.Single.GetId));
            Assert.Equal("Acme", live.GetOptionQuestionOption(b.Acme).Value.Text);
            Assert.True(live.GetOptionQuestionByOptionId(b.Acme).Value.IsSingleChoice);
            var multi = live.GetAllQuestions().Select(q => q.Question).OfType<SurveyQuestion.MultiChoice>().Single().Item;
            // Options keep the order in which they were passed, numbered from 1.
            Assert.Equal(new[] { ("Apples", "a", 1), ("Bread", "b", 2) }, multi.Options.Select(o => (o.Text, o.Value, o.Order)));

            // The definition goes to the phone as Newtonsoft JSON in the sync zip.
            Assert.Equal(live, JsonConvert.DeserializeObject<SurveyDefinition>(JsonConvert.SerializeObject(live)));
            // The definitions are immutable values, so b.Survey still differs from live by its
            // status.
            Assert.NotEqual(b.Survey, live);
        }

        [Fact]
        public void Edits_are_refused_with_their_DomainMessage()
        {
            var b = new Built();
            var live = Ok(ManageSurvey.setLive(b.Survey));
            var elsewhere = QuestionParentInfo.NewParentOfSection(NewItemId());

            // A live survey refuses structural edits, and rules are refused too.
            Assert.Equal(DomainMessage.NewSurveyCreation_AddSection_InvalidSurveyStatus("Invalid Status"), OnlyError(ManageSurvey.addSection("More", "", null, live)));
            Assert.Equal(DomainMessage.NewSurveyCreation_AddRule_InvalidSurveyStatus("Invalid Status"), OnlyError(ManageSurveyRules.addRequiredRuleToQuestion(null, b.Text.GetId, live)));
            // The parent section id exists in no survey, so the form has nowhere to go.
            Assert.Equal(DomainMessage.NewSurveyCreateion_AddForm_InvalidParentSection("Invalid Section"), OnlyError(ManageSurvey.addSurveyForm("Form", "", elsewhere, b.Survey)));
            // Minimum 5 above maximum 1 is refused; the valid call in Built passes 1 then 5.
            Assert.Equal(DomainMessage.NewSurveyCreation_AddRatingQuestion_InvalidRatingOptions("Invalid rating options"), OnlyError(ManageSurvey.addRatingQuestion("Stars", QuestionParentInfo.NewParentOfSection(b.Section.GetId), 5, 1, b.Survey)));
            // Store still holds the form and its questions, so it cannot be removed.
            Assert.Equal(DomainMessage.NewSurveyCreation_RemoveSection_SectionNotEmpty("Section not empty"), OnlyError(ManageSurvey.removeSection(b.Section.GetId, b.Survey)));
            Assert.Equal(DomainMessage.NewSurveyCreation_AddRule_QuestionNotFound("Question not found"), OnlyError(ManageSurveyRules.addRequiredRuleToQuestion(null, NewItemId(), b.Survey)));

            // An empty section keeps a survey from going live.
            var withEmpty = Ok(ManageSurvey.addSection("Empty", "", null, b.Survey)).Item2;
            // The message names each empty section as "Section - <title>," so several empty
            // sections would be joined in one string.
            Assert.Equal(DomainMessage.NewSurveyCreation_SetLive_InvalidState("Section - Empty,"), OnlyError(ManageSurvey.setLive(withEmpty)));
        }

        [Fact]
        public void A_skip_rule_is_found_by_its_option_and_a_clone_gets_new_ids_for_the_same_items()
        {
            var b = new Built();
            // The arguments are the option that triggers the rule, the question it belongs to, and
            // the question to skip.
            var survey = Ok(ManageSurveyRules.addSkipRule(b.Acme, b.Single.GetId, b.Text.GetId, b.Survey));
            Assert.Equal(b.Text.GetId, Assert.Single(survey.GetSkippedQuestionsByTriggerQuestionOptionId(b.Acme)).Id);

            // The clone gets a new survey id and new item ids but keeps the same kinds of items in
            // the same order.
            var clone = ManageSurvey.clone(survey, null);
            Assert.NotEqual(survey.Id, clone.Id);
            Assert.Equal("Shop audit [Cloned]", clone.Name);
            // The clone starts back in edit status even though its source could be live.
            Assert.True(clone.Status.IsEdit);
            Assert.Equal(survey.Items.Select(i => (i.Tag, i.GetOrder)), clone.Items.Select(i => (i.Tag, i.GetOrder)));
            Assert.Empty(clone.Items.Select(i => i.GetId).Intersect(survey.Items.Select(i => i.GetId)));
            // The skip rule follows the clone's own option and trigger question.
            var cloneAcme = clone.GetAllQuestions().Select(q => q.Question).OfType<SurveyQuestion.SingleChoice>().Single().Item.Options.Single().Id;
            var skipped = Assert.Single(clone.GetSkippedQuestionsByTriggerQuestionOptionId(cloneAcme));
            // The skipped question is the text question, found by its text because its id changed.
            Assert.Equal("Notes", ((SurveyQuestion.SingleText)skipped.Question).Item.Common.Text);
        }
    }
}
