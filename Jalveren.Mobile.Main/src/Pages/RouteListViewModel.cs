/*
 * Lists only the routes flagged as assigned to the scout, filtering the full route list from the
 * settings service once at construction.
 */
using Jalveren.Core.Mobile;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages
{
    public class RouteListViewModel
    {
        public RouteListViewModel()
        {
            Routes = SettingsServiceM.AllRoutes().Where(n => n.IsAssignedToScout).ToList();
            Title = "Assigned Routes";
        }

        public string Title { get; set; }
        public List<RouteInfo> Routes { get; set; }
    }
}
