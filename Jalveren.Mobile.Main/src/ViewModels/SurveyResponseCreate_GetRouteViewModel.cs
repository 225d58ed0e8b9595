/*
 * Backs the route picker step of survey response setup. It shows the survey's name and route label
 * and lists only the routes assigned to the scout, sorted by name.
 */
using Jalveren.Core.Mobile;
using System.Collections.ObjectModel;
using System.Linq;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class SurveyResponseCreate_GetRouteViewModel : Jalveren.Mobile.Main.Viewmodels.ViewModelBaseWithCommonProperties
    {

        ObservableCollection<RouteLookupItem> routes = new ObservableCollection<RouteLookupItem>();

        public SurveyResponseCreate_GetRouteViewModel(SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            WorkflowInfo = workflowInfo;

            Title = "Create Survey Response";
            var survey = SurveyUIServices.GetSurvey(workflowInfo.SurveyId).Result;
            Subtitle = survey.Name;
            RouteLabel = survey.RouteLabel;

            LoadRoutes();

        }


        //.. Input Parameters

        public SurveyResponseCreateWorkflowInfo WorkflowInfo { get; private set; }



        public string RouteLabel { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<RouteLookupItem> Routes
        {
            get { return routes; }
            set { SetProperty(ref routes, value); }
        }

        /// <summary>
        /// The query is enumerated once, when the new collection is built. Assigning through Routes
        /// replaces the empty starting collection and raises a change notification. The local
        /// routes variable shadows the field.
        /// </summary>
        void LoadRoutes()
        {
            var routes = (from r in SurveyUIServices.GetLookupRoutes()
                          where r.IsAssignedToScout == true
                          orderby r.Name
                          select r);

            Routes = new ObservableCollection<RouteLookupItem>(routes);

        }


    }


}
