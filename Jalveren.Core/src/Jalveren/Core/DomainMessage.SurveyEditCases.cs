/*
 * Defines twenty-three cases of the DomainMessage union as nested subclasses, each carrying one
 * string, with names covering survey question, section, order, rule, form, geo-fencing, go-live,
 * option, login and result-creation messages. Every case uses the same layout: an internal
 * constructor stores the string in a readonly field and passes a fixed integer to the base
 * constructor, and a read-only Item property returns the string. The integers run from 32 to 54
 * with no gaps or repeats, one per case in declaration order. Each case's CompilationMapping
 * attribute on Item repeats that integer, so the two must be changed together.
 */
using System;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.OptionModule;
using static Microsoft.FSharp.Core.PrintfModule;
using System.Collections;
using System.Diagnostics;

namespace Jalveren.Core
{
    /// <summary>Union type DomainMessage.</summary>
    public partial class DomainMessage : IEquatable<DomainMessage>, IStructuralEquatable, IComparable<DomainMessage>, IComparable, IStructuralComparable
    {

        /// <summary>
        /// First case in this file, numbered 32. Serializable lets the instance go through binary
        /// serialization. DebuggerDisplay evaluates __DebugDisplay() and, because of nq, shows the
        /// result without quotes. DebuggerTypeProxy makes the debugger show the named view type
        /// instead of the raw members.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.EditQuestionTextInvalidSurveyStatusView))]
        public class SurveyCreation_EditQuestionText_InvalidSurveyStatus : DomainMessage
        {
            /// <summary>
            /// Hidden from the debugger's member list; the value stays reachable through Item.
            /// Because it is readonly, the payload is fixed once the constructor returns and the
            /// instance never changes afterwards.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Internal, so only code in this assembly can create the case. The base call runs
            /// before the field assignment and passes 32, the same number the CompilationMapping
            /// attribute on Item carries.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_EditQuestionText_InvalidSurveyStatus(string item) : base(32)
            {
                // There is no null check: a null argument is stored as is, and Item later returns
                // null.
                this.item = item;
            }

            /// <summary>
            /// CompilationMapping marks Item as field 0 of union case 32, which F# reflection
            /// reads. Changing this number without also changing the base constructor argument
            /// leaves the two out of step.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 32, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                // Returns the stored field itself, not a copy. For a string this is the same
                // reference the constructor received.
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 33, one above the previous case. Apart from its name, its proxy type and its
        /// number, it has the same single-string layout.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.EditQuestionTextQuestionNotFoundView))]
        public class SurveyCreation_EditQuestionText_QuestionNotFound : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// For example, constructing it with "q1" gives an instance whose Item is "q1" and
            /// whose base constructor received 33.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_EditQuestionText_QuestionNotFound(string item) : base(33)
            {
                this.item = item;
            }

            /// <summary>
            /// Case 33, field 0, matching the constructor's base argument above.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 33, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 34; it has the same layout as the two question-text cases but is a separate
        /// type, so a check against one of those types does not match it.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.EditQuestionHelpInvalidSurveyStatusView))]
        public class SurveyCreation_EditQuestionHelp_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 34, and the attribute on Item below repeats it.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_EditQuestionHelp_InvalidSurveyStatus(string item) : base(34)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 34, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 35. Its debugger view is EditQuestionHelpNotFound, taken from the typeof
        /// argument exactly as written.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.EditQuestionHelpNotFound))]
        public class SurveyCreation_EditQuestionHelp_QuestionNotFound : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Stores the argument without checking it; an empty string is kept and returned
            /// unchanged.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_EditQuestionHelp_QuestionNotFound(string item) : base(35)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 35, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 36. Like every case here it holds exactly one string, exposed as field 0
        /// through Item.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.EditQuestionUpdateDisplayType))]
        public class SurveyCreation_EditQuestion_UpdateDisplayType : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 36; the constructor does no other work besides storing the string.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_EditQuestion_UpdateDisplayType(string item) : base(36)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 36, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 37, the first of the two question-removal cases. It is followed directly by
        /// case 38.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.RemoveQuestionInvalidStatus))]
        public class SurveyCreation_RemoveQuestion_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 37; the value is assigned only after the base constructor returns.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_RemoveQuestion_InvalidSurveyStatus(string item) : base(37)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 37, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 38. The debugger shows it through RemoveQuestionNotFound.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.RemoveQuestionNotFound))]
        public class SurveyCreation_RemoveQuestion_QuestionNotFound : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 38, matching the attribute on Item further down.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_RemoveQuestion_QuestionNotFound(string item) : base(38)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 38, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 39, the first of three section-removal cases, which take 39, 40 and 41 in
        /// order.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.RemoveSectionInvalidStatus))]
        public class SurveyCreation_RemoveSection_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 39; the string is stored unchanged.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_RemoveSection_InvalidSurveyStatus(string item) : base(39)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 39, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 40, the second section-removal case.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.RemoveSectionNotFound))]
        public class SurveyCreation_RemoveSection_SectionNotFound : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 40; a null or empty argument is kept as given.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_RemoveSection_SectionNotFound(string item) : base(40)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 40, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 41, the last section-removal case. Its proxy is RemoveSectionNotEmpty.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.RemoveSectionNotEmpty))]
        public class SurveyCreation_RemoveSection_SectionNotEmpty : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 41; the attribute on Item must also say 41.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_RemoveSection_SectionNotEmpty(string item) : base(41)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 41, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 42. It is one of the two order-update cases, with 43 following.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.UpdateOrderInvalidStatus))]
        public class SurveyCreation_UpdateOrder_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 42, and Item later returns the stored argument.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_UpdateOrder_InvalidSurveyStatus(string item) : base(42)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 42, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 43, with UpdateOrderItemNotFound as its debugger proxy.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.UpdateOrderItemNotFound))]
        public class SurveyCreation_UpdateOrder_SurveyItemNotFound : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 43; the readonly field cannot change after this assignment.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_UpdateOrder_SurveyItemNotFound(string item) : base(43)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 43, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 44, the first of four rule-addition cases, which take 44 through 47.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.AddRuleQuestionNotFound))]
        public class SurveyCreation_AddRule_QuestionNotFound : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 44; CompilationMapping on Item repeats it as case 44, field 0.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_AddRule_QuestionNotFound(string item) : base(44)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 44, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 45, the second rule-addition case.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.AddRuleOptionNotFound))]
        public class SurveyCreation_AddRule_OptionNotFound : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 45, and the stored string is exposed unchanged through Item.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_AddRule_OptionNotFound(string item) : base(45)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 45, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 46, the third rule-addition case.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.AddRuleInvalidStatus))]
        public class SurveyCreation_AddRule_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 46; the attribute below must say 46 as well.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_AddRule_InvalidSurveyStatus(string item) : base(46)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 46, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 47, the last rule-addition case. Its proxy type is AddRuleInvalidQuestionType.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.AddRuleInvalidQuestionType))]
        public class SurveyCreation_AddRule_InvalidQuestionType : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 47 and the argument is stored as is.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_AddRule_InvalidQuestionType(string item) : base(47)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 47, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 48. The class name is spelled SurveyCreateion; code that refers to this case
        /// has to use that exact spelling.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.AddFormInvalidStatus))]
        public class SurveyCreateion_AddForm_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 48; this constructor is reachable only from inside the assembly.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreateion_AddForm_InvalidSurveyStatus(string item) : base(48)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 48, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 49, the second case spelled SurveyCreateion, with AddFormInvalidParentSection
        /// as its proxy.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.AddFormInvalidParentSection))]
        public class SurveyCreateion_AddForm_InvalidParentSection : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 49, and the attribute on Item repeats 49.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreateion_AddForm_InvalidParentSection(string item) : base(49)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 49, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 50, the only geo-fencing case in this file.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.GeoFencingValidationFail))]
        public class SurveyCreation_GeoFencingValidation_Fail : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 50; the string is kept exactly as passed.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_GeoFencingValidation_Fail(string item) : base(50)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 50, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 51. Like the others, it can only be built through its internal constructor.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.SetLiveInvalidState))]
        public class SurveyCreation_SetLive_InvalidState : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 51; Item later returns this same reference.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_SetLive_InvalidState(string item) : base(51)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 51, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 52, the last case here whose name starts with SurveyCreation.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.SetSurveyOptionInvalidState))]
        public class SurveyCreation_SetSurveyOption_InvalidState : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 52, matching case 52 in the attribute on Item.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyCreation_SetSurveyOption_InvalidState(string item) : base(52)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 52, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 53, the only case here whose name starts with UserManagement. It still uses the
        /// single-string layout.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.LoginInvalidPassword))]
        public class UserManagement_Login_InvalidPassword : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 53; the argument is stored without any check or trimming.
            /// </summary>
            [DebuggerNonUserCode]
            internal UserManagement_Login_InvalidPassword(string item) : base(53)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 53, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }

        /// <summary>
        /// Numbered 54, the highest number in this file and the only case whose name starts with
        /// SurveyResult.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DomainMessage.ResultCreationInvalidStatus))]
        public class SurveyResult_Creation_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base receives 54; the attribute on Item below must say 54 too.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyResult_Creation_InvalidSurveyStatus(string item) : base(54)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 54, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                // Like every Item getter here, it returns the field with no other work.
                [DebuggerNonUserCode]
                get { return this.item; }
            }
        }
    }
}
