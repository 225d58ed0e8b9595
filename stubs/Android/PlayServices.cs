// Stand-in for Google Play services (Android.Gms.Common, Android.Gms.Common.Apis,
// Android.Gms.Location), Mono.Android's Android.Locations.Location and Java.Util.Concurrent.TimeUnit:
// only the members the Android head calls. Play services are there as DeviceSettings says; the
// fused location API hands out the device's fix (DeviceSettings.SetLocation). Unlike on a phone,
// connecting and location requests complete before the call returns, so the callbacks
// (OnConnected, OnLocationChanged) run inside Connect and RequestLocationUpdates, and a new fix
// reaches the listeners inside SetLocation. Priority and intervals don't matter here.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.OS;
using Java.Util.Concurrent;

namespace Java.Util.Concurrent
{
    public sealed class TimeUnit
    {
        TimeUnit() { }

        public static TimeUnit Seconds { get; } = new TimeUnit();
    }
}

namespace Android.Locations
{
    public class Location
    {
        public Location(string provider) { }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public float Accuracy { get; set; }
    }
}

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;

        public ConnectionResult(int statusCode) => ErrorCode = statusCode;

        public int ErrorCode { get; }
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) =>
            DeviceSettings.PlayServicesInstalled ? ConnectionResult.Success : ConnectionResult.ServiceMissing;

        /// <summary>A missing Play services app is one the user can install.</summary>
        public bool IsUserResolvableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing;

        public string GetErrorString(int errorCode) =>
            errorCode == ConnectionResult.Success ? "SUCCESS"
            : errorCode == ConnectionResult.ServiceMissing ? "SERVICE_MISSING"
            : $"UNKNOWN_ERROR_CODE({errorCode})";
    }
}

namespace Android.Gms.Common.Apis
{
    public class Scope
    {
        public Scope(string scopeUri) { }
    }

    public sealed class Api
    {
        internal Api() { }
    }

    /// <summary>Completed when returned: the request it stands for is already done.</summary>
    public class PendingResult
    {
        internal static readonly PendingResult Done = new PendingResult();

        public void Await(long time, TimeUnit unit) { }
    }

    public class GoogleApiClient
    {
        readonly IConnectionCallbacks[] _connectionCallbacks;
        readonly IOnConnectionFailedListener[] _failedListeners;

        GoogleApiClient(Builder builder)
        {
            _connectionCallbacks = builder.ConnectionCallbacks.ToArray();
            _failedListeners = builder.FailedListeners.ToArray();
        }

        public bool IsConnected { get; private set; }

        /// <summary>Connects (and calls OnConnected) when Play services are there; otherwise calls
        /// OnConnectionFailed with SERVICE_MISSING. Does nothing when already connected.</summary>
        public void Connect()
        {
            if (IsConnected)
                return;
            if (!DeviceSettings.PlayServicesInstalled)
            {
                foreach (var listener in _failedListeners)
                    listener.OnConnectionFailed(new ConnectionResult(ConnectionResult.ServiceMissing));
                return;
            }
            IsConnected = true;
            foreach (var callback in _connectionCallbacks)
                callback.OnConnected(null);
        }

        /// <summary>Disconnects; the location updates requested through this client stop.</summary>
        public void Disconnect()
        {
            IsConnected = false;
            LocationServices.FusedLocationApi.Remove(this);
        }

        public interface IConnectionCallbacks
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public interface IOnConnectionFailedListener
        {
            void OnConnectionFailed(ConnectionResult result);
        }

        public class Builder
        {
            internal readonly List<IConnectionCallbacks> ConnectionCallbacks = new List<IConnectionCallbacks>();
            internal readonly List<IOnConnectionFailedListener> FailedListeners = new List<IOnConnectionFailedListener>();

            public Builder(Context context) { }

            public Builder UseDefaultAccount() => this;

            public Builder AddConnectionCallbacks(IConnectionCallbacks listener)
            {
                ConnectionCallbacks.Add(listener);
                return this;
            }

            public Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener)
            {
                FailedListeners.Add(listener);
                return this;
            }

            public Builder AddScope(Scope scope) => this;

            public Builder AddApi(Api api) => this;

            public GoogleApiClient Build() => new GoogleApiClient(this);
        }
    }
}

namespace Android.Gms.Location
{
    using Android.Locations;

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
    }

    public static class LocationServices
    {
        public static readonly Api API = new Api();

        public static FusedLocationProviderApi FusedLocationApi { get; } = new FusedLocationProviderApi();
    }

    public class LocationRequest
    {
        public const int PriorityHighAccuracy = 100;

        public LocationRequest SetPriority(int priority) => this;
        public LocationRequest SetInterval(long millis) => this;
        public LocationRequest SetFastestInterval(long millis) => this;
    }

    /// <summary>The fused location provider. Like Play services, it throws when the client is not
    /// connected.</summary>
    public sealed class FusedLocationProviderApi
    {
        readonly List<(GoogleApiClient Client, ILocationListener Listener)> _requests = new List<(GoogleApiClient, ILocationListener)>();

        internal FusedLocationProviderApi() { }

        /// <summary>Registers the listener, which gets the device's fix at once when there is one,
        /// and each new fix after.</summary>
        public PendingResult RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
        {
            var fix = GetLastLocation(client);
            lock (_requests)
                if (!_requests.Contains((client, listener)))
                    _requests.Add((client, listener));
            if (fix != null)
                listener.OnLocationChanged(fix);
            return PendingResult.Done;
        }

        public PendingResult RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener)
        {
            RequireConnected(client);
            lock (_requests) _requests.Remove((client, listener));
            return PendingResult.Done;
        }

        /// <summary>The device's last fix, or null when it has none.</summary>
        public Location GetLastLocation(GoogleApiClient client)
        {
            RequireConnected(client);
            return DeviceSettings.CurrentFix();
        }

        internal void Deliver()
        {
            (GoogleApiClient, ILocationListener Listener)[] requests;
            lock (_requests) requests = _requests.ToArray();
            foreach (var request in requests)
                request.Listener.OnLocationChanged(DeviceSettings.CurrentFix());
        }

        internal void Remove(GoogleApiClient client)
        {
            lock (_requests) _requests.RemoveAll(r => r.Client == client);
        }

        internal void Clear()
        {
            lock (_requests) _requests.Clear();
        }

        static void RequireConnected(GoogleApiClient client)
        {
            if (!client.IsConnected)
                throw new System.InvalidOperationException("GoogleApiClient is not connected yet.");
        }
    }
}
