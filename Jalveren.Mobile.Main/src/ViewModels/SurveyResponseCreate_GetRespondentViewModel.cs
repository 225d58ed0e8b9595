/*
 * Backs the respondent picker step of survey response setup. The constructor shows the route and
 * location names, falling back to "Anonymous", copies the survey's labels and its geo capture
 * setting, and then loads the picker. When the survey disables respondent selection on mobile, the
 * list holds only the "Select Respondent" prompt. Otherwise it holds the prompt followed by the
 * location's respondents sorted by name. SendHockeyAppAnalytics reports a "survey result started"
 * event built from the values set here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalveren.Core.Mobile;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class SurveyResponseCreate_GetRespondentViewModel : Jalveren.Mobile.Main.Viewmodels.ViewModelBaseWithCommonProperties
    {
        readonly IJalverenGeoLocation geoLocationService;
        public SurveyResponseCreate_GetRespondentViewModel(SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            Title = "Create Survey Response";

            WorkflowInfo = workflowInfo;

            geoLocationService = DependencyService.Get<IJalverenGeoLocation>();


            RouteName = (workflowInfo.RouteId.HasValue) ? SurveyResponseCreateHelper.getRouteName(workflowInfo.RouteId.Value) : "Anonymous";
            LocationName = (workflowInfo.LocationId.HasValue) ? SurveyResponseCreateHelper.getLocationName(workflowInfo.LocationId.Value) : "Anonymous";

            var survey = SurveyUIServices.GetSurvey(workflowInfo.SurveyId).Result;
            Subtitle = survey.Name;
            RouteLabel = survey.RouteLabel;
            LocationLabel = survey.LocationLabel;
            RespondentLabel = survey.RespondentLabel;

            EnforceGeoLocationCapture = survey.EnforceGeoLocationCapture;
            // Must be set before LoadRespondents runs below, because that method reads it to
            // decide whether respondents are looked up at all.
            EnforceAnonymousRespondent = !survey.SelectionOfRespondentOnMobileEnabled;

            // Inverse of the selection setting, so this is true exactly when selection is
            // disabled.
            HideRespondentPicker = !survey.SelectionOfRespondentOnMobileEnabled;

            //.. populate List/Picker
            LoadRespondents(workflowInfo.LocationId);
        }

        //.. Input Parameters
        public SurveyResponseCreateWorkflowInfo WorkflowInfo { get; }


        //.. view properties ......
        public string RouteName { get; set; }

        public string RouteLabel { get; set; }

        public string LocationLabel { get; set; }

        public string LocationName { get; set; }

        public List<LookupItem> Respondents { get; set; }

        public bool HideRespondentPicker { get; set; }

        public string RespondentLabel { get; set; }

        public bool EnforceAnonymousRespondent { get; set; }

        public bool EnforceGeoLocationCapture { get; set; }

        void LoadRespondents(Guid? locationId)
        {
            //.. create the default "Select" option before loading respondents at this location
            var rid = Guid.Empty;
            // The prompt item is built once and used in both branches, so it always heads the
            // list.
            var select = new LookupItem(rid.ToString(), "Select Respondent");

            //.. populate the picker with respondents
            if (!EnforceAnonymousRespondent)
            {
                // Sorting happens before the prompt is inserted, so the prompt stays first:
                // respondents B and A give Select Respondent, A, B. A null locationId is passed to
                // the lookup as it is.
                var respondents = (from n in SurveyUIServices.GetLookupRespondents(locationId)
                                   orderby n.Name
                                   select n)
                                   .ToList();
                //.. insert the default "Selection" prompt at the head of the list of Respondents
                respondents.Insert(0, select);

                //.. bind picker to list of respondents
                Respondents = respondents;
            }
            else
            {
                // In this branch no lookup is made, and the prompt is the list's only entry.
                Respondents = new List<LookupItem> { select };
            }

        }

        public void SendHockeyAppAnalytics()
        {
            // Subtitle holds the survey name set in the constructor. The event name joins the
            // survey id, that name and the location name, and the same values go into the
            // properties.
            var eventName = $"SurveyResultStarted_event(surveyId:{WorkflowInfo.SurveyId})(SurveyName:{Subtitle})_LocationName:{LocationName}";

            var properties = new Dictionary<string, string>
            {
                { "Location", LocationName },
                { "SurveyName", Subtitle },
                { "RouteName", RouteName },
                { "ClientName", SurveyUIServices.GetClientInfo().Name },
                { "FullName", SurveyUIServices.GetScoutInfo().Name },
                { "SurveyId", WorkflowInfo.SurveyId.ToString() },
            };

            var metrics = new Dictionary<string, double>
            {
                { "version", 1.0 }
            };

            HockeyApp.MetricsManager.TrackEvent(eventName, properties, metrics);
        }
    }


}
