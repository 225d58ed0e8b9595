using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// One entry of a survey's item list: a section, a form inside a section, or a question inside
    /// a section or form.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class SurveyItem : StructuralUnion<SurveyItem>
    {
        internal SurveyItem(int _tag) : base(_tag) { }

        public static class Tags
        {
            public const int SurveySection = 0;
            public const int SurveyForm = 1;
            public const int SurveyQuestion = 2;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static SurveyItem NewSurveySection(Jalveren.Core.SurveySection item) { return new SurveySection(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static SurveyItem NewSurveyForm(FormItem item) { return new SurveyForm(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static SurveyItem NewSurveyQuestion(QuestionItem item) { return new SurveyQuestion(item); }

        public bool IsSurveySection => _tag == 0;
        public bool IsSurveyForm => _tag == 1;
        public bool IsSurveyQuestion => _tag == 2;

        public SurveyItemId.T GetId
        {
            get
            {
                switch (this)
                {
                    case SurveySection s: return s.item.Id;
                    case SurveyForm f: return f.item.Id;
                    default: return ((SurveyQuestion)this).item.Id;
                }
            }
        }

        /// <summary>
        /// A section's own optional parent; Some(section) for a form; Some(section or form) for a
        /// question.
        /// </summary>
        public FSharpOption<SurveyItemId.T> GetParentId
        {
            get
            {
                switch (this)
                {
                    case SurveySection s: return s.item.ParentId;
                    case SurveyForm f: return FSharpOption<SurveyItemId.T>.Some(f.item.ParentId);
                    default: return FSharpOption<SurveyItemId.T>.Some(((SurveyQuestion)this).item.ParentInfo.GetSurveyItemId);
                }
            }
        }

        public int GetOrder
        {
            get
            {
                switch (this)
                {
                    case SurveySection s: return s.item.Order;
                    case SurveyForm f: return f.item.Order;
                    default: return ((SurveyQuestion)this).item.Order;
                }
            }
        }

        [Serializable]
        public sealed class SurveySection : SurveyItem
        {
            internal readonly Jalveren.Core.SurveySection item;
            internal SurveySection(Jalveren.Core.SurveySection item) : base(0) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Jalveren.Core.SurveySection Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class SurveyForm : SurveyItem
        {
            internal readonly FormItem item;
            internal SurveyForm(FormItem item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public FormItem Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class SurveyQuestion : SurveyItem
        {
            internal readonly QuestionItem item;
            internal SurveyQuestion(QuestionItem item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public QuestionItem Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// A section of the survey, at the top (ParentId None) or inside another section.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveySection : StructuralRecord<SurveySection>
    {
        internal SurveyItemId.T zk;
        internal FSharpOption<SurveyItemId.T> zl;
        internal string zm;
        internal string zn;
        internal int zo;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyItemId.T Id => zk;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<SurveyItemId.T> ParentId => zl;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Title => zm;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Intro => zn;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int Order => zo;

        public SurveySection(SurveyItemId.T id, FSharpOption<SurveyItemId.T> parentId, string title, string intro, int order)
        {
            zk = id;
            zl = parentId;
            zm = title;
            zn = intro;
            zo = order;
        }

        internal override object[] FieldValues => new object[] { zk, zl, zm, zn, zo };
    }

    /// <summary>
    /// A form: one screen of questions inside a section.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class FormItem : StructuralRecord<FormItem>
    {
        internal SurveyItemId.T zp;
        internal SurveyItemId.T zq;
        internal string zr;
        internal string zs;
        internal int zt;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyItemId.T Id => zp;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SurveyItemId.T ParentId => zq;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name => zr;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Intro => zs;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int Order => zt;

        public FormItem(SurveyItemId.T id, SurveyItemId.T parentId, string name, string intro, int order)
        {
            zp = id;
            zq = parentId;
            zr = name;
            zs = intro;
            zt = order;
        }

        internal override object[] FieldValues => new object[] { zp, zq, zr, zs, zt };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionItem : StructuralRecord<QuestionItem>
    {
        internal SurveyItemId.T zu;
        internal QuestionParentInfo zv;
        internal SurveyQuestion zw;
        internal int zx;
        internal FSharpList<QuestionRule> zy;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyItemId.T Id => zu;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public QuestionParentInfo ParentInfo => zv;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SurveyQuestion Question => zw;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int Order => zx;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpList<QuestionRule> Rules => zy;

        public QuestionItem(SurveyItemId.T id, QuestionParentInfo parentInfo, SurveyQuestion question, int order, FSharpList<QuestionRule> rules)
        {
            zu = id;
            zv = parentInfo;
            zw = question;
            zx = order;
            zy = rules;
        }

        internal override object[] FieldValues => new object[] { zu, zv, zw, zx, zy };
    }

    /// <summary>
    /// Where a question sits: directly in a section, or in a form.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class QuestionParentInfo : StructuralUnion<QuestionParentInfo>
    {
        internal QuestionParentInfo(int _tag) : base(_tag) { }

        public static class Tags
        {
            public const int ParentOfSection = 0;
            public const int ParentOfForm = 1;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static QuestionParentInfo NewParentOfSection(SurveyItemId.T item) { return new ParentOfSection(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static QuestionParentInfo NewParentOfForm(SurveyItemId.T item) { return new ParentOfForm(item); }

        public bool IsParentOfSection => _tag == 0;
        public bool IsParentOfForm => _tag == 1;

        /// <summary>
        /// The parent's id, section or form.
        /// </summary>
        public SurveyItemId.T GetSurveyItemId => this is ParentOfForm f ? f.item : ((ParentOfSection)this).item;

        [Serializable]
        public sealed class ParentOfSection : QuestionParentInfo
        {
            internal readonly SurveyItemId.T item;
            internal ParentOfSection(SurveyItemId.T item) : base(0) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public SurveyItemId.T Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class ParentOfForm : QuestionParentInfo
        {
            internal readonly SurveyItemId.T item;
            internal ParentOfForm(SurveyItemId.T item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public SurveyItemId.T Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// Edit while the survey is built; Live once published to scouts; Archived when retired.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SurveyDefinitionStatus : StructuralUnion<SurveyDefinitionStatus>
    {
        internal static readonly SurveyDefinitionStatus _unique_Edit = new SurveyDefinitionStatus(0);
        internal static readonly SurveyDefinitionStatus _unique_Live = new SurveyDefinitionStatus(1);
        internal static readonly SurveyDefinitionStatus _unique_Archived = new SurveyDefinitionStatus(2);

        internal SurveyDefinitionStatus(int _tag) : base(_tag) { }

        public static SurveyDefinitionStatus Edit { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Edit; } }
        public static SurveyDefinitionStatus Live { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_Live; } }
        public static SurveyDefinitionStatus Archived { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_Archived; } }

        public bool IsEdit => _tag == 0;
        public bool IsLive => _tag == 1;
        public bool IsArchived => _tag == 2;

        /// <summary>
        /// Not archived: a survey in Edit or Live can still be renamed and recategorised.
        /// </summary>
        public bool IsActive => _tag != 2;
    }

    /// <summary>
    /// Whether a scout may do one thing on the phone (create or select a location or respondent).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SurveyOptionSetting : StructuralUnion<SurveyOptionSetting>
    {
        internal static readonly SurveyOptionSetting _unique_Disabled = new SurveyOptionSetting(0);
        internal static readonly SurveyOptionSetting _unique_Enabled = new SurveyOptionSetting(1);

        internal SurveyOptionSetting(int _tag) : base(_tag) { }

        public static SurveyOptionSetting Disabled { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Disabled; } }
        public static SurveyOptionSetting Enabled { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_Enabled; } }

        public bool IsDisabled => _tag == 0;
        public bool IsEnabled => _tag == 1;
    }

    /// <summary>
    /// What the phone lets a scout do for this survey. A new survey starts with every setting
    /// Disabled (defaultOptions).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyOptions : StructuralRecord<SurveyOptions>
    {
        internal SurveyOptionSetting yr;
        internal SurveyOptionSetting ys;
        internal SurveyOptionSetting yt;
        internal SurveyOptionSetting yu;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyOptionSetting SelectionOfLocationOnMobile => yr;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SurveyOptionSetting CreationOfLocationOnMobile => ys;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SurveyOptionSetting SelectionOfRespondentOnMobile => yt;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SurveyOptionSetting CreationOfRespondentOnMobile => yu;

        public SurveyOptions(SurveyOptionSetting selectionOfLocationOnMobile, SurveyOptionSetting creationOfLocationOnMobile, SurveyOptionSetting selectionOfRespondentOnMobile, SurveyOptionSetting creationOfRespondentOnMobile)
        {
            yr = selectionOfLocationOnMobile;
            ys = creationOfLocationOnMobile;
            yt = selectionOfRespondentOnMobile;
            yu = creationOfRespondentOnMobile;
        }

        public static SurveyOptions defaultOptions => new SurveyOptions(SurveyOptionSetting.Disabled, SurveyOptionSetting.Disabled, SurveyOptionSetting.Disabled, SurveyOptionSetting.Disabled);

        internal override object[] FieldValues => new object[] { yr, ys, yt, yu };
    }

    /// <summary>
    /// The words the phone shows for route, respondent and location in this survey.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyCustomLabels : StructuralRecord<SurveyCustomLabels>
    {
        internal string yv;
        internal string yw;
        internal string yx;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string RouteLabel => yv;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string RespondentLabel => yw;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string LocationLabel => yx;

        public SurveyCustomLabels(string routeLabel, string respondentLabel, string locationLabel)
        {
            yv = routeLabel;
            yw = respondentLabel;
            yx = locationLabel;
        }

        internal override object[] FieldValues => new object[] { yv, yw, yx };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyCategory : StructuralRecord<SurveyCategory>
    {
        internal SurveyCategoryId.T ym;
        internal string yn;
        internal string yo;
        internal CustomerId.T yp;
        internal int yq;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyCategoryId.T Id => ym;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Description => yn;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name => yo;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public CustomerId.T CustomerId => yp;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int Order => yq;

        public SurveyCategory(SurveyCategoryId.T id, string description, string name, CustomerId.T customerId, int order)
        {
            ym = id;
            yn = description;
            yo = name;
            yp = customerId;
            yq = order;
        }

        internal override object[] FieldValues => new object[] { ym, yn, yo, yp, yq };
    }

    /// <summary>
    /// Whether answers must be given inside a location's fence. Only the not-enforced case is used.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SurveyGeoFencing : StructuralUnion<SurveyGeoFencing>
    {
        internal static readonly SurveyGeoFencing _unique_GeoFencingNotEnforced = new SurveyGeoFencing(0);

        internal SurveyGeoFencing(int _tag) : base(_tag) { }

        public static SurveyGeoFencing GeoFencingNotEnforced { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_GeoFencingNotEnforced; } }

        public bool IsGeoFencingNotEnforced => _tag == 0;
    }

    /// <summary>
    /// What the survey asks of respondents. Only Redundant (no requirement) is used.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SurveyRespondentRequirement : StructuralUnion<SurveyRespondentRequirement>
    {
        internal static readonly SurveyRespondentRequirement _unique_Redundant = new SurveyRespondentRequirement(0);

        internal SurveyRespondentRequirement(int _tag) : base(_tag) { }

        public static SurveyRespondentRequirement Redundant { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Redundant; } }

        public bool IsRedundant => _tag == 0;
    }
}
