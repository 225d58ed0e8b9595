/*
 * Builds the assigned scout task list for display. It loads every assigned task once, names the
 * supervisor of the first task in the subtitle, and sorts the tasks into one collection per route
 * name. Routes appear in ascending name order, and tasks within each route appear by descending
 * required date.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages
{
    public class ListScoutTasksRouteGroup : ObservableCollection<ScoutTaskInfoFlattened>
    {
        public String LongName { get; set; }
        public String ShortName { get; set; }
    }

    public class ListScoutTasksViewModel : ViewModelBase
    {
        public ListScoutTasksViewModel()
        {
            GroupedTasks = new ObservableCollection<ListScoutTasksRouteGroup>();
            var all = ScoutTaskServices.GetAllAssignedTasks()
                .OrderByDescending(n => n.DateRequired)
                .ToList();

            // since there's only one type of scouting, we'll define the supervisor as the header
            var supervisor = all.FirstOrDefault() == null ? "--" :  all.First().SupervisorName;

            Title = "Assigned Tasks";
            SubTitle = String.Format("Assigned Tasks from {0}", supervisor);

            // group by route now we have the data
            foreach (var gt in all.GroupBy(n => n.RouteName).OrderBy(n => n.Key))
            {
                // Both names are set to the route name, so tasks on routes "B" and "A" give two
                // groups, with A first.
                var group = new ListScoutTasksRouteGroup { ShortName = gt.Key, LongName = gt.Key };
                GroupedTasks.Add(group);

                foreach (var task in gt.OrderByDescending(n => n.DateRequired).ToList())
                {
                    group.Add(task);
                }
            }
        }

        #region Properties

        public string Title { get; set; }
        public string SubTitle { get; set; }
        public ObservableCollection<ListScoutTasksRouteGroup> GroupedTasks { get; set; }

        #endregion
    }
}
