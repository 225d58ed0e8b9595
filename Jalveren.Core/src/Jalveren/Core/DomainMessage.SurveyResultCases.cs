/*
 * Declares a family of message types nested in the partial DomainMessage class. Each one carries a
 * single string and passes a fixed integer to the DomainMessage base constructor. The integers run
 * from 55 to 77 without gaps, in declaration order. Six survey-result build operations come first,
 * with three cases each. Two update-response cases follow, then three standalone messages. Every
 * constructor is internal, so only code in the same assembly can create these messages, while
 * callers anywhere read the string through Item.
 */
namespace Jalveren.Core
{
    public partial class DomainMessage
    {
        /// <summary>
        /// First of six build groups: text, single-option, multi-option, rating, date and image.
        /// Each group lists its cases in the order lookup, response type, rule fail. So each group
        /// starts three numbers after the one before: 55, 58, 61, 64, 67 and 70.
        /// </summary>
        public class SurveyResult_BuildTextResponse_InvalidQuestionLookup : DomainMessage
        {
            /// <summary>
            /// The argument is stored as given, with no null or empty check. A null passed here
            /// comes back unchanged from Item.
            /// </summary>
            internal SurveyResult_BuildTextResponse_InvalidQuestionLookup(string item) : base(55)
            {
                this.item = item;
            }

            /// <summary>
            /// Being readonly, the field is assigned only by this constructor and stays fixed for
            /// the instance's lifetime. Being internal, it lets same-assembly code read it without
            /// the property.
            /// </summary>
            internal readonly string item;

            /// <summary>
            /// An expression-bodied getter that returns the field on every read. It adds no
            /// copying, formatting or defaulting.
            /// </summary>
            public string Item => item;
        }

        /// <summary>
        /// Second case of the text group, so its number is 55 plus one.
        /// </summary>
        public class SurveyResult_BuildTextResponse_InvalidResponseType : DomainMessage
        {
            internal SurveyResult_BuildTextResponse_InvalidResponseType(string item) : base(56)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Rule failed
        /// </summary>
        public class SurveyResult_BuildTextResponse_RuleFail : DomainMessage
        {
            /// <summary>
            /// Closes the text group with 57, the group start of 55 plus two.
            /// </summary>
            internal SurveyResult_BuildTextResponse_RuleFail(string item) : base(57)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Opens the single-option group at 58, three past the text group's start.
        /// </summary>
        public class SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup : DomainMessage
        {
            internal SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup(string item) : base(58)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        public class SurveyResult_BuildSingleOptionResponse_InvalidResponseType : DomainMessage
        {
            /// <summary>
            /// Middle case of the single-option group, hence 59.
            /// </summary>
            internal SurveyResult_BuildSingleOptionResponse_InvalidResponseType(string item) : base(59)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Rule failed
        /// </summary>
        public class SurveyResult_BuildSingleOptionResponse_RuleFail : DomainMessage
        {
            /// <summary>
            /// Closes the single-option group with 60.
            /// </summary>
            internal SurveyResult_BuildSingleOptionResponse_RuleFail(string item) : base(60)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Opens the multi-option group at 61. It follows the same lookup, response type, rule fail
        /// pattern, using 61, 62 and 63.
        /// </summary>
        public class SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup : DomainMessage
        {
            internal SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup(string item) : base(61)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        public class SurveyResult_BuildMultiOptionResponse_InvalidResponseType : DomainMessage
        {
            internal SurveyResult_BuildMultiOptionResponse_InvalidResponseType(string item) : base(62)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Rule failed
        /// </summary>
        public class SurveyResult_BuildMultiOptionResponse_RuleFail : DomainMessage
        {
            /// <summary>
            /// Closes the multi-option group with 63.
            /// </summary>
            internal SurveyResult_BuildMultiOptionResponse_RuleFail(string item) : base(63)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Opens the rating group at 64, which repeats the three-case pattern with 64, 65 and 66.
        /// </summary>
        public class SurveyResult_BuildRatingResponse_InvalidQuestionLookup : DomainMessage
        {
            internal SurveyResult_BuildRatingResponse_InvalidQuestionLookup(string item) : base(64)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        public class SurveyResult_BuildRatingResponse_InvalidResponseType : DomainMessage
        {
            internal SurveyResult_BuildRatingResponse_InvalidResponseType(string item) : base(65)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Rule failed
        /// </summary>
        public class SurveyResult_BuildRatingResponse_RuleFail : DomainMessage
        {
            /// <summary>
            /// Closes the rating group with 66.
            /// </summary>
            internal SurveyResult_BuildRatingResponse_RuleFail(string item) : base(66)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Opens the date group at 67. Its cases take 67, 68 and 69.
        /// </summary>
        public class SurveyResult_BuildDateResponse_InvalidQuestionLookup : DomainMessage
        {
            internal SurveyResult_BuildDateResponse_InvalidQuestionLookup(string item) : base(67)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        public class SurveyResult_BuildDateResponse_InvalidResponseType : DomainMessage
        {
            internal SurveyResult_BuildDateResponse_InvalidResponseType(string item) : base(68)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Rule failed
        /// </summary>
        public class SurveyResult_BuildDateResponse_RuleFail : DomainMessage
        {
            /// <summary>
            /// Closes the date group with 69.
            /// </summary>
            internal SurveyResult_BuildDateResponse_RuleFail(string item) : base(69)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Opens the image group at 70, the last of the six build groups.
        /// </summary>
        public class SurveyResult_BuildImageResponse_InvalidQuestionLookup : DomainMessage
        {
            internal SurveyResult_BuildImageResponse_InvalidQuestionLookup(string item) : base(70)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        public class SurveyResult_BuildImageResponse_InvalidResponseType : DomainMessage
        {
            internal SurveyResult_BuildImageResponse_InvalidResponseType(string item) : base(71)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Rule failed
        /// </summary>
        public class SurveyResult_BuildImageResponse_RuleFail : DomainMessage
        {
            /// <summary>
            /// Closes the image group with 72, the highest number among the build cases.
            /// </summary>
            internal SurveyResult_BuildImageResponse_RuleFail(string item) : base(72)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// The update-response cases follow straight after the build groups. They use 73 and 74,
        /// and this pair has no rule-fail case.
        /// </summary>
        public class SurveyResult_UpdateResponse_InvalidStatus : DomainMessage
        {
            internal SurveyResult_UpdateResponse_InvalidStatus(string item) : base(73)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Second update-response case, numbered 74.
        /// </summary>
        public class SurveyResult_UpdateResponse_ResponseItemNotFound : DomainMessage
        {
            internal SurveyResult_UpdateResponse_ResponseItemNotFound(string item) : base(74)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Takes 75, the first of three standalone messages that do not belong to a SurveyResult
        /// group.
        /// </summary>
        public class Mobile_Error : DomainMessage
        {
            internal Mobile_Error(string item) : base(75)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Numbered 76. Like every class here, it carries a single string and no other state.
        /// </summary>
        public class GeneralUIValidation : DomainMessage
        {
            internal GeneralUIValidation(string item) : base(76)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }

        /// <summary>
        /// Holds 77, the highest number in this set. A new class needs a number not already passed
        /// to the base constructor, and this file uses every value from 55 to 77.
        /// </summary>
        public class MobileChangePin : DomainMessage
        {
            internal MobileChangePin(string item) : base(77)
            {
                this.item = item;
            }

            internal readonly string item;

            public string Item => item;
        }
    }
}
