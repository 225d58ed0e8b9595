/*
 * Gives a debugger readable views of 27 cases of DomainMessage, each of which carries one string.
 * Each nested class takes one case object in its constructor, keeps the reference, and exposes
 * that case's string through a read-only Item property. Item reads the case's item field on every
 * access. The stored reference is hidden from debugger browsing, so an inspector lists only Item.
 * CompilationMapping on each Item names field 0 of one case number, and the classes run from 35 to
 * 61 in file order, one number per class.
 */
namespace Jalveren.Core
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Core;

    public partial class DomainMessage : IEquatable<DomainMessage>, IStructuralEquatable, IComparable<DomainMessage>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// View for the case numbered 35. Like every sibling below, it holds exactly one reference
        /// and one read-only property. SpecialName marks the type's name as having meaning to tools
        /// rather than to ordinary callers.
        /// </summary>
        [SpecialName]
        internal class EditQuestionHelpNotFound
        {
            /// <summary>
            /// Set once by the constructor and never reassigned in this file.
            /// DebuggerBrowsableState.Never keeps inspectors from listing the raw case object next
            /// to Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_EditQuestionHelp_QuestionNotFound _obj;

            /// <summary>
            /// DebuggerNonUserCode lets Just My Code debugging step over this constructor. No null
            /// check is made, so a null obj is stored, and a NullReferenceException surfaces only
            /// when Item is read.
            /// </summary>
            [DebuggerNonUserCode]
            public EditQuestionHelpNotFound(DomainMessage.SurveyCreation_EditQuestionHelp_QuestionNotFound obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// The mapping arguments are the construct kind, the case number and the field index.
            /// Here that is Field, case 35, field 0, the first field of that case.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 35, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the field on each access instead of caching it, so the view reports
                    // whatever string the wrapped case holds.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Same shape as the view above, for SurveyCreation_EditQuestion_UpdateDisplayType. Its
        /// case number is 36, one past the previous view's 35.
        /// </summary>
        [SpecialName]
        internal class EditQuestionUpdateDisplayType
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_EditQuestion_UpdateDisplayType _obj;

            /// <summary>
            /// The parameter type accepts only the UpdateDisplayType case, so the compiler rejects
            /// any other DomainMessage case here.
            /// </summary>
            [DebuggerNonUserCode]
            public EditQuestionUpdateDisplayType(DomainMessage.SurveyCreation_EditQuestion_UpdateDisplayType obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Only a getter exists, so a debugger user can read the string through this view but
            /// cannot assign it.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 36, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the wrapped item unchanged: an empty string comes back empty, and no
                    // trimming or formatting happens.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_RemoveQuestion_InvalidSurveyStatus. The attribute below pins it
        /// to case 37.
        /// </summary>
        [SpecialName]
        internal class RemoveQuestionInvalidStatus
        {
            /// <summary>
            /// The only state in the view. The type is internal, so code elsewhere in the assembly
            /// can reach it despite it being hidden from the debugger.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_RemoveQuestion_InvalidSurveyStatus _obj;

            /// <summary>
            /// Copies the reference, not the case's contents; the view and the case share one
            /// object.
            /// </summary>
            [DebuggerNonUserCode]
            public RemoveQuestionInvalidStatus(DomainMessage.SurveyCreation_RemoveQuestion_InvalidSurveyStatus obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Attribute order differs from some siblings, but order of attributes has no effect;
            /// the mapping still reads Field, case 37, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 37, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_RemoveQuestion_QuestionNotFound, case 38.
        /// </summary>
        [SpecialName]
        internal class RemoveQuestionNotFound
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_RemoveQuestion_QuestionNotFound _obj;

            /// <summary>
            /// Construction has no side effects beyond storing obj, so building a view for
            /// inspection costs one allocation and one assignment.
            /// </summary>
            [DebuggerNonUserCode]
            public RemoveQuestionNotFound(DomainMessage.SurveyCreation_RemoveQuestion_QuestionNotFound obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 38, field 0: the property maps to the single string field that the getter
            /// returns.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 38, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Field access goes straight to the case object; if _obj were replaced by
                    // reflection, Item would follow the new object.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_RemoveSection_InvalidSurveyStatus; its mapping names case 39.
        /// </summary>
        [SpecialName]
        internal class RemoveSectionInvalidStatus
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_RemoveSection_InvalidSurveyStatus _obj;

            [DebuggerNonUserCode]
            public RemoveSectionInvalidStatus(DomainMessage.SurveyCreation_RemoveSection_InvalidSurveyStatus obj)
            {
                // The assignment is the whole constructor body, so the view is valid as soon as
                // construction returns.
                _obj = obj;
            }

            /// <summary>
            /// Pairs with case 39; the step from 38 to 39 keeps each view on a distinct case
            /// number.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 39, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_RemoveSection_SectionNotFound, case 40.
        /// </summary>
        [SpecialName]
        internal class RemoveSectionNotFound
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_RemoveSection_SectionNotFound _obj;

            /// <summary>
            /// Marked non-user code like the other members, so stepping into a view during
            /// debugging jumps past it.
            /// </summary>
            [DebuggerNonUserCode]
            public RemoveSectionNotFound(DomainMessage.SurveyCreation_RemoveSection_SectionNotFound obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 40, 0)]
            public string Item
            {
                // The getter carries its own DebuggerNonUserCode as well as the property, so
                // stepping skips the accessor body too.
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_RemoveSection_SectionNotEmpty, mapped to case 41.
        /// </summary>
        [SpecialName]
        internal class RemoveSectionNotEmpty
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_RemoveSection_SectionNotEmpty _obj;

            [DebuggerNonUserCode]
            public RemoveSectionNotEmpty(DomainMessage.SurveyCreation_RemoveSection_SectionNotEmpty obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Field 0 of case 41. Each shown case has one string, so the field index is 0 in every
            /// view here.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 41, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // No validation of the returned value; a null item would be returned as null.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_UpdateOrder_InvalidSurveyStatus, case 42.
        /// </summary>
        [SpecialName]
        internal class UpdateOrderInvalidStatus
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_UpdateOrder_InvalidSurveyStatus _obj;

            /// <summary>
            /// Takes the UpdateOrder status case type; the sibling UpdateOrderItemNotFound view
            /// takes a different case type, and the two are not interchangeable.
            /// </summary>
            [DebuggerNonUserCode]
            public UpdateOrderInvalidStatus(DomainMessage.SurveyCreation_UpdateOrder_InvalidSurveyStatus obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 42, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Plain field read with no locking; the view adds no synchronization of its
                    // own.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_UpdateOrder_SurveyItemNotFound; case 43 per its mapping.
        /// </summary>
        [SpecialName]
        internal class UpdateOrderItemNotFound
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_UpdateOrder_SurveyItemNotFound _obj;

            [DebuggerNonUserCode]
            public UpdateOrderItemNotFound(DomainMessage.SurveyCreation_UpdateOrder_SurveyItemNotFound obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 43, field 0, the number right after the UpdateOrder status view's 42.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 43, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_AddRule_QuestionNotFound, first of four AddRule views numbered
        /// 44 to 47.
        /// </summary>
        [SpecialName]
        internal class AddRuleQuestionNotFound
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_AddRule_QuestionNotFound _obj;

            /// <summary>
            /// Stores the AddRule question case for later reads by Item.
            /// </summary>
            [DebuggerNonUserCode]
            public AddRuleQuestionNotFound(DomainMessage.SurveyCreation_AddRule_QuestionNotFound obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 44, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 44, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_AddRule_OptionNotFound, case 45.
        /// </summary>
        [SpecialName]
        internal class AddRuleOptionNotFound
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_AddRule_OptionNotFound _obj;

            [DebuggerNonUserCode]
            public AddRuleOptionNotFound(DomainMessage.SurveyCreation_AddRule_OptionNotFound obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 45, field 0, directly after the AddRule question view.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 45, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_AddRule_InvalidSurveyStatus, case 46.
        /// </summary>
        [SpecialName]
        internal class AddRuleInvalidStatus
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_AddRule_InvalidSurveyStatus _obj;

            /// <summary>
            /// Same storing pattern as the other views; the case type differs only in the AddRule
            /// status variant.
            /// </summary>
            [DebuggerNonUserCode]
            public AddRuleInvalidStatus(DomainMessage.SurveyCreation_AddRule_InvalidSurveyStatus obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 46, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_AddRule_InvalidQuestionType, the last AddRule view, at case 47.
        /// </summary>
        [SpecialName]
        internal class AddRuleInvalidQuestionType
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_AddRule_InvalidQuestionType _obj;

            [DebuggerNonUserCode]
            public AddRuleInvalidQuestionType(DomainMessage.SurveyCreation_AddRule_InvalidQuestionType obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 47, field 0, closing the 44 to 47 AddRule run.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 47, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreateion_AddForm_InvalidSurveyStatus. The case type name is used exactly
        /// as declared, at case 48.
        /// </summary>
        [SpecialName]
        internal class AddFormInvalidStatus
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreateion_AddForm_InvalidSurveyStatus _obj;

            /// <summary>
            /// The parameter type must match that spelling exactly, or the constructor would not
            /// bind to the case.
            /// </summary>
            [DebuggerNonUserCode]
            public AddFormInvalidStatus(DomainMessage.SurveyCreateion_AddForm_InvalidSurveyStatus obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 48, field 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 48, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreateion_AddForm_InvalidParentSection, case 49.
        /// </summary>
        [SpecialName]
        internal class AddFormInvalidParentSection
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreateion_AddForm_InvalidParentSection _obj;

            [DebuggerNonUserCode]
            public AddFormInvalidParentSection(DomainMessage.SurveyCreateion_AddForm_InvalidParentSection obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 49, field 0, following the AddForm status view's 48.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 49, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_GeoFencingValidation_Fail, case 50.
        /// </summary>
        [SpecialName]
        internal class GeoFencingValidationFail
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_GeoFencingValidation_Fail _obj;

            [DebuggerNonUserCode]
            public GeoFencingValidationFail(DomainMessage.SurveyCreation_GeoFencingValidation_Fail obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 50, field 0. The view reports the string the case holds and does no validation
            /// of its own.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 50, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_SetLive_InvalidState, case 51.
        /// </summary>
        [SpecialName]
        internal class SetLiveInvalidState
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_SetLive_InvalidState _obj;

            [DebuggerNonUserCode]
            public SetLiveInvalidState(DomainMessage.SurveyCreation_SetLive_InvalidState obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 51, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 51, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyCreation_SetSurveyOption_InvalidState, case 52, the last of the
        /// SurveyCreation views.
        /// </summary>
        [SpecialName]
        internal class SetSurveyOptionInvalidState
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyCreation_SetSurveyOption_InvalidState _obj;

            [DebuggerNonUserCode]
            public SetSurveyOptionInvalidState(DomainMessage.SurveyCreation_SetSurveyOption_InvalidState obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 52, field 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 52, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for UserManagement_Login_InvalidPassword, case 53, the only UserManagement case in
        /// this file.
        /// </summary>
        [SpecialName]
        internal class LoginInvalidPassword
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.UserManagement_Login_InvalidPassword _obj;

            [DebuggerNonUserCode]
            public LoginInvalidPassword(DomainMessage.UserManagement_Login_InvalidPassword obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 53, field 0. Item returns the case's string as-is, so whatever it holds is
            /// visible in the debugger.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 53, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyResult_Creation_InvalidSurveyStatus, case 54, the first SurveyResult
        /// view.
        /// </summary>
        [SpecialName]
        internal class ResultCreationInvalidStatus
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyResult_Creation_InvalidSurveyStatus _obj;

            [DebuggerNonUserCode]
            public ResultCreationInvalidStatus(DomainMessage.SurveyResult_Creation_InvalidSurveyStatus obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 54, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 54, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyResult_BuildTextResponse_InvalidQuestionLookup, case 55. It starts a run
        /// of three BuildTextResponse views.
        /// </summary>
        [SpecialName]
        internal class BuildTextResponseInvalidQuestionLookup
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyResult_BuildTextResponse_InvalidQuestionLookup _obj;

            [DebuggerNonUserCode]
            public BuildTextResponseInvalidQuestionLookup(DomainMessage.SurveyResult_BuildTextResponse_InvalidQuestionLookup obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 55, field 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 55, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyResult_BuildTextResponse_InvalidResponseType, case 56.
        /// </summary>
        [SpecialName]
        internal class BuildTextResponseInvalidResponseType
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyResult_BuildTextResponse_InvalidResponseType _obj;

            [DebuggerNonUserCode]
            public BuildTextResponseInvalidResponseType(DomainMessage.SurveyResult_BuildTextResponse_InvalidResponseType obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 56, field 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 56, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyResult_BuildTextResponse_RuleFail, case 57, ending the BuildTextResponse
        /// run.
        /// </summary>
        [SpecialName]
        internal class BuildTextResponseRuleFail
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyResult_BuildTextResponse_RuleFail _obj;

            [DebuggerNonUserCode]
            public BuildTextResponseRuleFail(DomainMessage.SurveyResult_BuildTextResponse_RuleFail obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 57, field 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 57, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup, case 58. It
        /// starts the BuildSingleOption run.
        /// </summary>
        [SpecialName]
        internal class BuildSingleOptionInvalidQuestionLookup
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup _obj;

            [DebuggerNonUserCode]
            public BuildSingleOptionInvalidQuestionLookup(DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 58, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 58, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyResult_BuildSingleOptionResponse_InvalidResponseType, case 59.
        /// </summary>
        [SpecialName]
        internal class BuildSingleOptionInvalidResponseType
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidResponseType _obj;

            [DebuggerNonUserCode]
            public BuildSingleOptionInvalidResponseType(DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidResponseType obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 59, field 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 59, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyResult_BuildSingleOptionResponse_RuleFail, case 60.
        /// </summary>
        [SpecialName]
        internal class BuildSingleOptionRuleFail
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyResult_BuildSingleOptionResponse_RuleFail _obj;

            [DebuggerNonUserCode]
            public BuildSingleOptionRuleFail(DomainMessage.SurveyResult_BuildSingleOptionResponse_RuleFail obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 60, field 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 60, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// View for SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup, the last view, at
        /// case 61. The 27 views span cases 35 to 61, since 61 - 35 + 1 = 27.
        /// </summary>
        [SpecialName]
        internal class BuildMultiOptionInvalidQuestionLookup
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup _obj;

            [DebuggerNonUserCode]
            public BuildMultiOptionInvalidQuestionLookup(DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 61, field 0, the highest case number mapped here.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 61, 0)]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Same direct read as every other view: the wrapped case's item is returned
                    // without copying or conversion.
                    return this._obj.item;
                }
            }
        }
    }
}
