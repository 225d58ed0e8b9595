/*
 * Defines the rules a survey question can carry and how each rule's id is reached. QuestionRule is
 * a tagged union whose five cases each wrap one payload. Its GetId reaches into that payload, and
 * for a text rule it goes on to TextRules.GetId, which reads the id from the wrapped record.
 * OptionRules has a single case and holds its skip record directly. Email and numeric rules get
 * their fields and their ApplyRule check from one generic pattern base, while a date rule keeps a
 * start, an end and a message. For every case the tag constant, the tag passed to the base
 * constructor, the CompilationMapping indexes and the CaseFields or FieldValues arrays have to
 * agree.
 */
using System;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// A rule on a question: required (GeneralRule), a check on typed text (TextRule), a skip that
    /// hangs on another question's option (OptionRule), or the comment and image attachment
    /// switches. GeneralRules, QuestionRequiredRule and the two switch records stand in
    /// SDK.core.cs.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class QuestionRule : StructuralUnion<QuestionRule>
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot add cases or choose a
        /// tag. Inside the assembly, values are built through the New... factories, and each of
        /// them passes its case's fixed tag.
        /// </summary>
        internal QuestionRule(int _tag) : base(_tag) { }

        /// <summary>
        /// Each constant equals the tag that its case class passes to base and the index in that
        /// case's UnionCase mapping. Renumbering a case means changing all three together.
        /// </summary>
        public static class Tags
        {
            public const int GeneralRule = 0;
            public const int TextRule = 1;
            public const int OptionRule = 2;
            public const int CommentEnabled = 3;
            public const int ImageAttachmentEnabled = 4;
        }

        /// <summary>
        /// The factories return the base type, so callers hold a QuestionRule and branch on the
        /// Is... properties, the Tags constants or a type pattern to reach the payload.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static QuestionRule NewGeneralRule(GeneralRules item) { return new GeneralRule(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static QuestionRule NewTextRule(TextRules item) { return new TextRule(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static QuestionRule NewOptionRule(OptionRules item) { return new OptionRule(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static QuestionRule NewCommentEnabled(QuestionCommentEnabled item) { return new CommentEnabled(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static QuestionRule NewImageAttachmentEnabled(QuestionImageAttachmentEnabled item) { return new ImageAttachmentEnabled(item); }

        /// <summary>
        /// Each Is... property tests the stored tag only. For example, a rule built by
        /// NewOptionRule has tag 2, so IsOptionRule is true and the other four are false.
        /// </summary>
        public bool IsGeneralRule => _tag == 0;
        public bool IsTextRule => _tag == 1;
        public bool IsOptionRule => _tag == 2;
        public bool IsCommentEnabled => _tag == 3;
        public bool IsImageAttachmentEnabled => _tag == 4;

        /// <summary>
        /// The first four cases are matched by type. Any other object is cast to
        /// ImageAttachmentEnabled, so a new case added without its own arm would make this getter
        /// throw InvalidCastException.
        /// </summary>
        public QuestionRuleId.T GetId
        {
            get
            {
                switch (this)
                {
                    // GeneralRules and TextRules each work out their id through a GetId property
                    // of their own; for a text rule that is TextRules.GetId below.
                    case GeneralRule r: return r.item.GetId;
                    case TextRule r: return r.item.GetId;
                    // An option rule takes two steps: first its OptionRules wrapper, then the Id
                    // of the skip record inside it.
                    case OptionRule r: return r.item.Item.Id;
                    case CommentEnabled r: return r.item.Id;
                    default: return ((ImageAttachmentEnabled)this).item.Id;
                }
            }
        }

        /// <summary>
        /// Each case class keeps its payload in a readonly field set once by its internal
        /// constructor. Item exposes the payload, and CaseFields hands it on as a one-element
        /// array.
        /// </summary>
        [Serializable]
        public sealed class GeneralRule : QuestionRule
        {
            internal readonly GeneralRules item;
            internal GeneralRule(GeneralRules item) : base(0) { this.item = item; }

            /// <summary>
            /// Field(0, 0) marks this as field 0 of union case 0. The first number must follow the
            /// case's tag, as it does in the sibling cases (1, 0), (2, 0) and so on.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public GeneralRules Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        /// <summary>
        /// Same shape as GeneralRule, with tag 1 and a TextRules payload.
        /// </summary>
        [Serializable]
        public sealed class TextRule : QuestionRule
        {
            internal readonly TextRules item;
            internal TextRule(TextRules item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public TextRules Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        /// <summary>
        /// Same shape as GeneralRule, with tag 2 and an OptionRules payload.
        /// </summary>
        [Serializable]
        public sealed class OptionRule : QuestionRule
        {
            internal readonly OptionRules item;
            internal OptionRule(OptionRules item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public OptionRules Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        /// <summary>
        /// Same shape as GeneralRule, with tag 3 and the comment switch record as payload.
        /// </summary>
        [Serializable]
        public sealed class CommentEnabled : QuestionRule
        {
            internal readonly QuestionCommentEnabled item;
            internal CommentEnabled(QuestionCommentEnabled item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public QuestionCommentEnabled Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        /// <summary>
        /// Same shape as GeneralRule, with tag 4 and the image attachment switch record as payload.
        /// </summary>
        [Serializable]
        public sealed class ImageAttachmentEnabled : QuestionRule
        {
            internal readonly QuestionImageAttachmentEnabled item;
            internal ImageAttachmentEnabled(QuestionImageAttachmentEnabled item) : base(4) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public QuestionImageAttachmentEnabled Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// The checks on a text answer: a pattern, an email address, a number, a date range.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class TextRules : StructuralUnion<TextRules>
    {
        /// <summary>
        /// This constructor is internal for the same reason as QuestionRule's: only the four nested
        /// cases below pass a tag.
        /// </summary>
        internal TextRules(int _tag) : base(_tag) { }

        /// <summary>
        /// These constants must stay equal to the tags the four case constructors pass to base.
        /// </summary>
        public static class Tags
        {
            public const int RegexRule = 0;
            public const int EmailRule = 1;
            public const int NumericRule = 2;
            public const int DateRule = 3;
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static TextRules NewRegexRule(TextQuestion_RegexRule item) { return new RegexRule(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static TextRules NewEmailRule(TextQuestion_EmailRule item) { return new EmailRule(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static TextRules NewNumericRule(TextQuestion_NumericRule item) { return new NumericRule(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static TextRules NewDateRule(TextQuestion_DateRule item) { return new DateRule(item); }

        /// <summary>
        /// Follows the same pattern as QuestionRule.GetId: three typed arms, then a cast to
        /// DateRule for everything else. The cast throws InvalidCastException if a fifth case is
        /// added without its own arm.
        /// </summary>
        public QuestionRuleId.T GetId
        {
            get
            {
                switch (this)
                {
                    // Each payload here is a record with a plain Id property, so no further call
                    // is made.
                    case RegexRule r: return r.item.Id;
                    case EmailRule r: return r.item.Id;
                    case NumericRule r: return r.item.Id;
                    default: return ((DateRule)this).item.Id;
                }
            }
        }

        /// <summary>
        /// The four case classes copy the QuestionRule case shape: a readonly payload, Item, and a
        /// one-element CaseFields array, with tags 0 to 3.
        /// </summary>
        [Serializable]
        public sealed class RegexRule : TextRules
        {
            internal readonly TextQuestion_RegexRule item;
            internal RegexRule(TextQuestion_RegexRule item) : base(0) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public TextQuestion_RegexRule Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class EmailRule : TextRules
        {
            internal readonly TextQuestion_EmailRule item;
            internal EmailRule(TextQuestion_EmailRule item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public TextQuestion_EmailRule Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class NumericRule : TextRules
        {
            internal readonly TextQuestion_NumericRule item;
            internal NumericRule(TextQuestion_NumericRule item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public TextQuestion_NumericRule Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class DateRule : TextRules
        {
            internal readonly TextQuestion_DateRule item;
            internal DateRule(TextQuestion_DateRule item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public TextQuestion_DateRule Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// The rules that hang on a choice question's option: the one case, OptionBasedSkip.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class OptionRules : StructuralUnion<OptionRules>
    {
        /// <summary>
        /// With a single case there are no nested case classes. The skip record is held directly,
        /// and the tag passed to base is always 0.
        /// </summary>
        internal readonly OptionBasedSkip_SurveyItemRule item;

        internal OptionRules(OptionBasedSkip_SurveyItemRule item) : base(0) { this.item = item; }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static OptionRules NewOptionBasedSkip(OptionBasedSkip_SurveyItemRule item) { return new OptionRules(item); }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public OptionBasedSkip_SurveyItemRule Item => item;

        internal override object[] CaseFields => new object[] { item };
    }

    /// <summary>
    /// Stands on the question it may skip: that question is asked only when the trigger question
    /// (SurveyItemId) has the option OptionId chosen.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class OptionBasedSkip_SurveyItemRule : StructuralRecord<OptionBasedSkip_SurveyItemRule>
    {
        /// <summary>
        /// These fields are internal and not readonly. Outside this assembly they can be reached
        /// only through the three get-only properties below.
        /// </summary>
        internal QuestionRuleId.T ruleId;
        internal SurveyQuestionOptionId.T optionId;
        internal SurveyItemId.T surveyItemId;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public QuestionRuleId.T Id => ruleId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SurveyQuestionOptionId.T OptionId => optionId;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SurveyItemId.T SurveyItemId => surveyItemId;

        /// <summary>
        /// The arguments are stored as given, with no checks. Their order is rule id, then option,
        /// then trigger question, which matches Field indexes 0, 1 and 2.
        /// </summary>
        public OptionBasedSkip_SurveyItemRule(QuestionRuleId.T id, SurveyQuestionOptionId.T optionId, SurveyItemId.T surveyItemId)
        {
            ruleId = id;
            this.optionId = optionId;
            this.surveyItemId = surveyItemId;
        }

        /// <summary>
        /// The array lists the values position by position, so its order must match the Field
        /// indexes above.
        /// </summary>
        internal override object[] FieldValues => new object[] { ruleId, optionId, surveyItemId };
    }

    /// <summary>
    /// A text rule that holds a pattern, as TextQuestion_RegexRule does, and checks text the same
    /// way: blank text passes, other text passes when the pattern matches somewhere in it.
    /// </summary>
    [Serializable]
    public abstract class TextQuestion_PatternRule<TSelf> : StructuralRecord<TSelf> where TSelf : TextQuestion_PatternRule<TSelf>
    {
        /// <summary>
        /// The field order here (id, pattern, message) is the order of both the Field indexes and
        /// FieldValues, and the derived Email and Numeric records inherit it.
        /// </summary>
        internal QuestionRuleId.T ruleId;
        internal string pattern;
        internal string ruleMessage;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public QuestionRuleId.T Id => ruleId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Regex => pattern;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string RuleMessage => ruleMessage;

        /// <summary>
        /// Because the constructor is internal, rules of this shape can only be defined inside this
        /// assembly. The pattern is stored as an unparsed string, so a malformed pattern comes to
        /// light only when ApplyRule runs.
        /// </summary>
        internal TextQuestion_PatternRule(QuestionRuleId.T id, string regex, string ruleMessage)
        {
            ruleId = id;
            pattern = regex;
            this.ruleMessage = ruleMessage;
        }

        /// <summary>
        /// Null, empty and whitespace-only text return true before the pattern is used. Other text
        /// goes to Regex.IsMatch, which searches anywhere in the text. With pattern ^\d+$, "42"
        /// passes and "4a" fails, while an unanchored \d would accept "a1b". A null pattern makes
        /// IsMatch throw ArgumentNullException, and a malformed one throws ArgumentException, on
        /// every call.
        /// </summary>
        public bool ApplyRule(string textToValidate)
        {
            return string.IsNullOrWhiteSpace(textToValidate) || System.Text.RegularExpressions.Regex.IsMatch(textToValidate, pattern);
        }

        /// <summary>
        /// The values are listed in the same order as Field indexes 0, 1 and 2, so both must change
        /// together if a field is added.
        /// </summary>
        internal override object[] FieldValues => new object[] { ruleId, pattern, ruleMessage };
    }

    /// <summary>
    /// This record adds only its own type. The fields and ApplyRule come from the base, and what
    /// counts as a valid address is decided entirely by the pattern the caller supplies.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TextQuestion_EmailRule : TextQuestion_PatternRule<TextQuestion_EmailRule>
    {
        public TextQuestion_EmailRule(QuestionRuleId.T id, string regex, string ruleMessage) : base(id, regex, ruleMessage) { }
    }

    /// <summary>
    /// Like the email rule, this one judges a number only through the supplied pattern. "12.5"
    /// passes only if that pattern allows a decimal point, and blank text passes regardless.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TextQuestion_NumericRule : TextQuestion_PatternRule<TextQuestion_NumericRule>
    {
        public TextQuestion_NumericRule(QuestionRuleId.T id, string regex, string ruleMessage) : base(id, regex, ruleMessage) { }
    }

    /// <summary>
    /// The range a date typed as text must fall in; an open end is DateTime.MinValue or MaxValue.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TextQuestion_DateRule : StructuralRecord<TextQuestion_DateRule>
    {
        /// <summary>
        /// These fields are internal and writable. Outside this assembly they can be reached only
        /// through the get-only properties below.
        /// </summary>
        internal QuestionRuleId.T ruleId;
        internal DateTime startDate;
        internal DateTime endDate;
        internal string ruleMessage;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public QuestionRuleId.T Id => ruleId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTime StartDate => startDate;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public DateTime EndDate => endDate;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string RuleMessage => ruleMessage;

        /// <summary>
        /// Both dates are stored exactly as given, DateTimeKind included. This record does not
        /// check that startDate is not later than endDate, and it holds no method that tests text
        /// against the range.
        /// </summary>
        public TextQuestion_DateRule(QuestionRuleId.T id, DateTime startDate, DateTime endDate, string ruleMessage)
        {
            ruleId = id;
            this.startDate = startDate;
            this.endDate = endDate;
            this.ruleMessage = ruleMessage;
        }

        /// <summary>
        /// The values are listed in the order of Field indexes 0 to 3.
        /// </summary>
        internal override object[] FieldValues => new object[] { ruleId, startDate, endDate, ruleMessage };
    }
}
