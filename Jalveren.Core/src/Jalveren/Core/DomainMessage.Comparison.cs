/*
 * Gives DomainMessage, whose cases are subclasses told apart by an integer _tag, its ordering,
 * equality, hashing and text output. Comparison and equality first settle null operands, then
 * compare the two tags, and only when the tags match do they hand both messages to
 * App.Logging.DomainMessageComparer (CompareMessages, AreEqual, ComputeTagHash), always passing
 * null as the third argument. The typed, untyped and comparer-taking CompareTo overloads all
 * follow this tag-first rule, so a sort groups messages by case in ascending tag order. GetStr
 * returns the string payload for tags 9 to 102 and falls back to F# %A printing for any other tag.
 */
namespace Jalveren.Core
{
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;


    public partial class DomainMessage : global::System.IEquatable<DomainMessage>, global::System.Collections.IStructuralEquatable, global::System.IComparable<DomainMessage>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Gives the debugger a text view of the message through F#'s %A structured formatter;
        /// DebuggerNonUserCode makes the debugger step over it.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DomainMessage, string>>(new PrintfFormat<FSharpFunc<DomainMessage, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        
        /// <summary>
        /// Orders by tag first and asks CompareMessages only for two messages of the same case, so
        /// the result's sign, not its size, is what callers should rely on.
        /// </summary>
        public int CompareTo(DomainMessage obj)
        {
            // A null side sorts before any message: null against a message gives -1, a message
            // against null gives 1, and two nulls give 0.
            if (this != null) {
                if (obj != null) {
                    global::System.Int32 tag = this._tag;
                    global::System.Int32 tag0027 = obj._tag;
                    // Equal tags mean the same case, so the payload comparison is left to
                    // DomainMessageComparer.
                    if (tag == tag0027) {
                        return global::App.Logging.DomainMessageComparer.CompareMessages(this, obj, null);
                    } else {
                        // Subtracting tags yields the sign of the order; for example tag 12
                        // against tag 9 returns 3, so the tag-12 message sorts after the tag-9
                        // one.
                        return tag - tag0027;
                    }
                } else {
                    return 1;
                }
            } else {
                if (obj != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when obj is some other type; a null obj passes
        /// through the cast and is handled by the typed overload.
        /// </summary>
        public int CompareTo(global::System.Object obj)
        {
            return this.CompareTo(((DomainMessage) (obj)));
        }
        
        /// <summary>
        /// Variant used through IStructuralComparable; it keeps the same null and tag rules as the
        /// typed CompareTo.
        /// </summary>
        public int CompareTo(global::System.Object obj, global::System.Collections.IComparer comp)
        {
            // The cast runs before any null check, so an argument of another type throws here
            // whichever branch would follow.
            DomainMessage obj0027 = ((DomainMessage) (obj));
            if (this != null) {
                // obj2 holds the same cast result as obj0027 and serves only the null test.
                DomainMessage obj2 = ((DomainMessage) (obj));
                if (obj2 != null) {
                    global::System.Int32 tag = this._tag;
                    global::System.Int32 tag0027 = obj0027._tag;
                    if (tag == tag0027) {
                        // The comparer passed in as comp is not forwarded. CompareMessages always
                        // receives null in its place.
                        return global::App.Logging.DomainMessageComparer.CompareMessages(this, obj0027, null);
                    } else {
                        return tag - tag0027;
                    }
                } else {
                    // A non-null message is greater than a null argument, matching the typed
                    // overload.
                    return 1;
                }
            } else {
                DomainMessage obj2 = ((DomainMessage) (obj));
                if (obj2 != null) {
                    return -1;
                } else {
                    return 0;
                }
            }
        }
        
        /// <summary>
        /// Hashing covers the case, with the rest left to ComputeTagHash, which is given null
        /// instead of comp; messages that AreEqual treats as equal should keep equal hashes, so the
        /// two methods in DomainMessageComparer must change together.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                return global::App.Logging.DomainMessageComparer.ComputeTagHash(this, null);
            } else {
                return 0;
            }
        }
        
        /// <summary>
        /// Sealed so every subclass case hashes through the same path; it supplies F#'s generic
        /// equality comparer to the overload above.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// Equality mirrors the comparison order: same type, then same tag, then AreEqual decides
        /// on the payload.
        /// </summary>
        public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                // Unlike CompareTo, this uses as, so an object of another type yields null and the
                // method returns false instead of throwing.
                DomainMessage obj0027 = obj as DomainMessage;
                if (obj0027 != null) {
                    global::System.Int32 tag = this._tag;
                    global::System.Int32 tag0027 = obj0027._tag;
                    if (tag == tag0027) {
                        return global::App.Logging.DomainMessageComparer.AreEqual(this, obj0027, null);
                    } else {
                        // Different tags are different cases, so the payloads are never examined.
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                // In this branch the result is true only when obj is also null.
                return !(obj != null);
            }
        }
        
        /// <summary>
        /// Returns the item string held by cases with tags 9 to 102, casting this to the subclass
        /// that each tag belongs to; for example a message with tag 53 is cast to
        /// UserManagement_Login_InvalidPassword and its item is returned.
        /// </summary>
        public string GetStr()
        {
            // Each tag must stay paired with its subclass: a tag that reaches a case for a
            // different subclass makes the cast throw InvalidCastException.
            switch (Tag) {
                case 9: return ((SurveyCreation_InvalidSurveyName) this).item;
                case 10: return ((SurveyCreation_InvalidCustomerId) this).item;
                case 11: return ((SurveyCreation_InvalidCategory) this).item;
                case 12: return ((SurveyCreation_InvalidStatus) this).item;
                case 13: return ((SurveyCreation_AddSection_InvalidParentSection) this).item;
                case 14: return ((SurveyCreation_AddSection_InvalidSurveyStatus) this).item;
                case 15: return ((SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection) this).item;
                case 16: return ((SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType) this).item;
                case 17: return ((SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus) this).item;
                case 18: return ((SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion) this).item;
                case 19: return ((SurveyCreation_AddOptionToOptionQuestion_InvalidStatus) this).item;
                case 20: return ((SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection) this).item;
                case 21: return ((SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType) this).item;
                case 22: return ((SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus) this).item;
                case 23: return ((SurveyCreation_AddTextQuestion_InvalidsurveyStatus) this).item;
                case 24: return ((SurveyCreation_AddTextQuestion_InvalidParentSection) this).item;
                case 25: return ((SurveyCreation_AddRatingQuestion_InvalidParentSection) this).item;
                case 26: return ((SurveyCreation_AddRatingQuestion_InvalidSurveyStatus) this).item;
                case 27: return ((SurveyCreation_AddRatingQuestion_InvalidRatingOptions) this).item;
                case 28: return ((SurveyCreation_AddDateQuestion_InvalidParentSection) this).item;
                case 29: return ((SurveyCreation_AddDateQuestion_InvalidSurveyStatus) this).item;
                case 30: return ((SurveyCreation_AddImageQuestion_InvalidParentSection) this).item;
                case 31: return ((SurveyCreation_AddImageQuestion_InvalidSurveyStatus) this).item;
                case 32: return ((SurveyCreation_EditQuestionText_InvalidSurveyStatus) this).item;
                case 33: return ((SurveyCreation_EditQuestionText_QuestionNotFound) this).item;
                case 34: return ((SurveyCreation_EditQuestionHelp_InvalidSurveyStatus) this).item;
                case 35: return ((SurveyCreation_EditQuestionHelp_QuestionNotFound) this).item;
                case 36: return ((SurveyCreation_EditQuestion_UpdateDisplayType) this).item;
                case 37: return ((SurveyCreation_RemoveQuestion_InvalidSurveyStatus) this).item;
                case 38: return ((SurveyCreation_RemoveQuestion_QuestionNotFound) this).item;
                case 39: return ((SurveyCreation_RemoveSection_InvalidSurveyStatus) this).item;
                case 40: return ((SurveyCreation_RemoveSection_SectionNotFound) this).item;
                case 41: return ((SurveyCreation_RemoveSection_SectionNotEmpty) this).item;
                case 42: return ((SurveyCreation_UpdateOrder_InvalidSurveyStatus) this).item;
                case 43: return ((SurveyCreation_UpdateOrder_SurveyItemNotFound) this).item;
                case 44: return ((SurveyCreation_AddRule_QuestionNotFound) this).item;
                case 45: return ((SurveyCreation_AddRule_OptionNotFound) this).item;
                case 46: return ((SurveyCreation_AddRule_InvalidSurveyStatus) this).item;
                case 47: return ((SurveyCreation_AddRule_InvalidQuestionType) this).item;
                case 48: return ((SurveyCreateion_AddForm_InvalidSurveyStatus) this).item;
                case 49: return ((SurveyCreateion_AddForm_InvalidParentSection) this).item;
                case 50: return ((SurveyCreation_GeoFencingValidation_Fail) this).item;
                case 51: return ((SurveyCreation_SetLive_InvalidState) this).item;
                case 52: return ((SurveyCreation_SetSurveyOption_InvalidState) this).item;
                case 53: return ((UserManagement_Login_InvalidPassword) this).item;
                case 54: return ((SurveyResult_Creation_InvalidSurveyStatus) this).item;
                case 55: return ((SurveyResult_BuildTextResponse_InvalidQuestionLookup) this).item;
                case 56: return ((SurveyResult_BuildTextResponse_InvalidResponseType) this).item;
                case 57: return ((SurveyResult_BuildTextResponse_RuleFail) this).item;
                case 58: return ((SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup) this).item;
                case 59: return ((SurveyResult_BuildSingleOptionResponse_InvalidResponseType) this).item;
                case 60: return ((SurveyResult_BuildSingleOptionResponse_RuleFail) this).item;
                case 61: return ((SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup) this).item;
                case 62: return ((SurveyResult_BuildMultiOptionResponse_InvalidResponseType) this).item;
                case 63: return ((SurveyResult_BuildMultiOptionResponse_RuleFail) this).item;
                case 64: return ((SurveyResult_BuildRatingResponse_InvalidQuestionLookup) this).item;
                case 65: return ((SurveyResult_BuildRatingResponse_InvalidResponseType) this).item;
                case 66: return ((SurveyResult_BuildRatingResponse_RuleFail) this).item;
                case 67: return ((SurveyResult_BuildDateResponse_InvalidQuestionLookup) this).item;
                case 68: return ((SurveyResult_BuildDateResponse_InvalidResponseType) this).item;
                case 69: return ((SurveyResult_BuildDateResponse_RuleFail) this).item;
                case 70: return ((SurveyResult_BuildImageResponse_InvalidQuestionLookup) this).item;
                case 71: return ((SurveyResult_BuildImageResponse_InvalidResponseType) this).item;
                case 72: return ((SurveyResult_BuildImageResponse_RuleFail) this).item;
                case 73: return ((SurveyResult_UpdateResponse_InvalidStatus) this).item;
                case 74: return ((SurveyResult_UpdateResponse_ResponseItemNotFound) this).item;
                case 75: return ((Mobile_Error) this).item;
                case 76: return ((GeneralUIValidation) this).item;
                case 77: return ((MobileChangePin) this).item;
                case 78: return ((ClientCodeDupe) this).item;
                case 79: return ((InvalidClientName) this).item;
                case 80: return ((InvalidClientCode) this).item;
                case 81: return ((LocationCodeDupe) this).item;
                case 82: return ((InvalidLocationName) this).item;
                case 83: return ((InvalidLocationCode) this).item;
                case 84: return ((LocationImportInvalidClientCode) this).item;
                case 85: return ((LocationImportInvalidParentLocation) this).item;
                case 86: return ((LocationImportLocationStructureInvalid) this).item;
                case 87: return ((InvalidRouteName) this).item;
                case 88: return ((RouteCodeDupe) this).item;
                case 89: return ((InvalidRouteCode) this).item;
                case 90: return ((FailedToLookupRoute) this).item;
                case 91: return ((InvalidUserLastName) this).item;
                case 92: return ((UserCodeDupe) this).item;
                case 93: return ((InvalidUserCode) this).item;
                case 94: return ((SupervisorImportInvalidClientCode) this).item;
                case 95: return ((SupervisorImportError) this).item;
                case 96: return ((ScoutImportInvalidClientCode) this).item;
                case 97: return ((ScoutImportInvalidSupervisorCode) this).item;
                case 98: return ((ScoutImportError) this).item;
                case 99: return ((RespondentImportInvalidClientCode) this).item;
                case 100: return ((RespondentImportInvalidLocationCode) this).item;
                case 101: return ((RespondentImportError) this).item;
                case 102: return ((WebSurveyError) this).item;
                // Tags outside 9 to 102 have no string payload read here, so the whole message is
                // rendered with F#'s %A formatting instead.
                default:
                    return PrintfModule.PrintFormatToStringThen<FSharpFunc<DomainMessage, string>>(new PrintfFormat<FSharpFunc<DomainMessage, string>, Unit, string, string, DomainMessage>("%A")).Invoke(this);
            }
        }
    }
}
