/*
 * Orders two domain messages of the same case by the text each carries, and hashes a message from
 * its case tag and that text. CompareMessages reads the numeric tag of the first message to choose
 * the case type. It then passes both messages, with a selector for that case's item field, to
 * CompareItems, which casts them and compares the two strings ordinally. Only tags 9 to 102 take
 * part in either method; for any other tag the comparison reports equality and the hash is the
 * bare tag. The methods keep no fields, so they can be called in any order.
 */
using System;
using Microsoft.FSharp.Core;
using Jalveren.Core;

namespace App.Logging
{
    internal static partial class DomainMessageComparer
    {
        /// <summary>
        /// Returns a negative, zero or positive number as message sorts before, equal to or after
        /// other. Only message.Tag is switched on, so other is expected to be the same case. If
        /// other is a different case type, the cast in CompareItems throws InvalidCastException.
        /// The unitVar argument is never read.
        /// </summary>
        internal static int CompareMessages(DomainMessage message, DomainMessage other, Unit unitVar)
        {
            // Each numbered case maps one tag to its case class, and the tag and class on a line
            // must agree, or the cast inside CompareItems fails for every message with that tag.
            // Adding a text-bearing case means adding a line here and keeping ComputeTagHash's
            // range in step.
            switch (message.Tag)
            {
                // Worked example: two tag 9 messages holding "Alpha" and "Beta" give a negative
                // result, since 'A' (65) sorts before 'B' (66) ordinally. Only the sign of the
                // result should be relied on, not its size.
                case 9: return CompareItems<DomainMessage.SurveyCreation_InvalidSurveyName>(message, other, x => x.item);
                case 10: return CompareItems<DomainMessage.SurveyCreation_InvalidCustomerId>(message, other, x => x.item);
                case 11: return CompareItems<DomainMessage.SurveyCreation_InvalidCategory>(message, other, x => x.item);
                case 12: return CompareItems<DomainMessage.SurveyCreation_InvalidStatus>(message, other, x => x.item);
                case 13: return CompareItems<DomainMessage.SurveyCreation_AddSection_InvalidParentSection>(message, other, x => x.item);
                case 14: return CompareItems<DomainMessage.SurveyCreation_AddSection_InvalidSurveyStatus>(message, other, x => x.item);
                case 15: return CompareItems<DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection>(message, other, x => x.item);
                case 16: return CompareItems<DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType>(message, other, x => x.item);
                case 17: return CompareItems<DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus>(message, other, x => x.item);
                case 18: return CompareItems<DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion>(message, other, x => x.item);
                case 19: return CompareItems<DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidStatus>(message, other, x => x.item);
                case 20: return CompareItems<DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection>(message, other, x => x.item);
                case 21: return CompareItems<DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType>(message, other, x => x.item);
                case 22: return CompareItems<DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus>(message, other, x => x.item);
                case 23: return CompareItems<DomainMessage.SurveyCreation_AddTextQuestion_InvalidsurveyStatus>(message, other, x => x.item);
                case 24: return CompareItems<DomainMessage.SurveyCreation_AddTextQuestion_InvalidParentSection>(message, other, x => x.item);
                case 25: return CompareItems<DomainMessage.SurveyCreation_AddRatingQuestion_InvalidParentSection>(message, other, x => x.item);
                case 26: return CompareItems<DomainMessage.SurveyCreation_AddRatingQuestion_InvalidSurveyStatus>(message, other, x => x.item);
                case 27: return CompareItems<DomainMessage.SurveyCreation_AddRatingQuestion_InvalidRatingOptions>(message, other, x => x.item);
                case 28: return CompareItems<DomainMessage.SurveyCreation_AddDateQuestion_InvalidParentSection>(message, other, x => x.item);
                case 29: return CompareItems<DomainMessage.SurveyCreation_AddDateQuestion_InvalidSurveyStatus>(message, other, x => x.item);
                case 30: return CompareItems<DomainMessage.SurveyCreation_AddImageQuestion_InvalidParentSection>(message, other, x => x.item);
                case 31: return CompareItems<DomainMessage.SurveyCreation_AddImageQuestion_InvalidSurveyStatus>(message, other, x => x.item);
                case 32: return CompareItems<DomainMessage.SurveyCreation_EditQuestionText_InvalidSurveyStatus>(message, other, x => x.item);
                case 33: return CompareItems<DomainMessage.SurveyCreation_EditQuestionText_QuestionNotFound>(message, other, x => x.item);
                case 34: return CompareItems<DomainMessage.SurveyCreation_EditQuestionHelp_InvalidSurveyStatus>(message, other, x => x.item);
                case 35: return CompareItems<DomainMessage.SurveyCreation_EditQuestionHelp_QuestionNotFound>(message, other, x => x.item);
                case 36: return CompareItems<DomainMessage.SurveyCreation_EditQuestion_UpdateDisplayType>(message, other, x => x.item);
                case 37: return CompareItems<DomainMessage.SurveyCreation_RemoveQuestion_InvalidSurveyStatus>(message, other, x => x.item);
                case 38: return CompareItems<DomainMessage.SurveyCreation_RemoveQuestion_QuestionNotFound>(message, other, x => x.item);
                case 39: return CompareItems<DomainMessage.SurveyCreation_RemoveSection_InvalidSurveyStatus>(message, other, x => x.item);
                case 40: return CompareItems<DomainMessage.SurveyCreation_RemoveSection_SectionNotFound>(message, other, x => x.item);
                case 41: return CompareItems<DomainMessage.SurveyCreation_RemoveSection_SectionNotEmpty>(message, other, x => x.item);
                case 42: return CompareItems<DomainMessage.SurveyCreation_UpdateOrder_InvalidSurveyStatus>(message, other, x => x.item);
                case 43: return CompareItems<DomainMessage.SurveyCreation_UpdateOrder_SurveyItemNotFound>(message, other, x => x.item);
                case 44: return CompareItems<DomainMessage.SurveyCreation_AddRule_QuestionNotFound>(message, other, x => x.item);
                case 45: return CompareItems<DomainMessage.SurveyCreation_AddRule_OptionNotFound>(message, other, x => x.item);
                case 46: return CompareItems<DomainMessage.SurveyCreation_AddRule_InvalidSurveyStatus>(message, other, x => x.item);
                case 47: return CompareItems<DomainMessage.SurveyCreation_AddRule_InvalidQuestionType>(message, other, x => x.item);
                // From here on the cases cover login, results, mobile, client, location, route,
                // user and import messages, yet each is handled exactly as above: the single
                // string item is the only thing compared.
                case 48: return CompareItems<DomainMessage.SurveyCreateion_AddForm_InvalidSurveyStatus>(message, other, x => x.item);
                case 49: return CompareItems<DomainMessage.SurveyCreateion_AddForm_InvalidParentSection>(message, other, x => x.item);
                case 50: return CompareItems<DomainMessage.SurveyCreation_GeoFencingValidation_Fail>(message, other, x => x.item);
                case 51: return CompareItems<DomainMessage.SurveyCreation_SetLive_InvalidState>(message, other, x => x.item);
                case 52: return CompareItems<DomainMessage.SurveyCreation_SetSurveyOption_InvalidState>(message, other, x => x.item);
                case 53: return CompareItems<DomainMessage.UserManagement_Login_InvalidPassword>(message, other, x => x.item);
                case 54: return CompareItems<DomainMessage.SurveyResult_Creation_InvalidSurveyStatus>(message, other, x => x.item);
                case 55: return CompareItems<DomainMessage.SurveyResult_BuildTextResponse_InvalidQuestionLookup>(message, other, x => x.item);
                case 56: return CompareItems<DomainMessage.SurveyResult_BuildTextResponse_InvalidResponseType>(message, other, x => x.item);
                case 57: return CompareItems<DomainMessage.SurveyResult_BuildTextResponse_RuleFail>(message, other, x => x.item);
                case 58: return CompareItems<DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup>(message, other, x => x.item);
                case 59: return CompareItems<DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidResponseType>(message, other, x => x.item);
                case 60: return CompareItems<DomainMessage.SurveyResult_BuildSingleOptionResponse_RuleFail>(message, other, x => x.item);
                case 61: return CompareItems<DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup>(message, other, x => x.item);
                case 62: return CompareItems<DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidResponseType>(message, other, x => x.item);
                case 63: return CompareItems<DomainMessage.SurveyResult_BuildMultiOptionResponse_RuleFail>(message, other, x => x.item);
                case 64: return CompareItems<DomainMessage.SurveyResult_BuildRatingResponse_InvalidQuestionLookup>(message, other, x => x.item);
                case 65: return CompareItems<DomainMessage.SurveyResult_BuildRatingResponse_InvalidResponseType>(message, other, x => x.item);
                case 66: return CompareItems<DomainMessage.SurveyResult_BuildRatingResponse_RuleFail>(message, other, x => x.item);
                case 67: return CompareItems<DomainMessage.SurveyResult_BuildDateResponse_InvalidQuestionLookup>(message, other, x => x.item);
                case 68: return CompareItems<DomainMessage.SurveyResult_BuildDateResponse_InvalidResponseType>(message, other, x => x.item);
                case 69: return CompareItems<DomainMessage.SurveyResult_BuildDateResponse_RuleFail>(message, other, x => x.item);
                case 70: return CompareItems<DomainMessage.SurveyResult_BuildImageResponse_InvalidQuestionLookup>(message, other, x => x.item);
                case 71: return CompareItems<DomainMessage.SurveyResult_BuildImageResponse_InvalidResponseType>(message, other, x => x.item);
                case 72: return CompareItems<DomainMessage.SurveyResult_BuildImageResponse_RuleFail>(message, other, x => x.item);
                case 73: return CompareItems<DomainMessage.SurveyResult_UpdateResponse_InvalidStatus>(message, other, x => x.item);
                case 74: return CompareItems<DomainMessage.SurveyResult_UpdateResponse_ResponseItemNotFound>(message, other, x => x.item);
                case 75: return CompareItems<DomainMessage.Mobile_Error>(message, other, x => x.item);
                case 76: return CompareItems<DomainMessage.GeneralUIValidation>(message, other, x => x.item);
                case 77: return CompareItems<DomainMessage.MobileChangePin>(message, other, x => x.item);
                case 78: return CompareItems<DomainMessage.ClientCodeDupe>(message, other, x => x.item);
                case 79: return CompareItems<DomainMessage.InvalidClientName>(message, other, x => x.item);
                case 80: return CompareItems<DomainMessage.InvalidClientCode>(message, other, x => x.item);
                case 81: return CompareItems<DomainMessage.LocationCodeDupe>(message, other, x => x.item);
                case 82: return CompareItems<DomainMessage.InvalidLocationName>(message, other, x => x.item);
                case 83: return CompareItems<DomainMessage.InvalidLocationCode>(message, other, x => x.item);
                case 84: return CompareItems<DomainMessage.LocationImportInvalidClientCode>(message, other, x => x.item);
                case 85: return CompareItems<DomainMessage.LocationImportInvalidParentLocation>(message, other, x => x.item);
                case 86: return CompareItems<DomainMessage.LocationImportLocationStructureInvalid>(message, other, x => x.item);
                case 87: return CompareItems<DomainMessage.InvalidRouteName>(message, other, x => x.item);
                case 88: return CompareItems<DomainMessage.RouteCodeDupe>(message, other, x => x.item);
                case 89: return CompareItems<DomainMessage.InvalidRouteCode>(message, other, x => x.item);
                case 90: return CompareItems<DomainMessage.FailedToLookupRoute>(message, other, x => x.item);
                case 91: return CompareItems<DomainMessage.InvalidUserLastName>(message, other, x => x.item);
                case 92: return CompareItems<DomainMessage.UserCodeDupe>(message, other, x => x.item);
                case 93: return CompareItems<DomainMessage.InvalidUserCode>(message, other, x => x.item);
                case 94: return CompareItems<DomainMessage.SupervisorImportInvalidClientCode>(message, other, x => x.item);
                case 95: return CompareItems<DomainMessage.SupervisorImportError>(message, other, x => x.item);
                case 96: return CompareItems<DomainMessage.ScoutImportInvalidClientCode>(message, other, x => x.item);
                case 97: return CompareItems<DomainMessage.ScoutImportInvalidSupervisorCode>(message, other, x => x.item);
                case 98: return CompareItems<DomainMessage.ScoutImportError>(message, other, x => x.item);
                case 99: return CompareItems<DomainMessage.RespondentImportInvalidClientCode>(message, other, x => x.item);
                case 100: return CompareItems<DomainMessage.RespondentImportInvalidLocationCode>(message, other, x => x.item);
                case 101: return CompareItems<DomainMessage.RespondentImportError>(message, other, x => x.item);
                case 102: return CompareItems<DomainMessage.WebSurveyError>(message, other, x => x.item);
                // Tags below 9 or above 102 land here and compare as equal whatever their content,
                // matching ComputeTagHash, which hashes those messages by tag alone.
                default: return 0;
            }
        }

        /// <summary>
        /// The hash of a message: its tag mixed with the hash of its text (tags 9 to 102), the tag
        /// alone otherwise. Messages that AreEqual hash alike. The unitVar argument is not read.
        /// </summary>
        internal static int ComputeTagHash(DomainMessage message, Unit unitVar)
        {
            // The tag is the starting value and, outside the text-bearing range, the whole result,
            // so two such messages with the same tag always hash alike.
            int hash = message.Tag;
            // These bounds match the first and last numbered case in CompareMessages; keeping the
            // two ranges the same keeps messages that compare by text also hashing by text.
            if (hash < 9 || hash > 102)
            {
                return hash;
            }
            // GetStr supplies the text mixed into the hash; a null result counts as 0 in the next
            // line rather than throwing.
            string item = message.GetStr();
            // Trace for tag 9 with null text: (9 << 6) + (9 >> 2) = 576 + 2 = 578, plus 0 for the
            // text, plus -1640531527 gives -1640530949. A large text hash can push the sum past
            // int range; in the default unchecked context it wraps instead of throwing.
            return -1640531527 + ((item != null ? item.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Casts both messages to the case type chosen by the caller, pulls each one's text through
        /// the selector and compares the strings with string.CompareOrdinal. That comparison goes
        /// by UTF-16 code units and ignores culture. A null text sorts before any non-null text,
        /// and two nulls compare equal, so a null item never throws here.
        /// </summary>
        private static int CompareItems<TCase>(DomainMessage message, DomainMessage other, Func<TCase, string> item)
            where TCase : DomainMessage
        {
            // Ordinal comparison is case-sensitive and culture-independent, so "a" against "B"
            // compares 97 with 66 and "B" comes first; the same two strings always order the same
            // way on every machine.
            return string.CompareOrdinal(item((TCase)message), item((TCase)other));
        }
    }
}
