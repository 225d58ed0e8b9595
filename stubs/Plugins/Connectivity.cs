// Stand-in for Plugin.Connectivity (CrossConnectivity.Current.IsConnected): connected as
// Android.App.DeviceSettings.IsConnected says (connected unless told otherwise).
using Android.App;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }

    public class ConnectivityImplementation
    {
        public bool IsConnected => DeviceSettings.IsConnected;
    }
}
