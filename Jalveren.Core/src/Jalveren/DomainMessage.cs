/*
 * Defines the WebSurveyError case of the DomainMessage union and a set of debugger view classes
 * for the union's cases. WebSurveyError carries one string and is built with tag 102. Each view
 * wraps one case instance in a hidden _obj field and shows that case's single string as Item, so a
 * debugger displays only the message text. CompilationMapping attributes pair each Item with a
 * case number (9 to 34 for the views, 102 for WebSurveyError) and field index 0, meaning the
 * case's only field.
 */
using Microsoft.FSharp.Core;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections;

namespace Jalveren{
namespace Core{
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public partial class DomainMessage :
  IEquatable<DomainMessage>, IStructuralEquatable,
  IComparable<DomainMessage>, IComparable, IStructuralComparable {
  /// <summary>
  /// This case holds one string. Its DebuggerDisplay text comes from __DebugDisplay, and its
  /// expanded view comes from WebSurveyErrorDebugProxy.
  /// </summary>
  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [DebuggerTypeProxy(typeof(WebSurveyErrorDebugProxy))]
  [SpecialName]
  public class WebSurveyError : DomainMessage {
    /// <summary>
    /// The field is hidden so the debugger lists Item only once. Being readonly, the string is
    /// fixed once the constructor runs.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;
    /// <summary>
    /// The constructor is internal, so code outside the assembly cannot create this case directly.
    /// It passes 102 to the base constructor, the same number that Item's mapping names. A null
    /// item is stored as given; nothing here checks it.
    /// </summary>
    [DebuggerNonUserCode]
    internal WebSurveyError(string item) : base(102) {
      this.item = item;
    }
    /// <summary>
    /// The mapping (Field, 102, 0) marks Item as field 0 of case 102. Code that maps union fields
    /// by these numbers depends on the two matching the constructor's tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 102, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return item;
      }
    }
  }

  /// <summary>
  /// The debugger view of WebSurveyError, in the same pattern as the views below, mapped at 102.
  /// </summary>
  [SpecialName]
  internal class WebSurveyErrorDebugProxy {
    /// <summary>
    /// This field is hidden so the proxy window shows Item alone and not the wrapped case a second
    /// time.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DomainMessage.WebSurveyError _obj;
    /// <summary>
    /// The debugger passes in the case instance it is displaying. The view keeps that reference and
    /// does no other work.
    /// </summary>
    [DebuggerNonUserCode]
    public WebSurveyErrorDebugProxy(DomainMessage.WebSurveyError obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 102, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the debugger view for SurveyCreation_InvalidSurveyName, mapped at case 9. Like each
  /// view below, it reads the field named item on its case, so renaming that field breaks the view.
  /// </summary>
  [SpecialName]
  internal class SurveyCreationInvalidSurveyNameView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_InvalidSurveyName _obj;
    [DebuggerNonUserCode]
    public SurveyCreationInvalidSurveyNameView(DomainMessage.SurveyCreation_InvalidSurveyName obj) {
      _obj = obj;
    }
    /// <summary>
    /// The case number 9 here must stay equal to the one used by SurveyCreation_InvalidSurveyName.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        // If the view was built with a null reference, reading Item throws NullReferenceException,
        // because nothing checks _obj.
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_InvalidCustomerId, mapped at case 10.
  /// </summary>
  [SpecialName]
  internal class SurveyCreationInvalidCustomerIdView {
    /// <summary>
    /// DebuggerBrowsableAttribute is the full name of the DebuggerBrowsable attribute used above,
    /// so the effect is the same.
    /// </summary>
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_InvalidCustomerId _obj;
    [DebuggerNonUserCode]
    public SurveyCreationInvalidCustomerIdView(DomainMessage.SurveyCreation_InvalidCustomerId obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_InvalidCategory, mapped at case 11.
  /// </summary>
  [SpecialName]
  internal class SurveyCreationInvalidCategoryView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_InvalidCategory _obj;
    [DebuggerNonUserCode]
    public SurveyCreationInvalidCategoryView(DomainMessage.SurveyCreation_InvalidCategory obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_InvalidStatus, mapped at case 12.
  /// </summary>
  [SpecialName]
  internal class SurveyCreationInvalidStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_InvalidStatus _obj;
    [DebuggerNonUserCode]
    public SurveyCreationInvalidStatusView(DomainMessage.SurveyCreation_InvalidStatus obj) {
      _obj = obj;
    }
    /// <summary>
    /// The two attributes appear in a different order than in some views; their order has no
    /// effect.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddSection_InvalidParentSection, mapped at case 13.
  /// </summary>
  [SpecialName]
  internal class AddSectionInvalidParentSectionView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddSection_InvalidParentSection _obj;
    [DebuggerNonUserCode]
    public AddSectionInvalidParentSectionView(DomainMessage.SurveyCreation_AddSection_InvalidParentSection obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddSection_InvalidSurveyStatus, mapped at case 14.
  /// </summary>
  [SpecialName]
  internal class AddSectionInvalidSurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddSection_InvalidSurveyStatus _obj;
    [DebuggerNonUserCode]
    public AddSectionInvalidSurveyStatusView(DomainMessage.SurveyCreation_AddSection_InvalidSurveyStatus obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection, mapped at
  /// case 15.
  /// </summary>
  [SpecialName]
  internal class AddSingleChoiceQuestionInvalidParentSectionView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection _obj;
    [DebuggerNonUserCode]
    public AddSingleChoiceQuestionInvalidParentSectionView(DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidParentSection obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType, mapped at case
  /// 16.
  /// </summary>
  [SpecialName]
  internal class AddSingleChoiceQuestionInvalidDisplayTypeView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType _obj;
    [DebuggerNonUserCode]
    public AddSingleChoiceQuestionInvalidDisplayTypeView(DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidDisplayType obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus, mapped at
  /// case 17. The view's name keeps the same lowercase spelling as the case type.
  /// </summary>
  [SpecialName]
  internal class AddSingleChoiceQuestionInvalidsurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus _obj;
    [DebuggerNonUserCode]
    public AddSingleChoiceQuestionInvalidsurveyStatusView(DomainMessage.SurveyCreation_AddSingleChoiceQuestion_InvalidsurveyStatus obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion, mapped at case
  /// 18.
  /// </summary>
  [SpecialName]
  internal class AddOptionToOptionQuestionInvalidQuestionView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion _obj;
    [DebuggerNonUserCode]
    public AddOptionToOptionQuestionInvalidQuestionView(DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidQuestion obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddOptionToOptionQuestion_InvalidStatus, mapped at case
  /// 19.
  /// </summary>
  [SpecialName]
  internal class AddOptionToOptionQuestionInvalidStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidStatus _obj;
    [DebuggerNonUserCode]
    public AddOptionToOptionQuestionInvalidStatusView(DomainMessage.SurveyCreation_AddOptionToOptionQuestion_InvalidStatus obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection, mapped at
  /// case 20.
  /// </summary>
  [SpecialName]
  internal class AddMultiChoiceQuestionInvalidParentSectionView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection _obj;
    [DebuggerNonUserCode]
    public AddMultiChoiceQuestionInvalidParentSectionView(DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidParentSection obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType, mapped at case
  /// 21.
  /// </summary>
  [SpecialName]
  internal class AddMultiChoiceQuestionInvalidDisplayTypeView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType _obj;
    [DebuggerNonUserCode]
    public AddMultiChoiceQuestionInvalidDisplayTypeView(DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidDisplayType obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus, mapped at case
  /// 22.
  /// </summary>
  [SpecialName]
  internal class AddMultiChoiceQuestionInvalidsurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus _obj;
    [DebuggerNonUserCode]
    public AddMultiChoiceQuestionInvalidsurveyStatusView(DomainMessage.SurveyCreation_AddMultiChoiceQuestion_InvalidsurveyStatus obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddTextQuestion_InvalidsurveyStatus, mapped at case 23.
  /// Here the status view comes before the parent-section view, but the case numbers still rise in
  /// the order the classes appear.
  /// </summary>
  [SpecialName]
  internal class AddTextQuestionInvalidsurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddTextQuestion_InvalidsurveyStatus _obj;
    [DebuggerNonUserCode]
    public AddTextQuestionInvalidsurveyStatusView(DomainMessage.SurveyCreation_AddTextQuestion_InvalidsurveyStatus obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddTextQuestion_InvalidParentSection, mapped at case 24.
  /// </summary>
  [SpecialName]
  internal class AddTextQuestionInvalidParentSectionView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddTextQuestion_InvalidParentSection _obj;
    [DebuggerNonUserCode]
    public AddTextQuestionInvalidParentSectionView(DomainMessage.SurveyCreation_AddTextQuestion_InvalidParentSection obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddRatingQuestion_InvalidParentSection, mapped at case 25.
  /// </summary>
  [SpecialName]
  internal class AddRatingQuestionInvalidParentSectionView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddRatingQuestion_InvalidParentSection _obj;
    [DebuggerNonUserCode]
    public AddRatingQuestionInvalidParentSectionView(DomainMessage.SurveyCreation_AddRatingQuestion_InvalidParentSection obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddRatingQuestion_InvalidSurveyStatus, mapped at case 26.
  /// </summary>
  [SpecialName]
  internal class AddRatingQuestionInvalidSurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddRatingQuestion_InvalidSurveyStatus _obj;
    [DebuggerNonUserCode]
    public AddRatingQuestionInvalidSurveyStatusView(DomainMessage.SurveyCreation_AddRatingQuestion_InvalidSurveyStatus obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 26, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddRatingQuestion_InvalidRatingOptions, mapped at case 27.
  /// Like the others, it exposes the rating options only as the one string stored in the case.
  /// </summary>
  [SpecialName]
  internal class AddRatingQuestionInvalidRatingOptionsView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddRatingQuestion_InvalidRatingOptions _obj;
    [DebuggerNonUserCode]
    public AddRatingQuestionInvalidRatingOptionsView(DomainMessage.SurveyCreation_AddRatingQuestion_InvalidRatingOptions obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 27, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddDateQuestion_InvalidParentSection, mapped at case 28.
  /// </summary>
  [SpecialName]
  internal class AddDateQuestionInvalidParentSectionView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddDateQuestion_InvalidParentSection _obj;
    [DebuggerNonUserCode]
    public AddDateQuestionInvalidParentSectionView(DomainMessage.SurveyCreation_AddDateQuestion_InvalidParentSection obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 28, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddDateQuestion_InvalidSurveyStatus, mapped at case 29.
  /// </summary>
  [SpecialName]
  internal class AddDateQuestionInvalidSurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddDateQuestion_InvalidSurveyStatus _obj;
    [DebuggerNonUserCode]
    public AddDateQuestionInvalidSurveyStatusView(DomainMessage.SurveyCreation_AddDateQuestion_InvalidSurveyStatus obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 29, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddImageQuestion_InvalidParentSection, mapped at case 30.
  /// </summary>
  [SpecialName]
  internal class AddImageQuestionInvalidParentSectionView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddImageQuestion_InvalidParentSection _obj;
    [DebuggerNonUserCode]
    public AddImageQuestionInvalidParentSectionView(DomainMessage.SurveyCreation_AddImageQuestion_InvalidParentSection obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 30, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_AddImageQuestion_InvalidSurveyStatus, mapped at case 31.
  /// </summary>
  [SpecialName]
  internal class AddImageQuestionInvalidSurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_AddImageQuestion_InvalidSurveyStatus _obj;
    [DebuggerNonUserCode]
    public AddImageQuestionInvalidSurveyStatusView(DomainMessage.SurveyCreation_AddImageQuestion_InvalidSurveyStatus obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 31, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_EditQuestionText_InvalidSurveyStatus, mapped at case 32.
  /// </summary>
  [SpecialName]
  internal class EditQuestionTextInvalidSurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_EditQuestionText_InvalidSurveyStatus _obj;
    [DebuggerNonUserCode]
    public EditQuestionTextInvalidSurveyStatusView(DomainMessage.SurveyCreation_EditQuestionText_InvalidSurveyStatus obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 32, 0)]
    [DebuggerNonUserCode]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_EditQuestionText_QuestionNotFound, mapped at case 33.
  /// </summary>
  [SpecialName]
  internal class EditQuestionTextQuestionNotFoundView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_EditQuestionText_QuestionNotFound _obj;
    [DebuggerNonUserCode]
    public EditQuestionTextQuestionNotFoundView(DomainMessage.SurveyCreation_EditQuestionText_QuestionNotFound obj) {
      _obj = obj;
    }
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 33, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }

  /// <summary>
  /// This is the view for SurveyCreation_EditQuestionHelp_InvalidSurveyStatus, mapped at case 34,
  /// the highest view number here; WebSurveyError alone uses 102.
  /// </summary>
  [SpecialName]
  internal class EditQuestionHelpInvalidSurveyStatusView {
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal DomainMessage.SurveyCreation_EditQuestionHelp_InvalidSurveyStatus _obj;
    [DebuggerNonUserCode]
    public EditQuestionHelpInvalidSurveyStatusView(DomainMessage.SurveyCreation_EditQuestionHelp_InvalidSurveyStatus obj) {
      _obj = obj;
    }
    /// <summary>
    /// Field index 0 means the case has a single field. A case with more fields would need one
    /// mapped property per field, numbered 0, 1 and so on.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.Field, 34, 0)]
    public string Item {
      [DebuggerNonUserCode]
      get{
        return _obj.item;
      }
    }
  }
}
}
}
