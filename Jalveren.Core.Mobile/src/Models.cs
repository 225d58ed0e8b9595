/*
 * Defines the data a mobile survey client passes around: a generic, immutable OperationResult<R>
 * that pairs a value with failure messages and a status, plus mutable, serializable classes for
 * question screens, captured answers, workflow progress, result summaries and geolocation. A
 * question screen (ScreenQuestions) holds an array of ScreenQuestionItem subclasses, and each
 * subclass adds a SavedAnswer typed for its kind of question. Answers go back as
 * ScreenResponseItem subclasses, and each one reports a fixed QuestionScreenResponseType, so
 * consumers can switch on that value instead of testing types. SurveyResultSummary nests a
 * workflow item and summary screens, which in turn nest summary questions. Apart from
 * OperationResult, every type is a plain property bag with no validation, so callers must keep any
 * rule that links fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Jalveren.Core.Mobile
{
  /// <summary>
  /// The fields are set only in the constructor. Equality, ordering and hashing are structural over
  /// result, failMessages and status, using the F# LanguagePrimitives generic comparers, so two
  /// arrays holding the same strings in the same order count as equal even when they are different
  /// array objects.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class OperationResult<R> : IEquatable<OperationResult<R>>, IStructuralEquatable, IComparable<OperationResult<R>>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The result value is meaningful when the status is OK. FailResult leaves it as default(R),
    /// which is null for reference types and zero for value types.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal R result;
    /// <summary>
    /// OkResult sets this to an empty array, not null. AddFailMessage depends on it being non-null,
    /// because Enumerable.Concat throws ArgumentNullException when its source is null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string[] failMessages;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal OperationStatus status;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public R Result
    {
      get
      {
        return this.result;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string[] FailMessages
    {
      get
      {
        return this.failMessages;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public OperationStatus Status
    {
      get
      {
        return this.status;
      }
    }

    /// <summary>
    /// The array reference is stored without copying. A caller that keeps the array and later
    /// changes its elements also changes this instance's messages, and with them its hash and
    /// equality.
    /// </summary>
    public OperationResult(R result, string[] failMessages, OperationStatus status)
    {
      this.result = result;
      this.failMessages = failMessages;
      this.status = status;
    }

    /// <summary>
    /// The F# "%+A" format prints the record structurally, with its field values, rather than only
    /// the type name.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OperationResult<R>, string>>(new PrintfFormat<FSharpFunc<OperationResult<R>, string>, Unit, string, string, OperationResult<R>>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Fields are compared in order: result, then failMessages, then status, and the first nonzero
    /// result wins. For example, with equal Result values and messages ["a"] versus ["b"], the
    /// array comparison returns a negative value before status is ever looked at. A null argument
    /// sorts before any instance, so the method returns 1 for it.
    /// </summary>
    public int CompareTo(OperationResult<R> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num1;
          // num1 and num2 hold the same value, so the two tests below amount to "return it if
          // nonzero".
          int num2 = num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<R>(LanguagePrimitives.GenericComparer, this.result, obj.result);
          if (num1 < 0)
            return num2;
          if (num2 > 0)
            return num2;
          int num3 = num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, this.failMessages, obj.failMessages);
          if (num1 < 0)
            return num3;
          if (num3 > 0)
            return num3;

          // Status is compared by its underlying enum value, not by name.
          OperationStatus operationStatus = this.status;
          OperationStatus status = obj.status;
          if (operationStatus < status)
            return -1;
          return operationStatus > status ? 1 : 0;
        }
        return 1;
      }
      if (obj != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// The cast throws InvalidCastException when obj is not an OperationResult&lt;R&gt;. A null
    /// argument casts to null and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((OperationResult<R>) obj);
    }

    /// <summary>
    /// Works like CompareTo(OperationResult&lt;R&gt;), except that the supplied comparer is used
    /// for result and failMessages. Status is still compared numerically, whatever comparer is
    /// passed.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      OperationResult<R> operationResult = (OperationResult<R>) obj;
      if (this != null)
      {

        if ((OperationResult<R>) obj != null)
        {
          int num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<R>(comp, this.result, operationResult.result);
          if (num1 < 0)
            return num1;
          if (num1 > 0)
            return num1;
          int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, this.failMessages, operationResult.failMessages);
          if (num2 < 0)
            return num2;
          if (num2 > 0)
            return num2;

          OperationStatus operationStatus = this.status;
          OperationStatus status = operationResult.status;
          if (operationStatus < status)
            return -1;
          return operationStatus > status ? 1 : 0;
        }
        return 1;
      }
      if ((OperationResult<R>) obj != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// The fields are folded in the reverse of the comparison order: status first, then
    /// failMessages, then result. Each step computes constant + fieldHash + (previous &lt;&lt; 6) +
    /// (previous &gt;&gt; 2). Because previous starts at 0, the first step reduces to constant +
    /// (int)status.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        int hash1 = -1640531527 + (int) this.status + (num <<  6) + (num >> 2);
        int hash2 = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, this.failMessages) + (hash1 <<  6) + (hash1 >> 2);
        R result = this.result;

        // The supplied comparer also hashes result, so equal values under that comparer produce
        // equal contributions here.
        int generic = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<R>(comp, result);
        int num1 = -1640531527 + generic + (hash2 << 6) + (hash2 >> 2);
        return num1;
      }
      return 0;
    }

    /// <summary>
    /// Uses the F# GenericEqualityComparer, so the message array's contents, not its reference,
    /// feed into the hash.
    /// </summary>
    public override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false when obj is null or not an OperationResult&lt;R&gt;. Otherwise it checks
    /// result, then failMessages, then status with the supplied comparer, and stops at the first
    /// mismatch.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        OperationResult<R> operationResult = obj as OperationResult<R>;
        if (operationResult != null)
        {
          R result = this.result;
          R other = operationResult.result;
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<R>(comp, result, other))
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, this.failMessages, operationResult.failMessages))
              return this.status == operationResult.status;
            return false;
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    /// <summary>
    /// Returns a new instance and leaves this one unchanged. The result is kept and the status is
    /// forced to Fail, even if it was OK. For example, OkResult(5).AddFailMessage("x") gives Result
    /// 5, FailMessages ["x"] and status Fail. The message array is copied into a new array of
    /// length n + 1.
    /// </summary>
    public OperationResult<R> AddFailMessage(string message)
    {
      return new OperationResult<R>(this.result, Enumerable.ToArray<string>(Enumerable.Concat<string>((IEnumerable<string>) this.failMessages, (IEnumerable<string>) new string[1]
      {
        message
      })), OperationStatus.Fail);
    }

    /// <summary>
    /// The method is generic over its own TResult, independent of the class's R, so the return type
    /// follows the argument's type rather than the class it was called on. The message array is
    /// empty, which keeps a later AddFailMessage from throwing.
    /// </summary>
    public static OperationResult<TResult> OkResult<TResult>(TResult result)
    {
      return new OperationResult<TResult>(result, new string[0], OperationStatus.OK);
    }

    /// <summary>
    /// The messages array is stored as given, so a null array is accepted here, but a later
    /// AddFailMessage on that result would throw.
    /// </summary>
    public static OperationResult<R> FailResult(string[] messages)
    {
      return new OperationResult<R>(default (R), messages, OperationStatus.Fail);
    }

    /// <summary>
    /// Uses F# equivalence-relation equality, under which, for example, a NaN inside result equals
    /// itself. Field order and short-circuiting match Equals(object, IEqualityComparer).
    /// </summary>
    public bool Equals(OperationResult<R> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          R result1 = this.result;
          R result2 = obj.result;
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<R>(result1, result2))
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(this.failMessages, obj.failMessages))
              return this.status == obj.status;
            return false;
          }
          return false;
        }
        return false;
      }
      return !(obj != null);
    }

    /// <summary>
    /// Returns true only for an OperationResult with the same R. An instance with a different type
    /// argument always returns false, even when its fields look the same.
    /// </summary>
    public override bool Equals(object obj)
    {
      OperationResult<R> obj1 = obj as OperationResult<R>;
      if (obj1 != null)
        return this.Equals(obj1);
      return false;
    }
  }


  /// <summary>
  /// A plain mutable position. Nothing checks that latitude and longitude are in range or that the
  /// accuracy is non-negative.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class GeoRefPosition
  {
    internal double accuracyMeters;
    internal double latitude;
    internal double longitude;

    public double AccuracyMeters
    {
      get
      {
        return this.accuracyMeters;
      }
      set
      {
        this.accuracyMeters = value;
      }
    }

    public double Latitude
    {
      get
      {
        return this.latitude;
      }
      set
      {
        this.latitude = value;
      }
    }

    public double Longitude
    {
      get
      {
        return this.longitude;
      }
      set
      {
        this.longitude = value;
      }
    }
  }


  /// <summary>
  /// Abstract base for every question shown on a screen. It holds the metadata all questions share,
  /// plus the saved comment and image-attachment filename. Storage for the answer itself lives in
  /// each subclass.
  /// </summary>
  [Serializable]
  [AbstractClass]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public abstract class ScreenQuestionItem
  {
    internal Guid surveyItemId;
    internal Guid questionResponseItemId;
    /// <summary>
    /// Used as a position key, but nothing here keeps it unique among the items on a screen.
    /// </summary>
    internal int order;
    internal ScreenQuestionDisplayType displayType;
    internal bool isRequired;
    /// <summary>
    /// This flag goes with questionCommentMessage and savedQuestionComment, but the setters don't
    /// link them, so a saved comment can exist while comments are disabled.
    /// </summary>
    internal bool questionCommentEnabled;
    internal string questionCommentMessage;
    internal string questionHelp;
    /// <summary>
    /// Works the same way as the comment flag, for questionImageAttachmentMessage and
    /// savedQuestionImageAttachmentFilename.
    /// </summary>
    internal bool questionImageAttachmentEnabled;
    internal string questionImageAttachmentMessage;
    internal string questionText;
    internal string savedQuestionComment;
    internal string savedQuestionImageAttachmentFilename;

    public Guid SurveyItemId
    {
      get
      {
        return this.surveyItemId;
      }
      set
      {
        this.surveyItemId = value;
      }
    }

    public Guid QuestionResponseItemId
    {
      get
      {
        return this.questionResponseItemId;
      }
      set
      {
        this.questionResponseItemId = value;
      }
    }

    public int Order
    {
      get
      {
        return this.order;
      }
      set
      {
        this.order = value;
      }
    }

    public ScreenQuestionDisplayType DisplayType
    {
      get
      {
        return this.displayType;
      }
      set
      {
        this.displayType = value;
      }
    }

    public bool IsRequired
    {
      get
      {
        return this.isRequired;
      }
      set
      {
        this.isRequired = value;
      }
    }

    public bool QuestionCommentEnabled
    {
      get
      {
        return this.questionCommentEnabled;
      }
      set
      {
        this.questionCommentEnabled = value;
      }
    }

    public string QuestionCommentMessage
    {
      get
      {
        return this.questionCommentMessage;
      }
      set
      {
        this.questionCommentMessage = value;
      }
    }

    public string QuestionHelp
    {
      get
      {
        return this.questionHelp;
      }
      set
      {
        this.questionHelp = value;
      }
    }

    public bool QuestionImageAttachmentEnabled
    {
      get
      {
        return this.questionImageAttachmentEnabled;
      }
      set
      {
        this.questionImageAttachmentEnabled = value;
      }
    }

    public string QuestionImageAttachmentMessage
    {
      get
      {
        return this.questionImageAttachmentMessage;
      }
      set
      {
        this.questionImageAttachmentMessage = value;
      }
    }

    public string QuestionText
    {
      get
      {
        return this.questionText;
      }
      set
      {
        this.questionText = value;
      }
    }

    public string SavedQuestionComment
    {
      get
      {
        return this.savedQuestionComment;
      }
      set
      {
        this.savedQuestionComment = value;
      }
    }

    public string SavedQuestionImageAttachmentFilename
    {
      get
      {
        return this.savedQuestionImageAttachmentFilename;
      }
      set
      {
        this.savedQuestionImageAttachmentFilename = value;
      }
    }
  }


  /// <summary>
  /// The saved answer is a free-text string, and null means nothing has been saved.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ScreenTextQuestion : ScreenQuestionItem
  {
    internal string savedAnswer;

    public string SavedAnswer
    {
      get
      {
        return this.savedAnswer;
      }
      set
      {
        this.savedAnswer = value;
      }
    }
  }


  /// <summary>
  /// SurveyOptionId is the value that the single-option and multi-option questions store as their
  /// saved answers.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ScreenQuestionOption
  {
    internal Guid surveyOptionId;
    internal string text;
    internal int order;

    public Guid SurveyOptionId
    {
      get
      {
        return this.surveyOptionId;
      }
      set
      {
        this.surveyOptionId = value;
      }
    }

    public string Text
    {
      get
      {
        return this.text;
      }
      set
      {
        this.text = value;
      }
    }

    public int Order
    {
      get
      {
        return this.order;
      }
      set
      {
        this.order = value;
      }
    }
  }


  /// <summary>
  /// A null SavedAnswer means no option is selected. Nothing checks that a saved Guid matches an
  /// entry in Options.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ScreenSingleOptionQuestion : ScreenQuestionItem
  {
    internal Guid? savedAnswer;
    internal ScreenQuestionOption[] options;

    public Guid? SavedAnswer
    {
      get
      {
        return this.savedAnswer;
      }
      set
      {
        this.savedAnswer = value;
      }
    }

    public ScreenQuestionOption[] Options
    {
      get
      {
        return this.options;
      }
      set
      {
        this.options = value;
      }
    }
  }


  /// <summary>
  /// SavedAnswers holds the selected option ids. The array is not checked for duplicates or for
  /// membership in Options.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ScreenMultiOptionQuestion : ScreenQuestionItem
  {
    internal Guid[] savedAnswers;
    internal ScreenQuestionOption[] options;

    public Guid[] SavedAnswers
    {
      get
      {
        return this.savedAnswers;
      }
      set
      {
        this.savedAnswers = value;
      }
    }

    public ScreenQuestionOption[] Options
    {
      get
      {
        return this.options;
      }
      set
      {
        this.options = value;
      }
    }
  }


  /// <summary>
  /// Min, Max and SavedAnswer are not range-checked against each other, and a null SavedAnswer
  /// means the question is unanswered.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ScreenRatingQuestion : ScreenQuestionItem
  {
    internal int min;
    internal int max;
    internal int? savedAnswer;

    public int Min
    {
      get
      {
        return this.min;
      }
      set
      {
        this.min = value;
      }
    }

    public int Max
    {
      get
      {
        return this.max;
      }
      set
      {
        this.max = value;
      }
    }

    public int? SavedAnswer
    {
      get
      {
        return this.savedAnswer;
      }
      set
      {
        this.savedAnswer = value;
      }
    }
  }


  /// <summary>
  /// A null SavedAnswer means no date has been saved.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ScreenDateQuestion : ScreenQuestionItem
  {
    internal DateTime? savedAnswer;

    public DateTime? SavedAnswer
    {
      get
      {
        return this.savedAnswer;
      }
      set
      {
        this.savedAnswer = value;
      }
    }
  }


  /// <summary>
  /// The saved image is recorded only by its name and type strings.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ScreenImageQuestion : ScreenQuestionItem
  {
    internal string savedImageName;
    internal string savedImageType;

    public string SavedImageName
    {
      get
      {
        return this.savedImageName;
      }
      set
      {
        this.savedImageName = value;
      }
    }

    public string SavedImageType
    {
      get
      {
        return this.savedImageType;
      }
      set
      {
        this.savedImageType = value;
      }
    }
  }


  /// <summary>
  /// Describes one screen of a survey section. ScreenItems holds a mix of ScreenQuestionItem
  /// subclasses, so consumers must check the runtime type or DisplayType to reach each SavedAnswer.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ScreenQuestions
  {
    internal string sectionName;
    internal int sectionOrder;
    internal Guid surveyDefinitionId;
    internal Guid surveyResultId;
    internal Guid screenId;
    internal ScreenQuestionItem[] screenItems;
    internal ScreenCompletionStatus status;

    public string SectionName
    {
      get
      {
        return this.sectionName;
      }
      set
      {
        this.sectionName = value;
      }
    }

    public int SectionOrder
    {
      get
      {
        return this.sectionOrder;
      }
      set
      {
        this.sectionOrder = value;
      }
    }

    public Guid SurveyDefinitionId
    {
      get
      {
        return this.surveyDefinitionId;
      }
      set
      {
        this.surveyDefinitionId = value;
      }
    }

    public Guid SurveyResultId
    {
      get
      {
        return this.surveyResultId;
      }
      set
      {
        this.surveyResultId = value;
      }
    }

    public Guid ScreenId
    {
      get
      {
        return this.screenId;
      }
      set
      {
        this.screenId = value;
      }
    }

    /// <summary>
    /// The array is exposed directly, so changes to its elements are visible to every holder of
    /// this object.
    /// </summary>
    public ScreenQuestionItem[] ScreenItems
    {
      get
      {
        return this.screenItems;
      }
      set
      {
        this.screenItems = value;
      }
    }

    public ScreenCompletionStatus Status
    {
      get
      {
        return this.status;
      }
      set
      {
        this.status = value;
      }
    }
  }


  /// <summary>
  /// Abstract base for a submitted answer. Each concrete subclass overrides ResponseType with a
  /// constant that names its shape, and it carries the shared comment and photo attachment.
  /// </summary>
  [Serializable]
  [AbstractClass]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public abstract class ScreenResponseItem
  {
    internal Guid surveyQuestionResultId;
    internal string questionResponsePhotoAttachment;
    internal string questionComment;

    /// <summary>
    /// A getter with no setter, so the value is fixed by the subclass and does not travel as
    /// settable state.
    /// </summary>
    public abstract QuestionScreenResponseType ResponseType
    {
      get;
    }

    public Guid SurveyQuestionResultId
    {
      get
      {
        return this.surveyQuestionResultId;
      }
      set
      {
        this.surveyQuestionResultId = value;
      }
    }

    public string QuestionResponsePhotoAttachment
    {
      get
      {
        return this.questionResponsePhotoAttachment;
      }
      set
      {
        this.questionResponsePhotoAttachment = value;
      }
    }

    public string QuestionComment
    {
      get
      {
        return this.questionComment;
      }
      set
      {
        this.questionComment = value;
      }
    }
  }


  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public partial class Text_ScreenResponseItem : ScreenResponseItem
  {
    /// <summary>
    /// Marks this item as a text answer stored in TextResponse.
    /// </summary>
    public override QuestionScreenResponseType ResponseType => QuestionScreenResponseType.TextResponse;

    internal string textResponse;

    public string TextResponse
    {
      get
      {
        return this.textResponse;
      }
      set
      {
        this.textResponse = value;
      }
    }
  }


  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public partial class SingleOption_ScreenResponseItem : ScreenResponseItem
  {
    /// <summary>
    /// The selected option id is held as a string, unlike ScreenSingleOptionQuestion, which holds a
    /// Guid?, so moving between the two needs a conversion.
    /// </summary>
    public override QuestionScreenResponseType ResponseType => QuestionScreenResponseType.SingleOptionResponse;

    internal string selectedOptionIdResponse;

    public string SelectedOptionIdResponse
    {
      get
      {
        return this.selectedOptionIdResponse;
      }
      set
      {
        this.selectedOptionIdResponse = value;
      }
    }
  }


  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class MultiOption_ScreenResponseItem : ScreenResponseItem
  {
    /// <summary>
    /// The selected option ids are held as strings, while ScreenMultiOptionQuestion uses Guid[].
    /// </summary>
    internal string[] selectedOptionsIdResponse;

    public string[] SelectedOptionsIdResponse
    {
      get
      {
        return this.selectedOptionsIdResponse;
      }
      set
      {
        this.selectedOptionsIdResponse = value;
      }
    }

    public override QuestionScreenResponseType ResponseType
    {
      get
      {
        return QuestionScreenResponseType.MultiOptionResponse;
      }
    }
  }


  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public partial class Rating_ScreenResponseItem : ScreenResponseItem
  {
    public override QuestionScreenResponseType ResponseType => QuestionScreenResponseType.RatingResponse;

    /// <summary>
    /// The rating is a non-nullable int, so an unset rating reads as 0. The question side uses int?
    /// and can tell "unanswered" apart from a value.
    /// </summary>
    internal int ratingResponse;

    public int RatingResponse
    {
      get
      {
        return this.ratingResponse;
      }
      set
      {
        this.ratingResponse = value;
      }
    }
  }


  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class Date_ScreenResponseItem : ScreenResponseItem
  {
    /// <summary>
    /// The date is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
    /// than null.
    /// </summary>
    internal DateTime dateResponse;

    public DateTime DateResponse
    {
      get
      {
        return this.dateResponse;
      }
      set
      {
        this.dateResponse = value;
      }
    }

    public override QuestionScreenResponseType ResponseType
    {
      get
      {
        return QuestionScreenResponseType.DateResponse;
      }
    }
  }


  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public partial class Image_ScreenResponseItem : ScreenResponseItem
  {
    /// <summary>
    /// Marks this item as an image answer, described by the name and type strings below.
    /// </summary>
    public override QuestionScreenResponseType ResponseType => QuestionScreenResponseType.ImageResponse;

    internal string savedImageNameResponse;
    internal string savedImageTypeResponse;

    public string SavedImageNameResponse
    {
      get
      {
        return this.savedImageNameResponse;
      }
      set
      {
        this.savedImageNameResponse = value;
      }
    }

    public string SavedImageTypeResponse
    {
      get
      {
        return this.savedImageTypeResponse;
      }
      set
      {
        this.savedImageTypeResponse = value;
      }
    }
  }


  /// <summary>
  /// Tracks one survey result's progress along with its respondent, location and route labels. The
  /// three screen counters are set independently, and nothing keeps completed + remaining equal to
  /// the total.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class SurveyResultWorkflowItem
  {
    internal Guid surveyDefinitionId;
    internal string surveyName;
    internal Guid surveyResultId;
    internal int totalNoScreens;
    internal int remainingScreens;
    internal int completedScreens;
    internal DateTime dateStarted;
    internal ResultStatus status;
    /// <summary>
    /// Null when no next screen is set. DefaultScreenId is a non-nullable Guid, which a caller can
    /// use when this is null.
    /// </summary>
    internal Guid? nextScreenId;
    internal string respondentName;
    internal string respondentLabel;
    internal string locationName;
    internal Guid locationId;
    internal string locationLabel;
    internal string routeName;
    internal string routeLabel;
    internal Guid scoutTaskId;
    internal Guid defaultScreenId;

    public Guid SurveyDefinitionId
    {
      get
      {
        return this.surveyDefinitionId;
      }
      set
      {
        this.surveyDefinitionId = value;
      }
    }

    public string SurveyName
    {
      get
      {
        return this.surveyName;
      }
      set
      {
        this.surveyName = value;
      }
    }

    public Guid SurveyResultId
    {
      get
      {
        return this.surveyResultId;
      }
      set
      {
        this.surveyResultId = value;
      }
    }

    public int TotalNoScreens
    {
      get
      {
        return this.totalNoScreens;
      }
      set
      {
        this.totalNoScreens = value;
      }
    }

    public int RemainingScreens
    {
      get
      {
        return this.remainingScreens;
      }
      set
      {
        this.remainingScreens = value;
      }
    }

    public int CompletedScreens
    {
      get
      {
        return this.completedScreens;
      }
      set
      {
        this.completedScreens = value;
      }
    }

    public DateTime DateStarted
    {
      get
      {
        return this.dateStarted;
      }
      set
      {
        this.dateStarted = value;
      }
    }

    public ResultStatus Status
    {
      get
      {
        return this.status;
      }
      set
      {
        this.status = value;
      }
    }

    public Guid? NextScreenId
    {
      get
      {
        return this.nextScreenId;
      }
      set
      {
        this.nextScreenId = value;
      }
    }

    public string RespondentName
    {
      get
      {
        return this.respondentName;
      }
      set
      {
        this.respondentName = value;
      }
    }

    public string RespondentLabel
    {
      get
      {
        return this.respondentLabel;
      }
      set
      {
        this.respondentLabel = value;
      }
    }

    public string LocationName
    {
      get
      {
        return this.locationName;
      }
      set
      {
        this.locationName = value;
      }
    }

    public Guid LocationId
    {
      get
      {
        return this.locationId;
      }
      set
      {
        this.locationId = value;
      }
    }

    public string LocationLabel
    {
      get
      {
        return this.locationLabel;
      }
      set
      {
        this.locationLabel = value;
      }
    }

    public string RouteName
    {
      get
      {
        return this.routeName;
      }
      set
      {
        this.routeName = value;
      }
    }

    public string RouteLabel
    {
      get
      {
        return this.routeLabel;
      }
      set
      {
        this.routeLabel = value;
      }
    }

    public Guid ScoutTaskId
    {
      get
      {
        return this.scoutTaskId;
      }
      set
      {
        this.scoutTaskId = value;
      }
    }

    public Guid DefaultScreenId
    {
      get
      {
        return this.defaultScreenId;
      }
      set
      {
        this.defaultScreenId = value;
      }
    }
  }


  /// <summary>
  /// A read-only style view of one question in a summary, with the answer flattened into
  /// AnswerInText.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class SurveyResultSummaryQuestion
  {
    internal Guid surveyItemId;
    internal Guid questionResponseItemId;
    internal string questionText;
    internal string answerInText;
    internal ScreenQuestionDisplayType displayType;
    /// <summary>
    /// Stored as a settable field here, unlike ScreenResponseItem, where the response type is fixed
    /// by the subclass.
    /// </summary>
    internal QuestionScreenResponseType responseType;
    internal int order;
    internal bool isRequired;

    public Guid SurveyItemId
    {
      get
      {
        return this.surveyItemId;
      }
      set
      {
        this.surveyItemId = value;
      }
    }

    public Guid QuestionResponseItemId
    {
      get
      {
        return this.questionResponseItemId;
      }
      set
      {
        this.questionResponseItemId = value;
      }
    }

    public string QuestionText
    {
      get
      {
        return this.questionText;
      }
      set
      {
        this.questionText = value;
      }
    }

    public string AnswerInText
    {
      get
      {
        return this.answerInText;
      }
      set
      {
        this.answerInText = value;
      }
    }

    public ScreenQuestionDisplayType DisplayType
    {
      get
      {
        return this.displayType;
      }
      set
      {
        this.displayType = value;
      }
    }

    public QuestionScreenResponseType ResponseType
    {
      get
      {
        return this.responseType;
      }
      set
      {
        this.responseType = value;
      }
    }

    public int Order
    {
      get
      {
        return this.order;
      }
      set
      {
        this.order = value;
      }
    }

    public bool IsRequired
    {
      get
      {
        return this.isRequired;
      }
      set
      {
        this.isRequired = value;
      }
    }
  }


  /// <summary>
  /// One screen within a result summary, with its completion status and its summary questions.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class SurveyResultSummaryScreen
  {
    internal Guid surveyItemId;
    internal int order;
    internal ScreenCompletionStatus status;
    internal SurveyResultSummaryQuestion[] questions;
    /// <summary>
    /// ParentInfo and ParentOrder describe an enclosing grouping. Their values are whatever the
    /// code that fills this object assigns.
    /// </summary>
    internal string parentInfo;
    internal int parentOrder;

    public Guid SurveyItemId
    {
      get
      {
        return this.surveyItemId;
      }
      set
      {
        this.surveyItemId = value;
      }
    }

    public int Order
    {
      get
      {
        return this.order;
      }
      set
      {
        this.order = value;
      }
    }

    public ScreenCompletionStatus Status
    {
      get
      {
        return this.status;
      }
      set
      {
        this.status = value;
      }
    }

    public SurveyResultSummaryQuestion[] Questions
    {
      get
      {
        return this.questions;
      }
      set
      {
        this.questions = value;
      }
    }

    public string ParentInfo
    {
      get
      {
        return this.parentInfo;
      }
      set
      {
        this.parentInfo = value;
      }
    }

    public int ParentOrder
    {
      get
      {
        return this.parentOrder;
      }
      set
      {
        this.parentOrder = value;
      }
    }
  }


  /// <summary>
  /// Bundles a workflow item with its summary screens. Both references may be null until they are
  /// assigned.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class SurveyResultSummary
  {
    internal SurveyResultWorkflowItem workflowSummary;
    internal SurveyResultSummaryScreen[] screens;

    public SurveyResultWorkflowItem WorkflowSummary
    {
      get
      {
        return this.workflowSummary;
      }
      set
      {
        this.workflowSummary = value;
      }
    }

    public SurveyResultSummaryScreen[] Screens
    {
      get
      {
        return this.screens;
      }
      set
      {
        this.screens = value;
      }
    }
  }

  /// <summary>
  /// The distance is held as an int, so any fraction of a metre has to be rounded or truncated by
  /// whoever sets it.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class GeoFencingResult
  {
    internal int distanceInMetresBetweenPoints;

    public int DistanceInMetresBetweenPoints
    {
      get
      {
        return this.distanceInMetresBetweenPoints;
      }
      set
      {
        this.distanceInMetresBetweenPoints = value;
      }
    }
  }
}
