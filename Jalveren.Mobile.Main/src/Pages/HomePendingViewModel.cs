/*
 * Turns pending survey results into display rows for a list page. The constructor maps each
 * workflow item to a ResultItem with preformatted date, status text and color, and builds a header
 * showing how many rows there are. The values are fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using OxyPlot;

namespace Jalveren.Mobile.Main.Pages
{
    public class HomePendingViewModel
    {
        public HomePendingViewModel(List<SurveyResultWorkflowItem> pending)
        {
            // A null list makes Select throw; an empty list gives no rows and "Pending Completion
            // (0)".
            Items = pending.Select(n => new ResultItem(n)).ToList();
            // For example, two started results give "Pending Completion (2)".
            Info = $"Pending Completion ({Items.Count()})";
        }

        #region Properties
        public string Info { get; set; }
        public List<ResultItem> Items { get; set; }

        #endregion

        public class ResultItem
        {
            public ResultItem(SurveyResultWorkflowItem item) 
            {
                SurveyDefinitionId = item.SurveyDefinitionId;
                SurveyResultId = item.SurveyResultId;
                SurveyName = item.SurveyName;
                RouteName = item.RouteName;
                RouteLabel = item.RouteLabel;
                LocationName = item.LocationName;
                LocationLabel = item.LocationLabel;
                RespondentName = item.RespondentName;
                RespondentLabel = item.RespondentLabel;
                // The day and month are padded to two digits and the year is reduced by 2000, so 1
                // July 2023 at 14:30 reads "01/07/23 - 14:30".
                DateStarted = string.Format("{0:00}/{1:00}/{2} - {3:00}:{4:00}", item.DateStarted.Day, item.DateStarted.Month, item.DateStarted.Year - 2000, item.DateStarted.Hour, item.DateStarted.Minute);
                // Results with Started status, which is what the home page passes here, show red;
                // only Complete shows green.
                StatusColor = item.Status == ResultStatus.Complete ? Color.Green : Color.Red;
                // The screen counts come straight from the item; 2, 8 and 6 give "Completed 2 of 8
                // screens , 6 remaining".
                StatusInfo = string.Format("Completed {0} of {1} screens , {2} remaining", item.CompletedScreens, item.TotalNoScreens, item.RemainingScreens);
            }

            #region Properties

            public Guid SurveyDefinitionId { get; set; }
            public Guid SurveyResultId { get; set; }
            public string SurveyName { get; set; }
            public string RouteName { get; set; }
            public string RouteLabel { get; set; }
            public string LocationName { get; set; }
            public string LocationLabel { get; set; }
            public string RespondentName { get; set; }
            public string RespondentLabel { get; set; }
            public string DateStarted { get; set; }
            public Color StatusColor { get; set; }
            public string StatusInfo { get; set; }

            #endregion
        }
    }
}
