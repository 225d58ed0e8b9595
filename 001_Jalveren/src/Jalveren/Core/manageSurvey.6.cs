using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Chessie.ErrorHandling;

namespace Jalveren.Core {
public static partial class ManageSurvey {

  [Serializable]
  internal sealed class ItemRemapper : FSharpFunc<SurveyItem, SurveyItem> {
    public FSharpMap<SurveyItemId.T,SurveyItemId.T> surveyItemIdMapping;
    public FSharpMap<SurveyQuestionOptionId.T,SurveyQuestionOptionId.T> optionIdMappings;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal ItemRemapper(FSharpMap<SurveyItemId.T,SurveyItemId.T> surveyItemIdMapping, FSharpMap<SurveyQuestionOptionId.T,SurveyQuestionOptionId.T> optionIdMappings)
            {
            this.surveyItemIdMapping = surveyItemIdMapping;
            this.optionIdMappings = optionIdMappings;
            
    }

    /// <summary>
    /// Builds a copy of one survey item with every item id and option id translated through the two
    /// maps. Indexing an FSharpMap throws KeyNotFoundException when a key is absent. So each id
    /// this item refers to must already be in the mapping, including parent ids and exit ids.
    /// </summary>
    public override SurveyItem Invoke(SurveyItem item) {
      SurveyItem.SurveyQuestion question = item as SurveyItem.SurveyQuestion;
      if (question != null) {
        QuestionItem qItem = question.Item;
        SurveyItemId.T questionItemId = this.surveyItemIdMapping[qItem.QuestionItemId];
        // List.Choose keeps only the rules for which the remapper returns Some. Any rule it maps
        // to None is dropped from the copy rather than kept with stale ids.
        FSharpList<QuestionRule> newRules = ListModule.Choose<QuestionRule, QuestionRule>(new ManageSurvey.QuestionRuleRemapper(this.surveyItemIdMapping, this.optionIdMappings), qItem.Rules);
        QuestionParentInfo parentInfo;
        QuestionParentInfo.ParentOfForm parentForm = qItem.ParentInfo as QuestionParentInfo.ParentOfForm;
        if (parentForm != null) {
          parentInfo = QuestionParentInfo.NewParentOfForm(this.surveyItemIdMapping[parentForm.Item]);
        } else {
          // Any parent that is not ParentOfForm is taken to be ParentOfSection. A further union
          // case would fail here with InvalidCastException.
          QuestionParentInfo.ParentOfSection parentSection = (QuestionParentInfo.ParentOfSection) qItem.ParentInfo;
          parentInfo = QuestionParentInfo.NewParentOfSection(this.surveyItemIdMapping[parentSection.Item]);
        }
        return SurveyItem.NewSurveyQuestion(new QuestionItem(questionItemId, parentInfo, ManageSurvey.RemapQuestionOptions(this.optionIdMappings, qItem.Question), qItem.Required, newRules));
      }

      SurveyItem.SurveyForm form = item as SurveyItem.SurveyForm;
      if (form != null) {
        FormItem formItem = form.Item;
        // Both the form's own id and its exit target must be in the mapping. An exit item outside
        // the copied set makes this lookup throw.
        return SurveyItem.NewSurveyForm(new FormItem(this.surveyItemIdMapping[formItem.FormItemId], this.surveyItemIdMapping[formItem.ExitSurveyItemId], formItem.Label, formItem.TriggerWord, formItem.Default));
      }

      // Items that are neither questions nor forms are cast as sections. Adding another SurveyItem
      // case requires a branch above this line, or this cast throws.
      SurveySection section = ((SurveyItem.SurveySection) item).Item;
      return SurveyItem.NewSurveySection(new SurveySection(this.surveyItemIdMapping[section.SectionItemId], ManageSurvey.RemapParentId(this.surveyItemIdMapping, section.ParentId), section.Title, section.Intro, section.Status));
    }
  }

  [Serializable]
  internal sealed class ParentChildFilter : FSharpFunc<SurveyItem, bool> {
    public FSharpOption<SurveyItemId.T> parentId;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal ParentChildFilter(FSharpOption<SurveyItemId.T> parentId)
            {
            this.parentId = parentId;
            
    }

    /// <summary>
    /// F# structural equality on the option, so a None filter selects exactly the items whose
    /// GetParentId is None. Two Some values match when their wrapped ids are equal.
    /// </summary>
    public override bool Invoke(SurveyItem x) {
      return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<SurveyItemId.T>>(x.GetParentId, this.parentId);
    }
  }

  [Serializable]
  internal sealed partial class MobileLocationCreationStatusMapper : FSharpFunc<string, DomainMessage> {
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileLocationCreationStatusMapper()
            {
            
    }
  }

  [Serializable]
  internal sealed class MobileLocationCreationContinuation : FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>> {
    public SurveyOptionSetting setting;
    public SurveyDefinition survey;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileLocationCreationContinuation(SurveyOptionSetting setting, SurveyDefinition survey)
            {
            this.setting = setting;
            this.survey = survey;
            
    }

    /// <summary>
    /// The status argument is ignored. Only Options is replaced. Revision, LastModified and
    /// ModifiedBy are copied unchanged, so this change is not recorded as a new revision. The
    /// result is Ok with no messages.
    /// </summary>
    public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
        {FSharpOption<SurveyOptions> newOptions = ManageSurvey.SetMobileLocationCreation(this.setting, this.survey.Options);
            return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.SurveyItemId, this.survey.SurveyDefinitionId, this.survey.Revision, newOptions, this.survey.Title, this.survey.Description, this.survey.Status, this.survey.Created, this.survey.LastModified, this.survey.ModifiedBy, this.survey.Documents, this.survey.ExternalIds), FSharpList<DomainMessage>.Empty);}
  }

  [Serializable]
  internal sealed partial class MobileLocationSelectionStatusMapper : FSharpFunc<string, DomainMessage> {
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileLocationSelectionStatusMapper()
            {
            
    }
  }

  [Serializable]
  internal sealed class MobileLocationSelectionContinuation : FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>> {
    public SurveyOptionSetting setting;
    public SurveyDefinition survey;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileLocationSelectionContinuation(SurveyOptionSetting setting, SurveyDefinition survey)
            {
            this.setting = setting;
            this.survey = survey;
            
    }

    /// <summary>
    /// The status argument is ignored. Only Options is replaced through SetMobileLocationSelection,
    /// and every other field of the survey is copied as it stands. The result is Ok with an empty
    /// message list.
    /// </summary>
    public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
        {FSharpOption<SurveyOptions> newOptions = ManageSurvey.SetMobileLocationSelection(this.setting, this.survey.Options);
            return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.SurveyItemId, this.survey.SurveyDefinitionId, this.survey.Revision, newOptions, this.survey.Title, this.survey.Description, this.survey.Status, this.survey.Created, this.survey.LastModified, this.survey.ModifiedBy, this.survey.Documents, this.survey.ExternalIds), FSharpList<DomainMessage>.Empty);}
  }

  [Serializable]
  internal sealed partial class MobileRespondentCreationStatusMapper : FSharpFunc<string, DomainMessage> {
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileRespondentCreationStatusMapper()
            {
            
    }
  }

  [Serializable]
  internal sealed class MobileRespondentCreationContinuation : FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>> {
    public SurveyOptionSetting setting;
    public SurveyDefinition survey;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileRespondentCreationContinuation(SurveyOptionSetting setting, SurveyDefinition survey)
            {
            this.setting = setting;
            this.survey = survey;
            
    }

    /// <summary>
    /// The status argument is ignored. Only Options is replaced through
    /// SetMobileRespondentCreation, and every other survey field is carried over unchanged. The
    /// result is Ok with no messages.
    /// </summary>
    public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
        {FSharpOption<SurveyOptions> newOptions = ManageSurvey.SetMobileRespondentCreation(this.setting, this.survey.Options);
            return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.SurveyItemId, this.survey.SurveyDefinitionId, this.survey.Revision, newOptions, this.survey.Title, this.survey.Description, this.survey.Status, this.survey.Created, this.survey.LastModified, this.survey.ModifiedBy, this.survey.Documents, this.survey.ExternalIds), FSharpList<DomainMessage>.Empty);}
  }

  [Serializable]
  internal sealed partial class MobileRespondentSelectionStatusMapper : FSharpFunc<string, DomainMessage> {
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileRespondentSelectionStatusMapper()
            {
            
    }
  }

  [Serializable]
  internal sealed class MobileRespondentSelectionContinuation : FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>> {
    public SurveyOptionSetting setting;
    public SurveyDefinition survey;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileRespondentSelectionContinuation(SurveyOptionSetting setting, SurveyDefinition survey)
            {
            this.setting = setting;
            this.survey = survey;
            
    }

    /// <summary>
    /// The status argument is ignored. Only Options is replaced through
    /// SetMobileRespondentSelection, and every other survey field is carried over unchanged. The
    /// result is Ok with no messages.
    /// </summary>
    public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
        {FSharpOption<SurveyOptions> newOptions = ManageSurvey.SetMobileRespondentSelection(this.setting, this.survey.Options);
            return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.SurveyItemId, this.survey.SurveyDefinitionId, this.survey.Revision, newOptions, this.survey.Title, this.survey.Description, this.survey.Status, this.survey.Created, this.survey.LastModified, this.survey.ModifiedBy, this.survey.Documents, this.survey.ExternalIds), FSharpList<DomainMessage>.Empty);}
  }
}
}
