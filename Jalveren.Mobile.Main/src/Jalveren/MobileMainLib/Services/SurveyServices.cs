/*
 * Handles two steps in starting a survey response: getting a device position and creating the
 * stored result. AttemptGetGeoRefPosition returns a GeoRefAttempt with a position, a message and a
 * status. When capture is optional, a disabled or failed location service gives NotRequired. When
 * capture is enforced, the same cases give two distinct failure statuses. SetupSurveyResult then
 * passes that attempt's Position, which may be null, to SurveyUIServices.StartSurveyResponse along
 * with the stored client and scout ids. It returns the new result id.
 */
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using System;
using System.Threading.Tasks;

namespace Jalveren.MobileMainLib.Services
{
    public class SurveyServices
    {
        public static async Task<GeoRefAttempt> AttemptGetGeoRefPosition(Core.Mobile.IJalverenGeoLocation geoLocationService, bool enforceGeoLocationCapture)
        {
            try
            {
                // Queried before anything else, so a disabled service on an optional capture
                // returns at once and no position lookup is attempted.
                var geoEnabled = geoLocationService.IsGeoLocationEnabledOnDevice();
                Core.Mobile.GeoRefPosition position;

                // Optional capture: every branch below ends in NotRequired or Success, so a
                // missing position never blocks the survey.
                if (enforceGeoLocationCapture == false)
                {
                    if (geoEnabled == false)
                    {
                      
                        return new GeoRefAttempt(null, "Not Required", GeoRefAttemptStatus.NotRequired);
                    }
                    else
                    {
                        position = await geoLocationService.GetGeoPositionAsync();
                        if (position == null)
                        {
                            return new GeoRefAttempt(null, "Not Required", GeoRefAttemptStatus.NotRequired);
                        }
                        else
                        {
                            return new GeoRefAttempt(position, "OK", GeoRefAttemptStatus.Success);
                        }
                    }
                }
                else
                {

                    // Enforced capture: each way of failing has its own status and a message for
                    // the user. For example, an enabled service that returns a null position gives
                    // RequiredButFailedToRetrieveGeoLocation.
                    if (geoEnabled == false)
                    {
                        return new GeoRefAttempt(null, "Geo-Location service is disabled on phone, please enable", GeoRefAttemptStatus.RequiredButGeoLocationServiceNotEnabled);
                    }
                    else
                    {
                        position = await geoLocationService.GetGeoPositionAsync();
                        if (position == null)
                        {
                            return new GeoRefAttempt(null, "Geo-Location service not could not retrieve current Location, please go outside", GeoRefAttemptStatus.RequiredButFailedToRetrieveGeoLocation);
                        }
                        else
                        {

                            return new GeoRefAttempt(position, "OK", GeoRefAttemptStatus.Success);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the enabled check or the position lookup ends up here as
                // Error, whether or not capture is enforced. The exception text is appended to the
                // message.
                return new GeoRefAttempt(null, "Geo-Location failed " + ex.Message, GeoRefAttemptStatus.Error);
            }
        }

        public static Guid SetupSurveyResult(Guid? routeId, Guid? locationId, Guid respondentId, GeoRefAttempt geoRefAttempt, SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            var scoutInfo = SurveyUIServices.GetScoutInfo();

            // Guid.Parse throws when the stored client id is not a valid Guid. Nothing in this
            // method catches that, and the same holds for the scout id below.
            var appId = Guid.Parse(SurveyUIServices.GetClientInfo().Id);


            var surveyRes = SurveyUIServices.StartSurveyResponse(
                workflowInfo.SurveyId,
                appId,
                Guid.Parse(scoutInfo.Id),
                locationId,
                respondentId,
                routeId,
                geoRefAttempt.Position);

            // On Fail, Guid.Empty is the only signal the caller gets, and Result is never read.
            if (surveyRes.Status == OperationStatus.Fail)
            {
                return Guid.Empty;
            }
            else
            {
                return surveyRes.Result.SurveyResultId;
                
            }
        }

    }
}
