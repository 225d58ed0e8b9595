/*
 * Backs the step that creates a new location on the chosen route while a survey response is being
 * set up. The constructor reads the survey's labels and loads the route's parent locations for a
 * picker. AttemptGetGeoRefPosition can then fill in the coordinates from the device, and Save
 * writes the location under a parent the caller picks. Every route-based call reads
 * WorkflowInfo.RouteId.Value, which throws InvalidOperationException when the workflow carries no
 * route.
 */
using Jalveren.Core.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Jalveren.Core.Mobile.ViewModels;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class SurveyResponseCreate_CreateLocationViewModel : Jalveren.Mobile.Main.Viewmodels.ViewModelBaseWithCommonProperties
    {
        /// <summary>
        /// Read only in the constructor, to take the location structure name shown on the page.
        /// </summary>
        private readonly AddLocationEditInSurveyResponse _pageInfo;

        double latitude, longitude;
        string description = string.Empty;
        string name = string.Empty;

        public SurveyResponseCreate_CreateLocationViewModel(SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            Title = "Create Survey Response";

            WorkflowInfo = workflowInfo;

            RouteName = (workflowInfo.RouteId.HasValue) ? SurveyResponseCreateHelper.getRouteName(workflowInfo.RouteId.Value) : "??";

            var survey = SurveyUIServices.GetSurvey(workflowInfo.SurveyId).Result;
            Subtitle = survey.Name;
            RouteLabel = survey.RouteLabel;
            LocationLabel = survey.LocationLabel;

            //.. Picker
            var parentLocations = UtilityAddLocationViewModel.getRouteParentLocationItems(workflowInfo.RouteId.Value)
                .Select(x => new LookupItem(x.Id.ToString(), x.ParentLocation)).ToList();
            // Each parent location becomes a lookup item keyed by its Guid in string form, so the
            // picked key has to be turned back into a Guid before Save is called.
            ParentLocations = parentLocations;

            _pageInfo = UtilityAddLocationViewModel.addLocationEditInSurveyResponseViewModel(workflowInfo.RouteId.Value);

            LocationStructureName = _pageInfo.LocationStructurename;
            ParentLocationLabel = UtilityAddLocationViewModel.chooseParentLocationforEditInSurveyResponseViewModel(workflowInfo.RouteId.Value).LocationStructurename;
        }

        //.. Input Parameters
        public SurveyResponseCreateWorkflowInfo WorkflowInfo { get; }


        //.. view properties ......
        public string RouteName { get; set; }

        public string RouteLabel { get; set; }

        public string LocationLabel { get; set; }

        public string ParentLocationLabel { get; set; }

        public List<LookupItem> ParentLocations { get; set; }

        public string Name
        {
            get { return name; }
            set { SetProperty(ref name, value); }
        }

        public string Description
        {
            get { return description; }
            set { SetProperty(ref description, value); }
        }


        public double Longitude
        {
            get { return longitude; }
            set { SetProperty(ref longitude, value); }
        }

        public double Latitude
        {
            get { return latitude; }
            set { SetProperty(ref latitude, value); }
        }


        public string LocationStructureName { get; set; }

        //.. View Command Handlers
        public async Task<bool> AttemptGetGeoRefPosition()
        {
            //.. get a geographic reference of
            var geoLocationService = DependencyService.Get<IJalverenGeoLocation>();

            try
            {
                // Returns false at once when location is off on the device, and the existing
                // coordinates stay as they were.
                if (!geoLocationService.IsGeoLocationEnabledOnDevice())
                {
                    return false;
                }

                var geoPos = await geoLocationService.GetGeoPositionAsync();
                // A null position also yields false. Any exception from the service lands in the
                // catch below and yields false too, so callers only ever get true or false.
                if (geoPos == null) return false;

                // Assigning through the properties raises change notifications, so bound
                // coordinate fields update.
                Longitude = geoPos.Longitude;
                Latitude = geoPos.Latitude;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The result is always Ok and wraps whatever saveLocation returns. Coordinates that were
        /// never captured are saved as 0. The double to decimal casts throw OverflowException for
        /// NaN, infinity or values outside decimal's range.
        /// </summary>
        public OperationResult<Guid> Save(Guid parentLocationId)
        {
            return OperationResult<Guid>.OkResult(UtilityAddLocationViewModel.saveLocation(
                Name,
                Description,
                (decimal)Longitude,
                (decimal)Latitude,
                parentLocationId,
                WorkflowInfo.RouteId.Value));
        }
    }


}
