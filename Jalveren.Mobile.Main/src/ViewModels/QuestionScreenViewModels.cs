/*
 * Two view models each wrap one survey question, a rating or a date, for a single screen. The
 * constructor restores any saved answer, comment and image attachment. Each also estimates the
 * screen's height and maps the user's input back to a response item. The answer sits behind a
 * setter that goes through SetProperty, and MapToResponse reads whatever value it holds when
 * called.
 */
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Jalveren.Core.Mobile;
using System;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class QuestionScreenRatingResponse : QuestionScreenResponse
    {
        #region Initialisation


        /// <summary>
        /// The constructor copies the question and screen order, then overwrites RatingResponse
        /// only when a saved answer exists; otherwise it leaves the property as it is.
        /// </summary>
        public QuestionScreenRatingResponse(ScreenRatingQuestion q, int screenOrder, string pathToStoredImages)
        {
            Question = q;
            ScreenOrder = screenOrder;

            // With no saved answer the question screen starts the rating at the question's Min.
            if (q.SavedAnswer != null)
            {
                RatingResponse = (double)q.SavedAnswer;
            }


            // The attachment is rebuilt from the stored images folder and the saved filename
            // through the base class helper.
            QuestionImageAttachment = MapFilenameToImageAttachment(pathToStoredImages, q.SavedQuestionImageAttachmentFilename);

            QuestionComment = q.SavedQuestionComment;

        }


        #endregion




        #region properties

        public ScreenRatingQuestion Question { get; set; }

        private double response;
        public double RatingResponse
        {
            get => response;
            set => SetProperty(ref response, value);
        }

        #endregion




        public override QuestionScreenResponseType ResponseType => QuestionScreenResponseType.RatingResponse;




        /// <summary>
        /// The height starts at 200, adds 50 for an enabled comment box and 100 for an enabled
        /// image attachment, so a question with both enabled estimates 350.
        /// </summary>
        public override double EstimatedRenderHeight()
        {

            double dres = 200;

            if (Question.QuestionCommentEnabled)
                dres = dres + 50;
            if (Question.QuestionImageAttachmentEnabled)
                dres = dres + 100;

            return dres;
        }


        public override ScreenResponseItem MapToResponse()
        {
            var res = new Rating_ScreenResponseItem();

            res.SurveyQuestionResultId = Question.QuestionResponseItemId;
            // The cast to int drops any fractional part, so a rating of 3.7 is sent as 3.
            res.RatingResponse = (int)RatingResponse;

            res.QuestionResponsePhotoAttachment = MapImageAttachmentToString();
            res.QuestionComment = QuestionComment;

            return res;

        }
    }



    public class QuestionScreenDateResponse : QuestionScreenResponse
    {
        #region Initialisation


        public QuestionScreenDateResponse(ScreenDateQuestion q, int screenOrder, string pathToStoredImages)
        {
            Question = q;
            ScreenOrder = screenOrder;

            // Unlike the rating screen, a date screen with no saved answer is set explicitly to
            // DateTime.MinValue.
            if (q.SavedAnswer != null)
            {
                DateResponse = (DateTime)q.SavedAnswer;
            }
            else
            {
                DateResponse = DateTime.MinValue;
            }

            QuestionImageAttachment = MapFilenameToImageAttachment(pathToStoredImages, q.SavedQuestionImageAttachmentFilename);

            QuestionComment = q.SavedQuestionComment;

        }


        #endregion




        #region properties

        public ScreenDateQuestion Question { get; set; }

        private DateTime response;
        public DateTime DateResponse
        {
            get => response;
            set => SetProperty(ref response, value);
        }

        #endregion




        public override QuestionScreenResponseType ResponseType => QuestionScreenResponseType.DateResponse;




        /// <summary>
        /// Uses the same sizing as the rating screen: 200 alone, 250 with comments, 300 with an
        /// attachment and 350 with both.
        /// </summary>
        public override double EstimatedRenderHeight()
        {

            double dres = 200;

            if (Question.QuestionCommentEnabled)
                dres = dres + 50;
            if (Question.QuestionImageAttachmentEnabled)
                dres = dres + 100;

            return dres;
        }


        public override ScreenResponseItem MapToResponse()
        {
            var res = new Date_ScreenResponseItem();

            res.SurveyQuestionResultId = Question.QuestionResponseItemId;
            // The date is passed through unchanged, so an unanswered screen sends
            // DateTime.MinValue.
            res.DateResponse = DateResponse;

            res.QuestionResponsePhotoAttachment = MapImageAttachmentToString();
            res.QuestionComment = QuestionComment;

            return res;

        }
    }
}
