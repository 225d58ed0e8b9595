/*
 * Lists the locations of one route through a RouteLocationListViewModel built from routeId.
 * Choosing a location sends its Id under the LocationRespondents key. Back sends an empty message
 * under the Utility key.
 */
using System;

using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;

using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages
{
    public partial class RouteLocations : ContentPage
    {
        public RouteLocations(Guid routeId)
        {
            InitializeComponent();

            var vm = new RouteLocationListViewModel(routeId);

            BindingContext = vm;

            listView.ItemSelected += ListView_ItemSelected;

        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The result is null on deselection or for any other item type. In that case no
            // message is sent.
            var info = e.SelectedItem as LocationInfo;

            if (info != null)
            {
                // navigate to location respondents list

                MessagingCenter.Send<MessageInfo>(new MessageInfo()
                {
                    Id = info.Id,
                    Message = "OK"
                }, MenuType.LocationRespondents.ToString());
            }
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo()
            {
            }, MenuType.Utility.ToString());
            // Returning true suppresses the platform back navigation, so only the message decides
            // where the app goes.
            return true;
        }
    }
}
