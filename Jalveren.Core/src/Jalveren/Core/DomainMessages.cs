/*
 * Builds and tests one block of cases of the DomainMessage union, covering survey editing, survey
 * options, login and survey result building, with tags 30 to 65 in this part of the partial class.
 * Each New... factory takes one string, passes it unchanged to the nested case type of the same
 * name, and returns the result typed as the base DomainMessage. Each Is... property reports
 * whether an instance's Tag equals its case number. The number in a factory's CompilationMapping
 * attribute always matches the number its Is... property compares against, so the two must change
 * together.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.Operators;

namespace Jalveren.Core
{
    public partial class DomainMessage : IEquatable<DomainMessage>, IStructuralEquatable, 
      IComparable<DomainMessage>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The 30 in this attribute ties this factory to union case 30, which is the same number
        /// the Is... property below tests against Tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
        public static DomainMessage NewSurveyCreation_AddImageQuestion_InvalidParentSection(string item)
        {
            // No check is made on item, so a null or empty string goes straight to the case
            // constructor, and what happens to it is up to that constructor.
            return new DomainMessage.SurveyCreation_AddImageQuestion_InvalidParentSection(item);
        }

        /// <summary>
        /// DebuggerNonUserCode lets the debugger step over this property, and DebuggerBrowsable
        /// Never hides it from variable windows, so it does not clutter the view while debugging.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_AddImageQuestion_InvalidParentSection => Tag == 30;

        /// <summary>
        /// Cases 30 and 31 both belong to the AddImageQuestion step and differ only in which check
        /// they report, a bad parent section or a bad survey status.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
        public static DomainMessage NewSurveyCreation_AddImageQuestion_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyCreation_AddImageQuestion_InvalidSurveyStatus(item);
        }

        /// <summary>
        /// This is a plain integer comparison and holds no state, so it gives the same answer for a
        /// given instance's Tag every time and costs nothing to call repeatedly.
        /// </summary>
        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_AddImageQuestion_InvalidSurveyStatus => Tag == 31;

        /// <summary>
        /// Cases 32 and 33 are the two EditQuestionText outcomes: the survey is in the wrong
        /// status, or the question cannot be found.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
        public static DomainMessage NewSurveyCreation_EditQuestionText_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyCreation_EditQuestionText_InvalidSurveyStatus(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_EditQuestionText_InvalidSurveyStatus => Tag == 32;

        /// <summary>
        /// For example, passing a string s here gives a DomainMessage whose
        /// IsSurveyCreation_EditQuestionText_QuestionNotFound check is true when its Tag reads 33.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
        public static DomainMessage NewSurveyCreation_EditQuestionText_QuestionNotFound(string item)
        {
            return new DomainMessage.SurveyCreation_EditQuestionText_QuestionNotFound(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_EditQuestionText_QuestionNotFound => Tag == 33;

        /// <summary>
        /// Cases 34 and 35 follow the same status-then-lookup order for EditQuestionHelp as cases
        /// 32 and 33 do for EditQuestionText.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 34)]
        public static DomainMessage NewSurveyCreation_EditQuestionHelp_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyCreation_EditQuestionHelp_InvalidSurveyStatus(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_EditQuestionHelp_InvalidSurveyStatus => Tag == 34;

        /// <summary>
        /// The string item is carried inside the case value, so code that matches on this case can
        /// read the text it was built with.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 35)]
        public static DomainMessage NewSurveyCreation_EditQuestionHelp_QuestionNotFound(string item)
        {
            return new DomainMessage.SurveyCreation_EditQuestionHelp_QuestionNotFound(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_EditQuestionHelp_QuestionNotFound => Tag == 35;

        /// <summary>
        /// Case 36 is the only UpdateDisplayType case in this block; unlike its neighbours, it has
        /// no matching status or not-found variant here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 36)]
        public static DomainMessage NewSurveyCreation_EditQuestion_UpdateDisplayType(string item)
        {
            return new DomainMessage.SurveyCreation_EditQuestion_UpdateDisplayType(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_EditQuestion_UpdateDisplayType => Tag == 36;

        /// <summary>
        /// Cases 37 and 38 cover RemoveQuestion, again as a survey-status failure followed by a
        /// question-not-found failure.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 37)]
        public static DomainMessage NewSurveyCreation_RemoveQuestion_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyCreation_RemoveQuestion_InvalidSurveyStatus(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_RemoveQuestion_InvalidSurveyStatus => Tag == 37;

        /// <summary>
        /// The tags are consecutive. If a case is inserted or moved, the attribute number and the
        /// Tag comparison of every later case have to be shifted by the same amount.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 38)]
        public static DomainMessage NewSurveyCreation_RemoveQuestion_QuestionNotFound(string item)
        {
            return new DomainMessage.SurveyCreation_RemoveQuestion_QuestionNotFound(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_RemoveQuestion_QuestionNotFound => Tag == 38;

        /// <summary>
        /// Cases 39 to 41 form the RemoveSection group: a wrong survey status, a missing section,
        /// and a section that is not empty.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 39)]
        public static DomainMessage NewSurveyCreation_RemoveSection_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyCreation_RemoveSection_InvalidSurveyStatus(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_RemoveSection_InvalidSurveyStatus => Tag == 39;

        /// <summary>
        /// This factory and its Is... check agree on 40, so a value built here reports true only
        /// from IsSurveyCreation_RemoveSection_SectionNotFound among the checks in this block,
        /// because every other check compares Tag with a different number.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 40)]
        public static DomainMessage NewSurveyCreation_RemoveSection_SectionNotFound(string item)
        {
            return new DomainMessage.SurveyCreation_RemoveSection_SectionNotFound(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_RemoveSection_SectionNotFound => Tag == 40;

        /// <summary>
        /// Case 41, SectionNotEmpty, is the one RemoveSection failure that concerns the section's
        /// contents rather than the survey status or a lookup.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 41)]
        public static DomainMessage NewSurveyCreation_RemoveSection_SectionNotEmpty(string item)
        {
            return new DomainMessage.SurveyCreation_RemoveSection_SectionNotEmpty(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_RemoveSection_SectionNotEmpty => Tag == 41;

        /// <summary>
        /// Cases 42 and 43 belong to UpdateOrder, whose lookup failure names a survey item rather
        /// than a question or section.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 42)]
        public static DomainMessage NewSurveyCreation_UpdateOrder_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyCreation_UpdateOrder_InvalidSurveyStatus(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_UpdateOrder_InvalidSurveyStatus => Tag == 42;

        /// <summary>
        /// The return type is the base DomainMessage, not the nested case type, so callers treat
        /// every case the same way and tell them apart through Tag or the Is... properties.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 43)]
        public static DomainMessage NewSurveyCreation_UpdateOrder_SurveyItemNotFound(string item)
        {
            return new DomainMessage.SurveyCreation_UpdateOrder_SurveyItemNotFound(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_UpdateOrder_SurveyItemNotFound => Tag == 43;

        /// <summary>
        /// Cases 44 to 47 are the AddRule failures: question not found, option not found, wrong
        /// survey status, and wrong question type.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 44)]
        public static DomainMessage NewSurveyCreation_AddRule_QuestionNotFound(string item)
        {
            return new DomainMessage.SurveyCreation_AddRule_QuestionNotFound(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_AddRule_QuestionNotFound => Tag == 44;

        /// <summary>
        /// Case 45 differs from case 44 only in the number; both take and forward a single string
        /// in the same way.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 45)]
        public static DomainMessage NewSurveyCreation_AddRule_OptionNotFound(string item)
        {
            return new DomainMessage.SurveyCreation_AddRule_OptionNotFound(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_AddRule_OptionNotFound => Tag == 45;

        /// <summary>
        /// For AddRule, the status check has a higher tag than the lookups, the reverse of the
        /// earlier groups where status comes first, so the order of the numbers says nothing about
        /// the order the checks run in.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 46)]
        public static DomainMessage NewSurveyCreation_AddRule_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyCreation_AddRule_InvalidSurveyStatus(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_AddRule_InvalidSurveyStatus => Tag == 46;

        /// <summary>
        /// Case 47 is the only case in this block that reports a question-type failure.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 47)]
        public static DomainMessage NewSurveyCreation_AddRule_InvalidQuestionType(string item)
        {
            return new DomainMessage.SurveyCreation_AddRule_InvalidQuestionType(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_AddRule_InvalidQuestionType => Tag == 47;

        /// <summary>
        /// Cases 48 and 49 use the prefix SurveyCreateion, and that exact spelling is part of the
        /// factory, case type and property names, so callers must use it as written.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 48)]
        public static DomainMessage NewSurveyCreateion_AddForm_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyCreateion_AddForm_InvalidSurveyStatus(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreateion_AddForm_InvalidSurveyStatus => Tag == 48;

        /// <summary>
        /// Both AddForm cases mirror the AddImageQuestion pair, reporting a wrong survey status or
        /// an invalid parent section, but with their own tags, 48 and 49.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 49)]
        public static DomainMessage NewSurveyCreateion_AddForm_InvalidParentSection(string item)
        {
            return new DomainMessage.SurveyCreateion_AddForm_InvalidParentSection(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreateion_AddForm_InvalidParentSection => Tag == 49;

        /// <summary>
        /// Case 50 reports a failed geofencing validation, and the string item carries whatever
        /// text the caller supplies.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 50)]
        public static DomainMessage NewSurveyCreation_GeoFencingValidation_Fail(string item)
        {
            return new DomainMessage.SurveyCreation_GeoFencingValidation_Fail(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_GeoFencingValidation_Fail => Tag == 50;

        /// <summary>
        /// Cases 51 and 52, SetLive and SetSurveyOption, report an invalid state rather than an
        /// invalid survey status.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 51)]
        public static DomainMessage NewSurveyCreation_SetLive_InvalidState(string item)
        {
            return new DomainMessage.SurveyCreation_SetLive_InvalidState(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_SetLive_InvalidState => Tag == 51;

        /// <summary>
        /// Like every factory here, this one allocates a new instance on each call, so two calls
        /// with the same string give two separate objects.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 52)]
        public static DomainMessage NewSurveyCreation_SetSurveyOption_InvalidState(string item)
        {
            return new DomainMessage.SurveyCreation_SetSurveyOption_InvalidState(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyCreation_SetSurveyOption_InvalidState => Tag == 52;

        /// <summary>
        /// Case 53 is the only UserManagement case in this block and sits between the
        /// survey-creation and survey-result groups in the numbering.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 53)]
        public static DomainMessage NewUserManagement_Login_InvalidPassword(string item)
        {
            return new DomainMessage.UserManagement_Login_InvalidPassword(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUserManagement_Login_InvalidPassword => Tag == 53;

        /// <summary>
        /// Case 54 starts the SurveyResult cases and reports a wrong survey status when a result is
        /// created.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 54)]
        public static DomainMessage NewSurveyResult_Creation_InvalidSurveyStatus(string item)
        {
            return new DomainMessage.SurveyResult_Creation_InvalidSurveyStatus(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_Creation_InvalidSurveyStatus => Tag == 54;

        /// <summary>
        /// Cases 55 to 57, 58 to 60, 61 to 63 and 64 to 65 repeat the same pattern for text,
        /// single-option, multi-option and rating responses: a failed question lookup, a wrong
        /// response type, and a rule failure.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 55)]
        public static DomainMessage NewSurveyResult_BuildTextResponse_InvalidQuestionLookup(string item)
        {
            return new DomainMessage.SurveyResult_BuildTextResponse_InvalidQuestionLookup(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildTextResponse_InvalidQuestionLookup => Tag == 55;

        /// <summary>
        /// For example, a text response of the wrong type is reported through case 56, so only
        /// IsSurveyResult_BuildTextResponse_InvalidResponseType, which compares against 56, reads
        /// true for it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 56)]
        public static DomainMessage NewSurveyResult_BuildTextResponse_InvalidResponseType(string item)
        {
            return new DomainMessage.SurveyResult_BuildTextResponse_InvalidResponseType(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildTextResponse_InvalidResponseType => Tag == 56;

        /// <summary>
        /// Case 57 closes the text-response group with a rule failure, the last of its three steps.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 57)]
        public static DomainMessage NewSurveyResult_BuildTextResponse_RuleFail(string item)
        {
            return new DomainMessage.SurveyResult_BuildTextResponse_RuleFail(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildTextResponse_RuleFail => Tag == 57;

        /// <summary>
        /// The single-option group starts at 58, right after the text group's last tag, so the
        /// groups do not share any number.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 58)]
        public static DomainMessage NewSurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup(string item)
        {
            return new DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup => Tag == 58;

        /// <summary>
        /// Within each response group, the invalid-response-type case sits at the middle tag, here
        /// 59.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 59)]
        public static DomainMessage NewSurveyResult_BuildSingleOptionResponse_InvalidResponseType(string item)
        {
            return new DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidResponseType(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildSingleOptionResponse_InvalidResponseType => Tag == 59;

        /// <summary>
        /// Case 60 is the rule failure for single-option responses, the counterpart of case 57 for
        /// text.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 60)]
        public static DomainMessage NewSurveyResult_BuildSingleOptionResponse_RuleFail(string item)
        {
            return new DomainMessage.SurveyResult_BuildSingleOptionResponse_RuleFail(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildSingleOptionResponse_RuleFail => Tag == 60;

        /// <summary>
        /// The multi-option group starts at 61, keeping the same lookup, type and rule order as the
        /// single-option group.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 61)]
        public static DomainMessage NewSurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup(string item)
        {
            return new DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup => Tag == 61;

        /// <summary>
        /// Like case 59, this case is the middle entry of its group and reports a response type
        /// that does not match.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 62)]
        public static DomainMessage NewSurveyResult_BuildMultiOptionResponse_InvalidResponseType(string item)
        {
            return new DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidResponseType(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildMultiOptionResponse_InvalidResponseType => Tag == 62;

        /// <summary>
        /// Case 63 closes the multi-option group and, like the other rule-failure cases, takes only
        /// a string item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 63)]
        public static DomainMessage NewSurveyResult_BuildMultiOptionResponse_RuleFail(string item)
        {
            return new DomainMessage.SurveyResult_BuildMultiOptionResponse_RuleFail(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildMultiOptionResponse_RuleFail => Tag == 63;

        /// <summary>
        /// The rating group starts at 64 with the question-lookup failure, following the same order
        /// as the groups before it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 64)]
        public static DomainMessage NewSurveyResult_BuildRatingResponse_InvalidQuestionLookup(string item)
        {
            return new DomainMessage.SurveyResult_BuildRatingResponse_InvalidQuestionLookup(item);
        }

        [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildRatingResponse_InvalidQuestionLookup => Tag == 64;

        /// <summary>
        /// Case 65 carries the highest tag in this block, and any new case added after it in this
        /// sequence would take 66.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 65)]
        public static DomainMessage NewSurveyResult_BuildRatingResponse_InvalidResponseType(string item)
        {
            // This return passes item straight through, just as every other factory in this block
            // does.
            return new DomainMessage.SurveyResult_BuildRatingResponse_InvalidResponseType(item);
        }
    }
}
