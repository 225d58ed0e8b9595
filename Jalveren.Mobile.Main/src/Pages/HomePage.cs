/*
 * Builds the tabbed home page by loading started and completed survey results once, when it is
 * constructed. The overview tab gets both lists combined, and the pending and completed tabs each
 * get their own list, so the tabs do not refresh unless the page is rebuilt.
 */
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
 
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages
{
    public class HomePage : TabbedPage
    {
        private SurveyResultWorkflowItem[] _pendingResults;
        private SurveyResultWorkflowItem[] _completedResults;

        public HomePage()
        {
            _pendingResults = SurveyUIServices.GetSurveyResultsByStatus(null, ResultStatus.Started);
            _completedResults = SurveyUIServices.GetSurveyResultsByStatus(null, ResultStatus.Complete);

            // Pending results come first in the combined list, followed by completed ones.
            List<SurveyResultWorkflowItem> totalResults = _pendingResults.Concat(_completedResults).ToList();
            Title = "Home";

            Children.Add(new HomeOverView(totalResults));
            Children.Add(new HomePendingSurveys(_pendingResults.ToList()));
            Children.Add(new HomeCompletedSurveys(_completedResults.ToList()));

        }
    }
}
