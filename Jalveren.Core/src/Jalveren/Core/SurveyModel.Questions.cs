/*
 * Describes the content of a question. SurveyQuestion is a six-case union in which each case wraps
 * one record for its kind, and the choice and text records share SurveyQuestionCommon for text,
 * help and display. SurveyQuestionType repeats the six cases without content. GetQuestionType
 * finds the matching kind by using the question's tag as an index into a shared array, so both
 * unions must keep the same case order. QuestionOption holds what a choice question offers;
 * OptionParam is a picked option as handed in, and ToResponseOption turns it into the
 * ResponseOption a response keeps.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// The six kinds of question, each with its own record (RatingQuestion, DateQuestion and
    /// ImageQuestion stand in Survey.cs).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class SurveyQuestion : StructuralUnion<SurveyQuestion>
    {
        /// <summary>
        /// The constructor is internal, so the only case classes are the six nested below, with
        /// tags 0 to 5.
        /// </summary>
        internal SurveyQuestion(int _tag) : base(_tag) { }

        /// <summary>
        /// These numbers are also indexes into SurveyQuestionType._unique. For example, Rating is 3
        /// here, and GetQuestionType on a Rating question reads _unique[3], which is
        /// RatingQuestionType.
        /// </summary>
        public static class Tags
        {
            public const int SingleChoice = 0;
            public const int MultiChoice = 1;
            public const int SingleText = 2;
            public const int Rating = 3;
            public const int Date = 4;
            public const int Image = 5;
        }

        /// <summary>
        /// The case constructors are internal, so these factories are the public way to build a
        /// question.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static SurveyQuestion NewSingleChoice(SingleOptionQuestion item) { return new SingleChoice(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static SurveyQuestion NewMultiChoice(MultiOptionQuestion item) { return new MultiChoice(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static SurveyQuestion NewSingleText(SingleTextQuestion item) { return new SingleText(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static SurveyQuestion NewRating(RatingQuestion item) { return new Rating(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static SurveyQuestion NewDate(DateQuestion item) { return new Date(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static SurveyQuestion NewImage(ImageQuestion item) { return new Image(item); }

        /// <summary>
        /// Each test compares _tag with the constant its case class passes to base.
        /// </summary>
        public bool IsSingleChoice => _tag == 0;
        public bool IsMultiChoice => _tag == 1;
        public bool IsSingleText => _tag == 2;
        public bool IsRating => _tag == 3;
        public bool IsDate => _tag == 4;
        public bool IsImage => _tag == 5;

        /// <summary>
        /// The kind alone, as a response item records it.
        /// </summary>
        public SurveyQuestionType GetQuestionType => SurveyQuestionType.OfTag(_tag);

        /// <summary>
        /// Every case class below follows one pattern: a readonly record, an Item getter mapped as
        /// field 0 of its case, and CaseFields returning that record, so Fields() is {tag, record}.
        /// </summary>
        [Serializable]
        public sealed class SingleChoice : SurveyQuestion
        {
            internal readonly SingleOptionQuestion item;
            internal SingleChoice(SingleOptionQuestion item) : base(0) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public SingleOptionQuestion Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class MultiChoice : SurveyQuestion
        {
            internal readonly MultiOptionQuestion item;
            internal MultiChoice(MultiOptionQuestion item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public MultiOptionQuestion Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class SingleText : SurveyQuestion
        {
            internal readonly SingleTextQuestion item;
            internal SingleText(SingleTextQuestion item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public SingleTextQuestion Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class Rating : SurveyQuestion
        {
            internal readonly RatingQuestion item;
            internal Rating(RatingQuestion item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public RatingQuestion Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class Date : SurveyQuestion
        {
            internal readonly DateQuestion item;
            internal Date(DateQuestion item) : base(4) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public DateQuestion Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class Image : SurveyQuestion
        {
            internal readonly ImageQuestion item;
            internal Image(ImageQuestion item) : base(5) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public ImageQuestion Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// A question's kind without its content, in the same case order as SurveyQuestion.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SurveyQuestionType : StructuralUnion<SurveyQuestionType>
    {
        /// <summary>
        /// Holds six shared instances, one per case, each stored at the index equal to its own tag.
        /// That match is what lets OfTag and the properties below index the array directly.
        /// </summary>
        internal static readonly SurveyQuestionType[] _unique = { new SurveyQuestionType(0), new SurveyQuestionType(1), new SurveyQuestionType(2), new SurveyQuestionType(3), new SurveyQuestionType(4), new SurveyQuestionType(5) };

        internal SurveyQuestionType(int _tag) : base(_tag) { }

        /// <summary>
        /// There is no range check, so a tag outside 0 to 5 throws IndexOutOfRangeException. For
        /// example, a SingleText question has tag 2, and OfTag(2) returns SingleTextQuestionType.
        /// </summary>
        internal static SurveyQuestionType OfTag(int tag) { return _unique[tag]; }

        /// <summary>
        /// Each property returns an array element, so every read for one kind gives the same
        /// reference.
        /// </summary>
        public static SurveyQuestionType SingleChoiceQuestionType { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique[0]; } }
        public static SurveyQuestionType MultiChoiceQuestionType { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique[1]; } }
        public static SurveyQuestionType SingleTextQuestionType { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique[2]; } }
        public static SurveyQuestionType RatingQuestionType { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique[3]; } }
        public static SurveyQuestionType DateQuestionType { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique[4]; } }
        public static SurveyQuestionType ImageQuestionType { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get { return _unique[5]; } }
    }

    /// <summary>
    /// What every question has: its text, its help text and how the phone shows it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyQuestionCommon : StructuralRecord<SurveyQuestionCommon>
    {
        /// <summary>
        /// Each question record holds this record by reference, and FieldValues places it in slot 0
        /// of that record.
        /// </summary>
        internal string text;
        internal string help;
        internal QuestionDisplayType displayType;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Text => text;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Help => help;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public QuestionDisplayType DisplayType => displayType;

        public SurveyQuestionCommon(string text, string help, QuestionDisplayType displayType)
        {
            this.text = text;
            this.help = help;
            this.displayType = displayType;
        }

        internal override object[] FieldValues => new object[] { text, help, displayType };
    }

    /// <summary>
    /// Has the same field layout as MultiOptionQuestion; the two differ only by type and by which
    /// SurveyQuestion case wraps them.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SingleOptionQuestion : StructuralRecord<SingleOptionQuestion>
    {
        internal SurveyQuestionCommon common;
        /// <summary>
        /// Options are held in list order. Each option carries its own Order, and nothing here
        /// sorts them or checks that the orders match the list positions.
        /// </summary>
        internal FSharpList<QuestionOption> options;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionCommon Common => common;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<QuestionOption> Options => options;

        public SingleOptionQuestion(SurveyQuestionCommon common, FSharpList<QuestionOption> options)
        {
            this.common = common;
            this.options = options;
        }

        internal override object[] FieldValues => new object[] { common, options };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MultiOptionQuestion : StructuralRecord<MultiOptionQuestion>
    {
        internal SurveyQuestionCommon common;
        internal FSharpList<QuestionOption> options;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionCommon Common => common;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<QuestionOption> Options => options;

        public MultiOptionQuestion(SurveyQuestionCommon common, FSharpList<QuestionOption> options)
        {
            this.common = common;
            this.options = options;
        }

        internal override object[] FieldValues => new object[] { common, options };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SingleTextQuestion : StructuralRecord<SingleTextQuestion>
    {
        /// <summary>
        /// The field is named questionCommon but is exposed as Common and filled from the
        /// constructor's common parameter; FieldValues puts it in slot 0.
        /// </summary>
        internal SurveyQuestionCommon questionCommon;
        internal SingleTextValidation validation;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionCommon Common => questionCommon;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SingleTextValidation Validation => validation;

        public SingleTextQuestion(SurveyQuestionCommon common, SingleTextValidation validation)
        {
            questionCommon = common;
            this.validation = validation;
        }

        internal override object[] FieldValues => new object[] { questionCommon, validation };
    }

    /// <summary>
    /// One answer a choice question offers: its id, the text shown, the value recorded and its
    /// 1-based position among the question's options.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionOption : StructuralRecord<QuestionOption>
    {
        internal SurveyQuestionOptionId.T id;
        internal string text;
        internal string value;
        internal int order;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionOptionId.T Id => id;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Text => text;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Value => value;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int Order => order;

        /// <summary>
        /// text and value are adjacent string parameters, so passing them in swapped order compiles
        /// and stores shown text as the recorded value.
        /// </summary>
        public QuestionOption(SurveyQuestionOptionId.T id, string text, string value, int order)
        {
            this.id = id;
            this.text = text;
            this.value = value;
            this.order = order;
        }

        internal override object[] FieldValues => new object[] { id, text, value, order };
    }

    /// <summary>
    /// An option a scout picked, as the phone hands it in.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class OptionParam : StructuralRecord<OptionParam>
    {
        /// <summary>
        /// The only field; it is exposed through a property named SurveyQuestionOptionId, which has
        /// the same name as the id type's container.
        /// </summary>
        internal SurveyQuestionOptionId.T optionId;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionOptionId.T SurveyQuestionOptionId => optionId;

        public OptionParam(SurveyQuestionOptionId.T surveyQuestionOptionId)
        {
            optionId = surveyQuestionOptionId;
        }

        /// <summary>
        /// Builds a new ResponseOption on every read, carrying the same option id. The two records
        /// are separate types with the same single field, so one cannot be passed where the other
        /// is expected, and this property is the conversion.
        /// </summary>
        public ResponseOption ToResponseOption => new ResponseOption(optionId);

        internal override object[] FieldValues => new object[] { optionId };
    }

    /// <summary>
    /// An option as a response records it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ResponseOption : StructuralRecord<ResponseOption>
    {
        internal SurveyQuestionOptionId.T optionId;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionOptionId.T SurveyQuestionOptionId => optionId;

        public ResponseOption(SurveyQuestionOptionId.T surveyQuestionOptionId)
        {
            optionId = surveyQuestionOptionId;
        }

        /// <summary>
        /// One slot, the option id, so two ResponseOptions with the same id give matching Fields().
        /// </summary>
        internal override object[] FieldValues => new object[] { optionId };
    }
}
