/*
 * Gives the DomainMessage union its text form and its equality test, and declares one of its
 * cases. ToString reads the case number from Tag. It then either prints the whole value with the
 * F# "%A" format, or casts to the nested case class and passes its string item through a formatter
 * from App.Logging.DomainMessageComparer. Equals compares the stored _tag numbers first and hands
 * same-case pairs to DomainMessageComparer.AreEqual; the object overload funnels into it. The
 * nested SurveyCreation_InvalidSurveyName case carries one string and passes 9 to the base
 * constructor, the number under which ToString casts to it.
 */
using System;
using System.Collections;
#nullable enable
namespace Jalveren.Core {
public partial class DomainMessage : System.IEquatable<Jalveren.Core.DomainMessage>, System.Collections.IStructuralEquatable, System.IComparable<Jalveren.Core.DomainMessage>, System.IComparable, System.Collections.IStructuralComparable {
/// <summary>
/// The text depends only on the case. Cases 0 to 8 and any number not listed print the whole
/// message, while cases 9 to 102 print just the carried string. Each cast below assumes that a
/// value with that Tag is an instance of the named nested class. When a case is added, its number,
/// its class and its label here must stay in step, or the cast throws InvalidCastException at run
/// time.
/// </summary>
public override string ToString() {
// The formatter is built once per call, before the switch, even for the cases that never use it.
// It takes a case's string item and returns the text, so how a message reads is decided inside
// DomainMessageComparer, not here.
Microsoft.FSharp.Core.FSharpFunc<string, string> itemFormatter = App.Logging.DomainMessageComparer.ToStringFunction<Jalveren.Core.DomainMessage>(this);
// The switch reads the Tag property, while Equals below reads the _tag field directly.
switch (this.Tag) {
// Cases 0 to 8 carry no item that is formatted here, so each prints this whole value with "%A".
// The format is parsed into a function of DomainMessage and then invoked on this.
case 0:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 1:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 2:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 3:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 4:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 5:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 6:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 7:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 8:
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
case 9:
// From case 9 on, each label casts this to the class for its number and reads the item field. For
// example, a SurveyCreation_InvalidSurveyName built with "x" has tag 9, so it lands here and
// returns itemFormatter applied to "x".
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_InvalidSurveyName) this).item);
case 10:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_InvalidCustomerId) this).item);
case 11:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_InvalidCategory) this).item);
case 12:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_InvalidStatus) this).item);
case 13:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddSection_InvalidParentSection) this).item);
case 14:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddSection_InvalidSurveyStatus) this).item);
case 15:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection) this).item);
case 16:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType) this).item);
case 17:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus) this).item);
case 18:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion) this).item);
case 19:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidStatus) this).item);
case 20:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection) this).item);
case 21:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType) this).item);
case 22:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus) this).item);
case 23:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddTextQuestion_InvalidsurveyStatus) this).item);
case 24:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddTextQuestion_InvalidParentSection) this).item);
case 25:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddRatingQuestion_InvalidParentSection) this).item);
case 26:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddRatingQuestion_InvalidSurveyStatus) this).item);
case 27:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddRatingQuestion_InvalidRatingOptions) this).item);
case 28:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddDateQuestion_InvalidParentSection) this).item);
case 29:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddDateQuestion_InvalidSurveyStatus) this).item);
case 30:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddImageQuestion_InvalidParentSection) this).item);
case 31:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddImageQuestion_InvalidSurveyStatus) this).item);
case 32:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_EditQuestionText_InvalidSurveyStatus) this).item);
case 33:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_EditQuestionText_QuestionNotFound) this).item);
case 34:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_EditQuestionHelp_InvalidSurveyStatus) this).item);
case 35:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_EditQuestionHelp_QuestionNotFound) this).item);
case 36:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_EditQuestion_UpdateDisplayType) this).item);
case 37:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_RemoveQuestion_InvalidSurveyStatus) this).item);
case 38:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_RemoveQuestion_QuestionNotFound) this).item);
case 39:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_RemoveSection_InvalidSurveyStatus) this).item);
case 40:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_RemoveSection_SectionNotFound) this).item);
case 41:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_RemoveSection_SectionNotEmpty) this).item);
case 42:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_UpdateOrder_InvalidSurveyStatus) this).item);
case 43:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_UpdateOrder_SurveyItemNotFound) this).item);
case 44:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddRule_QuestionNotFound) this).item);
case 45:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddRule_OptionNotFound) this).item);
case 46:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddRule_InvalidSurveyStatus) this).item);
case 47:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_AddRule_InvalidQuestionType) this).item);
case 48:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreateion_AddForm_InvalidSurveyStatus) this).item);
case 49:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreateion_AddForm_InvalidParentSection) this).item);
case 50:
// Case 50 is the one numbered case from 9 to 102 that skips itemFormatter. Its string item is
// printed directly with "%A", so its text does not pass through DomainMessageComparer.
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<string,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string,string>, Microsoft.FSharp.Core.Unit, string, string, string>("%A")).Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_GeoFencingValidation_Fail) this).item);
case 51:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_SetLive_InvalidState) this).item);
case 52:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyCreation_SetSurveyOption_InvalidState) this).item);
case 53:
// Cases 53 to 102 keep the same cast-and-format shape across the user, result, mobile, client,
// location, route and import messages. Only the class name changes with the number.
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.UserManagement_Login_InvalidPassword) this).item);
case 54:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_Creation_InvalidSurveyStatus) this).item);
case 55:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildTextResponse_InvalidQuestionLookup) this).item);
case 56:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildTextResponse_InvalidResponseType) this).item);
case 57:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildTextResponse_RuleFail) this).item);
case 58:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidQuestionLookup) this).item);
case 59:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildSingleOptionResponse_InvalidResponseType) this).item);
case 60:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildSingleOptionResponse_RuleFail) this).item);
case 61:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidQuestionLookup) this).item);
case 62:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildMultiOptionResponse_InvalidResponseType) this).item);
case 63:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildMultiOptionResponse_RuleFail) this).item);
case 64:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildRatingResponse_InvalidQuestionLookup) this).item);
case 65:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildRatingResponse_InvalidResponseType) this).item);
case 66:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildRatingResponse_RuleFail) this).item);
case 67:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildDateResponse_InvalidQuestionLookup) this).item);
case 68:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildDateResponse_InvalidResponseType) this).item);
case 69:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildDateResponse_RuleFail) this).item);
case 70:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildImageResponse_InvalidQuestionLookup) this).item);
case 71:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildImageResponse_InvalidResponseType) this).item);
case 72:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_BuildImageResponse_RuleFail) this).item);
case 73:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_UpdateResponse_InvalidStatus) this).item);
case 74:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SurveyResult_UpdateResponse_ResponseItemNotFound) this).item);
case 75:
// Each of these cases also carries a single string, so two of them holding the same text still
// print identically; only the number picks the cast.
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.Mobile_Error) this).item);
case 76:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.GeneralUIValidation) this).item);
case 77:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.MobileChangePin) this).item);
case 78:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.ClientCodeDupe) this).item);
case 79:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.InvalidClientName) this).item);
case 80:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.InvalidClientCode) this).item);
case 81:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.LocationCodeDupe) this).item);
case 82:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.InvalidLocationName) this).item);
case 83:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.InvalidLocationCode) this).item);
case 84:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.LocationImportInvalidClientCode) this).item);
case 85:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.LocationImportInvalidParentLocation) this).item);
case 86:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.LocationImportLocationStructureInvalid) this).item);
case 87:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.InvalidRouteName) this).item);
case 88:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.RouteCodeDupe) this).item);
case 89:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.InvalidRouteCode) this).item);
case 90:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.FailedToLookupRoute) this).item);
case 91:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.InvalidUserLastName) this).item);
case 92:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.UserCodeDupe) this).item);
case 93:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.InvalidUserCode) this).item);
case 94:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SupervisorImportInvalidClientCode) this).item);
case 95:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.SupervisorImportError) this).item);
case 96:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.ScoutImportInvalidClientCode) this).item);
case 97:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.ScoutImportInvalidSupervisorCode) this).item);
case 98:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.ScoutImportError) this).item);
case 99:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.RespondentImportInvalidClientCode) this).item);
case 100:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.RespondentImportInvalidLocationCode) this).item);
case 101:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.RespondentImportError) this).item);
case 102:
return itemFormatter.Invoke(((Jalveren.Core.DomainMessage.WebSurveyError) this).item);
default:
// Any Tag not listed, including a negative one, falls back to printing the whole value with "%A".
// For an unknown number this branch returns text instead of reaching a cast.
return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DomainMessage,string>, Microsoft.FSharp.Core.Unit, string, string, DomainMessage>("%A")).Invoke(this);
}
}
/// <summary>
/// Typed equality holds only when the case numbers match and DomainMessageComparer.AreEqual agrees.
/// A null argument against a non-null instance is unequal.
/// </summary>
public bool Equals(Jalveren.Core.DomainMessage obj) {
if (this != null) {
if (obj != null) {
Jalveren.Core.DomainMessage objB = obj;
// Reading the raw _tag fields of both sides gives a cheap first filter before any item comparison.
int tag = this._tag;
int tag_1 = objB._tag;
// The && short-circuits, so AreEqual runs only for same-case pairs and is called with null as its
// third argument. Example: a tag 9 message against a tag 10 message returns false at once, even if
// both carry the same string.
return tag == tag_1 && App.Logging.DomainMessageComparer.AreEqual(this, obj, null);
}
else {
// A non-null message never equals null.
return false;
}
}
// Reached only when the this != null test fails; the result is then true just when obj is null
// too.
return obj == null ? true : false;
}
/// <summary>
/// Sealed, so no nested case class can replace it, and object-based callers get the same answer as
/// the typed overload.
/// </summary>
public override sealed bool Equals(object obj) {
Jalveren.Core.DomainMessage objB = obj as Jalveren.Core.DomainMessage;
// The as cast yields null both for a null argument and for an object of another type. Either way
// the result is false, without calling the typed Equals.
if (objB != null) {
return this.Equals(objB);
}
else {
return false;
}
}
[System.Diagnostics.DebuggerTypeProxy(typeof(Jalveren.Core.DomainMessage.SurveyCreationInvalidSurveyNameView)), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Serializable]
public partial class SurveyCreation_InvalidSurveyName : Jalveren.Core.DomainMessage {
/// <summary>
/// The field is hidden from the debugger's member view. The DebuggerTypeProxy and DebuggerDisplay
/// attributes on the class decide what is shown instead, with nq dropping the quotes around the
/// __DebugDisplay() result.
/// </summary>
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
internal readonly string item;
/// <summary>
/// Only code in the same assembly can build this case, because the constructor is internal. It
/// passes 9 to the base constructor, the number ToString casts to this class, and ToString later
/// hands the stored string to itemFormatter.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
internal SurveyCreation_InvalidSurveyName(string item) : base(9) {
// The string is stored as given, with no check, so a null item is kept and later reaches
// itemFormatter.
this.item = item;}
}
}
}
