/*
 * Holds one question's answer while a screen is being edited. The abstract base carries the shared
 * state: the screen order, validation text, an optional photo and a comment. It also converts
 * between a stored photo filename and an ImageSource. Each subclass takes its question, order and
 * image directory in the constructor and restores the saved photo and comment. It then reports a
 * fixed response type, estimates its render height from the enabled features and builds the
 * matching ScreenResponseItem in MapToResponse. Every bindable field goes through SetProperty, so
 * the UI sees changes.
 */
using Jalveren.Core.Mobile;
using System.Linq;
using Xamarin.Forms;


namespace Jalveren.Mobile.Main.Viewmodels
{

    public abstract class  QuestionScreenResponse: ViewModelBase
    {
        public abstract QuestionScreenResponseType ResponseType { get; }

        /// <summary>
        /// Each override copies the question's QuestionResponseItemId, the answer, the photo path
        /// and the comment into a new typed response item.
        /// </summary>
        public abstract ScreenResponseItem MapToResponse();
        public abstract double EstimatedRenderHeight();



     
        public int ScreenOrder { get; set; }
        private string validationMessage = "";
        public string ValidationMessage
        {
            get { return validationMessage; }
            set { SetProperty(ref validationMessage,value); }
        }

        /// <summary>
        /// The messages are joined with a bare comma and no space; an empty array clears the
        /// message to "".
        /// </summary>
        public void SetValidationMessages(string[] messages)
        {
            ValidationMessage=string.Join(",", messages);
        }

        private ImageSource questionImageAttachment;

        public ImageSource QuestionImageAttachment
        {
            get { return questionImageAttachment;  }
            set { SetProperty(ref questionImageAttachment, value); }
        }

        private string questionComment;

        public string QuestionComment
        {
            get { return questionComment; }
            set { SetProperty(ref questionComment , value); }
        }


        /// <summary>
        /// Only a FileImageSource yields a path. A null or any other kind of source gives "". For a
        /// source made by MapFilenameToImageAttachment, the path is the combined directory and file
        /// name.
        /// </summary>
        protected string MapImageAttachmentToString()
        {
            if (QuestionImageAttachment == null)
            {
                return "";
            }
            else
            {
                var img = QuestionImageAttachment as FileImageSource;
                if (img != null)
                {
                    return img.File;
                }
                else
                {
                    return "";
                }
            }
        }
        protected ImageSource MapFilenameToImageAttachment(string imageDirectory, string fileName)
        {
            // A blank or whitespace name gives null, which MapImageAttachmentToString turns back
            // into "".
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }
            else
            {
                return ImageSource.FromFile(System.IO.Path.Combine(imageDirectory,fileName));
            }
        }
    }


    public class QuestionScreenTextResponse: QuestionScreenResponse
    {
        /// <summary>
        /// The saved photo and comment are restored from the question, so reopening a screen shows
        /// what was stored before.
        /// </summary>
        public QuestionScreenTextResponse(ScreenTextQuestion  q, int screenOrder, string pathToStoredImages)
        {
            this.ScreenOrder = screenOrder;
            this.Question = q;
            // A null or whitespace-only saved answer becomes "". The field is written directly
            // here, so no change notification fires during construction.
            if (string.IsNullOrWhiteSpace(q.SavedAnswer))
            {
                textResponse = "";
            }
            else
            {
                this.TextResponse = q.SavedAnswer;
            }
            this.QuestionImageAttachment = MapFilenameToImageAttachment(pathToStoredImages, q.SavedQuestionImageAttachmentFilename);
            this.QuestionComment = q.SavedQuestionComment;
           
        }

        public ScreenTextQuestion Question { get; set; }


        private string textResponse;
        public string TextResponse
        {
            get { return textResponse; }
            set { SetProperty(ref textResponse, value); }
        }




        public override QuestionScreenResponseType ResponseType
        {
            get
            {
                return QuestionScreenResponseType.TextResponse;
            }
        }

        /// <summary>
        /// A base of 300, plus 50 when comments are enabled and 100 when photos are. With both it
        /// is 450.
        /// </summary>
        public override double EstimatedRenderHeight()
        {
            var return_value = 300d;
            if (Question.QuestionCommentEnabled)
            {
                return_value= return_value+50d;
            }
            if (Question.QuestionImageAttachmentEnabled)
            {
                return_value = return_value + 100d;
            }
            return return_value;
        }

        public override ScreenResponseItem MapToResponse()
        {
            var return_value = new Text_ScreenResponseItem();
            return_value.SurveyQuestionResultId = Question.QuestionResponseItemId;
            return_value.TextResponse = this.TextResponse;
            return_value.QuestionResponsePhotoAttachment = this.MapImageAttachmentToString();
            return_value.QuestionComment = QuestionComment;
            return return_value;
        }
    }

    public class QuestionScreenSingleOptionResponse: QuestionScreenResponse
    {
        public QuestionScreenSingleOptionResponse(ScreenSingleOptionQuestion q, int screenOrder, string pathToStoredImages)
        {
            this.ScreenOrder = screenOrder;
            this.Question = q;
            // A missing saved answer and Guid.Empty are treated alike: both leave no option
            // selected, shown as "".
            if (q.SavedAnswer.HasValue && q.SavedAnswer.Value != System.Guid.Empty)
            {
                this.SelectedOptionIdResponse = q.SavedAnswer.Value.ToString();
            }
            else
            {
                this.SelectedOptionIdResponse = "";
            }
            this.QuestionImageAttachment = MapFilenameToImageAttachment(pathToStoredImages, q.SavedQuestionImageAttachmentFilename);
            this.QuestionComment = q.SavedQuestionComment;
            
        }

        public ScreenSingleOptionQuestion Question { get; set; }

        private string selectedOptionIdResponse;
        public string SelectedOptionIdResponse
        {
            get { return selectedOptionIdResponse; }
            set { SetProperty(ref selectedOptionIdResponse, value); }
        }

        public override QuestionScreenResponseType ResponseType
        {
            get
            {
                return QuestionScreenResponseType.SingleOptionResponse;
            }
        }

        /// <summary>
        /// Height is 200, plus 50 with comments, 100 with photos and 300 for the RadioList or Map
        /// display. With all of them it is 650.
        /// </summary>
        public override double EstimatedRenderHeight()
        {
            var return_value = 200d;
            if (Question.QuestionCommentEnabled)
            {
                return_value = return_value + 50d;
            }
            if (Question.QuestionImageAttachmentEnabled)
            {
                return_value = return_value + 100d;
            }
            if ((Question.DisplayType==ScreenQuestionDisplayType.RadioListDisplayType)||(Question.DisplayType == ScreenQuestionDisplayType.MapDisplayType))
            {
                return_value = return_value + 300d;
            }
            return return_value;
        }

        public override ScreenResponseItem MapToResponse()
        {
            var return_value = new SingleOption_ScreenResponseItem();
            return_value.SurveyQuestionResultId = Question.QuestionResponseItemId;
            // Reads the backing field, which always holds the same value as
            // SelectedOptionIdResponse.
            return_value.SelectedOptionIdResponse = this.selectedOptionIdResponse;
            return_value.QuestionResponsePhotoAttachment = this.MapImageAttachmentToString();
            return_value.QuestionComment = QuestionComment;
            return return_value;
        }
    }

    public class QuestionScreenMultiOptionResponse: QuestionScreenResponse
    {
        /// <summary>
        /// The selection starts as "" rather than taking a saved answer, while the photo and
        /// comment are restored from the question.
        /// </summary>
        public QuestionScreenMultiOptionResponse(ScreenMultiOptionQuestion q, int screenOrder, string pathToStoredImages)
        {
            this.ScreenOrder = screenOrder;
            this.Question = q;
            this.SelectedOptionIdsResponse = "";
            this.QuestionImageAttachment = MapFilenameToImageAttachment(pathToStoredImages, q.SavedQuestionImageAttachmentFilename);
            this.QuestionComment = q.SavedQuestionComment;

        }

        public ScreenMultiOptionQuestion Question { get; set; }

        public override QuestionScreenResponseType ResponseType
        {
            get
            {
                return QuestionScreenResponseType.MultiOptionResponse;
            }
        }

        public override ScreenResponseItem MapToResponse()
        {
            var return_value = new MultiOption_ScreenResponseItem();
            return_value.SurveyQuestionResultId = Question.QuestionResponseItemId;
            // The comma-separated text is turned into Guids by SelectedIds and then back into one
            // string per id.
            return_value.SelectedOptionsIdResponse = this.SelectedIds().Select(n=>n.ToString()).ToArray();
            return_value.QuestionResponsePhotoAttachment = this.MapImageAttachmentToString();
            return_value.QuestionComment = QuestionComment;
            return return_value;
        }

        private string selectedOptionIdsResponse;
        public string SelectedOptionIdsResponse
        {
            get { return selectedOptionIdsResponse; }
            set { SetProperty(ref selectedOptionIdsResponse, value); }
        }

        /// <summary>
        /// Height is 200, plus 50 with comments, 100 with photos and 300 for the RadioList or Map
        /// display. With all of them it is 650.
        /// </summary>
        public override double EstimatedRenderHeight()
        {
            var return_value = 200d;
            if (Question.QuestionCommentEnabled)
            {
                return_value = return_value + 50d;
            }
            if (Question.QuestionImageAttachmentEnabled)
            {
                return_value = return_value + 100d;
            }
            if ((Question.DisplayType == ScreenQuestionDisplayType.RadioListDisplayType) || (Question.DisplayType == ScreenQuestionDisplayType.MapDisplayType))
            {
                return_value = return_value + 300d;
            }
            return return_value;

        }

        /// <summary>
        /// Blank text gives an empty array. Otherwise each comma-separated part must parse as a
        /// Guid, or Guid.Parse throws. For example, "a,b" with two valid Guids gives two entries.
        /// </summary>
        public System.Guid[] SelectedIds()
        {
            if (string.IsNullOrWhiteSpace(this.SelectedOptionIdsResponse))
            {
                return new System.Guid[0];
            }
            else
            {
                return this.SelectedOptionIdsResponse.Split(',').Select(n=>System.Guid.Parse(n)).ToArray();
            }
        }
    }
}
