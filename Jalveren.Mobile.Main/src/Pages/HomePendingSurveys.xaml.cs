/*
 * Lists pending survey results through a HomePendingViewModel and, like the completed list,
 * navigates only by MessagingCenter: a selected row sends its result id under SurveyResultSummary,
 * and Back sends an empty message under Home.
 */
using System.Collections.Generic;
using Jalveren.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages
{
    public partial class HomePendingSurveys : ContentPage
    {
        public HomePendingSurveys(List<SurveyResultWorkflowItem> pending) 
        {
            InitializeComponent();
            Title = "Pending Completion";
            //view model
            BindingContext = new HomePendingViewModel(pending);

            // listView exists only after InitializeComponent above, so this hookup must stay after
            // it.
            listView.ItemSelected += ListView_ItemSelected;

            ContentPageHelper.SetupToolbar(this);

        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as HomePendingViewModel.ResultItem;
            if (item != null)
            {
                var id = item.SurveyResultId;
                MessagingCenter.Send(new MessageInfo { Id = id, Message = "OK" },
                                                    MenuType.SurveyResultSummary.ToString());
            }
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo { }, MenuType.Home.ToString());
            // True stops the default pop, leaving the Home subscriber to decide what shows next.
            return true;
        }
        
    }
}
