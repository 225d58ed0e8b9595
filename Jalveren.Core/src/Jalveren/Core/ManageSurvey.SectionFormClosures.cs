/*
 * Holds the function objects behind survey editing: each captures its inputs in fields and is run
 * as a step or continuation of Chessie's trial.Bind. An entry step checks a precondition, such as
 * an active status, an editable survey, a found section or form, or a valid parent id, and a Bad
 * result there stops the chain with its messages. The continuation then builds a new
 * SurveyDefinition in which every field is copied and one is changed, or in which Items gains or
 * replaces one entry. The captured survey is never modified. Small predicates over SurveyItem
 * serve list searches, and string-to-DomainMessage objects turn labels into messages.
 */
using System;
using Microsoft.FSharp.Core;
using Chessie.ErrorHandling;
using Microsoft.FSharp.Collections;
using Chessie;

namespace Jalveren.Core {

  public static partial class ManageSurvey {
    internal sealed partial class SurveyHolder: FSharpFunc<string, Result<SurveyDefinition, DomainMessage>> {
      /// <summary>
      /// The survey captured here is the one the status gate reads. Passing a stale copy means an
      /// old Status decides whether renaming is allowed.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SurveyHolder(SurveyDefinition survey) : base() {
        this.survey = survey;
      }
      /// <summary>
      /// The SurveyRenamer is built on every call because it is an argument to Bind, but it only
      /// runs when the gate returns Ok.
      /// </summary>
      public override Result<SurveyDefinition, DomainMessage> Invoke(string name) {
        // Renaming is allowed only while Status.IsActive. Otherwise a single InvalidStatus message is
        // returned and SurveyRenamer is never invoked, because trial.Bind stops at the first Bad
        // result.
        return Trial.trial.Bind<SurveyDefinition, DomainMessage, SurveyDefinition>(survey.Status.IsActive ? Result<SurveyDefinition, DomainMessage>.NewOk(survey, ListModule.Empty<DomainMessage>()) : Result<SurveyDefinition, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new DomainMessage[]{DomainMessage.NewSurveyCreation_InvalidStatus("Invalid status")})), (FSharpFunc<SurveyDefinition, Result<SurveyDefinition, DomainMessage>>)(new ManageSurvey.SurveyRenamer(name)));
      }
    }
    [Serializable]
    internal sealed partial class IntroSetter: FSharpFunc<SurveyDefinition, Result<SurveyDefinition, DomainMessage>> {
      /// <summary>
      /// The intro text to set. It is stored at construction and stays the same for every later
      /// call.
      /// </summary>
      public string intro;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal IntroSetter(string intro) : base() {
        this.intro = intro;
      }
    }
    /// <summary>
    /// Sets the category of a definition. It is the continuation that CategoryValidator passes to
    /// Bind.
    /// </summary>
    [Serializable]
    internal sealed class CategorySetter: FSharpFunc<SurveyDefinition, Result<SurveyDefinition, DomainMessage>> {
      /// <summary>
      /// Only category.id is read from this value. The rest of the SurveyCategory is not copied
      /// into the definition.
      /// </summary>
      public SurveyCategory category;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CategorySetter(SurveyCategory category) : base() {
        this.category = category;
      }
      public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinition definition) {
        // All twelve fields are copied except the sixth, which takes category.id. A new definition
        // is built, so the passed-in one is left as it was. The result is always Ok with an empty
        // warning list; the status gate runs earlier in CategoryValidator.
        return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(definition.Id, definition.Name, definition.Intro, definition.MobileOptions, definition.CustomerId, category.id, definition.Items, definition.Status, definition.GeoLocationCaptureEnforcement, definition.GeoFencingEnforcement, definition.RespondentRequirement, definition.CustomLabels), ListModule.Empty<DomainMessage>());
      }
    }
    /// <summary>
    /// Runs the status gate on the captured survey, then applies CategorySetter with the captured
    /// category.
    /// </summary>
    [Serializable]
    internal sealed class CategoryValidator: FSharpFunc<SurveyCategory, Result<SurveyDefinition, DomainMessage>> {
      /// <summary>
      /// This is the category handed on to CategorySetter. The Invoke argument is not where the id
      /// comes from.
      /// </summary>
      public SurveyCategory category;
      /// <summary>
      /// The survey whose Status is tested and which CategorySetter copies when the gate passes.
      /// </summary>
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CategoryValidator(SurveyCategory category, SurveyDefinition survey) : base() {
        this.category = category;
        this.survey = survey;
      }
      /// <summary>
      /// The result is either the single InvalidStatus Bad from the gate or CategorySetter's Ok. No
      /// other message can appear.
      /// </summary>
      public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyCategory checkedCategory) {
        // This is the same Status.IsActive gate as renaming. An inactive survey yields InvalidStatus
        // and CategorySetter is not reached.
        return Trial.trial.Bind<SurveyDefinition, DomainMessage, SurveyDefinition>(survey.Status.IsActive ? Result<SurveyDefinition, DomainMessage>.NewOk(survey, ListModule.Empty<DomainMessage>()) : Result<SurveyDefinition, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new DomainMessage[]{DomainMessage.NewSurveyCreation_InvalidStatus("Invalid status")})), (FSharpFunc<SurveyDefinition, Result<SurveyDefinition, DomainMessage>>)(new ManageSurvey.CategorySetter(category)));
      }
    }
    [Serializable]
    internal sealed partial class CustomLabelsSetter: FSharpFunc<SurveyDefinition, Result<SurveyDefinition, DomainMessage>> {
      /// <summary>
      /// The labels value that this setter holds for the CustomLabels field.
      /// </summary>
      public SurveyCustomLabels customLabels;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal CustomLabelsSetter(SurveyCustomLabels customLabels) : base() {
        this.customLabels = customLabels;
      }
    }
    /// <summary>
    /// This is a list predicate that is true only for a section whose id equals sectionId. Forms
    /// never match.
    /// </summary>
    [Serializable]
    internal sealed class SectionExistsCheck: FSharpFunc<SurveyItem, bool> {
      /// <summary>
      /// The id to match. The test uses Equals, so two ids with equal values match even if they are
      /// different instances.
      /// </summary>
      public SurveyItemId.T sectionId;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SectionExistsCheck(SurveyItemId.T sectionId) : base() {
        this.sectionId = sectionId;
      }
      public override bool Invoke(SurveyItem x) {
        // Forms fall to the else branch and return false, so this check finds sections only,
        // whatever their id.
        if(x is SurveyItem.SurveySection) {
          SurveyItem.SurveySection sectionCase = (SurveyItem.SurveySection)x;
          SurveySection section = sectionCase.item;
          return section.id.Equals(this.sectionId);
        }
        else {
          return false;
        }
      }
    }
    [Serializable]
    internal sealed partial class EnsureEditableNewSectionMapper: FSharpFunc<string, DomainMessage> {
      /// <summary>
      /// Turns a label string into a DomainMessage for the editable check made before a new section
      /// is added.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal EnsureEditableNewSectionMapper() : base() {
      }
    }
    /// <summary>
    /// Continuation that runs after the editable check for a new section. It creates the section
    /// and appends it to Items.
    /// </summary>
    [Serializable]
    internal sealed class AddSectionWithStatus: FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> {
      public string name;
      public string intro;
      public SurveyDefinition survey;
      /// <summary>
      /// The optional id of the section to create. It is passed as is to CreateSection, which
      /// decides what None means.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      public FSharpOption<SurveyItemId.T> sectionId;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AddSectionWithStatus(string name, string intro, SurveyDefinition survey, FSharpOption<SurveyItemId.T> sectionId) : base() {
        this.name = name;
        this.intro = intro;
        this.survey = survey;
        this.sectionId = sectionId;
      }
      /// <summary>
      /// Reaching Invoke means the preceding check returned Ok. The section is built only from the
      /// stored name, intro and sectionId.
      /// </summary>
      public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status) {
        // The section is created once and reused. The same instance goes into the tuple and into
        // Items, so the caller holds exactly what was added.
        SurveyItem section = ManageSurvey.CreateSection(this.name, this.intro, this.sectionId);
        // The section goes at the end of Items. For example, adding S2 to [S1; F1] gives [S1; F1;
        // S2], and all other fields are copied unchanged.
        return Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>.NewOk(new Tuple<SurveyItem, SurveyDefinition>(section, new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.Items, FSharpList<SurveyItem>.Cons(section, ListModule.Empty<SurveyItem>())), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels)), ListModule.Empty<DomainMessage>());
      }
    }
    /// <summary>
    /// Entry point for adding a section. It takes the optional id and chains the editable check to
    /// AddSectionWithStatus.
    /// </summary>
    [Serializable]
    internal sealed class AddSectionWithOptionalId: FSharpFunc<FSharpOption<SurveyItemId.T>, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> {
      public string name;
      public string intro;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AddSectionWithOptionalId(string name, string intro, SurveyDefinition survey) : base() {
        this.name = name;
        this.intro = intro;
        this.survey = survey;
      }
      /// <summary>
      /// The sectionId argument only passes through to AddSectionWithStatus, while name, intro and
      /// survey come from the fields.
      /// </summary>
      public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(FSharpOption<SurveyItemId.T> sectionId) {
        // If EnsureEditableForNewSection returns Bad, its messages are the whole result and no
        // section is created. On Ok, the status it returns becomes the argument of
        // AddSectionWithStatus.
        return Trial.trial.Bind<SurveyDefinitionStatus, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.EnsureEditableForNewSection(this.survey), (FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>)(new ManageSurvey.AddSectionWithStatus(this.name, this.intro, this.survey, sectionId)));
      }
    }
    [Serializable]
    internal sealed partial class MessageFromLabel: FSharpFunc<string, DomainMessage> {
      /// <summary>
      /// Maps a label string to a DomainMessage. Its body is defined in another part of this
      /// partial class.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal MessageFromLabel() : base() {
      }
    }
    /// <summary>
    /// Continuation of SectionLookupRename. It receives the item found by the lookup and writes
    /// back a copy with the new title.
    /// </summary>
    [Serializable]
    internal sealed class RenameSectionFunc: FSharpFunc<SurveyItem, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> {
      public string name;
      public SurveyItemId.T sectionId;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal RenameSectionFunc(string name, SurveyItemId.T sectionId, SurveyDefinition survey) : base() {
        this.name = name;
        this.sectionId = sectionId;
        this.survey = survey;
      }
      /// <summary>
      /// The result is always Ok with an empty warning list. All failure cases are handled before
      /// this step, in the lookup.
      /// </summary>
      public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyItem item) {
        SurveyItem renamed;
        if(item is SurveyItem.SurveySection) {
          SurveyItem.SurveySection sectionCase = (SurveyItem.SurveySection)item;
          SurveySection section = sectionCase.item;
          // Only the third field, title, takes the new name. id, parentId, intro and order are carried over, so
          // the section keeps its id.
          renamed = SurveyItem.NewSurveySection(new SurveySection(section.id, section.parentId, this.name, section.intro, section.order));
        }
        else {
          // A non-section item is kept as it is, but it is still removed by sectionId and appended
          // again below.
          renamed = item;
        }
        SurveyItem updatedItem = renamed;
        // The old entry is removed by id and the updated one appended, so the item moves to the
        // end of Items: renaming B in [A; B; C] gives [A; C; B']. The item is returned with the new
        // definition so the caller need not search for it.
        return Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>.NewOk(new Tuple<SurveyItem, SurveyDefinition>(updatedItem, new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.ExcludeSurveyItem(this.sectionId), FSharpList<SurveyItem>.Cons(updatedItem, ListModule.Empty<SurveyItem>())), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels)), ListModule.Empty<DomainMessage>());
      }
    }
    /// <summary>
    /// Looks up a section by sectionId and passes it to RenameSectionFunc, which renames it.
    /// </summary>
    [Serializable]
    internal sealed class SectionLookupRename: FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> {
      public string name;
      public SurveyItemId.T sectionId;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SectionLookupRename(string name, SurveyItemId.T sectionId, SurveyDefinition survey) : base() {
        this.name = name;
        this.sectionId = sectionId;
        this.survey = survey;
      }
      /// <summary>
      /// The status value is the Ok payload of an earlier check. Only reaching this step matters
      /// here; its value is not consulted.
      /// </summary>
      public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status) {
        // GetSectionById returns an option, and None is null, so the != null test means Some. A
        // missing section gives a Bad with one AddSection_InvalidSurveyStatus message carrying the
        // text shown, and RenameSectionFunc is skipped.
        return Trial.trial.Bind<SurveyItem, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>((this.survey.GetSectionById(this.sectionId) != null) ? Result<SurveyItem, DomainMessage>.NewOk(this.survey.GetSectionById(this.sectionId).Value, ListModule.Empty<DomainMessage>()) : Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new DomainMessage[]{DomainMessage.NewSurveyCreation_AddSection_InvalidSurveyStatus("failed to lookup section")})), (FSharpFunc<SurveyItem, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>)(new ManageSurvey.RenameSectionFunc(this.name, this.sectionId, this.survey)));
      }
    }
    [Serializable]
    internal sealed partial class MessageFromTitle: FSharpFunc<string, DomainMessage> {
      /// <summary>
      /// Maps a title string to a DomainMessage for the section edit paths. Its body is defined in
      /// another part of this partial class.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal MessageFromTitle() : base() {
      }
    }
    /// <summary>
    /// Continuation of SectionIntroUpdateStep. It receives the looked-up item and rewrites its
    /// intro.
    /// </summary>
    [Serializable]
    internal sealed class SetSectionIntroFunc: FSharpFunc<SurveyItem, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> {
      public string intro;
      public SurveyItemId.T sectionId;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SetSectionIntroFunc(string intro, SurveyItemId.T sectionId, SurveyDefinition survey) : base() {
        this.intro = intro;
        this.sectionId = sectionId;
        this.survey = survey;
      }
      /// <summary>
      /// Like RenameSectionFunc, this step always returns Ok with an empty warning list, paired
      /// with the updated item.
      /// </summary>
      public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyItem item) {
        SurveyItem changed;
        if(item is SurveyItem.SurveySection) {
          SurveyItem.SurveySection sectionCase = (SurveyItem.SurveySection)item;
          SurveySection section = sectionCase.item;
          // Only the fourth field, intro, takes the new intro. The id and the other fields are kept.
          changed = SurveyItem.NewSurveySection(new SurveySection(section.id, section.parentId, section.title, this.intro, section.order));
        }
        else {
          // A form or other non-section passes through unchanged, but it is still removed by
          // sectionId and appended again.
          changed = item;
        }
        SurveyItem updatedItem = changed;
        // This is the same remove-and-append as renaming, so an edited section also moves to the
        // end of Items.
        return Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>.NewOk(new Tuple<SurveyItem, SurveyDefinition>(updatedItem, new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.ExcludeSurveyItem(this.sectionId), FSharpList<SurveyItem>.Cons(updatedItem, ListModule.Empty<SurveyItem>())), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels)), ListModule.Empty<DomainMessage>());
      }
    }
    /// <summary>
    /// Looks up a section by sectionId and hands it to SetSectionIntroFunc. It mirrors
    /// SectionLookupRename with intro in place of name.
    /// </summary>
    [Serializable]
    internal sealed class SectionIntroUpdateStep: FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> {
      public string intro;
      public SurveyItemId.T sectionId;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal SectionIntroUpdateStep(string intro, SurveyItemId.T sectionId, SurveyDefinition survey) : base() {
        this.intro = intro;
        this.sectionId = sectionId;
        this.survey = survey;
      }
      public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status) {
        // A missing section gives the same AddSection_InvalidSurveyStatus message as the rename
        // lookup, so the two failures cannot be told apart from the message alone.
        return Trial.trial.Bind<SurveyItem, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>((this.survey.GetSectionById(this.sectionId) != null) ? Result<SurveyItem, DomainMessage>.NewOk(this.survey.GetSectionById(this.sectionId).Value, ListModule.Empty<DomainMessage>()) : Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new DomainMessage[]{DomainMessage.NewSurveyCreation_AddSection_InvalidSurveyStatus("failed to lookup section")})), (FSharpFunc<SurveyItem, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>)(new ManageSurvey.SetSectionIntroFunc(this.intro, this.sectionId, this.survey)));
      }
    }
    /// <summary>
    /// This is the same test as SectionExistsCheck: true only for a section whose id equals
    /// sectionId.
    /// </summary>
    [Serializable]
    internal sealed class FormParentSectionCheck: FSharpFunc<SurveyItem, bool> {
      /// <summary>
      /// The section id that the predicate compares each list item against.
      /// </summary>
      public SurveyItemId.T sectionId;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormParentSectionCheck(SurveyItemId.T sectionId) : base() {
        this.sectionId = sectionId;
      }
      /// <summary>
      /// An item passes only when it is a SurveySection and its id Equals sectionId. Forms are
      /// filtered out by the type test.
      /// </summary>
      public override bool Invoke(SurveyItem x) {
        if(x is SurveyItem.SurveySection) {
          SurveyItem.SurveySection sectionCase = (SurveyItem.SurveySection)x;
          SurveySection section = sectionCase.item;
          return section.id.Equals(this.sectionId);
        }
        else {
          return false;
        }
      }
    }
    /// <summary>
    /// This matches forms whose id equals parentId. The rename and intro steps keep id unchanged,
    /// so edited forms still match. Sections never match.
    /// </summary>
    [Serializable]
    internal sealed class FormParentIdMatcher: FSharpFunc<SurveyItem, bool> {
      /// <summary>
      /// The id compared with each form's own id, not with its parentId.
      /// </summary>
      public SurveyItemId.T parentId;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormParentIdMatcher(SurveyItemId.T parentId) : base() {
        this.parentId = parentId;
      }
      /// <summary>
      /// For example, with parentId P, a form whose id is P returns true, while a form whose
      /// parentId is P but whose id differs returns false.
      /// </summary>
      public override bool Invoke(SurveyItem x) {
        if(x is SurveyItem.SurveyForm) {
          SurveyItem.SurveyForm formCase = (SurveyItem.SurveyForm)x;
          FormItem form = formCase.item;
          return form.id.Equals(this.parentId);
        }
        else {
          return false;
        }
      }
    }
    /// <summary>
    /// This is true only for sections whose id equals SectionId. Forms are always rejected.
    /// </summary>
    [Serializable]
    internal sealed class ParentOfSectionCheck: FSharpFunc<SurveyItem, bool> {
      /// <summary>
      /// The id to match. It is the only field read by Invoke.
      /// </summary>
      public SurveyItemId.T SectionId;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal ParentOfSectionCheck(SurveyItemId.T sectionId) : base() {
        this.SectionId = sectionId;
      }
      /// <summary>
      /// The type test comes first, so a form with an id equal to SectionId still returns false.
      /// </summary>
      public override bool Invoke(SurveyItem x) {
        if(x is SurveyItem.SurveySection) {
          SurveyItem.SurveySection sectionCase = (SurveyItem.SurveySection)x;
          SurveySection section = sectionCase.item;
          return section.id.Equals(this.SectionId);
        }
        else {
          return false;
        }
      }
    }
    [Serializable]
    internal sealed partial class AddFormEditMapper: FSharpFunc<string, DomainMessage> {
      /// <summary>
      /// Maps a string to a DomainMessage for the editable check on the add-form path. Its body is
      /// defined in another part of this partial class.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AddFormEditMapper() : base() {
      }
    }
    [Serializable]
    internal sealed partial class FormParentIdMapper: FSharpFunc<string, DomainMessage> {
      /// <summary>
      /// Maps a string to a DomainMessage for parent-id checks on forms. Its body is defined in
      /// another part of this partial class.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormParentIdMapper() : base() {
      }
    }
    /// <summary>
    /// Continuation of FormAddStep. It receives a parent id that has already been validated and
    /// appends a new form under it.
    /// </summary>
    [Serializable]
    internal sealed class AddItemWithIdFunc: FSharpFunc<SurveyItemId.T, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> {
      public string name;
      public string intro;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal AddItemWithIdFunc(string name, string intro, SurveyDefinition survey) : base() {
        this.name = name;
        this.intro = intro;
        this.survey = survey;
      }
      /// <summary>
      /// parentId is the Ok payload from ValidateFormParentSectionId, so this step only ever sees
      /// an id that the validation accepted.
      /// </summary>
      public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyItemId.T parentId) {
        // CreateForm takes its arguments in the order parentId, name, intro. This differs from
        // CreateSection, which takes name, intro, id.
        SurveyItem form = ManageSurvey.CreateForm(parentId, this.name, this.intro);
        // The form goes to the end of Items wherever its parent sits in the list. The pair lets the
        // caller reach the new form directly.
        return Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>.NewOk(new Tuple<SurveyItem, SurveyDefinition>(form, new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.Items, FSharpList<SurveyItem>.Cons(form, ListModule.Empty<SurveyItem>())), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels)), ListModule.Empty<DomainMessage>());
      }
    }
    /// <summary>
    /// Adds a form under the item named by parentInfo. Parent validation runs first, then
    /// AddItemWithIdFunc appends the form.
    /// </summary>
    [Serializable]
    internal sealed class FormAddStep: FSharpFunc<SurveyDefinitionStatus, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>> {
      public string name;
      public string intro;
      public QuestionParentInfo parentInfo;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormAddStep(string name, string intro, QuestionParentInfo parentInfo, SurveyDefinition survey) : base() {
        this.name = name;
        this.intro = intro;
        this.parentInfo = parentInfo;
        this.survey = survey;
      }
      public override Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage> Invoke(SurveyDefinitionStatus status) {
        // The parent id is always wrapped in Some here, so ValidateFormParentSectionId never
        // receives None from this step.
        FSharpOption<SurveyItemId.T> surveyItemId = FSharpOption<SurveyItemId.T>.Some(this.parentInfo.GetSurveyItemId);
        // A Bad from the parent validation ends the chain without creating a form. On Ok, the
        // validated id goes to AddItemWithIdFunc, which creates and appends the form.
        return Trial.trial.Bind<SurveyItemId.T, DomainMessage, Tuple<SurveyItem, SurveyDefinition>>(ManageSurvey.ValidateFormParentSectionId(surveyItemId, this.survey), (FSharpFunc<SurveyItemId.T, Result<Tuple<SurveyItem, SurveyDefinition>, DomainMessage>>)(new ManageSurvey.AddItemWithIdFunc(this.name, this.intro, this.survey)));
      }
    }
    [Serializable]
    internal sealed partial class FormNameEditMapper: FSharpFunc<string, DomainMessage> {
      /// <summary>
      /// Maps a string to a DomainMessage for the form rename path. Its body is defined in another
      /// part of this partial class.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormNameEditMapper() : base() {
      }
    }
    /// <summary>
    /// Continuation of FormLookupRename. It receives the looked-up form and returns only the new
    /// definition.
    /// </summary>
    [Serializable]
    internal sealed class RenameFormFunc: FSharpFunc<SurveyItem, Result<SurveyDefinition, DomainMessage>> {
      public string name;
      public SurveyItemId.T formId;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal RenameFormFunc(string name, SurveyItemId.T formId, SurveyDefinition survey) : base() {
        this.name = name;
        this.formId = formId;
        this.survey = survey;
      }
      /// <summary>
      /// The result is always Ok with an empty warning list. Lookup failures are reported earlier,
      /// by FormLookupRename.
      /// </summary>
      public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyItem item) {
        SurveyItem renamed;
        if(item is SurveyItem.SurveyForm) {
          SurveyItem.SurveyForm formCase = (SurveyItem.SurveyForm)item;
          FormItem form = formCase.item;
          // Only the third field, name, takes the new name. id and the remaining fields are kept.
          renamed = SurveyItem.NewSurveyForm(new FormItem(form.id, form.parentId, this.name, form.intro, form.order));
        }
        else {
          // A non-form item is left as it is but is still removed by formId and appended again at
          // the end.
          renamed = item;
        }
        SurveyItem updatedItem = renamed;
        // Unlike the section steps, only the new definition is returned, not the item. The form is
        // removed by formId and re-appended, so it moves to the end of Items.
        return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.ExcludeSurveyItem(this.formId), FSharpList<SurveyItem>.Cons(updatedItem, ListModule.Empty<SurveyItem>())), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels), ListModule.Empty<DomainMessage>());
      }
    }
    /// <summary>
    /// Looks up a form by formId and passes it to RenameFormFunc. The result is a bare
    /// SurveyDefinition, not an item-and-definition pair.
    /// </summary>
    [Serializable]
    internal sealed class FormLookupRename: FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>> {
      public string name;
      public SurveyItemId.T formId;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormLookupRename(string name, SurveyItemId.T formId, SurveyDefinition survey) : base() {
        this.name = name;
        this.formId = formId;
        this.survey = survey;
      }
      public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status) {
        // GetFormById returning None, which is null, gives a Bad with one
        // NewSurveyCreateion_AddForm_InvalidSurveyStatus message and skips the rename. Some gives
        // Ok with the form, then Bind runs RenameFormFunc.
        return Trial.trial.Bind<SurveyItem, DomainMessage, SurveyDefinition>((this.survey.GetFormById(this.formId) != null) ? Result<SurveyItem, DomainMessage>.NewOk(this.survey.GetFormById(this.formId).Value, ListModule.Empty<DomainMessage>()) : Result<SurveyItem, DomainMessage>.NewBad(ListModule.OfArray<DomainMessage>(new DomainMessage[]{DomainMessage.NewSurveyCreateion_AddForm_InvalidSurveyStatus("failed to lookup form")})), (FSharpFunc<SurveyItem, Result<SurveyDefinition, DomainMessage>>)(new ManageSurvey.RenameFormFunc(this.name, this.formId, this.survey)));
      }
    }
    [Serializable]
    internal sealed partial class FormIntroEditMapper: FSharpFunc<string, DomainMessage> {
      /// <summary>
      /// Maps a string to a DomainMessage for the form intro path. Its body is defined in another
      /// part of this partial class.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormIntroEditMapper() : base() {
      }
    }
    /// <summary>
    /// Sets a form's intro on the item it receives, then rebuilds Items with that form moved to the
    /// end.
    /// </summary>
    [Serializable]
    internal sealed class FormBindContinuation: FSharpFunc<SurveyItem, Result<SurveyDefinition, DomainMessage>> {
      public string intro;
      public SurveyItemId.T formId;
      public SurveyDefinition survey;
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal FormBindContinuation(string intro, SurveyItemId.T formId, SurveyDefinition survey) : base() {
        this.intro = intro;
        this.formId = formId;
        this.survey = survey;
      }
      /// <summary>
      /// The result is always Ok with an empty warning list and carries only the new definition,
      /// like RenameFormFunc.
      /// </summary>
      public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyItem item) {
        SurveyItem changed;
        if(item is SurveyItem.SurveyForm) {
          SurveyItem.SurveyForm formCase = (SurveyItem.SurveyForm)item;
          FormItem form = formCase.item;
          // Only the fourth field, intro, takes the new intro.
          changed = SurveyItem.NewSurveyForm(new FormItem(form.id, form.parentId, form.name, this.intro, form.order));
        }
        else {
          // Items that are not forms are kept as they are but still removed by formId and appended
          // again.
          changed = item;
        }
        SurveyItem updatedItem = changed;
        // This is the same remove-and-append as renaming a form, so the form moves to the end of
        // Items.
        return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, this.survey.MobileOptions, this.survey.CustomerId, this.survey.CategoryId, Operators.op_Append<SurveyItem>(this.survey.ExcludeSurveyItem(this.formId), FSharpList<SurveyItem>.Cons(updatedItem, ListModule.Empty<SurveyItem>())), this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels), ListModule.Empty<DomainMessage>());
      }
    }
    [Serializable]
    internal sealed partial class FormIntroHolder: FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>> {
      /// <summary>
      /// The new intro for the form. It goes to the fourth FormItem field.
      /// </summary>
      public string intro;
      /// <summary>
      /// The id of the form to change.
      /// </summary>
      public SurveyItemId.T formId;
      /// <summary>
      /// The survey whose Items are searched and copied into the new definition.
      /// </summary>
      public SurveyDefinition survey;
    }
  }
}
