/*
 * Builds a review of one survey result: header facts such as names, status and start time, plus
 * the screens grouped with their questions for display. Load runs once from the constructor,
 * creating one GroupedScreen per screen and one GroupedScreenItem per question. Each item is
 * coloured by its screen's completion status and by whether the question is required.
 * GroupedScreen offers case-insensitive question text matching for narrowing the list, and
 * MarkComplete completes the result and any linked scout task.
 */
namespace Jalveren.Mobile.Main.Viewmodels
{
    using Jalveren.Core.Mobile;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Xamarin.Forms;

    /// <summary>
    /// One screen's question items with header text for the group. As an ObservableCollection,
    /// adding items notifies any bound list.
    /// </summary>
    public class GroupedScreen : ObservableCollection<GroupedScreenItem>
    {
        public GroupedScreen(string longName, string shortName, string parentInfo, int parentOrder)
        {
            LongName = longName;
            ShortName = shortName;
            ParentInfo = parentInfo;
            ParentOrder = parentOrder;
        }
        public string LongName { get; set; }

        public string ShortName { get; set; }

        public string ParentInfo { get; set; }

        public int ParentOrder { get; set; }

        public bool HasQuestionText(string txt)
        {
            return Items.Any(x => screenItemHasQuestionText(x, txt));
        }

        /// <summary>
        /// Matches txt anywhere in the question text, ignoring case, and an empty txt matches every
        /// item. A null item gives a null comparison, which counts as no match, but a null
        /// QuestionText on a real item throws. Matching runs on the stored text, which Load may
        /// have shortened.
        /// </summary>
        static Func<GroupedScreenItem, string, bool> screenItemHasQuestionText = (item, txt) =>
        {
            return item?.QuestionText.IndexOf(txt, StringComparison.OrdinalIgnoreCase) >= 0;
        };

        /// <summary>
        /// Returns a new group with the same header values and only the matching items, in their
        /// original order. The source group is left unchanged, and the kept items are the same
        /// objects.
        /// </summary>
        public static GroupedScreen FilterScreenQuestionsByQuestionText(GroupedScreen screen, string txt)
        {
            var filtered = new GroupedScreen(screen.LongName, screen.ShortName, screen.ParentInfo, screen.ParentOrder);

            screen.Items.ToList().ForEach(n =>
            {
                if (screenItemHasQuestionText(n, txt))
                {
                    filtered.Add(n);
                }
            });

            return filtered;

        }
    }

    public class GroupedScreenItem
    {

        public Guid ScreenId { get; set; }
        public Guid QuestionId { get; set; }
        public Guid QuestionResponseItemId { get; set; }
        public string QuestionText { get; set; }
        public string QuestionOrder { get; set; }
        public Color ScreenStatusColor { get; set; }
        public ScreenCompletionStatus ScreenStatus { get; set; }
        public string QuestionType { get; set; }
        public string AnswerInText { get; set; }
        public string ParentInfo { get; set; }
    }

    public class SurveyResultSummaryViewModel : Jalveren.Mobile.Main.Viewmodels.ViewModelBaseWithCommonProperties
    {
        Guid _surveyResultId;
        public SurveyResultSummaryViewModel(Guid surveyResultId)
        {
            _surveyResultId = surveyResultId;
            // Must exist before Load runs, since Load only adds to it.
            GroupedScreens = new System.Collections.ObjectModel.ObservableCollection<GroupedScreen>();
            Load();
        }

        public string SurveyName { get; set; }

        public string RouteName { get; set; }

        public string RouteLabel { get; set; }

        public string LocationName { get; set; }

        public string RespondentName { get; set; }

        public string RespondentLabel { get; set; }

        public string DateStarted { get; set; }

        public string SurveyStatus { get; set; }

        public Color SurveyStatusColor { get; set; }

        public ObservableCollection<GroupedScreen> GroupedScreens { get; set; }

        private void Load()
        {
            var operationResultToSurveyResultSummary = SurveyUIServices.GetSurveyResultSummary(_surveyResultId);

            //.. bind to the view
            SurveyName = operationResultToSurveyResultSummary.WorkflowSummary.SurveyName;
            RouteName = operationResultToSurveyResultSummary.WorkflowSummary.RouteName;
            RouteLabel = operationResultToSurveyResultSummary.WorkflowSummary.RouteLabel;
            LocationName = operationResultToSurveyResultSummary.WorkflowSummary.LocationName;
            RespondentName = operationResultToSurveyResultSummary.WorkflowSummary.RespondentName;
            RespondentLabel = operationResultToSurveyResultSummary.WorkflowSummary.RespondentLabel;
            SurveyStatus = operationResultToSurveyResultSummary.WorkflowSummary.Status.ToString();
            // Only Complete shows green; every other status shows red.
            SurveyStatusColor = operationResultToSurveyResultSummary.WorkflowSummary.Status == ResultStatus.Complete
                ? Color.Green : Color.Red;
            var dateStarted = operationResultToSurveyResultSummary.WorkflowSummary.DateStarted;
            // Day, month, hour and minute are shown with two digits. The year is shown as year
            // minus 2000, without padding.
            DateStarted = $"{dateStarted.Day:00}/{dateStarted.Month:00}/{dateStarted.Year - 2000} - {dateStarted.Hour:00}:{dateStarted.Minute:00}";

            //.. ie screens
            foreach (var screen in operationResultToSurveyResultSummary.Screens)
            {
                // A screen with ParentInfo "A" and ParentOrder 2 gets "Section A - [2] ", trailing
                // space included, and every item on that screen gets the same text.
                var parentInfo = $"Section {screen.ParentInfo} - [{screen.ParentOrder}] ";
                var shortName = $"{screen.Order}";
                // The label adds one to Order, so Order 0 of 5 screens reads "Screen 1 of 5 ",
                // while shortName keeps the raw Order.
                var longName = $"Screen {screen.Order + 1} of {operationResultToSurveyResultSummary.WorkflowSummary.TotalNoScreens} ";
                var groupedScreen = new GroupedScreen(longName, shortName, parentInfo, screen.ParentOrder);
                // The group is added before its items, so a bound list sees the group first and
                // then each item as it is appended.
                GroupedScreens.Add(groupedScreen);

                //.. ie Questions
                foreach (var question in screen.Questions)
                {
                    var item = new GroupedScreenItem();
                    // Text over 45 characters keeps its first 45 and gains "...", so a
                    // 60-character question shows as 48 characters. Searches then only see this
                    // shortened text.
                    item.QuestionText = (question.QuestionText.Length > 45) ? question.QuestionText.Substring(0, 45) + "..." : question.QuestionText;
                    item.ScreenId = screen.SurveyItemId;
                    item.QuestionResponseItemId = question.QuestionResponseItemId;
                    item.QuestionId = question.SurveyItemId;
                    // The colour depends on the screen's status and on the question's own
                    // IsRequired flag, so questions on one pending screen can differ.
                    item.ScreenStatusColor = ResolveStatusColor(screen.Status, question.IsRequired);
                    item.ScreenStatus = screen.Status;
                    item.AnswerInText = question.AnswerInText;
                    item.QuestionOrder = question.Order.ToString();
                    item.ParentInfo = parentInfo;
                    groupedScreen.Add(item);
                }
            }
        }

        private string Resolve(QuestionScreenResponseType responseType)
        {
            return "";
        }

        /// <summary>
        /// Completed is green and Skipped is gray. Pending is red for required questions and
        /// #ffbf00 for optional ones. Any other status falls through to red.
        /// </summary>
        private Color ResolveStatusColor(ScreenCompletionStatus status, bool isRequired)
        {
            switch (status)
            {
                case ScreenCompletionStatus.Completed: return Color.Green; break;
                case ScreenCompletionStatus.Pending:
                    if (isRequired)
                    {
                        return Color.Red;
                    }
                    else
                    {
                        return Color.FromHex("#ffbf00");
                    }
                    break;
                case ScreenCompletionStatus.Skipped: return Color.Gray; break;
                default: return Color.Red;
            }
        }

        /// <summary>
        /// On success the workflow is read again to find the scout task, and a Guid.Empty id skips
        /// that step. The task completion's own result is dropped, so only the survey step's status
        /// is returned.
        /// </summary>
        public OperationResult<bool> MarkComplete()
        {
            var operationResult = SurveyUIServices.MarkSurveyCompleteAndQueueToServer(_surveyResultId);

            if (operationResult.Status == OperationStatus.OK)
            {
                //.. mark attached scout task, complete
                var scoutTaskId = SurveyUIServices.GetSurveyResultWorkflow(_surveyResultId).Result.ScoutTaskId;
                if (scoutTaskId != Guid.Empty)
                {
                    var o1 = ScoutTaskServices.CompleteTaskAndQueueToServer(scoutTaskId);
                }
            }
            return operationResult;
        }


    }


}
