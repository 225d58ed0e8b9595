/*
 * Builds the survey list for the current scout. The constructor fetches every survey once and
 * keeps only those assigned to the scout. It groups them by category in ascending key order and
 * sorts each group by name. Each group is a ListSurveysCategoryGroup, an observable collection
 * that also carries its category name.
 */
using Jalveren.Core;
using Jalveren.Core.Mobile;
using System.Collections.ObjectModel;
using System.Linq;

namespace Jalveren.Mobile.Main.Viewmodels
{


    public class ListSurveysViewModel : ViewModelBase
    {

        public ListSurveysViewModel()
        {
           
            // Created before Load runs, because Load adds groups straight to this collection.
            GroupedSurveys = new ObservableCollection<ListSurveysCategoryGroup>();
            var tbl = SurveyUIServices.GetAllSurveys();
            Load(tbl);
            this.Title = "Survey List";
        }
        private void Load(ListSurveyItem[] items)
        {
            var groupedSurveys = (from n in items
                                where n.IsAssignedToScout == true
                                group n by n.Category into grp
                                orderby grp.Key
                                select grp).ToList();
            foreach (var grp in groupedSurveys)
            {
                var hs = new ListSurveysCategoryGroup(grp.Key);
                // Added before it is filled; since the group is an ObservableCollection, each
                // survey added afterwards still raises a collection change.
                GroupedSurveys.Add(hs);
                foreach (var ss in grp.OrderBy(a => a.Name).ToList())
                {
                    hs.Add(ss);
                }
            }

        }
        public ObservableCollection<ListSurveysCategoryGroup> GroupedSurveys { get; set; }

        /// <summary>
        /// A plain property set once; this class derives from ViewModelBase, which has no Title of
        /// its own.
        /// </summary>
        public string Title { get; set; }

    }


    public class ListSurveysCategoryGroup : ObservableCollection<ListSurveyItem>
    {
        /// <summary>
        /// Both names take the same category string, so long and short labels are the same.
        /// </summary>
        public ListSurveysCategoryGroup(string categoryName)
        {


            LongName = categoryName;
            ShortName = categoryName;

        }


        public string LongName { get; set; }
        public string ShortName { get; set; }


    }
}
