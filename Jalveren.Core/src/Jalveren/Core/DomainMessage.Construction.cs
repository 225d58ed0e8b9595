/*
 * Builds DomainMessage values in two ways. The three postal-address cases are single shared
 * objects, created once with tags 0, 1 and 2 and handed out by static properties. Each New*
 * function wraps its text in a fresh object of the matching nested case type. The
 * CompilationMapping attributes tie every member to a union case number, so F# reflection and F#
 * callers see the type as a union. _tag is the one piece of state here that all cases share, and
 * it is fixed when an object is built.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The case number every DomainMessage carries, the cases without text (tags 0 to 8) and the
    /// New* members of the text cases 9 to 29 that callers use. Only three of the nine cases
    /// without text have a name in the code (the postal address ones, 0 to 2); tags 3 to 8 have no
    /// case here.
    /// </summary>
    public partial class DomainMessage
    {
        /// <summary>
        /// The case number. Tag, the Is* properties, ordering and equality all read it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Case 0's single object, built once when the type is initialised; PostalAddressInvalid
        /// hands out this same object every time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DomainMessage _unique_PostalAddressInvalid = new DomainMessage(0);

        /// <summary>
        /// Case 1's single object, returned by PostalAddress1Required.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DomainMessage _unique_PostalAddress1Required = new DomainMessage(1);

        /// <summary>
        /// Case 2's single object. The number passed here must match the UnionCase number on its
        /// getter, or Tag and equality would disagree with what F# reflection reports.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DomainMessage _unique_PostalAddress2Required = new DomainMessage(2);

        /// <summary>
        /// Internal: outside code gets a message only through the New* functions and the shared
        /// values of the cases without text.
        /// </summary>
        [DebuggerNonUserCode]
        internal DomainMessage(int _tag)
        {
            // _tag is readonly, so a message keeps the case number it was built with for its whole
            // life.
            this._tag = _tag;
        }

        /// <summary>
        /// An address line is too long.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DomainMessage PostalAddressInvalid
        {
            // F# reflection reads the UnionCase attribute on the getter to tie this property to
            // case 0; no new object is made, so two reads give the same reference.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return _unique_PostalAddressInvalid; }
        }

        /// <summary>
        /// Like PostalAddressInvalid, this is a case without text, and every read returns its one
        /// shared object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DomainMessage PostalAddress1Required
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get { return _unique_PostalAddress1Required; }
        }

        /// <summary>
        /// Case 2 is shared in the same way as the two cases above.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DomainMessage PostalAddress2Required
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get { return _unique_PostalAddress2Required; }
        }

        /// <summary>
        /// Case 9. Unlike the shared cases, every call allocates a new object that holds item as
        /// given; what the text says is left to the caller.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
        public static DomainMessage NewSurveyCreation_InvalidSurveyName(string item)
        {
            return new SurveyCreation_InvalidSurveyName(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
        public static DomainMessage NewSurveyCreation_InvalidCustomerId(string item)
        {
            return new SurveyCreation_InvalidCustomerId(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
        public static DomainMessage NewSurveyCreation_InvalidCategory(string item)
        {
            return new SurveyCreation_InvalidCategory(item);
        }

        /// <summary>
        /// Case 12. Changing the number in the attribute changes which union case F# reflection
        /// reports for this member.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
        public static DomainMessage NewSurveyCreation_InvalidStatus(string item)
        {
            return new SurveyCreation_InvalidStatus(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
        public static DomainMessage NewSurveyCreation_AddSection_InvalidParentSection(string item)
        {
            return new SurveyCreation_AddSection_InvalidParentSection(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
        public static DomainMessage NewSurveyCreation_AddSection_InvalidSurveyStatus(string item)
        {
            return new SurveyCreation_AddSection_InvalidSurveyStatus(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
        public static DomainMessage NewSurveyCreation_AddSingleChoiceQuestion_InvalidParentSection(string item)
        {
            return new SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
        public static DomainMessage NewSurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType(string item)
        {
            return new SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
        public static DomainMessage NewSurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus(string item)
        {
            return new SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
        public static DomainMessage NewSurveyCreation_AddOptionToOptionQuestion_InvalidQuestion(string item)
        {
            return new SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
        public static DomainMessage NewSurveyCreation_AddOptionToOptionQuestion_InvalidStatus(string item)
        {
            return new SurveyCreation_AddOptionToOptionQuestion_InvalidStatus(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
        public static DomainMessage NewSurveyCreation_AddMultiChoiceQuestion_InvalidParentSection(string item)
        {
            return new SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection(item);
        }

        /// <summary>
        /// The number on the attribute is the case number, not the member's place in this file;
        /// this member is case 22 and comes right after case 20.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
        public static DomainMessage NewSurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus(string item)
        {
            return new SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
        public static DomainMessage NewSurveyCreation_AddTextQuestion_InvalidsurveyStatus(string item)
        {
            return new SurveyCreation_AddTextQuestion_InvalidsurveyStatus(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
        public static DomainMessage NewSurveyCreation_AddTextQuestion_InvalidParentSection(string item)
        {
            return new SurveyCreation_AddTextQuestion_InvalidParentSection(item);
        }

        /// <summary>
        /// Each New* member returns the base type DomainMessage, so callers hold a general message
        /// whichever case they built.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
        public static DomainMessage NewSurveyCreation_AddRatingQuestion_InvalidParentSection(string item)
        {
            return new SurveyCreation_AddRatingQuestion_InvalidParentSection(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
        public static DomainMessage NewSurveyCreation_AddRatingQuestion_InvalidSurveyStatus(string item)
        {
            return new SurveyCreation_AddRatingQuestion_InvalidSurveyStatus(item);
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
        public static DomainMessage NewSurveyCreation_AddRatingQuestion_InvalidRatingOptions(string item)
        {
            return new SurveyCreation_AddRatingQuestion_InvalidRatingOptions(item);
        }

        /// <summary>
        /// Two calls with the same text give two distinct objects, so comparing them by reference
        /// gives false.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
        public static DomainMessage NewSurveyCreation_AddDateQuestion_InvalidParentSection(string item)
        {
            return new SurveyCreation_AddDateQuestion_InvalidParentSection(item);
        }

        /// <summary>
        /// Case 29 is the highest number that any member here maps to.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
        public static DomainMessage NewSurveyCreation_AddDateQuestion_InvalidSurveyStatus(string item)
        {
            return new SurveyCreation_AddDateQuestion_InvalidSurveyStatus(item);
        }
    }
}
