/*
 * Lists completed survey results and hands navigation to MessagingCenter subscribers: selecting a
 * row broadcasts its result id under the SurveyResultSummary key, and Back broadcasts under the
 * Home key.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Jalveren.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages
{
    public partial class HomeCompletedSurveys : ContentPage
    {
        public List<SurveyResultWorkflowItem> Completed { get; set; }

        public HomeCompletedSurveys(List<SurveyResultWorkflowItem> completed)
        {
            Completed = completed;
            // Must run before listView is used below, since XAML loading creates it.
            InitializeComponent();

            Title = "Completed";
            //view model
            BindingContext = new HomeCompletedViewModel(completed);

            listView.ItemSelected += ListView_ItemSelected;

            ContentPageHelper.SetupToolbar(this);
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The cast gives null when the selection is cleared, so nothing is sent then.
            var item = e.SelectedItem as HomeCompletedViewModel.ResultItem;
            if (item != null)
            {
                var id = item.SurveyResultId;
                MessagingCenter.Send<MessageInfo>(new MessageInfo { Id = id, Message = "OK" },
                                                    MenuType.SurveyResultSummary.ToString());
            }
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo { }, MenuType.Home.ToString());
            // True marks the press handled, so the platform does not pop this page.
            return true;
        }
        
    }
}
