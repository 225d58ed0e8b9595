/*
 * Holds the data bound by the home overview: a pie chart model, text for scout, mobile and last
 * sync, pending and completed counts, and pending push state. It has no logic and nothing in it
 * fills these values.
 */
using Xamarin.Forms;
 
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot.Annotations;

using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Services;
using Jalveren.Mobile.Main.Controls;

namespace Jalveren.Mobile.Main.Pages
{
    #region User View

    public class HomeOverviewVM
    {
        #region Properties

        public PlotModel PieModel { get; set; }
        public string Scout { get; set; }
        public string Mobile { get; set; }
        public string LastSync { get; set; }
        /// <summary>
        /// Counts are stored as strings, so whoever fills them formats the numbers.
        /// </summary>
        public string NoPending { get; set; }
        public string NoCompleted { get; set; }
        public string NoPendingToday { get; set; }
        public string NoCompletedToday { get; set; }
        public bool PendingItemsForPush { get; set; }
        public PendingMobileSyncInfo PendingSyncInfo { get; set; }

        #endregion
    }

    #endregion
}
