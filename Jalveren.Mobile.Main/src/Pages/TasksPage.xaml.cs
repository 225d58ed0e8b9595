/*
 * Lists scout tasks through a ListScoutTasksViewModel and routes a chosen task by its Status
 * string. Assigned tasks go to confirmation, and tasks the scout has started go to their survey
 * result summary. Back sends an empty message under the Home key.
 */
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;

using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages
{
    public partial class TasksPage : ContentPage
    {
        public TasksPage()
        {
            InitializeComponent();

            var vm = new ListScoutTasksViewModel();

            BindingContext = vm;

            listView.ItemSelected += ListView_ItemSelected;

            ContentPageHelper.SetupToolbar(this);

        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var i = e.SelectedItem as ScoutTaskInfoFlattened;

            if (i == null)
            {
                return;
            }

            // The comparisons are exact and case-sensitive. A status other than "Assigned" or
            // "StartedByScout" sends nothing.
            if (i.Status == "Assigned")
            {
                MessagingCenter.Send<MessageInfo>(new MessageInfo()
                {
                    Id = i.Id,
                    Message = "OK"
                }, MenuType.ScoutTaskConfirm.ToString());
            }
            else if (i.Status == "StartedByScout")
            {
                // navigate to survey summary page

                var id = i.SurveyResultId;
                // The summary is keyed by SurveyResultId, not by the task's own Id.
                MessagingCenter.Send<MessageInfo>(new MessageInfo()
                {
                    Id = id,
                    Message = "OK"
                }, MenuType.SurveyResultSummary.ToString());
            }
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo()
            {
            }, MenuType.Home.ToString());
            // Returning true marks the back press as handled, so the platform does not pop the
            // page.
            return true;
        }

    }
}
