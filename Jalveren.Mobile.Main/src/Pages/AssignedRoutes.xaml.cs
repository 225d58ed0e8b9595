/*
 * Shows a route list bound to a RouteListViewModel and navigates through MessagingCenter messages
 * instead of pushing pages. Choosing a route sends its Id under the RouteLocations key. Back sends
 * an empty message under the Utility key.
 */
using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;

using Xamarin.Forms;

namespace Jalveren.Mobile.Main.Pages
{
    public partial class AssignedRoutes : ContentPage
    {
        public AssignedRoutes()
        {
            InitializeComponent();

            var vm = new RouteListViewModel();

            BindingContext = vm;

            listView.ItemSelected += ListView_ItemSelected;

            ContentPageHelper.SetupToolbar(this);
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The cast is null when the selection is cleared or the item is not a RouteInfo, so
            // nothing is sent.
            var i = e.SelectedItem as RouteInfo;

            if (i != null)
            {
                MessagingCenter.Send<MessageInfo>(new MessageInfo()
                {
                    Id = i.Id,
                    Message = "OK"                    
                }, MenuType.RouteLocations.ToString());
            }
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<MessageInfo>(new MessageInfo()
            {
            }, MenuType.Utility.ToString());
            // Returning true marks the back press as handled, so the default pop never runs.
            return true;
        }

    }
}
