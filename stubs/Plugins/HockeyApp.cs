// Stand-in for HockeyApp's MetricsManager (analytics): TrackEvent records nothing.
using System.Collections.Generic;

namespace HockeyApp
{
    public static class MetricsManager
    {
        public static void TrackEvent(string eventName, IDictionary<string, string> properties, IDictionary<string, double> metrics)
        {
        }
    }
}
