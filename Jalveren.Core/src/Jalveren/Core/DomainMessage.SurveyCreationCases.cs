/*
 * Defines message cases nested in DomainMessage, each a subclass that holds one string and hands a
 * fixed integer to the DomainMessage constructor, running from 10 to 31 in declaration order. The
 * constructors declared here are internal, so only code in this assembly can create a case, while
 * any caller can read the string through the public Item property. The string sits in an internal
 * readonly field assigned once in the constructor, so a case never changes after it is built. Each
 * case is marked serializable and points the debugger at a proxy view type and at a
 * __DebugDisplay() call for its one-line summary.
 */
using System;
using System.Diagnostics;

namespace Jalveren.Core
{
    public partial class DomainMessage
    {
        public partial class SurveyCreation_InvalidSurveyName : DomainMessage
        {
            /// <summary>
            /// Public read-only access to the case's string; there is no setter, so callers cannot
            /// replace the value.
            /// </summary>
            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// These attributes are shared by every case below. [Serializable] lets formatters that
        /// honor it write the item field, the type proxy replaces the raw member list in debugger
        /// windows, and nq drops the quotes around the string that __DebugDisplay() returns.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.SurveyCreationInvalidCustomerIdView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_InvalidCustomerId : DomainMessage
        {
            /// <summary>
            /// Hidden from the debugger's member list so that the proxy view is what shows. It is
            /// internal rather than private, so other code in the assembly can read it without
            /// going through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 10 to the base constructor. The argument is stored as given with no check, so
            /// a null or empty string is kept and later returned by Item unchanged.
            /// </summary>
            internal SurveyCreation_InvalidCustomerId(string item) : base(10)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Same shape as the customer-id case; only the proxy type and the integer, 11, differ.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.SurveyCreationInvalidCategoryView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_InvalidCategory : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The integer handed to the base rises by one per case in declaration order: 11 here,
            /// 12 for the status case, up to 31 for the last case.
            /// </summary>
            internal SurveyCreation_InvalidCategory(string item) : base(11)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.SurveyCreationInvalidStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_InvalidStatus : DomainMessage
        {
            /// <summary>
            /// readonly means only the constructor can assign this field, so the value read through
            /// Item is always the one given at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_InvalidStatus(string item) : base(12)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The add-section cases take the next two values, 13 and 14, parent section first and
        /// survey status second.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddSectionInvalidParentSectionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddSection_InvalidParentSection : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_AddSection_InvalidParentSection(string item) : base(13)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddSectionInvalidSurveyStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddSection_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 14, the second and last of the add-section values.
            /// </summary>
            internal SurveyCreation_AddSection_InvalidSurveyStatus(string item) : base(14)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The typeof argument must name an existing type, so renaming a proxy view means updating
        /// this attribute as well, or the build fails.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddSingleChoiceQuestionInvalidParentSectionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 15. The single-choice question cases use 15, 16 and 17, in parent section,
            /// display type, status order.
            /// </summary>
            internal SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection(string item) : base(15)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddSingleChoiceQuestionInvalidDisplayTypeView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 16. Item returns exactly the string stored here, so any formatting of it is
            /// left to the code that reads the message.
            /// </summary>
            internal SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType(string item) : base(16)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddSingleChoiceQuestionInvalidsurveyStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 17, the last of the single-choice question values.
            /// </summary>
            internal SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus(string item) : base(17)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The cases for adding an option to an option question take 18 and 19.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddOptionToOptionQuestionInvalidQuestionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// As with every case here, the constructor does nothing beyond forwarding the integer
            /// to the base and storing the string.
            /// </summary>
            internal SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion(string item) : base(18)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddOptionToOptionQuestionInvalidStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddOptionToOptionQuestion_InvalidStatus : DomainMessage
        {
            /// <summary>
            /// Formatters that honor [Serializable] write fields whatever their access, so this
            /// internal readonly field travels with the object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_AddOptionToOptionQuestion_InvalidStatus(string item) : base(19)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The multi-choice question cases mirror the single-choice ones in the same order, parent
        /// section, display type, status, at 20, 21 and 22.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddMultiChoiceQuestionInvalidParentSectionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection(string item) : base(20)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddMultiChoiceQuestionInvalidDisplayTypeView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 21; reading Item on any instance is a plain field read with no side effect.
            /// </summary>
            internal SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType(string item) : base(21)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddMultiChoiceQuestionInvalidsurveyStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus(string item) : base(22)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The text question cases list status first and parent section second, so status gets 23
        /// and parent section 24, the reverse of the order the other question kinds use.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddTextQuestionInvalidsurveyStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddTextQuestion_InvalidsurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_AddTextQuestion_InvalidsurveyStatus(string item) : base(23)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddTextQuestionInvalidParentSectionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddTextQuestion_InvalidParentSection : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 24, the text question's parent-section value, one above its status value.
            /// </summary>
            internal SurveyCreation_AddTextQuestion_InvalidParentSection(string item) : base(24)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The rating question cases take 25 to 27, with a third case for rating options in the
        /// place where the choice questions have a display-type case.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddRatingQuestionInvalidParentSectionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddRatingQuestion_InvalidParentSection : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_AddRatingQuestion_InvalidParentSection(string item) : base(25)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddRatingQuestionInvalidSurveyStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddRatingQuestion_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 26, placed between the rating parent-section value and the rating-options
            /// value.
            /// </summary>
            internal SurveyCreation_AddRatingQuestion_InvalidSurveyStatus(string item) : base(26)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddRatingQuestionInvalidRatingOptionsView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddRatingQuestion_InvalidRatingOptions : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 27 and keeps the string as supplied, the last of the three rating values.
            /// </summary>
            internal SurveyCreation_AddRatingQuestion_InvalidRatingOptions(string item) : base(27)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The date question cases use 28 and 29, in parent section then status order.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddDateQuestionInvalidParentSectionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddDateQuestion_InvalidParentSection : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_AddDateQuestion_InvalidParentSection(string item) : base(28)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddDateQuestionInvalidSurveyStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddDateQuestion_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 29, the date question's status value.
            /// </summary>
            internal SurveyCreation_AddDateQuestion_InvalidSurveyStatus(string item) : base(29)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// The image question cases close the run at 30 and 31, again parent section before status.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddImageQuestionInvalidParentSectionView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddImageQuestion_InvalidParentSection : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            internal SurveyCreation_AddImageQuestion_InvalidParentSection(string item) : base(30)
            {
                this.item = item;
            }

            public string Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(DomainMessage.AddImageQuestionInvalidSurveyStatusView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class SurveyCreation_AddImageQuestion_InvalidSurveyStatus : DomainMessage
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 31, the highest value used by any case here.
            /// </summary>
            internal SurveyCreation_AddImageQuestion_InvalidSurveyStatus(string item) : base(31)
            {
                this.item = item;
            }

            public string Item
            {
                // Returns the stored reference, so repeated reads give the same string instance.
                get { return item; }
            }
        }
    }
}
