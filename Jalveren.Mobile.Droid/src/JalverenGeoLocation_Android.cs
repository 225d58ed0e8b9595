using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Preferences;
using Jalveren.Core.Mobile;
using Newtonsoft.Json;

[assembly: Xamarin.Forms.Dependency(typeof(Jalveren.Mobile.Droid.JalverenGeoLocation_Android))]

namespace Jalveren.Mobile.Droid
{
    /// <summary>
    /// The device's location for the shared code: MainApplication keeps the latest fused-location
    /// fix as GeoRefPosition JSON in the "LOCATION" shared preference, and this reads it back.
    /// Location is enabled when Play services are installed (MainApplication gets no fixes without
    /// them) and the location permission is granted.
    /// </summary>
    public class JalverenGeoLocation_Android : IJalverenGeoLocation
    {
        public bool IsGeoLocationEnabledOnDevice()
        {
            var context = Application.Context;
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(context) == ConnectionResult.Success
                && context.CheckSelfPermission(Manifest.Permission.AccessFineLocation) == Permission.Granted;
        }

        /// <summary>The latest fix, or null when none has come yet.</summary>
        public Task<GeoRefPosition> GetGeoPositionAsync()
        {
            var json = PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetString("LOCATION", null);
            return Task.FromResult(json == null ? null : JsonConvert.DeserializeObject<GeoRefPosition>(json));
        }
    }
}
