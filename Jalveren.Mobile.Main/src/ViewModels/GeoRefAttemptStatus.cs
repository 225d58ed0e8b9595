namespace Jalveren.Mobile.Main.Viewmodels
{
    /// <summary>
    /// How an attempt to get a position ended (GeoRefAttempt.Status, set by SurveyServices).
    /// </summary>
    public enum GeoRefAttemptStatus
    {
        Error,
        RequiredButFailedToRetrieveGeoLocation,
        RequiredButGeoLocationServiceNotEnabled,
        NotRequired,
        Success,
    }
}
