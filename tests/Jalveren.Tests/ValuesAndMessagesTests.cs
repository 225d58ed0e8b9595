/*
 * Checks the 100-character wrapped string, the required and optional postal address lines, the
 * equality, ordering and text of DomainMessage, and the regex text rule. Results are Chessie
 * Ok/Bad values, which the tests unwrap with Assert.IsType.
 */
using System;
using System.Linq;
using Chessie.ErrorHandling;
using Jalveren.Core;
using Microsoft.FSharp.Core;
using Xunit;
using static Jalveren.Core.WrappedString;

namespace Jalveren.Tests
{
    // Wrapped strings, postal address lines, DomainMessage, the text rule.
    public class ValuesAndMessagesTests
    {
        /// <summary>
        /// Exactly one character over the 100-character limit.
        /// </summary>
        static readonly string TooLong = new string('x', 101);

        /// <summary>
        /// Asserts that the result is Bad with exactly one message and returns that message.
        /// </summary>
        static DomainMessage OnlyError<T>(Result<T, DomainMessage> result) =>
            Assert.Single(Assert.IsType<Result<T, DomainMessage>.Bad>(result).Item);

        [Fact]
        public void String100_takes_100_trimmed_characters_and_refuses_101_with_MustNotBeLongerThan()
        {
            // The padded input is 102 characters long. Once trimmed it is 100 and is accepted, so
            // the limit applies after trimming.
            var ok = Assert.IsType<Result<String100, StringError>.Ok>(string100R.Invoke(" " + new string('x', 100) + " "));
            Assert.Equal(100, ((IWrappedString)ok.Item1).Value.Length);
            var bad = Assert.IsType<Result<String100, StringError>.Bad>(string100R.Invoke(TooLong));
            // The error carries the limit itself, 100.
            Assert.Equal(100, Assert.IsType<StringError.MustNotBeLongerThan>(Assert.Single(bad.Item)).Item);
        }

        [Fact]
        public void PostalAddress_lines_accept_and_reject_as_their_messages_say()
        {
            var line1 = Assert.IsType<Result<String100, DomainMessage>.Ok>(PostalAddress.createRequiredAddressLine1(" 12 Main St "));
            Assert.Equal("12 Main St", ((IWrappedString)line1.Item1).Value);
            // Whitespace only counts as missing once trimmed.
            Assert.Equal(DomainMessage.PostalAddress1Required, OnlyError(PostalAddress.createRequiredAddressLine1("  ")));
            // For the second line, null also gives its own Required message.
            Assert.Equal(DomainMessage.PostalAddress2Required, OnlyError(PostalAddress.createRequiredAddressLine2(null)));
            // An over-long line surfaces as PostalAddressInvalid rather than as the StringError.
            Assert.Equal(DomainMessage.PostalAddressInvalid, OnlyError(PostalAddress.createRequiredAddressLine2(TooLong)));

            // An optional line may be left out, but what is given is still validated.
            Assert.Null(Assert.IsType<Result<FSharpOption<String100>, DomainMessage>.Ok>(PostalAddress.createNonRequiredAddressLine("")).Item1);
            // Item1 is Some here: the first Value unwraps the option and the second unwraps the
            // wrapped string.
            Assert.Equal("Flat 2", ((IWrappedString)Assert.IsType<Result<FSharpOption<String100>, DomainMessage>.Ok>(PostalAddress.createNonRequiredAddressLine("Flat 2")).Item1.Value).Value);
            Assert.Equal(DomainMessage.PostalAddressInvalid, OnlyError(PostalAddress.createNonRequiredAddressLine(TooLong)));
        }

        [Fact]
        public void DomainMessages_of_one_case_and_text_are_equal_order_by_tag_and_give_their_text()
        {
            var name = DomainMessage.NewSurveyCreation_InvalidSurveyName("Invalid SurveyName");
            var same = DomainMessage.NewSurveyCreation_InvalidSurveyName("Invalid SurveyName");
            var customer = DomainMessage.NewSurveyCreation_InvalidCustomerId("Invalid SurveyName");
            Assert.Equal(name, same);
            Assert.Equal(name.GetHashCode(), same.GetHashCode());
            // The same case with different text is not equal.
            Assert.NotEqual(name, DomainMessage.NewSurveyCreation_InvalidSurveyName("Invalid Name"));
            // The same text under a different case is not equal either.
            Assert.NotEqual(name, customer);

            var pin = DomainMessage.NewMobileChangePin("PIN changed");
            var expected = new[] { DomainMessage.PostalAddressInvalid, name, customer, pin };
            // Ordering goes by union case first. The expected order shows that
            // PostalAddressInvalid comes before InvalidSurveyName, which comes before
            // InvalidCustomerId, which comes before MobileChangePin.
            Assert.Equal(expected, new[] { pin, customer, DomainMessage.PostalAddressInvalid, name }.OrderBy(m => m));
            Assert.True(LanguagePrimitives.GenericComparison(customer, name) > 0);
            // Within one case the text decides: "Invalid SurveyName" sorts below "J" because 'I'
            // precedes 'J'.
            Assert.True(LanguagePrimitives.GenericComparison(name, DomainMessage.NewSurveyCreation_InvalidSurveyName("J")) < 0);

            // GetStr returns the text a case carries. For a case without a payload it returns the
            // case name, as the assertion below shows.
            Assert.Equal("Invalid SurveyName", name.GetStr());
            Assert.Equal("PIN changed", pin.GetStr());
            // A case with a payload prints as something followed by " - " and its text. A case
            // without a payload prints just its name.
            Assert.EndsWith(" - PIN changed", pin.ToString());
            Assert.Equal("PostalAddress1Required", DomainMessage.PostalAddress1Required.GetStr());
            Assert.Equal("PostalAddress1Required", DomainMessage.PostalAddress1Required.ToString());
        }

        [Fact]
        public void TextQuestion_RegexRule_accepts_matching_or_blank_text_and_rejects_the_rest()
        {
            var rule = new TextQuestion_RegexRule(QuestionRuleId.T.NewQuestionRuleId(Guid.NewGuid()), @"^\d{4}$", "Four digits");
            Assert.True(rule.ApplyRule("2024"));
            // Blank input passes even though it does not match the pattern.
            Assert.True(rule.ApplyRule(" "));
            // The ^ and $ anchors reject a fifth digit.
            Assert.False(rule.ApplyRule("20245"));
            Assert.False(rule.ApplyRule("abcd"));
        }
    }
}
