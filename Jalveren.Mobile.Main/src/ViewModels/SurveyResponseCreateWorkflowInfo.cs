/*
 * Carries the choices made while a survey response is being created: a survey id plus optional
 * route, location and respondent ids. It also holds the survey's mobile creation and selection
 * switches and any geo reference. With produces a shallow copy, so a step can pass on an adjusted
 * copy without changing the original.
 */
using Jalveren.Core.Mobile;
using System;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class SurveyResponseCreateWorkflowInfo
    {
        public SurveyResponseCreateWorkflowInfo(Guid surveyId, Guid? routeId = null, Guid? locationId = null, Guid? respondentId = null)
        {
            SurveyId = surveyId;
            RouteId = routeId;
            LocationId = locationId;
            RespondentId = respondentId;
        }

        public Guid SurveyId { get; set; }

        public Guid? RouteId { get; set; }

        public Guid? LocationId { get; set; }

        public Guid? RespondentId { get; set; }

        public GeoRefAttempt GeoRef { get; set; }

        public bool CreationOfLocationOnMobileEnabled { get; set; }

        public bool SelectionOfLocationOnMobileEnabled { get; set; }

        public bool CreationOfRespondentOnMobileEnabled { get; set; }

        public bool SelectionOfRespondentOnMobileEnabled { get; set; }

        /// <summary>
        /// A copy with these route, location and respondent ids, for going back a step: the
        /// survey's settings and the geo reference stay.
        /// </summary>
        public SurveyResponseCreateWorkflowInfo With(Guid? routeId = null, Guid? locationId = null, Guid? respondentId = null)
        {
            // The copy shares the same GeoRef object as the original. Any id not passed to With is
            // reset to null rather than kept, so With(routeId: r) clears both location and
            // respondent.
            var info = (SurveyResponseCreateWorkflowInfo)MemberwiseClone();
            (info.RouteId, info.LocationId, info.RespondentId) = (routeId, locationId, respondentId);
            return info;
        }


    }




}
