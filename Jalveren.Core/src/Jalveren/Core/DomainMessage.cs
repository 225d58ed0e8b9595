/*
 * Represents domain messages as a tagged union, mostly validation and import failures, each
 * carrying one string. Each static New... factory wraps its string in a nested case class and
 * returns it as the base type. Each Is... property reports its case by comparing the shared _tag
 * integer with a fixed number. The number on a factory's CompilationMapping attribute is the same
 * number its Is property tests, so a case's factory and test have to change together. Tags here
 * run from 0x41 to 0x66 (65 to 102), written partly in hex and partly in decimal, and Tag exposes
 * the raw integer for callers that want to switch on it.
 */
namespace Jalveren.Core
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Core;

    public partial class DomainMessage : IEquatable<DomainMessage>, System.Collections.IStructuralEquatable, IComparable<DomainMessage>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case 0x41 (65) has only its test here; every later case pairs a factory with a test.
        /// DebuggerNonUserCode lets the debugger step over these members, and DebuggerBrowsable
        /// Never keeps them out of watch and locals windows. That way, inspecting a message shows
        /// its data rather than dozens of boolean flags.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildRatingResponse_InvalidResponseType
        {
            // The getter carries DebuggerNonUserCode as well, because the attribute on the
            // property does not cover its accessor, and stepping through a one-line comparison
            // would add noise.
            [DebuggerNonUserCode]
            get
            {
                // Each Is... property in this class tests a distinct number against the single
                // _tag field, so at most one of them is true for any instance.
                return (this._tag == 0x41);
            }
        }
        /// <summary>
        /// Factory for case 0x42 (66). UnionCase marks the method as building that union case, and
        /// the number is the same one IsSurveyResult_BuildRatingResponse_RuleFail compares with
        /// _tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x42)]
        public static DomainMessage NewSurveyResult_BuildRatingResponse_RuleFail(string item)
        {
            // No null or empty check is made on item here, so any such handling rests with the
            // nested case's constructor. The result is typed as the base DomainMessage, and
            // callers recover the case through the Is... properties or Tag.
            return new DomainMessage.SurveyResult_BuildRatingResponse_RuleFail(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildRatingResponse_RuleFail
        {
            [DebuggerNonUserCode]
            get
            {
                // Kept equal to the 0x42 on the factory's attribute; both numbers label the same
                // case, and changing one alone would split them.
                return (this._tag == 0x42);
            }
        }
        /// <summary>
        /// Case 0x43 (67) opens the BuildDateResponse group, which repeats the rating group's three
        /// shapes: invalid question lookup, invalid response type and rule failure.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x43)]
        public static DomainMessage NewSurveyResult_BuildDateResponse_InvalidQuestionLookup(string item)
        {
            return new DomainMessage.SurveyResult_BuildDateResponse_InvalidQuestionLookup(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildDateResponse_InvalidQuestionLookup
        {
            [DebuggerNonUserCode]
            get
            {
                // 0x43 is 67 in decimal; the tests in this class are written in both notations, so
                // compare values, not spelling.
                return (this._tag == 0x43);
            }
        }
        /// <summary>
        /// Case 0x44 (68), the date group's invalid response type.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x44)]
        public static DomainMessage NewSurveyResult_BuildDateResponse_InvalidResponseType(string item)
        {
            return new DomainMessage.SurveyResult_BuildDateResponse_InvalidResponseType(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildDateResponse_InvalidResponseType
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x44);
            }
        }
        /// <summary>
        /// Case 0x45 (69) closes the date group. The next case is written in decimal, not hex.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x45)]
        public static DomainMessage NewSurveyResult_BuildDateResponse_RuleFail(string item)
        {
            return new DomainMessage.SurveyResult_BuildDateResponse_RuleFail(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsSurveyResult_BuildDateResponse_RuleFail
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x45);
            }
        }
        /// <summary>
        /// Decimal 70 is 0x46, so this image-response case sits in order between 0x45 and 0x47 even
        /// though it is written differently. A text search for 0x46 will not find it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 70)]
        public static DomainMessage NewSurveyResult_BuildImageResponse_InvalidQuestionLookup(string item)
        {
            return new DomainMessage.SurveyResult_BuildImageResponse_InvalidQuestionLookup(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildImageResponse_InvalidQuestionLookup
        {
            [DebuggerNonUserCode]
            get
            {
                // Compares against 70, the same value as 0x46, which keeps the tag sequence
                // unbroken.
                return (this._tag == 70);
            }
        }
        /// <summary>
        /// Case 0x47 (71), the image group's invalid response type, following the same pattern as
        /// the rating and date groups.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x47)]
        public static DomainMessage NewSurveyResult_BuildImageResponse_InvalidResponseType(string item)
        {
            return new DomainMessage.SurveyResult_BuildImageResponse_InvalidResponseType(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_BuildImageResponse_InvalidResponseType
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x47);
            }
        }
        /// <summary>
        /// Case 0x48 (72) ends the three image-response cases.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x48)]
        public static DomainMessage NewSurveyResult_BuildImageResponse_RuleFail(string item)
        {
            return new DomainMessage.SurveyResult_BuildImageResponse_RuleFail(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsSurveyResult_BuildImageResponse_RuleFail
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x48);
            }
        }
        /// <summary>
        /// Case 0x49 (73) starts the UpdateResponse cases, which concern changing an existing
        /// response rather than building one.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x49)]
        public static DomainMessage NewSurveyResult_UpdateResponse_InvalidStatus(string item)
        {
            return new DomainMessage.SurveyResult_UpdateResponse_InvalidStatus(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsSurveyResult_UpdateResponse_InvalidStatus
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x49);
            }
        }
        /// <summary>
        /// Case 0x4a (74), for an update whose response item is not found.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x4a)]
        public static DomainMessage NewSurveyResult_UpdateResponse_ResponseItemNotFound(string item)
        {
            return new DomainMessage.SurveyResult_UpdateResponse_ResponseItemNotFound(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSurveyResult_UpdateResponse_ResponseItemNotFound
        {
            [DebuggerNonUserCode]
            get
            {
                // 0x4a is 74; it is the last tag with the SurveyResult prefix here.
                return (this._tag == 0x4a);
            }
        }
        /// <summary>
        /// Case 0x4b (75) is the first here outside the SurveyResult prefix; the later cases cover
        /// mobile, UI, client, location, route, user and import messages.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x4b)]
        public static DomainMessage NewMobile_Error(string item)
        {
            return new DomainMessage.Mobile_Error(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsMobile_Error
        {
            [DebuggerNonUserCode]
            get
            {
                // A Tag of 0x4b (75) is exactly what this property looks for, so a switch on Tag
                // and a call to this property agree.
                return (this._tag == 0x4b);
            }
        }
        /// <summary>
        /// Case 0x4c (76), a general UI validation message; like every case here it holds just the
        /// one string item.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x4c)]
        public static DomainMessage NewGeneralUIValidation(string item)
        {
            return new DomainMessage.GeneralUIValidation(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsGeneralUIValidation
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x4c);
            }
        }
        /// <summary>
        /// Case 0x4d (77), a mobile PIN change message.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x4d)]
        public static DomainMessage NewMobileChangePin(string item)
        {
            return new DomainMessage.MobileChangePin(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMobileChangePin
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x4d);
            }
        }
        /// <summary>
        /// Case 0x4e (78) starts the client messages: a duplicate code, then an invalid name and an
        /// invalid code.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x4e)]
        public static DomainMessage NewClientCodeDupe(string item)
        {
            return new DomainMessage.ClientCodeDupe(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsClientCodeDupe
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x4e);
            }
        }
        /// <summary>
        /// Case 0x4f (79), the invalid client name.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x4f)]
        public static DomainMessage NewInvalidClientName(string item)
        {
            return new DomainMessage.InvalidClientName(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsInvalidClientName
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x4f);
            }
        }
        /// <summary>
        /// Decimal 80 equals 0x50, directly after 0x4f (79). This is the second case whose number
        /// is written in decimal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 80)]
        public static DomainMessage NewInvalidClientCode(string item)
        {
            return new DomainMessage.InvalidClientCode(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsInvalidClientCode
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests 80, the same as 0x50, so the invalid client code keeps its place after the
                // invalid client name.
                return (this._tag == 80);
            }
        }
        /// <summary>
        /// Case 0x51 (81) starts the location messages, which mirror the client trio: duplicate
        /// code, invalid name, invalid code.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x51)]
        public static DomainMessage NewLocationCodeDupe(string item)
        {
            return new DomainMessage.LocationCodeDupe(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsLocationCodeDupe
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x51);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x52)]
        public static DomainMessage NewInvalidLocationName(string item)
        {
            return new DomainMessage.InvalidLocationName(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsInvalidLocationName
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x52);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x53)]
        public static DomainMessage NewInvalidLocationCode(string item)
        {
            return new DomainMessage.InvalidLocationCode(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsInvalidLocationCode
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x53);
            }
        }
        /// <summary>
        /// Case 0x54 (84) begins three location-import cases: an invalid client code, an invalid
        /// parent location and an invalid location structure.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x54)]
        public static DomainMessage NewLocationImportInvalidClientCode(string item)
        {
            return new DomainMessage.LocationImportInvalidClientCode(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsLocationImportInvalidClientCode
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x54);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x55)]
        public static DomainMessage NewLocationImportInvalidParentLocation(string item)
        {
            return new DomainMessage.LocationImportInvalidParentLocation(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsLocationImportInvalidParentLocation
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x55);
            }
        }
        /// <summary>
        /// Case 0x56 (86), the location import's structure failure, the last of the location cases.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x56)]
        public static DomainMessage NewLocationImportLocationStructureInvalid(string item)
        {
            return new DomainMessage.LocationImportLocationStructureInvalid(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsLocationImportLocationStructureInvalid
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x56);
            }
        }
        /// <summary>
        /// Case 0x57 (87) starts the route messages: invalid name, duplicate code, invalid code and
        /// a failed lookup.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x57)]
        public static DomainMessage NewInvalidRouteName(string item)
        {
            return new DomainMessage.InvalidRouteName(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsInvalidRouteName
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x57);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x58)]
        public static DomainMessage NewRouteCodeDupe(string item)
        {
            return new DomainMessage.RouteCodeDupe(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRouteCodeDupe
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x58);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x59)]
        public static DomainMessage NewInvalidRouteCode(string item)
        {
            return new DomainMessage.InvalidRouteCode(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsInvalidRouteCode
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x59);
            }
        }
        /// <summary>
        /// Decimal 90 equals 0x5a, following 0x59 (89). This is the third case written in decimal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 90)]
        public static DomainMessage NewFailedToLookupRoute(string item)
        {
            return new DomainMessage.FailedToLookupRoute(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsFailedToLookupRoute
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests 90, the same as 0x5a, which closes the route messages.
                return (this._tag == 90);
            }
        }
        /// <summary>
        /// Case 0x5b (91) starts the user messages: invalid last name, duplicate code and invalid
        /// code.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x5b)]
        public static DomainMessage NewInvalidUserLastName(string item)
        {
            return new DomainMessage.InvalidUserLastName(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsInvalidUserLastName
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x5b);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x5c)]
        public static DomainMessage NewUserCodeDupe(string item)
        {
            return new DomainMessage.UserCodeDupe(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsUserCodeDupe
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x5c);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x5d)]
        public static DomainMessage NewInvalidUserCode(string item)
        {
            return new DomainMessage.InvalidUserCode(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsInvalidUserCode
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x5d);
            }
        }
        /// <summary>
        /// Case 0x5e (94) begins the import messages for supervisors, scouts and respondents. Each
        /// group ends with a general import error case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x5e)]
        public static DomainMessage NewSupervisorImportInvalidClientCode(string item)
        {
            return new DomainMessage.SupervisorImportInvalidClientCode(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsSupervisorImportInvalidClientCode
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x5e);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x5f)]
        public static DomainMessage NewSupervisorImportError(string item)
        {
            return new DomainMessage.SupervisorImportError(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsSupervisorImportError
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x5f);
            }
        }
        /// <summary>
        /// Case 0x60 (96). The scout import has two lookup failures, client code and supervisor
        /// code, before its general error at 0x62 (98).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x60)]
        public static DomainMessage NewScoutImportInvalidClientCode(string item)
        {
            return new DomainMessage.ScoutImportInvalidClientCode(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsScoutImportInvalidClientCode
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x60);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x61)]
        public static DomainMessage NewScoutImportInvalidSupervisorCode(string item)
        {
            return new DomainMessage.ScoutImportInvalidSupervisorCode(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsScoutImportInvalidSupervisorCode
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x61);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x62)]
        public static DomainMessage NewScoutImportError(string item)
        {
            return new DomainMessage.ScoutImportError(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsScoutImportError
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x62);
            }
        }
        /// <summary>
        /// Case 0x63 (99) starts the respondent import cases. They check a client code and a
        /// location code before the general error.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x63)]
        public static DomainMessage NewRespondentImportInvalidClientCode(string item)
        {
            return new DomainMessage.RespondentImportInvalidClientCode(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRespondentImportInvalidClientCode
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x63);
            }
        }
        /// <summary>
        /// Decimal 100 equals 0x64, between 0x63 (99) and 0x65 (101); it is the last case written
        /// in decimal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 100)]
        public static DomainMessage NewRespondentImportInvalidLocationCode(string item)
        {
            return new DomainMessage.RespondentImportInvalidLocationCode(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public bool IsRespondentImportInvalidLocationCode
        {
            [DebuggerNonUserCode]
            get
            {
                // Tests 100, the same as 0x64, for the respondent import's invalid location code.
                return (this._tag == 100);
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x65)]
        public static DomainMessage NewRespondentImportError(string item)
        {
            return new DomainMessage.RespondentImportError(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsRespondentImportError
        {
            [DebuggerNonUserCode]
            get
            {
                return (this._tag == 0x65);
            }
        }
        /// <summary>
        /// Case 0x66 (102), a web survey error, is the highest tag tested here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0x66)]
        public static DomainMessage NewWebSurveyError(string item)
        {
            return new DomainMessage.WebSurveyError(item);
        }
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWebSurveyError
        {
            [DebuggerNonUserCode]
            get
            {
                // 0x66 is 102. No Is... property here tests a higher number.
                return (this._tag == 0x66);
            }
        }
        /// <summary>
        /// Exposes the discriminator so callers can switch on one integer instead of trying the
        /// Is... properties in turn. It is hidden from debugger windows like the properties.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Returns _tag unchanged, with no mapping. For example, a value of 0x4b (75) is
                // what IsMobile_Error checks for, and 100 is what
                // IsRespondentImportInvalidLocationCode checks for.
                return this._tag;
            }
        }
    }
}
