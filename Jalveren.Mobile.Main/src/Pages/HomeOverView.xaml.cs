/*
 * Summarizes the given results on one page: it counts them by status, plus those started today,
 * and joins the counts with stored settings, scout name and sync state in one HomeOverviewVM. The
 * counts go into properties before CreatePieChart runs, since the chart reads them rather than the
 * list; an empty list gives zero counts and a chart with no series.
 */
using System;
using System.Collections.Generic;
using Jalveren.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Core.Mobile;
using System.Linq;

namespace Jalveren.Mobile.Main.Pages
{
    public partial class HomeOverView : ContentPage
    {
        public int noPending { get; set; }
        public int noCompleted { get; set; }
        public int noPendingToday { get; set; }
        public int noCompletedToday { get; set; }
        

        public HomeOverView(List<SurveyResultWorkflowItem> results)
        {
            InitializeComponent();
            Title = "Overview";

            // Only Started and Complete are counted; a result with any other status appears in no
            // figure.
            noPending = results.Count(n => n.Status == ResultStatus.Started);
            noCompleted = results.Count(n => n.Status == ResultStatus.Complete);
            // Compares local calendar dates, so a result started at 23:30 yesterday is not counted
            // as today.
            noPendingToday = results.Count(n => n.Status == ResultStatus.Started && n.DateStarted.Date == DateTime.Now.Date);
            noCompletedToday = results.Count(n => n.Status == ResultStatus.Complete && n.DateStarted.Date == DateTime.Now.Date);

            // .Result blocks the constructor until the settings task completes, and a failed task
            // surfaces here as an AggregateException.
            JalverenMobileSettingsFlat settings = MobileSettingsServiceM.getSettings().Result;
            Jalveren.Core.Mobile.ScoutInfo scout = SurveyUIServices.GetScoutInfo();

            bool hasPendingItemsForPush = SyncInfoService.hasPendingItemsForPush();
            PendingMobileSyncInfo pendingItemsSync = SyncInfoService.pendingMobileSyncInfo();

            //view model
            BindingContext = new HomeOverviewVM
            {
                Scout = scout.Name,
                Mobile = settings.Login.Mobile,
                LastSync = settings.LastSyncInfo.LastSyncMobileTime.ToString(),
                NoPending = noPending.ToString(),
                NoCompleted = noCompleted.ToString(),
                NoPendingToday = noPendingToday.ToString(),
                NoCompletedToday = noCompletedToday.ToString(),

                PendingItemsForPush = hasPendingItemsForPush,
                PendingSyncInfo = pendingItemsSync,

                PieModel = CreatePieChart()
            };
            

            ContentPageHelper.SetupToolbar(this);
        }

        public OxyPlot.PlotModel CreatePieChart()
        {
            //https://docs.microsoft.com/en-us/xamarin/xamarin-forms/data-cloud/charts/pie
            var plotModel1 = new OxyPlot.PlotModel { Title = "" };
            // The pie spans a full 360° from angle 0, and the empty outside format and zero tick
            // lengths mean no labels or leader lines are drawn outside it.
            var series1 = new OxyPlot.Series.PieSeries { StrokeThickness = 0.5, InsideLabelPosition = 1, AngleSpan = 360, StartAngle = 0, OutsideLabelFormat="", TickHorizontalLength=0.0, TickRadialLength=0.0 };


            // Slices are added when there is at least one pending or completed result.
            if (noPending != 0 || noCompleted != 0)
            {
                double valuePending = noPending;
                double valueCompleted = noCompleted;
                double valuePendingToday = noPendingToday;
                double valueCompletedToday = noCompletedToday;
                // The today counts are subsets of the totals yet get their own slices, so each
                // slice is its share of all four: with 3 pending, 5 complete, and 1 and 2 today,
                // pending takes 3/11 of the circle.
                series1.Slices.Add(new OxyPlot.Series.PieSlice(" " , valuePending) { IsExploded = false });
                series1.Slices.Add(new OxyPlot.Series.PieSlice(" ", valueCompleted) { IsExploded = false });
                series1.Slices.Add(new OxyPlot.Series.PieSlice(" ", valuePendingToday) { IsExploded = false });
                series1.Slices.Add(new OxyPlot.Series.PieSlice(" ", valueCompletedToday) { IsExploded = false });

                plotModel1.Series.Add(series1);
            }


            return plotModel1;
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo { }, MenuType.Home.ToString());
            return true;
        }
    }
}
