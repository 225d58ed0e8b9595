/*
 * Backs the location picker step of survey response setup. It shows the route name and the
 * survey's labels and lists the route's locations sorted by name. The location lookup reads
 * RouteId.Value, so a route id must be present; only the displayed route name has a "??" fallback.
 */
using Jalveren.Core.Mobile;
using System.Collections.Generic;
using System.Linq;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class SurveyResponseCreate_GetLocationViewModel : Jalveren.Mobile.Main.Viewmodels.ViewModelBaseWithCommonProperties
    {
        public SurveyResponseCreate_GetLocationViewModel(SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            Title = "Create Survey Response";

            WorkflowInfo = workflowInfo;

            RouteName = (workflowInfo.RouteId.HasValue) ? SurveyResponseCreateHelper.getRouteName(workflowInfo.RouteId.Value) : "??";

            var survey = SurveyUIServices.GetSurvey(workflowInfo.SurveyId).Result;
            Subtitle = survey.Name;
            RouteLabel = survey.RouteLabel;
            LocationLabel = survey.LocationLabel;

            //.. Picker
            RouteLocations = (from x in SurveyUIServices.GetLookupLocations(workflowInfo.RouteId.Value)
                              orderby x.Name
                              select x).ToList();
        }



        //.. Input Parameters
        public SurveyResponseCreateWorkflowInfo WorkflowInfo { get; private set; }


        //.. view properties ......
        public string RouteName { get; set; }

        public string RouteLabel { get; set; }

        public string LocationLabel { get; set; }

        /// <summary>
        /// Filled once in the constructor. Because this is a plain list behind a plain setter,
        /// later changes to it are not announced to the view.
        /// </summary>
        public List<LookupItem> RouteLocations { get; set; }

    }


}
