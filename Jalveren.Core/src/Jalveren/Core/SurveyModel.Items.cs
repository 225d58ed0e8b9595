/*
 * Models the pieces a survey is built from and the settings around it. A survey's item list holds
 * SurveyItem values, and each wraps one of three records: SurveySection, FormItem or QuestionItem.
 * The records point at their parents by SurveyItemId rather than by reference, so the tree is
 * rebuilt from ids through GetParentId and siblings are placed through GetOrder. Every record
 * hands its fields to StructuralRecord through FieldValues, in constructor order, and every union
 * passes its tag plus case fields through StructuralUnion. Status, phone options, labels,
 * category, geofencing and respondent requirement are small records and case-only unions kept
 * beside the items.
 */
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
        /// <summary>
        /// The constructor is internal, so SurveyItem subclasses can only be declared in this
        /// assembly; the three nested case classes below pass tags 0, 1 and 2.
        /// </summary>
        internal SurveyItem(int _tag) : base(_tag) { }

        /// <summary>
        /// Each constant must equal the tag its case class passes to base, the index in that case's
        /// UnionCase mapping and the number its Is* property tests; renumbering one without the
        /// others breaks switches on Tag.
        /// </summary>
        public static class Tags
        {
            public const int SurveySection = 0;
            public const int SurveyForm = 1;
            public const int SurveyQuestion = 2;
        }

        /// <summary>
        /// The factories are the public way to build a case, since the case constructors are
        /// internal. Jalveren.Core.SurveySection is spelled out because inside SurveyItem the bare
        /// name SurveySection means the nested case class.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static SurveyItem NewSurveySection(Jalveren.Core.SurveySection item) { return new SurveySection(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static SurveyItem NewSurveyForm(FormItem item) { return new SurveyForm(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static SurveyItem NewSurveyQuestion(QuestionItem item) { return new SurveyQuestion(item); }

        /// <summary>
        /// These read _tag rather than testing the runtime type; with the tags fixed by the case
        /// constructors, each test is true exactly for its own case class.
        /// </summary>
        public bool IsSurveySection => _tag == 0;
        public bool IsSurveyForm => _tag == 1;
        public bool IsSurveyQuestion => _tag == 2;

        public SurveyItemId.T GetId
        {
            get
            {
                // The default branch casts to SurveyQuestion, so a fourth case added to SurveyItem
                // without its own branch here would throw InvalidCastException; GetParentId and
                // GetOrder follow the same pattern and need the same change.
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
                // Only a section can yield None, so callers can treat None as a top-level section.
                // A form's parent is mandatory and a question's parent comes from ParentInfo, and
                // both are wrapped in Some.
                switch (this)
                {
                    case SurveySection s: return s.item.ParentId;
                    case SurveyForm f: return FSharpOption<SurveyItemId.T>.Some(f.item.ParentId);
                    // GetSurveyItemId reduces both parent kinds to a bare id, so this result no
                    // longer says whether a question's parent is a section or a form; read
                    // ParentInfo.IsParentOfForm when that matters.
                    default: return FSharpOption<SurveyItemId.T>.Some(((SurveyQuestion)this).item.ParentInfo.GetSurveyItemId);
                }
            }
        }

        public int GetOrder
        {
            get
            {
                // The three records keep order in different slots (slot 4 for sections and forms,
                // slot 3 for questions), so this getter is the uniform way to sort a mixed list of
                // items.
                switch (this)
                {
                    case SurveySection s: return s.item.Order;
                    case SurveyForm f: return f.item.Order;
                    default: return ((SurveyQuestion)this).item.Order;
                }
            }
        }

        /// <summary>
        /// Case 0 holds one section record; its CaseFields makes Fields() yield {0, item}, so the
        /// tag comes before the record's own fields.
        /// </summary>
        [Serializable]
        public sealed class SurveySection : SurveyItem
        {
            /// <summary>
            /// Readonly, so a case never swaps its record after construction, though the record's
            /// own fields are internal and not readonly.
            /// </summary>
            internal readonly Jalveren.Core.SurveySection item;
            internal SurveySection(Jalveren.Core.SurveySection item) : base(0) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Jalveren.Core.SurveySection Item => item;

            /// <summary>
            /// A new array is built on each call; any field added to a case class must be listed
            /// here, or Fields() will not include it.
            /// </summary>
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

        /// <summary>
        /// Inside SurveyItem this class hides the question union of the same name. QuestionItem,
        /// declared outside SurveyItem, therefore sees the union from SurveyModel.Questions.cs,
        /// while code in here sees this case.
        /// </summary>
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
        /// <summary>
        /// The fields are internal and not readonly, so code in this assembly can change a record
        /// after it is built; FieldValues reads them at the moment it is called.
        /// </summary>
        internal SurveyItemId.T id;
        /// <summary>
        /// None marks a section at the top of the survey; GetParentId passes this option on
        /// unchanged.
        /// </summary>
        internal FSharpOption<SurveyItemId.T> parentId;
        internal string title;
        internal string intro;
        internal int order;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyItemId.T Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<SurveyItemId.T> ParentId => parentId;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Title => title;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Intro => intro;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int Order => order;

        /// <summary>
        /// Stores the arguments as given, with no checks. A None parentId is a null reference,
        /// since FSharpOption represents None as null.
        /// </summary>
        public SurveySection(SurveyItemId.T id, FSharpOption<SurveyItemId.T> parentId, string title, string intro, int order)
        {
            this.id = id;
            this.parentId = parentId;
            this.title = title;
            this.intro = intro;
            this.order = order;
        }

        /// <summary>
        /// The slot order here (id, parentId, title, intro, order) must stay in step with the
        /// constructor and the Field indices 0 to 4.
        /// </summary>
        internal override object[] FieldValues => new object[] { id, parentId, title, intro, order };
    }

    /// <summary>
    /// A form: one screen of questions inside a section.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class FormItem : StructuralRecord<FormItem>
    {
        internal SurveyItemId.T id;
        /// <summary>
        /// Not optional, unlike a section's parent: every form names the section it sits in, so
        /// GetParentId can wrap it in Some with no check.
        /// </summary>
        internal SurveyItemId.T parentId;
        internal string name;
        internal string intro;
        internal int order;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyItemId.T Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SurveyItemId.T ParentId => parentId;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name => name;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string Intro => intro;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int Order => order;

        public FormItem(SurveyItemId.T id, SurveyItemId.T parentId, string name, string intro, int order)
        {
            this.id = id;
            this.parentId = parentId;
            this.name = name;
            this.intro = intro;
            this.order = order;
        }

        /// <summary>
        /// Uses the same five-slot layout as SurveySection, but slot 1 holds a plain id instead of
        /// an option and slot 2 holds name.
        /// </summary>
        internal override object[] FieldValues => new object[] { id, parentId, name, intro, order };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionItem : StructuralRecord<QuestionItem>
    {
        internal SurveyItemId.T id;
        /// <summary>
        /// Keeps whether the parent is a section or a form, where FormItem and SurveySection keep
        /// only an id.
        /// </summary>
        internal QuestionParentInfo parentInfo;
        /// <summary>
        /// This is the question union from SurveyModel.Questions.cs, not SurveyItem's nested case
        /// class of the same name.
        /// </summary>
        internal SurveyQuestion question;
        internal int order;
        /// <summary>
        /// An F# list; a question with no rules holds the empty list, which is a real object, not
        /// null.
        /// </summary>
        internal FSharpList<QuestionRule> rules;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyItemId.T Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public QuestionParentInfo ParentInfo => parentInfo;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SurveyQuestion Question => question;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int Order => order;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpList<QuestionRule> Rules => rules;

        public QuestionItem(SurveyItemId.T id, QuestionParentInfo parentInfo, SurveyQuestion question, int order, FSharpList<QuestionRule> rules)
        {
            this.id = id;
            this.parentInfo = parentInfo;
            this.question = question;
            this.order = order;
            this.rules = rules;
        }

        /// <summary>
        /// Order sits in slot 3 here, not slot 4 as in sections and forms, because the question
        /// content takes slot 2.
        /// </summary>
        internal override object[] FieldValues => new object[] { id, parentInfo, question, order, rules };
    }

    /// <summary>
    /// Where a question sits: directly in a section, or in a form.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class QuestionParentInfo : StructuralUnion<QuestionParentInfo>
    {
        /// <summary>
        /// The constructor is internal, and the two nested case classes pass tags 0 and 1.
        /// </summary>
        internal QuestionParentInfo(int _tag) : base(_tag) { }

        public static class Tags
        {
            public const int ParentOfSection = 0;
            public const int ParentOfForm = 1;
        }

        /// <summary>
        /// Both factories take the same SurveyItemId type, so the id's type alone does not show
        /// whether it names a section or a form; the chosen case records that.
        /// </summary>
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
        /// <summary>
        /// There is one shared instance per case, created when the class is initialised, and each
        /// case property returns its instance. The class is sealed with no case subclasses, so
        /// CaseFields stays empty and Fields() is just {tag}.
        /// </summary>
        internal static readonly SurveyDefinitionStatus _unique_Edit = new SurveyDefinitionStatus(0);
        internal static readonly SurveyDefinitionStatus _unique_Live = new SurveyDefinitionStatus(1);
        internal static readonly SurveyDefinitionStatus _unique_Archived = new SurveyDefinitionStatus(2);

        /// <summary>
        /// Building another instance with an existing tag gives a value whose Fields() matches the
        /// shared one but whose reference differs.
        /// </summary>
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
        /// <summary>
        /// Two shared instances, Disabled at tag 0 and Enabled at tag 1; as with
        /// SurveyDefinitionStatus, Fields() holds only the tag.
        /// </summary>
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
        /// <summary>
        /// The four settings are independent of one another; their order here is also their slot
        /// order in FieldValues.
        /// </summary>
        internal SurveyOptionSetting selectionOfLocationOnMobile;
        internal SurveyOptionSetting creationOfLocationOnMobile;
        internal SurveyOptionSetting selectionOfRespondentOnMobile;
        internal SurveyOptionSetting creationOfRespondentOnMobile;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyOptionSetting SelectionOfLocationOnMobile => selectionOfLocationOnMobile;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SurveyOptionSetting CreationOfLocationOnMobile => creationOfLocationOnMobile;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SurveyOptionSetting SelectionOfRespondentOnMobile => selectionOfRespondentOnMobile;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public SurveyOptionSetting CreationOfRespondentOnMobile => creationOfRespondentOnMobile;

        public SurveyOptions(SurveyOptionSetting selectionOfLocationOnMobile, SurveyOptionSetting creationOfLocationOnMobile, SurveyOptionSetting selectionOfRespondentOnMobile, SurveyOptionSetting creationOfRespondentOnMobile)
        {
            this.selectionOfLocationOnMobile = selectionOfLocationOnMobile;
            this.creationOfLocationOnMobile = creationOfLocationOnMobile;
            this.selectionOfRespondentOnMobile = selectionOfRespondentOnMobile;
            this.creationOfRespondentOnMobile = creationOfRespondentOnMobile;
        }

        /// <summary>
        /// Because the property is expression-bodied, each read builds a new SurveyOptions. The
        /// four settings inside are all the shared Disabled instance, so changing one copy's
        /// internal fields leaves other copies alone.
        /// </summary>
        public static SurveyOptions defaultOptions => new SurveyOptions(SurveyOptionSetting.Disabled, SurveyOptionSetting.Disabled, SurveyOptionSetting.Disabled, SurveyOptionSetting.Disabled);

        internal override object[] FieldValues => new object[] { selectionOfLocationOnMobile, creationOfLocationOnMobile, selectionOfRespondentOnMobile, creationOfRespondentOnMobile };
    }

    /// <summary>
    /// The words the phone shows for route, respondent and location in this survey.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyCustomLabels : StructuralRecord<SurveyCustomLabels>
    {
        internal string routeLabel;
        internal string respondentLabel;
        internal string locationLabel;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string RouteLabel => routeLabel;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string RespondentLabel => respondentLabel;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string LocationLabel => locationLabel;

        /// <summary>
        /// The labels are stored as given; this constructor does not replace null or empty labels
        /// with defaults.
        /// </summary>
        public SurveyCustomLabels(string routeLabel, string respondentLabel, string locationLabel)
        {
            this.routeLabel = routeLabel;
            this.respondentLabel = respondentLabel;
            this.locationLabel = locationLabel;
        }

        internal override object[] FieldValues => new object[] { routeLabel, respondentLabel, locationLabel };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyCategory : StructuralRecord<SurveyCategory>
    {
        internal SurveyCategoryId.T id;
        internal string description;
        internal string name;
        internal CustomerId.T customerId;
        internal int order;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyCategoryId.T Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Description => description;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Name => name;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public CustomerId.T CustomerId => customerId;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int Order => order;

        /// <summary>
        /// description comes before name, and both are strings, so swapping those two arguments
        /// still compiles; callers passing by position must keep this order.
        /// </summary>
        public SurveyCategory(SurveyCategoryId.T id, string description, string name, CustomerId.T customerId, int order)
        {
            this.id = id;
            this.description = description;
            this.name = name;
            this.customerId = customerId;
            this.order = order;
        }

        /// <summary>
        /// The slots are id, description, name, customerId, order, matching the Field indices 0 to
        /// 4.
        /// </summary>
        internal override object[] FieldValues => new object[] { id, description, name, customerId, order };
    }

    /// <summary>
    /// Whether answers must be given inside a location's fence. Only the not-enforced case is used.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SurveyGeoFencing : StructuralUnion<SurveyGeoFencing>
    {
        /// <summary>
        /// The only case, tag 0; with no case fields, every instance's Fields() is {0}.
        /// </summary>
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
        /// <summary>
        /// The only case, tag 0; with no case fields, every instance's Fields() is {0}.
        /// </summary>
        internal static readonly SurveyRespondentRequirement _unique_Redundant = new SurveyRespondentRequirement(0);

        internal SurveyRespondentRequirement(int _tag) : base(_tag) { }

        public static SurveyRespondentRequirement Redundant { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Redundant; } }

        public bool IsRedundant => _tag == 0;
    }
}
