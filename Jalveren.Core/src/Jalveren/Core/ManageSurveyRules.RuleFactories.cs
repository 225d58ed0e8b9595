/*
 * Builds the QuestionRule values that ManageSurveyRules attaches to questions: each factory wraps
 * its payload record in a rule family case (general, text or option), and that case in
 * QuestionRule. Every factory draws a new id from NewRuleId, so two calls with identical arguments
 * still give rules with different ids.
 */
using System;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The rule factories ManageSurveyRules calls: each rule gets a fresh id.
    /// </summary>
    public static partial class ManageSurveyRules
    {
        internal static QuestionRuleId.T NewRuleId()
        {
            // A fresh random Guid on each call; nothing here checks it against ids already in use.
            return QuestionRuleId.T.NewQuestionRuleId(Guid.NewGuid());
        }

        internal static QuestionRule createRequiredQuestionRule(string message)
        {
            return QuestionRule.NewGeneralRule(GeneralRules.NewRequired(new QuestionRequiredRule(NewRuleId(), message)));
        }

        internal static QuestionRule createRegexRule(string regex, string message)
        {
            return QuestionRule.NewTextRule(TextRules.NewRegexRule(new TextQuestion_RegexRule(NewRuleId(), regex, message)));
        }

        internal static QuestionRule createEmailRule(string regex, string message)
        {
            // Same shape as createRegexRule; only the EmailRule case tells the two apart, and the
            // pattern is whatever the caller passes.
            return QuestionRule.NewTextRule(TextRules.NewEmailRule(new TextQuestion_EmailRule(NewRuleId(), regex, message)));
        }

        internal static QuestionRule createNumberRule(string regex, string message)
        {
            return QuestionRule.NewTextRule(TextRules.NewNumericRule(new TextQuestion_NumericRule(NewRuleId(), regex, message)));
        }

        internal static QuestionRule createDateRule(DateTime startDate, DateTime endDate, string message)
        {
            // The two dates are stored as given; nothing here checks that startDate comes before
            // endDate.
            return QuestionRule.NewTextRule(TextRules.NewDateRule(new TextQuestion_DateRule(NewRuleId(), startDate, endDate, message)));
        }

        /// <summary>
        /// A skip rule for the question it is put on: asked only when triggerQuestionId has
        /// optionId chosen.
        /// </summary>
        internal static QuestionRule createQuestionSkipRule(SurveyQuestionOptionId.T optionId, SurveyItemId.T triggerQuestionId)
        {
            return QuestionRule.NewOptionRule(OptionRules.NewOptionBasedSkip(new OptionBasedSkip_SurveyItemRule(NewRuleId(), optionId, triggerQuestionId)));
        }
    }
}
