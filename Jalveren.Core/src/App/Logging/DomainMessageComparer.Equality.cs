/*
 * Decides whether two DomainMessage values carry equal data. It branches on the tag of the first
 * value and, for each tag from 9 through 102, casts both values to the case type paired with that
 * tag and compares their string field item. Any other tag reaches a final return of true, and no
 * field is read. Only the first argument's tag picks the branch, so the second argument is assumed
 * to share it and is cast to the same type. The method reads no state of the class, so calls need
 * no set order and leave nothing behind.
 */
using Microsoft.FSharp.Core;
using Jalveren.Core;

namespace App.Logging {
    internal static partial class DomainMessageComparer {
        /// <summary>
        /// Gives true when the two messages count as the same and false otherwise. For a handled
        /// tag the answer is the ordinal equality of the two item strings; for any tag without a
        /// block it is true. Both arguments must hold the same case, because nothing checks the tag
        /// of that before it is cast. Tracing tag 10 with items "c1" and "c1" yields true; with
        /// "c1" and "c2" it yields false.
        /// </summary>
        internal static bool AreEqual(DomainMessage @this, DomainMessage that, Unit unitVar) {
            // @this must not be null, because its Tag is read before anything else. The tag of
            // that is never read, so choosing the branch from @this alone gives a meaningful
            // answer only when both values share a tag, and the caller has to ensure that.
            switch (@this.Tag) {
                // Every block has the same three steps: cast @this to the case type for the tag,
                // cast that to the same type, then compare the two item fields. Tag 9 is the
                // lowest tag handled, so tags 0 through 8 match no case and reach the closing
                // return true.
                case 9: {
                    // The number on the case label and the type in the cast must stay paired. If
                    // tag 9 were carried by some other case type, this cast would throw
                    // InvalidCastException for every tag 9 value instead of returning a result.
                    var left = (DomainMessage.SurveyCreation_InvalidSurveyName) @this;
                    // Callers must pass two values of the same case. If that holds another case,
                    // this cast throws InvalidCastException, so the call ends with an exception
                    // rather than with false.
                    var right = (DomainMessage.SurveyCreation_InvalidSurveyName) that;
                    // The static string.Equals accepts null on either side: two null items give
                    // true, and exactly one null gives false. It compares ordinally and respects
                    // letter case, so items "Q1" and "q1" under tag 9 give false.
                    return string.Equals(left.item, right.item);
                }
                // The braces give each case a scope of its own, which is why every block can
                // declare left and right again without clashing with the blocks before it.
                case 10: {
                    var left = (DomainMessage.SurveyCreation_InvalidCustomerId) @this;
                    var right = (DomainMessage.SurveyCreation_InvalidCustomerId) that;
                    return string.Equals(left.item, right.item);
                }
                // The result does not depend on argument order when both values share a tag. The
                // same cast type is chosen either way, and string.Equals(a, b) equals
                // string.Equals(b, a), so AreEqual(x, y) matches AreEqual(y, x).
                case 11: {
                    var left = (DomainMessage.SurveyCreation_InvalidCategory) @this;
                    var right = (DomainMessage.SurveyCreation_InvalidCategory) that;
                    return string.Equals(left.item, right.item);
                }
                case 12: {
                    var left = (DomainMessage.SurveyCreation_InvalidStatus) @this;
                    var right = (DomainMessage.SurveyCreation_InvalidStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 13: {
                    var left = (DomainMessage.SurveyCreation_AddSection_InvalidParentSection) @this;
                    var right = (DomainMessage.SurveyCreation_AddSection_InvalidParentSection) that;
                    return string.Equals(left.item, right.item);
                }
                case 14: {
                    var left = (DomainMessage.SurveyCreation_AddSection_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddSection_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 15: {
                    var left = (DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection) @this;
                    var right = (DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection) that;
                    return string.Equals(left.item, right.item);
                }
                // Tags rise by one from 9 to 102, with one case type each and no gaps. A case
                // added with a string item needs its own block under its tag number. Without one,
                // two values of that tag always compare equal through the final return, whatever
                // their items hold.
                case 16: {
                    var left = (DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType) @this;
                    var right = (DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType) that;
                    return string.Equals(left.item, right.item);
                }
                case 17: {
                    var left = (DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 18: {
                    var left = (DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion) @this;
                    var right = (DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion) that;
                    return string.Equals(left.item, right.item);
                }
                // Each block names its case type once per side. When a block is copied for a new
                // tag, the label and both casts have to change together, because a label paired
                // with the old type still compiles but breaks the pairing of tag and type.
                case 19: {
                    var left = (DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 20: {
                    var left = (DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection) @this;
                    var right = (DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection) that;
                    return string.Equals(left.item, right.item);
                }
                case 21: {
                    var left = (DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType) @this;
                    var right = (DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType) that;
                    return string.Equals(left.item, right.item);
                }
                case 22: {
                    var left = (DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 23: {
                    var left = (DomainMessage.SurveyCreation_AddTextQuestion_InvalidsurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddTextQuestion_InvalidsurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 24: {
                    var left = (DomainMessage.SurveyCreation_AddTextQuestion_InvalidParentSection) @this;
                    var right = (DomainMessage.SurveyCreation_AddTextQuestion_InvalidParentSection) that;
                    return string.Equals(left.item, right.item);
                }
                case 25: {
                    var left = (DomainMessage.SurveyCreation_AddRatingQuestion_InvalidParentSection) @this;
                    var right = (DomainMessage.SurveyCreation_AddRatingQuestion_InvalidParentSection) that;
                    return string.Equals(left.item, right.item);
                }
                case 26: {
                    var left = (DomainMessage.SurveyCreation_AddRatingQuestion_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddRatingQuestion_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 27: {
                    var left = (DomainMessage.SurveyCreation_AddRatingQuestion_InvalidRatingOptions) @this;
                    var right = (DomainMessage.SurveyCreation_AddRatingQuestion_InvalidRatingOptions) that;
                    return string.Equals(left.item, right.item);
                }
                // The whole string counts, spaces included. For tag 28, items "s1" and "s1 " give
                // false, because the trailing space makes the second item one character longer.
                case 28: {
                    var left = (DomainMessage.SurveyCreation_AddDateQuestion_InvalidParentSection) @this;
                    var right = (DomainMessage.SurveyCreation_AddDateQuestion_InvalidParentSection) that;
                    return string.Equals(left.item, right.item);
                }
                case 29: {
                    var left = (DomainMessage.SurveyCreation_AddDateQuestion_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddDateQuestion_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 30: {
                    var left = (DomainMessage.SurveyCreation_AddImageQuestion_InvalidParentSection) @this;
                    var right = (DomainMessage.SurveyCreation_AddImageQuestion_InvalidParentSection) that;
                    return string.Equals(left.item, right.item);
                }
                case 31: {
                    var left = (DomainMessage.SurveyCreation_AddImageQuestion_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddImageQuestion_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 32: {
                    var left = (DomainMessage.SurveyCreation_EditQuestionText_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_EditQuestionText_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 33: {
                    var left = (DomainMessage.SurveyCreation_EditQuestionText_QuestionNotFound) @this;
                    var right = (DomainMessage.SurveyCreation_EditQuestionText_QuestionNotFound) that;
                    return string.Equals(left.item, right.item);
                }
                // Each call costs one jump on the tag and at most one string comparison, whose
                // work grows with the length of the items. No loop or recursion runs, however many
                // tags exist.
                case 34: {
                    var left = (DomainMessage.SurveyCreation_EditQuestionHelp_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_EditQuestionHelp_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 35: {
                    var left = (DomainMessage.SurveyCreation_EditQuestionHelp_QuestionNotFound) @this;
                    var right = (DomainMessage.SurveyCreation_EditQuestionHelp_QuestionNotFound) that;
                    return string.Equals(left.item, right.item);
                }
                case 36: {
                    var left = (DomainMessage.SurveyCreation_EditQuestion_UpdateDisplayType) @this;
                    var right = (DomainMessage.SurveyCreation_EditQuestion_UpdateDisplayType) that;
                    return string.Equals(left.item, right.item);
                }
                case 37: {
                    var left = (DomainMessage.SurveyCreation_RemoveQuestion_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_RemoveQuestion_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 38: {
                    var left = (DomainMessage.SurveyCreation_RemoveQuestion_QuestionNotFound) @this;
                    var right = (DomainMessage.SurveyCreation_RemoveQuestion_QuestionNotFound) that;
                    return string.Equals(left.item, right.item);
                }
                case 39: {
                    var left = (DomainMessage.SurveyCreation_RemoveSection_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_RemoveSection_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                // No culture rules or normalization apply, and characters are compared by their
                // code units. So an accented letter written as one character and the same letter
                // written as a base letter plus a combining mark count as different items.
                case 40: {
                    var left = (DomainMessage.SurveyCreation_RemoveSection_SectionNotFound) @this;
                    var right = (DomainMessage.SurveyCreation_RemoveSection_SectionNotFound) that;
                    return string.Equals(left.item, right.item);
                }
                case 41: {
                    var left = (DomainMessage.SurveyCreation_RemoveSection_SectionNotEmpty) @this;
                    var right = (DomainMessage.SurveyCreation_RemoveSection_SectionNotEmpty) that;
                    return string.Equals(left.item, right.item);
                }
                case 42: {
                    var left = (DomainMessage.SurveyCreation_UpdateOrder_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_UpdateOrder_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 43: {
                    var left = (DomainMessage.SurveyCreation_UpdateOrder_SurveyItemNotFound) @this;
                    var right = (DomainMessage.SurveyCreation_UpdateOrder_SurveyItemNotFound) that;
                    return string.Equals(left.item, right.item);
                }
                case 44: {
                    var left = (DomainMessage.SurveyCreation_AddRule_QuestionNotFound) @this;
                    var right = (DomainMessage.SurveyCreation_AddRule_QuestionNotFound) that;
                    return string.Equals(left.item, right.item);
                }
                // The same item text under two different tags is not a match. A tag 44 value and a
                // tag 45 value that both hold "o1" never reach a shared comparison, because the
                // tag of @this picks a single block and the cast of that then fails.
                case 45: {
                    var left = (DomainMessage.SurveyCreation_AddRule_OptionNotFound) @this;
                    var right = (DomainMessage.SurveyCreation_AddRule_OptionNotFound) that;
                    return string.Equals(left.item, right.item);
                }
                case 46: {
                    var left = (DomainMessage.SurveyCreation_AddRule_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreation_AddRule_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 47: {
                    var left = (DomainMessage.SurveyCreation_AddRule_InvalidQuestionType) @this;
                    var right = (DomainMessage.SurveyCreation_AddRule_InvalidQuestionType) that;
                    return string.Equals(left.item, right.item);
                }
                case 48: {
                    var left = (DomainMessage.SurveyCreateion_AddForm_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyCreateion_AddForm_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 49: {
                    var left = (DomainMessage.SurveyCreateion_AddForm_InvalidParentSection) @this;
                    var right = (DomainMessage.SurveyCreateion_AddForm_InvalidParentSection) that;
                    return string.Equals(left.item, right.item);
                }
                // Only item is compared. Whatever else a case object may hold is never read here,
                // so two tag 50 values with equal items are equal even if they differ elsewhere.
                case 50: {
                    var left = (DomainMessage.SurveyCreation_GeoFencingValidation_Fail) @this;
                    var right = (DomainMessage.SurveyCreation_GeoFencingValidation_Fail) that;
                    return string.Equals(left.item, right.item);
                }
                case 51: {
                    var left = (DomainMessage.SurveyCreation_SetLive_InvalidState) @this;
                    var right = (DomainMessage.SurveyCreation_SetLive_InvalidState) that;
                    return string.Equals(left.item, right.item);
                }
                case 52: {
                    var left = (DomainMessage.SurveyCreation_SetSurveyOption_InvalidState) @this;
                    var right = (DomainMessage.SurveyCreation_SetSurveyOption_InvalidState) that;
                    return string.Equals(left.item, right.item);
                }
                case 53: {
                    var left = (DomainMessage.UserManagement_Login_InvalidPassword) @this;
                    var right = (DomainMessage.UserManagement_Login_InvalidPassword) that;
                    return string.Equals(left.item, right.item);
                }
                case 54: {
                    var left = (DomainMessage.SurveyResult_Creation_InvalidSurveyStatus) @this;
                    var right = (DomainMessage.SurveyResult_Creation_InvalidSurveyStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 55: {
                    var left = (DomainMessage.SurveyResult_BuildTextResponse_InvalidQuestionLookup) @this;
                    var right = (DomainMessage.SurveyResult_BuildTextResponse_InvalidQuestionLookup) that;
                    return string.Equals(left.item, right.item);
                }
                case 56: {
                    var left = (DomainMessage.SurveyResult_BuildTextResponse_InvalidResponseType) @this;
                    var right = (DomainMessage.SurveyResult_BuildTextResponse_InvalidResponseType) that;
                    return string.Equals(left.item, right.item);
                }
                case 57: {
                    var left = (DomainMessage.SurveyResult_BuildTextResponse_RuleFail) @this;
                    var right = (DomainMessage.SurveyResult_BuildTextResponse_RuleFail) that;
                    return string.Equals(left.item, right.item);
                }
                // The two values can be distinct objects. Two separately created tag 58 values
                // whose items hold the same characters compare equal, because string.Equals
                // compares contents when the references differ.
                case 58: {
                    var left = (DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup) @this;
                    var right = (DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup) that;
                    return string.Equals(left.item, right.item);
                }
                case 59: {
                    var left = (DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidResponseType) @this;
                    var right = (DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidResponseType) that;
                    return string.Equals(left.item, right.item);
                }
                case 60: {
                    var left = (DomainMessage.SurveyResult_BuildSingleOptionResponse_RuleFail) @this;
                    var right = (DomainMessage.SurveyResult_BuildSingleOptionResponse_RuleFail) that;
                    return string.Equals(left.item, right.item);
                }
                case 61: {
                    var left = (DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup) @this;
                    var right = (DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup) that;
                    return string.Equals(left.item, right.item);
                }
                case 62: {
                    var left = (DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidResponseType) @this;
                    var right = (DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidResponseType) that;
                    return string.Equals(left.item, right.item);
                }
                case 63: {
                    var left = (DomainMessage.SurveyResult_BuildMultiOptionResponse_RuleFail) @this;
                    var right = (DomainMessage.SurveyResult_BuildMultiOptionResponse_RuleFail) that;
                    return string.Equals(left.item, right.item);
                }
                case 64: {
                    var left = (DomainMessage.SurveyResult_BuildRatingResponse_InvalidQuestionLookup) @this;
                    var right = (DomainMessage.SurveyResult_BuildRatingResponse_InvalidQuestionLookup) that;
                    return string.Equals(left.item, right.item);
                }
                case 65: {
                    var left = (DomainMessage.SurveyResult_BuildRatingResponse_InvalidResponseType) @this;
                    var right = (DomainMessage.SurveyResult_BuildRatingResponse_InvalidResponseType) that;
                    return string.Equals(left.item, right.item);
                }
                case 66: {
                    var left = (DomainMessage.SurveyResult_BuildRatingResponse_RuleFail) @this;
                    var right = (DomainMessage.SurveyResult_BuildRatingResponse_RuleFail) that;
                    return string.Equals(left.item, right.item);
                }
                // Any value compared with itself gives true for every handled tag, because
                // string.Equals(s, s) is true for any string and for null. Unhandled tags give
                // true anyway.
                case 67: {
                    var left = (DomainMessage.SurveyResult_BuildDateResponse_InvalidQuestionLookup) @this;
                    var right = (DomainMessage.SurveyResult_BuildDateResponse_InvalidQuestionLookup) that;
                    return string.Equals(left.item, right.item);
                }
                case 68: {
                    var left = (DomainMessage.SurveyResult_BuildDateResponse_InvalidResponseType) @this;
                    var right = (DomainMessage.SurveyResult_BuildDateResponse_InvalidResponseType) that;
                    return string.Equals(left.item, right.item);
                }
                case 69: {
                    var left = (DomainMessage.SurveyResult_BuildDateResponse_RuleFail) @this;
                    var right = (DomainMessage.SurveyResult_BuildDateResponse_RuleFail) that;
                    return string.Equals(left.item, right.item);
                }
                case 70: {
                    var left = (DomainMessage.SurveyResult_BuildImageResponse_InvalidQuestionLookup) @this;
                    var right = (DomainMessage.SurveyResult_BuildImageResponse_InvalidQuestionLookup) that;
                    return string.Equals(left.item, right.item);
                }
                // The item strings are only read, never changed, so the comparison leaves both
                // messages as they were passed in.
                case 71: {
                    var left = (DomainMessage.SurveyResult_BuildImageResponse_InvalidResponseType) @this;
                    var right = (DomainMessage.SurveyResult_BuildImageResponse_InvalidResponseType) that;
                    return string.Equals(left.item, right.item);
                }
                case 72: {
                    var left = (DomainMessage.SurveyResult_BuildImageResponse_RuleFail) @this;
                    var right = (DomainMessage.SurveyResult_BuildImageResponse_RuleFail) that;
                    return string.Equals(left.item, right.item);
                }
                case 73: {
                    var left = (DomainMessage.SurveyResult_UpdateResponse_InvalidStatus) @this;
                    var right = (DomainMessage.SurveyResult_UpdateResponse_InvalidStatus) that;
                    return string.Equals(left.item, right.item);
                }
                case 74: {
                    var left = (DomainMessage.SurveyResult_UpdateResponse_ResponseItemNotFound) @this;
                    var right = (DomainMessage.SurveyResult_UpdateResponse_ResponseItemNotFound) that;
                    return string.Equals(left.item, right.item);
                }
                // Equality is transitive within a tag. If x equals y and y equals z under tag 75,
                // their items are the same character sequence, so x equals z too.
                case 75: {
                    var left = (DomainMessage.Mobile_Error) @this;
                    var right = (DomainMessage.Mobile_Error) that;
                    return string.Equals(left.item, right.item);
                }
                case 76: {
                    var left = (DomainMessage.GeneralUIValidation) @this;
                    var right = (DomainMessage.GeneralUIValidation) that;
                    return string.Equals(left.item, right.item);
                }
                case 77: {
                    var left = (DomainMessage.MobileChangePin) @this;
                    var right = (DomainMessage.MobileChangePin) that;
                    return string.Equals(left.item, right.item);
                }
                case 78: {
                    var left = (DomainMessage.ClientCodeDupe) @this;
                    var right = (DomainMessage.ClientCodeDupe) that;
                    return string.Equals(left.item, right.item);
                }
                case 79: {
                    var left = (DomainMessage.InvalidClientName) @this;
                    var right = (DomainMessage.InvalidClientName) that;
                    return string.Equals(left.item, right.item);
                }
                case 80: {
                    var left = (DomainMessage.InvalidClientCode) @this;
                    var right = (DomainMessage.InvalidClientCode) that;
                    return string.Equals(left.item, right.item);
                }
                // Two tag 81 values built from the same text compare true. A second message with
                // identical content therefore cannot be told apart from the first by this method.
                case 81: {
                    var left = (DomainMessage.LocationCodeDupe) @this;
                    var right = (DomainMessage.LocationCodeDupe) that;
                    return string.Equals(left.item, right.item);
                }
                case 82: {
                    var left = (DomainMessage.InvalidLocationName) @this;
                    var right = (DomainMessage.InvalidLocationName) that;
                    return string.Equals(left.item, right.item);
                }
                case 83: {
                    var left = (DomainMessage.InvalidLocationCode) @this;
                    var right = (DomainMessage.InvalidLocationCode) that;
                    return string.Equals(left.item, right.item);
                }
                case 84: {
                    var left = (DomainMessage.LocationImportInvalidClientCode) @this;
                    var right = (DomainMessage.LocationImportInvalidClientCode) that;
                    return string.Equals(left.item, right.item);
                }
                case 85: {
                    var left = (DomainMessage.LocationImportInvalidParentLocation) @this;
                    var right = (DomainMessage.LocationImportInvalidParentLocation) that;
                    return string.Equals(left.item, right.item);
                }
                case 86: {
                    var left = (DomainMessage.LocationImportLocationStructureInvalid) @this;
                    var right = (DomainMessage.LocationImportLocationStructureInvalid) that;
                    return string.Equals(left.item, right.item);
                }
                case 87: {
                    var left = (DomainMessage.InvalidRouteName) @this;
                    var right = (DomainMessage.InvalidRouteName) that;
                    return string.Equals(left.item, right.item);
                }
                case 88: {
                    var left = (DomainMessage.RouteCodeDupe) @this;
                    var right = (DomainMessage.RouteCodeDupe) that;
                    return string.Equals(left.item, right.item);
                }
                case 89: {
                    var left = (DomainMessage.InvalidRouteCode) @this;
                    var right = (DomainMessage.InvalidRouteCode) that;
                    return string.Equals(left.item, right.item);
                }
                // A null item matches only a null item. Under tag 90, items null and null give
                // true, while null and "r1" give false.
                case 90: {
                    var left = (DomainMessage.FailedToLookupRoute) @this;
                    var right = (DomainMessage.FailedToLookupRoute) that;
                    return string.Equals(left.item, right.item);
                }
                case 91: {
                    var left = (DomainMessage.InvalidUserLastName) @this;
                    var right = (DomainMessage.InvalidUserLastName) that;
                    return string.Equals(left.item, right.item);
                }
                case 92: {
                    var left = (DomainMessage.UserCodeDupe) @this;
                    var right = (DomainMessage.UserCodeDupe) that;
                    return string.Equals(left.item, right.item);
                }
                case 93: {
                    var left = (DomainMessage.InvalidUserCode) @this;
                    var right = (DomainMessage.InvalidUserCode) that;
                    return string.Equals(left.item, right.item);
                }
                case 94: {
                    var left = (DomainMessage.SupervisorImportInvalidClientCode) @this;
                    var right = (DomainMessage.SupervisorImportInvalidClientCode) that;
                    return string.Equals(left.item, right.item);
                }
                case 95: {
                    var left = (DomainMessage.SupervisorImportError) @this;
                    var right = (DomainMessage.SupervisorImportError) that;
                    return string.Equals(left.item, right.item);
                }
                case 96: {
                    var left = (DomainMessage.ScoutImportInvalidClientCode) @this;
                    var right = (DomainMessage.ScoutImportInvalidClientCode) that;
                    return string.Equals(left.item, right.item);
                }
                // Letter case is never folded. Under tag 97, items "S1" and "s1" compare false,
                // and no case-insensitive path exists in any block.
                case 97: {
                    var left = (DomainMessage.ScoutImportInvalidSupervisorCode) @this;
                    var right = (DomainMessage.ScoutImportInvalidSupervisorCode) that;
                    return string.Equals(left.item, right.item);
                }
                case 98: {
                    var left = (DomainMessage.ScoutImportError) @this;
                    var right = (DomainMessage.ScoutImportError) that;
                    return string.Equals(left.item, right.item);
                }
                case 99: {
                    var left = (DomainMessage.RespondentImportInvalidClientCode) @this;
                    var right = (DomainMessage.RespondentImportInvalidClientCode) that;
                    return string.Equals(left.item, right.item);
                }
                case 100: {
                    var left = (DomainMessage.RespondentImportInvalidLocationCode) @this;
                    var right = (DomainMessage.RespondentImportInvalidLocationCode) that;
                    return string.Equals(left.item, right.item);
                }
                case 101: {
                    var left = (DomainMessage.RespondentImportError) @this;
                    var right = (DomainMessage.RespondentImportError) that;
                    return string.Equals(left.item, right.item);
                }
                // Tag 102 is the highest handled. A tag above it, or a negative one, matches no
                // case and falls through to the return below.
                case 102: {
                    var left = (DomainMessage.WebSurveyError) @this;
                    var right = (DomainMessage.WebSurveyError) that;
                    return string.Equals(left.item, right.item);
                }
            }
            // Every handled block returns before this point, so only tags with no block get here.
            // For those tags the method answers true without comparing any data, and the answer
            // rests entirely on the two values sharing a tag, which this method does not check.
            // For example, two values with tag 3 are reported equal whatever else they hold.
            return true;
        }
    }
}
