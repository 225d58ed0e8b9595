/*
 * Wraps an image-type survey question for display: the constructor loads the saved image and
 * comment, and MapToResponse turns the current image and comment back into a response item that
 * stores the image's file path.
 */
using Jalveren.Core.Mobile;
using Xamarin.Forms;
using System.IO;

namespace Jalveren.Mobile.Main.Viewmodels
{
	public class QuestionScreenImageResponse : QuestionScreenResponse
	{
		private ImageSource questionImage;

		public ScreenImageQuestion Question { get; set; }
		public ImageSource QuestionImage 
		{ 
			get => questionImage;
			set => SetProperty(ref questionImage, value, "QuestionImage");
		}

		public QuestionScreenImageResponse (ScreenImageQuestion q, int screenOrder, string pathToStoredImages)
		{
			ScreenOrder = screenOrder;

			Question = q;

			QuestionImage = MapFilenameToImageAttachment(pathToStoredImages, q.SavedImageName);
			QuestionComment = q.SavedQuestionComment;
		}

		/// <summary>
		/// Starts at 200 and adds 50 when comments are enabled and 100 when image attachments are
		/// enabled, so both enabled gives 350.
		/// </summary>
		public override double EstimatedRenderHeight()
		{
			var height = 200.00;

			if (Question.QuestionCommentEnabled) height += 50;

			if (Question.QuestionImageAttachmentEnabled) height += 100;

			return height;
		}

		public override QuestionScreenResponseType ResponseType => QuestionScreenResponseType.ImageResponse;

		public override ScreenResponseItem MapToResponse()
		{
			return new Image_ScreenResponseItem {
				SurveyQuestionResultId = Question.QuestionResponseItemId,
				SavedImageNameResponse = MapQuestionImageToString(),
				QuestionComment = QuestionComment
			};
		}

		/// <summary>
		/// Only a FileImageSource yields a name; a null image or any other source kind gives an
		/// empty string.
		/// </summary>
		protected string MapQuestionImageToString()
		{
			if (QuestionImage == null) return "";

			var fileImageSource = QuestionImage as FileImageSource;
			if (fileImageSource != null) return fileImageSource.File;

			return "";
		}
	}
}
