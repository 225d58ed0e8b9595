/*
 * Loads the locations on one route plus a heading that names that route, both looked up by the
 * route id passed in.
 */
using Jalveren.Core.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalveren.Mobile.Main.Pages
{
    public class RouteLocationListViewModel
    {
        public RouteLocationListViewModel(Guid routeId)
        {
            // First throws when no route has this id, so the id must come from the route list.
            var route = SettingsServiceM.AllRoutes().First(n => n.Id == routeId);
            Route = $"Locations on route {route.Name}";

            RouteLocations = SettingsServiceM.AllRouteLocations(routeId).ToList();
            Title = "Route Locations";
        }

        public string Title { get; set; }
        public string Route { get; set; }
        public List<LocationInfo> RouteLocations { get; set; }
    }
}
