/*
 * Backs a page that lists a survey's results and offers a location filter. The constructor sets
 * the titles and calls SetupVm. SetupVm fills SurveyedLocations and loads Started results from the
 * last three months for all locations. Later LoadResults calls replace SurveyResults as a whole
 * and rewrite Subtitle with a count. ResultItem and LocationPickerItem flatten service records
 * into display strings and colours for binding.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Jalveren.Core;
using Jalveren.Core.Mobile;
using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Viewmodels
{
    public class ListSurveyResultsViewModel : ViewModelBaseWithCommonProperties
    {
        private Guid surveyId;
        private ObservableCollection<ResultItem> surveyResults = new ObservableCollection<ResultItem>();
        private ObservableCollection<LocationPickerItem> surveyedLocations = new ObservableCollection<LocationPickerItem>();
        public ListSurveyResultsViewModel(Guid surveyId)
        {
            this.surveyId = surveyId;

            Title = "Survey Results";
            // Temporary; the LoadResults call made from SetupVm replaces this with a subtitle that
            // includes the count.
            Subtitle = "Incomplete Results";
            SetupVm();
        }

        public Guid? CloneExistingResult(Guid surveyResultId)
        {
            var result = SurveyUIServices.CloneExistingSurveyResponse(surveyResultId);

            // A null result means the clone produced nothing. Otherwise the new result's id is
            // read from the nullable value.
            if (result == null)
            {
                return null;
            }
            else
            {
                return result.Value.SurveyResultId;
            }
        }
        private void SetupVm()
        {

            var sr = SurveyUIServices.getSurveyedResultLocations();



            var donelocs = (from n in sr
                            orderby n.Name
                            select new LocationPickerItem(n)).ToList();
            // A placeholder for no filter goes at index 0, ahead of the name-sorted locations. Its
            // Id is an empty string, which is why LocationPickerItem.Id is a string rather than a
            // Guid.
            var empty = new LocationPickerItem() { Id = "", LocationName = "-- All Locations --" };
            donelocs.Insert(0, empty);
            this.SurveyedLocations = new ObservableCollection<LocationPickerItem>(donelocs);




            // The starting view: Started results from three months before now up to now, for every
            // location, shown with the normal subtitle.
            LoadResults(ResultStatus.Started, false, DateTime.Now.AddMonths(-3), DateTime.Now, null);
        }

        /// <summary>
        /// Keeps only results whose start lies within startDate and endDate's day, both inclusive,
        /// ordered newest first. A null locationId means all locations. isCloneRequest only changes
        /// the subtitle.
        /// </summary>
        public void LoadResults(ResultStatus status, bool isCloneRequest, DateTime startDate, DateTime endDate, Guid? locationId)
        {
            var srs = SurveyUIServices.GetSurveyResultsByStatus(surveyId, status);
            // Sorting happens on the service records before they are wrapped, and the filters then
            // work on the ResultItem copies. The query stays deferred, so it runs once when the
            // collection is built and again for Count.
            var donests = (from n in srs
                           orderby n.DateStarted descending
                           select new ResultItem(n))
                .Where(n => (n.DateStarted1 >=startDate) && (n.DateStarted1.Date <=endDate))
                 .Where(n => locationId.HasValue==true ?n.LocationId==locationId.Value:true)
                .AsEnumerable();



            // A new collection instance is assigned, so SetProperty raises a change for
            // SurveyResults on each load unless the instance is the same.
            this.SurveyResults = new ObservableCollection<ResultItem>(donests);
            var count = donests.Count();
            if (isCloneRequest)
            {
                this.Subtitle = string.Format("Results To Clone ({0})", count);
            }
            else
            {
                // Any status other than Complete is labelled incomplete.
                this.Subtitle = status == ResultStatus.Complete
                       ? string.Format("Completed Results ({0})", count)
                       : string.Format("Incomplete Results ({0})", count);
            }

        }
        public ObservableCollection<ResultItem> SurveyResults
        {
            get { return surveyResults; }
            set { SetProperty(ref surveyResults, value); }
        }

        public ObservableCollection<LocationPickerItem> SurveyedLocations
        {
            get { return surveyedLocations; }
            set { SetProperty(ref surveyedLocations, value); }
        }



        /// <summary>
        /// A read-only display row built from one SurveyResultWorkflowItem. DateStarted1 keeps the
        /// raw DateTime for filtering, and DateStarted holds the text shown.
        /// </summary>
        public class ResultItem
        {
            public ResultItem(SurveyResultWorkflowItem item)
            {


                this.SurveyDefinitionId = item.SurveyDefinitionId;
                this.SurveyResultId = item.SurveyResultId;
                this.SurveyName = item.SurveyName;
                this.RouteName = item.RouteName;

                this.LocationName = item.LocationName;
                this.LocationId = item.LocationId;
                this.RespondentName = item.RespondentName;
                var date = item.DateStarted;
                // Day, month, hour and minute are padded to two digits. The year is Year minus
                // 2000 with no padding, so a year ending in 05 prints as 5.
                this.DateStarted = string.Format("{0:00}/{1:00}/{2} - {3:00}:{4:00}",
                     date.Day, date.Month, date.Year - 2000, date.Hour, date.Minute);
                this.DateStarted1 = date;
                // Only Complete is shown green. Every other status is red.
                this.StatusColor = item.Status == ResultStatus.Complete
                        ? Color.Green : Color.Red;

                // Fills in the three screen counts as given by the service, for example "Completed
                // 3 of 5 screens , 2 remaining".
                this.StatusInfo = string.Format("Completed {0} of {1} screens , {2} remaining",
                        item.CompletedScreens, item.TotalNoScreens, item.RemainingScreens);
            }
            public Guid SurveyDefinitionId { get; set; }
            public Guid SurveyResultId { get; set; }

            public string SurveyName { get; set; }
            public string RouteName { get; set; }
            public string LocationName { get; set; }
            public Guid LocationId { get; set; }

            public string RespondentName { get; set; }
            public string DateStarted { get; set; }

            public DateTime DateStarted1 { get; set; }


            public Color StatusColor { get; set; }
            public string StatusInfo { get; set; }
        }

        /// <summary>
        /// One picker entry. The parameterless constructor serves the all-locations placeholder.
        /// </summary>
        public class LocationPickerItem
        {


            public LocationPickerItem()
            {

            }

            public LocationPickerItem(LocationItem item)
            {

                // The Guid text form is kept as a string so it can share the Id type with the
                // placeholder's empty value.
                this.Id = LocationId.value(item.Id).ToString();
                this.LocationName = item.Name;
            }

            public string Id { get; set; }
            public string LocationName { get; set; }

        }






    }
}
