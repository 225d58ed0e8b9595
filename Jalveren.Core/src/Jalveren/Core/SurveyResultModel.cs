/*
 * Holds the answer side of a survey: a result's stage and respondent, one QuestionResponseItem per
 * question with its typed answer, the whole SurveyResult record, and the screen and workflow
 * records built around a result. Data-free cases are shared instances kept in static fields or
 * _unique arrays indexed by tag. QuestionResponse, QuestionResponseItem and SurveyResult override
 * ordering, equality and hashing. Most of those overrides first compare the tag or a Leading(n)
 * prefix with FSharp.Core's generic comparers and call SurveyResultComparers for the rest.
 * GetByQuestionId is a linear search of a result's response list.
 */
using System;
using System.Collections;
using App.Logging;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Jalveren.Core
{
    /// <summary>
    /// Where a survey result stands: created from a live definition, being answered, approved.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class SurveyResultStatus : StructuralUnion<SurveyResultStatus>
    {
        /// <summary>
        /// One instance per case, indexed by tag and created once when the type initializes. The
        /// three properties return these, so every use of a case is the same object and no
        /// allocation happens per access.
        /// </summary>
        internal static readonly SurveyResultStatus[] _unique = { new SurveyResultStatus(0), new SurveyResultStatus(1), new SurveyResultStatus(2) };

        /// <summary>
        /// The constructor is internal, so no fourth stage can be created from outside the
        /// assembly.
        /// </summary>
        internal SurveyResultStatus(int _tag) : base(_tag) { }

        public static SurveyResultStatus SurveyResultInitialized { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique[0]; } }
        public static SurveyResultStatus SurveyResultInProgress { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique[1]; } }
        public static SurveyResultStatus SurveyResultApproved { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique[2]; } }

        /// <summary>
        /// Each Is... property tests the tag only; for example, SurveyResultInProgress has tag 1,
        /// so only IsSurveyResultInProgress is true.
        /// </summary>
        public bool IsSurveyResultInitialized => _tag == 0;
        public bool IsSurveyResultInProgress => _tag == 1;
        public bool IsSurveyResultApproved => _tag == 2;
    }

    /// <summary>
    /// Who answered: nobody named, or a respondent user.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class SurveyResultRespondent : StructuralUnion<SurveyResultRespondent>
    {
        /// <summary>
        /// A shared instance serves the data-free anonymous case. The class is not sealed because
        /// DefinedRespondent derives from it.
        /// </summary>
        internal static readonly SurveyResultRespondent _unique_AnonymousRespondent = new SurveyResultRespondent(0);

        internal SurveyResultRespondent(int _tag) : base(_tag) { }

        public static SurveyResultRespondent AnonymousRespondent { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_AnonymousRespondent; } }

        /// <summary>
        /// Each call creates a new DefinedRespondent, so two calls with the same user id give two
        /// distinct objects.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static SurveyResultRespondent NewDefinedRespondent(UserId.T item) { return new DefinedRespondent(item); }

        public bool IsAnonymousRespondent => _tag == 0;
        public bool IsDefinedRespondent => _tag == 1;

        [Serializable]
        public sealed class DefinedRespondent : SurveyResultRespondent
        {
            /// <summary>
            /// The user id is set once in the constructor and exposed through Item.
            /// </summary>
            internal readonly UserId.T item;
            internal DefinedRespondent(UserId.T item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public UserId.T Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// Whether a question still needs an answer, was skipped by a skip rule, or was answered
    /// (SurveyHelper reads tag 1 as a skipped screen and tag 2 as a completed one).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class QuestionResponseStatus : StructuralUnion<QuestionResponseStatus>
    {
        /// <summary>
        /// One shared instance per status, indexed by tag; the three properties below return these.
        /// </summary>
        internal static readonly QuestionResponseStatus[] _unique = { new QuestionResponseStatus(0), new QuestionResponseStatus(1), new QuestionResponseStatus(2) };

        internal QuestionResponseStatus(int _tag) : base(_tag) { }

        public static QuestionResponseStatus Unanswered { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique[0]; } }
        /// <summary>
        /// SettoSkipped has tag 1, between Unanswered (0) and Answered (2). Its Is... property
        /// tests that tag.
        /// </summary>
        public static QuestionResponseStatus SettoSkipped { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique[1]; } }
        public static QuestionResponseStatus Answered { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique[2]; } }

        public bool IsUnanswered => _tag == 0;
        public bool IsSettoSkipped => _tag == 1;
        public bool IsAnswered => _tag == 2;
    }

    /// <summary>
    /// A scout's remark on one question, where the question's rules allow one.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class QuestionComment : StructuralUnion<QuestionComment>
    {
        /// <summary>
        /// NoComment carries no text and is a single shared instance.
        /// </summary>
        internal static readonly QuestionComment _unique_NoComment = new QuestionComment(0);

        internal QuestionComment(int _tag) : base(_tag) { }

        public static QuestionComment NoComment { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_NoComment; } }

        /// <summary>
        /// NewComment stores the string as given, with no null or blank check, so a Comment case
        /// can hold either.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static QuestionComment NewComment(string item) { return new Comment(item); }

        public bool IsNoComment => _tag == 0;
        public bool IsComment => _tag == 1;

        [Serializable]
        public sealed class Comment : QuestionComment
        {
            internal readonly string item;
            internal Comment(string item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public string Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// Each answer payload record below stores its constructor arguments unchanged in get-only
    /// properties, and its FieldValues lists them in Field order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionResponseText : StructuralRecord<QuestionResponseText>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Text { get; }

        public QuestionResponseText(string text) { Text = text; }

        internal override object[] FieldValues => new object[] { Text };
    }

    /// <summary>
    /// Holds one chosen ResponseOption exactly as passed in; nothing here checks that it belongs to
    /// the question.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionResponseSingleOption : StructuralRecord<QuestionResponseSingleOption>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public ResponseOption SelectedOption { get; }

        public QuestionResponseSingleOption(ResponseOption selectedOption) { SelectedOption = selectedOption; }

        internal override object[] FieldValues => new object[] { SelectedOption };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionResponseMultiOption : StructuralRecord<QuestionResponseMultiOption>
    {
        /// <summary>
        /// An F# list kept in the order supplied. An empty list is a valid value with no options
        /// selected, and duplicates are not removed here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<ResponseOption> SelectedOption { get; }

        public QuestionResponseMultiOption(FSharpList<ResponseOption> selectedOption) { SelectedOption = selectedOption; }

        internal override object[] FieldValues => new object[] { SelectedOption };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionResponseRating : StructuralRecord<QuestionResponseRating>
    {
        /// <summary>
        /// Any int is accepted; this record sets no range for the rating.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int Rating { get; }

        public QuestionResponseRating(int rating) { Rating = rating; }

        internal override object[] FieldValues => new object[] { Rating };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionResponseDate : StructuralRecord<QuestionResponseDate>
    {
        /// <summary>
        /// The date is kept with whatever DateTimeKind the caller gave it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DateTime Date { get; }

        public QuestionResponseDate(DateTime date) { Date = date; }

        internal override object[] FieldValues => new object[] { Date };
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionResponseImage : StructuralRecord<QuestionResponseImage>
    {
        /// <summary>
        /// Name and type are plain strings stored as given, with no format check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ImageName { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ImageType { get; }

        public QuestionResponseImage(string imageName, string imageType)
        {
            ImageName = imageName;
            ImageType = imageType;
        }

        internal override object[] FieldValues => new object[] { ImageName, ImageType };
    }

    /// <summary>
    /// The answer to one question, one case per question kind (the phone's
    /// QuestionScreenResponseType numbers them the same). Ordered, compared and hashed by
    /// SurveyResultComparers; different cases order by tag.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class QuestionResponse : StructuralUnion<QuestionResponse>
    {
        /// <summary>
        /// The data-free NoResponse case is one shared instance.
        /// </summary>
        internal static readonly QuestionResponse _unique_NoResponse = new QuestionResponse(0);

        internal QuestionResponse(int _tag) : base(_tag) { }

        public static QuestionResponse NoResponse { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_NoResponse; } }

        /// <summary>
        /// Each factory creates a new case object holding the given payload record, with tags 1 to
        /// 6 in factory order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static QuestionResponse NewTextResponse(QuestionResponseText item) { return new TextResponse(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static QuestionResponse NewSingleOptionResponse(QuestionResponseSingleOption item) { return new SingleOptionResponse(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static QuestionResponse NewMultiOptionResponse(QuestionResponseMultiOption item) { return new MultiOptionResponse(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static QuestionResponse NewRatingResponse(QuestionResponseRating item) { return new RatingResponse(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        public static QuestionResponse NewDateResponse(QuestionResponseDate item) { return new DateResponse(item); }

        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        public static QuestionResponse NewImageResponse(QuestionResponseImage item) { return new ImageResponse(item); }

        /// <summary>
        /// These properties test the tag only, so they agree with the case classes' base(n) values.
        /// </summary>
        public bool IsNoResponse => _tag == 0;
        public bool IsTextResponse => _tag == 1;
        public bool IsSingleOptionResponse => _tag == 2;
        public bool IsMultiOptionResponse => _tag == 3;
        public bool IsRatingResponse => _tag == 4;
        public bool IsDateResponse => _tag == 5;
        public bool IsImageResponse => _tag == 6;

        /// <summary>
        /// Any response compares greater than null. Different cases order by the difference of
        /// their tags; for example, TextResponse (1) against DateResponse (5) gives -4. Only pairs
        /// from the same case reach SurveyResultComparers.
        /// </summary>
        public override int CompareTo(QuestionResponse obj)
        {
            if (obj == null) return 1;
            return _tag != obj._tag ? _tag - obj._tag : SurveyResultComparers.CompareQuestionResponses(this, obj, null);
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is not a QuestionResponse. A null obj
        /// casts to null and yields 1. For same-tag pairs the caller's comparer is passed on.
        /// </summary>
        public override int CompareTo(object obj, IComparer comp)
        {
            QuestionResponse other = (QuestionResponse)obj;
            if (other == null) return 1;
            return _tag != other._tag ? _tag - other._tag : SurveyResultComparers.CompareQuestionResponsesWith(comp, this, other, null);
        }

        /// <summary>
        /// The whole hash, tag included, comes from HashQuestionResponse with the caller's
        /// comparer.
        /// </summary>
        public override int GetHashCode(IEqualityComparer comp)
        {
            return SurveyResultComparers.HashQuestionResponse(comp, this, null);
        }

        /// <summary>
        /// The as cast gives null for other types, so those compare unequal. The tag check means
        /// the comparers see only pairs from the same case.
        /// </summary>
        public override bool Equals(object obj, IEqualityComparer comp)
        {
            QuestionResponse other = obj as QuestionResponse;
            return other != null && _tag == other._tag && SurveyResultComparers.QuestionResponsesEqual(this, other, comp, null);
        }

        /// <summary>
        /// Unlike the overload above, this one does no null or tag check of its own. It returns
        /// whatever QuestionResponseValuesEqual gives.
        /// </summary>
        public override bool Equals(QuestionResponse obj)
        {
            return SurveyResultComparers.QuestionResponseValuesEqual(this, obj, null);
        }

        /// <summary>
        /// The six case classes share one shape: a readonly payload field set by an internal
        /// constructor, an Item property, and a one-element CaseFields array.
        /// </summary>
        [Serializable]
        public sealed class TextResponse : QuestionResponse
        {
            internal readonly QuestionResponseText item;
            internal TextResponse(QuestionResponseText item) : base(1) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public QuestionResponseText Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class SingleOptionResponse : QuestionResponse
        {
            internal readonly QuestionResponseSingleOption item;
            internal SingleOptionResponse(QuestionResponseSingleOption item) : base(2) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public QuestionResponseSingleOption Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class MultiOptionResponse : QuestionResponse
        {
            internal readonly QuestionResponseMultiOption item;
            internal MultiOptionResponse(QuestionResponseMultiOption item) : base(3) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public QuestionResponseMultiOption Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class RatingResponse : QuestionResponse
        {
            internal readonly QuestionResponseRating item;
            internal RatingResponse(QuestionResponseRating item) : base(4) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            public QuestionResponseRating Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class DateResponse : QuestionResponse
        {
            internal readonly QuestionResponseDate item;
            internal DateResponse(QuestionResponseDate item) : base(5) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            public QuestionResponseDate Item => item;

            internal override object[] CaseFields => new object[] { item };
        }

        [Serializable]
        public sealed class ImageResponse : QuestionResponse
        {
            internal readonly QuestionResponseImage item;
            internal ImageResponse(QuestionResponseImage item) : base(6) { this.item = item; }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            public QuestionResponseImage Item => item;

            internal override object[] CaseFields => new object[] { item };
        }
    }

    /// <summary>
    /// One question's place in a result: its answer, status, photo and comment. Ordered, compared
    /// and hashed by SurveyResultComparers after the three ids.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class QuestionResponseItem : StructuralRecord<QuestionResponseItem>
    {
        /// <summary>
        /// Field 0 identifies this response item itself, while questionId (field 1) is the survey
        /// item it answers.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyQuestionResultId.T questionResponseId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SurveyItemId.T questionId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SurveyQuestionType questionType { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public QuestionResponseStatus status { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public QuestionResponse response { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public QuestionResponseAttachment attachment { get; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public QuestionComment comment { get; }

        /// <summary>
        /// All seven values are stored as given, with no null checks and no check that the response
        /// case fits questionType.
        /// </summary>
        public QuestionResponseItem(SurveyQuestionResultId.T questionResponseId, SurveyItemId.T questionId, SurveyQuestionType questionType,
            QuestionResponseStatus status, QuestionResponse response, QuestionResponseAttachment attachment, QuestionComment comment)
        {
            this.questionResponseId = questionResponseId;
            this.questionId = questionId;
            this.questionType = questionType;
            this.status = status;
            this.response = response;
            this.attachment = attachment;
            this.comment = comment;
        }

        /// <summary>
        /// The values are listed in the order of Field indexes 0 to 6.
        /// </summary>
        internal override object[] FieldValues => new object[] { questionResponseId, questionId, questionType, status, response, attachment, comment };

        /// <summary>
        /// Leading(3) of both items is compared with the generic comparer. A nonzero result decides
        /// the order, and only a tie calls CompareQuestionResponseItems.
        /// </summary>
        public override int CompareTo(QuestionResponseItem obj)
        {
            if (obj == null) return 1;
            int c = LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, Leading(3), obj.Leading(3));
            return c != 0 ? c : SurveyResultComparers.CompareQuestionResponseItems(this, obj, null);
        }

        /// <summary>
        /// This overload compares the prefix with the caller's comparer. A negative c returns at
        /// once. A zero or positive c is passed to CompareQuestionResponseItemsWith, together with
        /// both items, so that call decides every non-negative case.
        /// </summary>
        public override int CompareTo(object obj, IComparer comp)
        {
            QuestionResponseItem other = (QuestionResponseItem)obj;
            if (other == null) return 1;
            int c = LanguagePrimitives.GenericComparisonWithComparer(comp, Leading(3), other.Leading(3));
            return c < 0 ? c : SurveyResultComparers.CompareQuestionResponseItemsWith(comp, this, other, c, null);
        }

        /// <summary>
        /// The hash is computed entirely by HashQuestionResponseItem with the caller's comparer.
        /// </summary>
        public override int GetHashCode(IEqualityComparer comp)
        {
            return SurveyResultComparers.HashQuestionResponseItem(comp, this, null);
        }

        /// <summary>
        /// A non-item obj gives false; otherwise the decision rests entirely on
        /// QuestionResponseItemsEqual.
        /// </summary>
        public override bool Equals(object obj, IEqualityComparer comp)
        {
            QuestionResponseItem other = obj as QuestionResponseItem;
            return other != null && SurveyResultComparers.QuestionResponseItemsEqual(this, other, comp, null);
        }
    }

    /// <summary>
    /// Where the phone was when a result was submitted.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Coordinates : StructuralRecord<Coordinates>
    {
        /// <summary>
        /// Decimal values are stored as given, with no range check; a latitude of 91 would be
        /// accepted.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public decimal Latitude { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public decimal Longitude { get; }

        public Coordinates(decimal latitude, decimal longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        internal override object[] FieldValues => new object[] { Latitude, Longitude };
    }

    /// <summary>
    /// A scout's answers to one survey: who, where, on which route or task, when, and a response
    /// item per question. The phone stores it and pushes it to the server as JSON. Ordered and
    /// compared by SurveyResultComparers after the leading fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyResult : StructuralRecord<SurveyResult>
    {
        /// <summary>
        /// The properties keep lower-case names. Their Field indexes, 0 to 13, follow constructor
        /// order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyResultId.T surveyResultId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SurveyId.T surveyId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public SurveyResultStatus surveyStage { get; }

        /// <summary>
        /// A null reference is how FSharp.Core represents None for FSharpOption. Test with IsSome
        /// or IsNone, or use the Option module, rather than reading Value directly.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<UserId.T> scoutId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<LocationId.T> locationId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public SurveyResultRespondent respondent { get; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpOption<RouteId.T> routeId { get; }

        /// <summary>
        /// startDate always has a value, while endDate and submittedDate are optional.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public DateTime startDate { get; }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpOption<DateTime> endDate { get; }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpOption<DateTime> submittedDate { get; }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpOption<Coordinates> coordinates { get; }

        /// <summary>
        /// The list's order is the order in which GetByQuestionId searches.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public FSharpList<QuestionResponseItem> questionResponseItems { get; }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public FSharpOption<ScoutTaskId.T> scoutTaskId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public ClientId.T clientId { get; }

        /// <summary>
        /// All fourteen values are stored as given; the constructor derives nothing and checks
        /// nothing.
        /// </summary>
        public SurveyResult(SurveyResultId.T surveyResultId, SurveyId.T surveyId, SurveyResultStatus surveyStage, FSharpOption<UserId.T> scoutId,
            FSharpOption<LocationId.T> locationId, SurveyResultRespondent respondent, FSharpOption<RouteId.T> routeId, DateTime startDate,
            FSharpOption<DateTime> endDate, FSharpOption<DateTime> submittedDate, FSharpOption<Coordinates> coordinates,
            FSharpList<QuestionResponseItem> questionResponseItems, FSharpOption<ScoutTaskId.T> scoutTaskId, ClientId.T clientId)
        {
            this.surveyResultId = surveyResultId;
            this.surveyId = surveyId;
            this.surveyStage = surveyStage;
            this.scoutId = scoutId;
            this.locationId = locationId;
            this.respondent = respondent;
            this.routeId = routeId;
            this.startDate = startDate;
            this.endDate = endDate;
            this.submittedDate = submittedDate;
            this.coordinates = coordinates;
            this.questionResponseItems = questionResponseItems;
            this.scoutTaskId = scoutTaskId;
            this.clientId = clientId;
        }

        /// <summary>
        /// The values are listed in Field order 0 to 13.
        /// </summary>
        internal override object[] FieldValues => new object[] { surveyResultId, surveyId, surveyStage, scoutId, locationId, respondent, routeId,
            startDate, endDate, submittedDate, coordinates, questionResponseItems, scoutTaskId, clientId };

        /// <summary>
        /// The response item of the question with this id, None when the result holds none.
        /// </summary>
        public FSharpOption<QuestionResponseItem> GetByQuestionId(SurveyItemId.T questionId)
        {
            // ListModule.TryFind walks the list from its head and returns Some of the first item
            // the MatchItemId predicate accepts. If two items match, the earlier one wins, and an
            // empty list gives None. The cost grows with the number of items.
            return ListModule.TryFind(new SurveyResultComparers.MatchItemId(questionId), questionResponseItems);
        }

        /// <summary>
        /// Any result compares greater than null. Leading(5) is compared first with the generic
        /// comparer, and only a tie goes to CompareSurveyResults.
        /// </summary>
        public override int CompareTo(SurveyResult obj)
        {
            if (obj == null) return 1;
            int c = LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, Leading(5), obj.Leading(5));
            return c != 0 ? c : SurveyResultComparers.CompareSurveyResults(this, obj, null);
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-SurveyResult. A null obj yields 1. The
        /// caller's comparer is used for both the prefix and the rest.
        /// </summary>
        public override int CompareTo(object obj, IComparer comp)
        {
            SurveyResult other = (SurveyResult)obj;
            if (other == null) return 1;
            int c = LanguagePrimitives.GenericComparisonWithComparer(comp, Leading(5), other.Leading(5));
            return c != 0 ? c : SurveyResultComparers.CompareSurveyResultsWith(comp, this, other, null);
        }

        /// <summary>
        /// A non-SurveyResult obj gives false. Otherwise Leading(6) is compared with the caller's
        /// comparer, and SurveyResultsEqual runs only when that prefix is equal.
        /// </summary>
        public override bool Equals(object obj, IEqualityComparer comp)
        {
            SurveyResult other = obj as SurveyResult;
            return other != null && LanguagePrimitives.GenericEqualityWithComparer(comp, Leading(6), other.Leading(6))
                && SurveyResultComparers.SurveyResultsEqual(this, other, comp, null);
        }

        /// <summary>
        /// Uses FSharp.Core's ER equality comparer, which treats NaN as equal to itself, over a
        /// shorter Leading(4) prefix. When that prefix is equal, SurveyResultsStructurallyEqual
        /// decides.
        /// </summary>
        public override bool Equals(SurveyResult obj)
        {
            return obj != null && LanguagePrimitives.GenericEqualityWithComparer(LanguagePrimitives.GenericEqualityERComparer, Leading(4), obj.Leading(4))
                && SurveyResultComparers.SurveyResultsStructurallyEqual(this, obj, null);
        }
    }

    /// <summary>
    /// Whether a screen (a form, or a question straight under a section) still needs answers.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ScreenStatus : StructuralUnion<ScreenStatus>
    {
        /// <summary>
        /// Four shared instances, indexed by tag, are returned by the properties below.
        /// </summary>
        internal static readonly ScreenStatus[] _unique = { new ScreenStatus(0), new ScreenStatus(1), new ScreenStatus(2), new ScreenStatus(3) };

        internal ScreenStatus(int _tag) : base(_tag) { }

        public static ScreenStatus ScreenPending { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique[0]; } }
        public static ScreenStatus ScreenSkipped { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique[1]; } }
        public static ScreenStatus ScreenCompleted { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique[2]; } }
        /// <summary>
        /// Unknown has tag 3, after the three workflow states, so IsUnknown is true only for this
        /// instance.
        /// </summary>
        public static ScreenStatus Unknown { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique[3]; } }

        public bool IsScreenPending => _tag == 0;
        public bool IsScreenSkipped => _tag == 1;
        public bool IsScreenCompleted => _tag == 2;
        public bool IsUnknown => _tag == 3;
    }

    /// <summary>
    /// One screen of the survey in workflow order: its item, 0-based position, status, the
    /// question ids it shows and its section's title and order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ScreenInfo : StructuralRecord<ScreenInfo>
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyItemId.T Id { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Position { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ScreenStatus ScreenStatus { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpList<SurveyItemId.T> ItemIds { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string SectionTitle { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int SectionOrder { get; }

        /// <summary>
        /// All values are stored as given. Position, SectionTitle and SectionOrder are not checked
        /// against the definition or the list.
        /// </summary>
        public ScreenInfo(SurveyItemId.T id, int position, ScreenStatus screenStatus, FSharpList<SurveyItemId.T> itemIds, string sectionTitle, int sectionOrder)
        {
            Id = id;
            Position = position;
            ScreenStatus = screenStatus;
            ItemIds = itemIds;
            SectionTitle = sectionTitle;
            SectionOrder = sectionOrder;
        }

        internal override object[] FieldValues => new object[] { Id, Position, ScreenStatus, ItemIds, SectionTitle, SectionOrder };
    }

    /// <summary>
    /// A result with its definition, as the screen flow shows it: the screens with their status,
    /// the first pending one, the counts, and the respondent, location and route names.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SurveyResultWorkflowWrapper : StructuralRecord<SurveyResultWorkflowWrapper>
    {
        /// <summary>
        /// The definition and the result are held side by side; this record does not check that
        /// surveyResult.surveyId matches the definition.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public SurveyDefinition SurveyDefinition { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public SurveyResult SurveyResult { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<ScreenInfo> Screens { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<ScreenInfo> CurrentScreen { get; }

        /// <summary>
        /// The three counts are stored as passed. They are not derived from Screens and do not
        /// follow it, so whoever builds or changes a wrapper keeps them consistent.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int TotalNoScreens { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int RemainingScreens { get; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public int CompletedScreens { get; }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public string RespondentName { get; }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public string LocationName { get; }

        /// <summary>
        /// A plain Guid, unlike the optional LocationId.T on SurveyResult, so this field always
        /// holds a value even when the result has no location.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public Guid LocationId { get; }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public string RouteName { get; }

        /// <summary>
        /// Eleven values are stored as given, in Field order 0 to 10. CurrentScreen is not checked
        /// to be one of the Screens.
        /// </summary>
        public SurveyResultWorkflowWrapper(SurveyDefinition surveyDefinition, SurveyResult surveyResult, FSharpList<ScreenInfo> screens,
            FSharpOption<ScreenInfo> currentScreen, int totalNoScreens, int remainingScreens, int completedScreens, string respondentName,
            string locationName, Guid locationId, string routeName)
        {
            SurveyDefinition = surveyDefinition;
            SurveyResult = surveyResult;
            Screens = screens;
            CurrentScreen = currentScreen;
            TotalNoScreens = totalNoScreens;
            RemainingScreens = remainingScreens;
            CompletedScreens = completedScreens;
            RespondentName = respondentName;
            LocationName = locationName;
            LocationId = locationId;
            RouteName = routeName;
        }

        /// <summary>
        /// The values are listed in the order of Field indexes 0 to 10.
        /// </summary>
        internal override object[] FieldValues => new object[] { SurveyDefinition, SurveyResult, Screens, CurrentScreen, TotalNoScreens,
            RemainingScreens, CompletedScreens, RespondentName, LocationName, LocationId, RouteName };
    }
}
