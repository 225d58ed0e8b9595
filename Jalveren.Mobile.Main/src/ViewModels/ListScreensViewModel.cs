using Jalveren.Core;
using Jalveren.Core.Mobile;
using System.Collections.ObjectModel;
using System;


namespace Jalveren.Mobile.Main.Viewmodels
{
    /// <summary>
    /// Lists the screens of one stored survey result. The constructor only keeps the id.
    /// GenerateScreenGroupings queries the service on every call.
    /// </summary>
    public class ListScreensViewModel : ViewModelBaseWithCommonProperties
    {
        private Guid _surveyResultId;

        public string SurveyName { get; set; }

        public ObservableCollection<FormListItem> GroupedScreens { get; set; }

        public ListScreensViewModel(Guid surveyResult)
        {
            _surveyResultId = surveyResult;
        }

        public ObservableCollection<FormListItem> GenerateScreenGroupings()
        {
            ObservableCollection<FormListItem> return_value = new ObservableCollection<FormListItem>();

            var summary = SurveyUIServices.GetSurveyResultSummary(_surveyResultId);
            // SurveyName is a plain auto-property, so this assignment raises no change
            // notification.
            SurveyName = summary.WorkflowSummary.SurveyName;
            foreach (SurveyResultSummaryScreen srr in summary.Screens)
            {
                // Each entry's label is the screen's ParentInfo followed by a space, a newline and
                // a space.
                string ParentText = string.Format("{0} \n ", srr.ParentInfo);
                var question_item = new FormListItem { FormName = ParentText, ScreenId = srr.SurveyItemId.ToString() };
                return_value.Add(question_item);
            }
            // Hands back a new collection and leaves GroupedScreens as it was; the caller decides
            // where the list goes.
            return return_value;
        }

        public class FormListItem
        {
            public string ScreenId { get; set; }
            public string FormName { get; set; }

        }
    }
}
