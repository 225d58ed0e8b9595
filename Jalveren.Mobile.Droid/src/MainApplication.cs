/*
 * Runs location tracking for the whole app. On startup it checks for Google Play Services, builds
 * a shared fused-location client and a high-accuracy request, and registers itself for every
 * activity's lifecycle events. Pausing an activity removes location updates and disconnects;
 * resuming reconnects and requests them again. Each location fix, whether the last known one
 * fetched on connect or a pushed update, goes through UpdateStoredLocation. That method saves the
 * fix as JSON under the "LOCATION" key in the default shared preferences.
 */
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Widget;
using Newtonsoft.Json;
using Plugin.CurrentActivity;
using Jalveren.Core.Mobile;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System;
using Java.Util.Concurrent;

namespace Jalveren.Mobile.Droid
{
    [Application]
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener, ILocationListener
    {
        /// <summary>
        /// Static and shared by all code in the process; it stays null when Play Services is
        /// unavailable, which is why later uses check for null first.
        /// </summary>
        public static GoogleApiClient apiClient;
        /// <summary>
        /// Built once in OnCreate and reused for every RequestLocationUpdates call.
        /// </summary>
        LocationRequest locRequest;

        private bool _isGooglePlayServicesInstalled;

        /// <summary>
        /// Xamarin.Android needs this JNI-handle constructor to create the Application subclass
        /// from Java.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
          :base(handle, transer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // Registering itself means the lifecycle methods below run for every activity the app
            // creates.
            RegisterActivityLifecycleCallbacks(this);

            _isGooglePlayServicesInstalled = IsGooglePlayServicesInstalled();

            if (_isGooglePlayServicesInstalled)
            {
                // This code block is executed if google play services are installed
                //Create location services client
                apiClient = new GoogleApiClient.Builder(Application.Context)
                                .UseDefaultAccount()
                                .AddConnectionCallbacks(this)
                                .AddOnConnectionFailedListener(this)
                                .AddScope(new Scope("location"))
                                .AddApi(LocationServices.API)
                                .Build();
                //locatin polling parameters
                locRequest = new LocationRequest();
                // Both intervals are in milliseconds: updates are asked for about every 1000 ms,
                // but accepted as often as every 500 ms if another source already produces fixes
                // that fast.
                locRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                locRequest.SetFastestInterval(500);
                locRequest.SetInterval(1000);
            }
            else
            {
                // This code block is executed if google play services aren't installed
                Toast.MakeText(this, "Google Play Services is not installed", ToastLength.Long).Show();
            }

            //connect
            apiClient?.Connect();

            //set updates
            if (apiClient != null && apiClient.IsConnected)
            {
                // Await blocks the calling thread for at most 5 seconds while waiting for the
                // request's result.
                LocationServices.FusedLocationApi.RequestLocationUpdates(apiClient, locRequest, this).Await(5, TimeUnit.Seconds);
                
            }
        }

        /// <summary>
        /// Returns true only for ConnectionResult.Success; any other result gives false, whether or
        /// not the user could resolve the error.
        /// </summary>
        private bool IsGooglePlayServicesInstalled()
        {
            // Query Google Play Services for availability
            var queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (queryResult == ConnectionResult.Success)
            {
                return true;
            }
            else
            {
                // Check to see if the error that made Google Play Services unavailable is
                // resolvable.
                if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
                {
                    // Google Play can be fixed by the user. Get the error text
                    var errorString = GoogleApiAvailability.Instance.GetErrorString(queryResult);
                }
                return false;
            }
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            // Undoes the registration made in OnCreate so lifecycle events stop reaching this
            // object.
            UnregisterActivityLifecycleCallbacks(this);
        }

        #region Lifecyle

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            // Keeps the CurrentActivity plugin pointing at the most recently created activity;
            // Started and Resumed refresh it the same way.
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityDestroyed(Activity activity) { }

        public void OnActivityPaused(Activity activity)
        {
            // Skipped when no client was built or it is already disconnected.
            if (apiClient != null && apiClient.IsConnected)
            {
                // Updates are removed before Disconnect, because removal needs a connected client.
                LocationServices.FusedLocationApi.RemoveLocationUpdates(apiClient, this);
                apiClient.Disconnect();
            }
        }

        public void OnActivityResumed(Activity activity)
        {
            // Any exception here, including a NullReferenceException when no client was built, is
            // written to the console instead of reaching the activity.
            try
            {
                CrossCurrentActivity.Current.Activity = activity;
                apiClient.Connect();
                if (apiClient.IsConnected)
                {
                    LocationServices.FusedLocationApi.RequestLocationUpdates(apiClient, locRequest, this).Await(5, TimeUnit.Seconds);
                }
                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }

        public void OnActivityStarted(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivityStopped(Activity activity) { }
        #endregion

        #region location
        /// <summary>
        /// Called once Connect completes. It restarts updates and immediately stores the last known
        /// fix, so a position is saved before the first update arrives.
        /// </summary>
        public void OnConnected(Bundle connectionHint)
        {
            //try updates
            try
            {
                LocationServices.FusedLocationApi.RequestLocationUpdates(apiClient, locRequest, this);

                //try to get last
                var lastLocation = LocationServices.FusedLocationApi.GetLastLocation(apiClient);
                // GetLastLocation can return null when no fix is known yet; UpdateStoredLocation
                // then stores nothing.
                UpdateStoredLocation(lastLocation);
            }catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public void OnConnectionSuspended(int cause)
        {
        }

        public void OnConnectionFailed(ConnectionResult result)
        {
        }

        /// <summary>
        /// Each pushed fix replaces the stored one.
        /// </summary>
        public void OnLocationChanged(Android.Locations.Location location)
        {
           UpdateStoredLocation(location);
        }

        void UpdateStoredLocation(Android.Locations.Location location)
        {
            // A null location leaves the previously stored value untouched.
            if (location == null)
            {
                return;
            }
            //Store location
            var pos = new GeoRefPosition
            {
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                AccuracyMeters = location.Accuracy
            };

            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);

            var pref = prefs.Edit();
            // The whole position is serialized, so readers get latitude, longitude and accuracy
            // together as one JSON string that overwrites the earlier one.
            pref.PutString("LOCATION", JsonConvert.SerializeObject(pos));
            // Apply commits the edit in memory at once and writes it to disk in the background, so
            // this method does not block on storage.
            pref.Apply();
        }
        #endregion
    }
}
