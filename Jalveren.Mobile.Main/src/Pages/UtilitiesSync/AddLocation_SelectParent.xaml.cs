/*
 * Lets the user pick a route, then one of that route's parent locations, then sends the
 * AddLocationEdit menu message with the route id in Id and the parent location id in Option1. The
 * route picker is filled once from the view model's Routes. Each route change refills the location
 * picker from that route's ParentLocations, so picker indexes map straight onto those lists.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Core.Mobile.ViewModels;
using Jalveren.Mobile.Main.Viewmodels;

namespace Jalveren.Mobile.Main.Pages.UtilitiesSync
{

    public partial class AddLocation_SelectParent : ContentPage
    {
        AddLocationSelectRouteAndParent _vm;

        public AddLocation_SelectParent()
        {
            InitializeComponent();
            this._vm = UtilityAddLocationViewModel.getSelectParentLocationViewModel();
            this.BindingContext = _vm;

            this.BindRoutePicker();

            this.routePicker.SelectedIndexChanged += RoutePicker_SelectedIndexChanged;
            this.btnOk.Clicked += BtnOk_Clicked;
        }

        private async void BtnOk_Clicked(object sender, System.EventArgs e)
        {
            bool RouteOk = this.routePicker.SelectedIndex > -1;

            bool LocationOk = this.routeLocationPicker.SelectedIndex > -1;
            // For example, a chosen route with no location gives "Route : OK | Location :
            // invalid".
            var errMessage = $"Route : {(RouteOk ? "OK" : "invalid")} | Location : {(LocationOk ? "OK" : "invalid")}";

            bool isOk = RouteOk && LocationOk;

            if (!isOk)
            {
                await DisplayAlert("Invalid Selection", errMessage, "OK");
                return;
            }

            // These lookups line up only because BindRoutePicker added route names in Routes order
            // and BindLocationPicker added parent locations in ParentLocations order.
            RouteItem item = this._vm.Routes[this.routePicker.SelectedIndex];
            var parentLocationId = item.ParentLocations[this.routeLocationPicker.SelectedIndex].Id;

            MessagingCenter.Send(new MessageInfo()
            {
                Id = item.Id,
                Message="OK",
                Option1=parentLocationId
            }, MenuType.AddLocationEdit.ToString());

        }

        private void RoutePicker_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            RouteItem ri = this._vm.Routes[this.routePicker.SelectedIndex];
            this.BindLocationPicker(ri);
        }



        private void BindLocationPicker(RouteItem item)
        {
            // Cleared first so a second route choice does not append to the first route's
            // locations.
            this.routeLocationPicker.Items.Clear();
            this.routeLocationPicker.IsEnabled = true;
            this.routeLocationPicker.Title = "Please select parent location";

            foreach (var d in item.ParentLocations)
            {
                this.routeLocationPicker.Items.Add(d.ParentLocation);
            }

        }

        private void BindRoutePicker()
        {
            foreach (var r in this._vm.Routes)
            {
                this.routePicker.Items.Add(r.RouteName);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send(new MessageInfo(), MenuType.Utility.ToString());
            return true;
        }
    }
}
