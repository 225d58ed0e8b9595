/*
 * Closure types for survey management. ItemRemapper copies a survey item, with every item id and
 * option id translated through two captured maps, and dispatches on whether the item is a
 * question, a form or a section. ParentChildFilter is a predicate that matches items whose parent
 * id equals a captured optional id. Each of the four continuation classes captures a survey and
 * one setting. It ignores the status it receives and returns an Ok copy of the survey with only
 * the mobile options rebuilt by the matching SetMobile* helper. The status-mapper classes carry no
 * fields.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Chessie.ErrorHandling;

namespace Jalveren.Core {
public static partial class ManageSurvey {

  /// <summary>
  /// Captures the item-id and option-id maps so that Invoke can translate one item at a time
  /// without further arguments.
  /// </summary>
  [Serializable]
  internal sealed class ItemRemapper : FSharpFunc<SurveyItem, SurveyItem> {
    /// <summary>
    /// Keys are ids of the items being copied and values are the ids their copies get; parent ids
    /// are looked up in the same map.
    /// </summary>
    public FSharpMap<SurveyItemId.T,SurveyItemId.T> surveyItemIdMapping;
    /// <summary>
    /// Passed on to QuestionRuleRemapper and RemapQuestionOptions, which translate option ids
    /// inside rules and question options.
    /// </summary>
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
    /// this item refers to must already be in the mapping, including parent ids.
    /// </summary>
    public override SurveyItem Invoke(SurveyItem item) {
      SurveyItem.SurveyQuestion question = item as SurveyItem.SurveyQuestion;
      if (question != null) {
        QuestionItem qItem = question.Item;
        SurveyItemId.T questionItemId = this.surveyItemIdMapping[qItem.Id];
        // Choose keeps only the rules for which QuestionRuleRemapper returns Some, so a rule it
        // maps to None is dropped from the copy rather than failing.
        FSharpList<QuestionRule> newRules = ListModule.Choose<QuestionRule, QuestionRule>(new ManageSurvey.QuestionRuleRemapper(this.surveyItemIdMapping, this.optionIdMappings), qItem.Rules);
        QuestionParentInfo parentInfo;
        // A question's parent is either a form or a section; anything that is not a form falls to
        // the direct cast below, which throws InvalidCastException for any other case.
        QuestionParentInfo.ParentOfForm parentForm = qItem.ParentInfo as QuestionParentInfo.ParentOfForm;
        if (parentForm != null) {
          parentInfo = QuestionParentInfo.NewParentOfForm(this.surveyItemIdMapping[parentForm.Item]);
        } else {
          QuestionParentInfo.ParentOfSection parentSection = (QuestionParentInfo.ParentOfSection) qItem.ParentInfo;
          parentInfo = QuestionParentInfo.NewParentOfSection(this.surveyItemIdMapping[parentSection.Item]);
        }
        // Order is carried over unchanged; only ids, options and rules are rebuilt.
        return SurveyItem.NewSurveyQuestion(new QuestionItem(questionItemId, parentInfo, ManageSurvey.RemapQuestionOptions(this.optionIdMappings, qItem.Question), qItem.Order, newRules));
      }

      SurveyItem.SurveyForm form = item as SurveyItem.SurveyForm;
      if (form != null) {
        FormItem formItem = form.Item;
        // Both the form's own id and its parent section must be in the mapping. A parent outside
        // the copied set makes this lookup throw.
        return SurveyItem.NewSurveyForm(new FormItem(this.surveyItemIdMapping[formItem.Id], this.surveyItemIdMapping[formItem.ParentId], formItem.Name, formItem.Intro, formItem.Order));
      }

      // Any item that is neither a question nor a form is cast to SurveySection, so another union
      // case would throw InvalidCastException here.
      SurveySection section = ((SurveyItem.SurveySection) item).Item;
      // Unlike forms, a section's parent goes through RemapParentId instead of indexing the map
      // directly.
      return SurveyItem.NewSurveySection(new SurveySection(this.surveyItemIdMapping[section.Id], ManageSurvey.RemapParentId(this.surveyItemIdMapping, section.ParentId), section.Title, section.Intro, section.Order));
    }
  }

  /// <summary>
  /// Predicate that selects the items whose parent id equals the captured one. With parentId set to
  /// None it selects items whose GetParentId is None; with Some id it selects the direct children
  /// of that id only.
  /// </summary>
  [Serializable]
  internal sealed class ParentChildFilter : FSharpFunc<SurveyItem, bool> {
    public FSharpOption<SurveyItemId.T> parentId;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal ParentChildFilter(FSharpOption<SurveyItemId.T> parentId)
            {
            this.parentId = parentId;
            
    }

    public override bool Invoke(SurveyItem x) {
      // Generic equality compares the option values structurally, so two Some values holding equal
      // ids match even when they are different instances.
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

  /// <summary>
  /// Captures the survey and a location-creation setting so the update can be applied later as a
  /// function of the survey status; applying it always yields Ok.
  /// </summary>
  [Serializable]
  internal sealed class MobileLocationCreationContinuation : FSharpFunc<SurveyDefinitionStatus, Result<SurveyDefinition, DomainMessage>> {
    /// <summary>
    /// The setting written into the survey's mobile options.
    /// </summary>
    public SurveyOptionSetting setting;
    /// <summary>
    /// The survey being updated; it is read, never changed, and a new SurveyDefinition is returned.
    /// </summary>
    public SurveyDefinition survey;
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileLocationCreationContinuation(SurveyOptionSetting setting, SurveyDefinition survey)
            {
            this.setting = setting;
            this.survey = survey;
            
    }

    /// <summary>
    /// The status argument is ignored. Only the mobile options are replaced and every
    /// other field of the survey is copied as it stands. The result is Ok with no messages.
    /// </summary>
    public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
        {FSharpOption<SurveyOptions> newOptions = ManageSurvey.SetMobileLocationCreation(this.setting, this.survey.MobileOptions);
            // Arguments follow the SurveyDefinition constructor order; newOptions must stay in the
            // fourth slot, where MobileOptions is read from.
            return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, newOptions, this.survey.CustomerId, this.survey.CategoryId, this.survey.Items, this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels), FSharpList<DomainMessage>.Empty);}
  }

  [Serializable]
  internal sealed partial class MobileLocationSelectionStatusMapper : FSharpFunc<string, DomainMessage> {
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileLocationSelectionStatusMapper()
            {
            
    }
  }

  /// <summary>
  /// Same shape as the location-creation continuation, but it applies the location-selection
  /// setting.
  /// </summary>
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
    /// The status is ignored; the result is Ok with an empty message list, and only MobileOptions
    /// differs from the captured survey.
    /// </summary>
    public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
        {FSharpOption<SurveyOptions> newOptions = ManageSurvey.SetMobileLocationSelection(this.setting, this.survey.MobileOptions);
            // Items, Status and the enforcement fields pass through as they are, in constructor
            // order.
            return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, newOptions, this.survey.CustomerId, this.survey.CategoryId, this.survey.Items, this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels), FSharpList<DomainMessage>.Empty);}
  }

  [Serializable]
  internal sealed partial class MobileRespondentCreationStatusMapper : FSharpFunc<string, DomainMessage> {
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileRespondentCreationStatusMapper()
            {
            
    }
  }

  /// <summary>
  /// Same shape as the other continuations, but it applies the respondent-creation setting.
  /// </summary>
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
    /// The status is ignored and the result is always Ok with no messages; only the mobile options
    /// are rebuilt, through SetMobileRespondentCreation.
    /// </summary>
    public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
        {FSharpOption<SurveyOptions> newOptions = ManageSurvey.SetMobileRespondentCreation(this.setting, this.survey.MobileOptions);
            return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, newOptions, this.survey.CustomerId, this.survey.CategoryId, this.survey.Items, this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels), FSharpList<DomainMessage>.Empty);}
  }

  [Serializable]
  internal sealed partial class MobileRespondentSelectionStatusMapper : FSharpFunc<string, DomainMessage> {
    [System.Diagnostics.DebuggerNonUserCode]
    
        internal MobileRespondentSelectionStatusMapper()
            {
            
    }
  }

  /// <summary>
  /// Same shape as the other continuations, but it applies the respondent-selection setting.
  /// </summary>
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
    /// The status is ignored and the result is always Ok with no messages; only the mobile options
    /// are rebuilt, through SetMobileRespondentSelection.
    /// </summary>
    public override Result<SurveyDefinition, DomainMessage> Invoke(SurveyDefinitionStatus status)
        {FSharpOption<SurveyOptions> newOptions = ManageSurvey.SetMobileRespondentSelection(this.setting, this.survey.MobileOptions);
            return Result<SurveyDefinition, DomainMessage>.NewOk(new SurveyDefinition(this.survey.Id, this.survey.Name, this.survey.Intro, newOptions, this.survey.CustomerId, this.survey.CategoryId, this.survey.Items, this.survey.Status, this.survey.GeoLocationCaptureEnforcement, this.survey.GeoFencingEnforcement, this.survey.RespondentRequirement, this.survey.CustomLabels), FSharpList<DomainMessage>.Empty);}
  }
}
}
