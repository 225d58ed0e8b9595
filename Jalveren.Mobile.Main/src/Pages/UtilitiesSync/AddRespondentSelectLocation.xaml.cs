/*
 * Lets the user pick a route, then a location on it, then sends the AddRespondentEdit menu message
 * with the route id in Id and the location id in Option1. Routes are loaded once when the page is
 * built. Locations are fetched for each route the user picks and kept in routeLocations, whose
 * order matches the location picker's items.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Core.Mobile.ViewModels;
using Jalveren.Mobile.Main.Viewmodels;
using System;

namespace Jalveren.Mobile.Main.Pages.UtilitiesSync
{

    public partial class AddRespondentSelectLocation : ContentPage
    {
        AddRespondentRoute routes;
        /// <summary>
        /// Null until a route is chosen, and replaced on every route change.
        /// </summary>
        AddRespondentLocation[] routeLocations;

        public AddRespondentSelectLocation()
        {
            InitializeComponent();
            this.BindRoutePicker();

            this.routePicker.SelectedIndexChanged += RoutePicker_SelectedIndexChanged;
            this.btnOk.Clicked += BtnOk_Clicked;
        }

        private async void BtnOk_Clicked(object sender, EventArgs e)
        {
            bool RouteOk = this.routePicker.SelectedIndex > -1;

            bool LocationOk = this.routeLocationPicker.SelectedIndex > -1;
            // For example, no route and no location give "Route : invalid | Location : invalid".
            var errMessage = $"Route : {(RouteOk ? "OK" : "invalid")} | Location : {(LocationOk ? "OK" : "invalid")}";

            bool isOk = RouteOk && LocationOk;

            if (!isOk)
            {
                await DisplayAlert("Invalid Selection", errMessage, "OK");
                return;
            }

            AddRespondentRouteItem ri = this.routes.Routes[this.routePicker.SelectedIndex];
            // Reads the cached array instead of reloading, so the entry matches what the picker
            // showed.
            var location = this.routeLocations[this.routeLocationPicker.SelectedIndex];

            MessagingCenter.Send(new MessageInfo()
            {
                Id=ri.Id,
                Message="OK",
                Option1=location.Id
            }, MenuType.AddRespondentEdit.ToString());
        }

        private void RoutePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            AddRespondentRouteItem ri = this.routes.Routes[this.routePicker.SelectedIndex];
            this.BindLocationPicker(ri);
        }


        private void BindLocationPicker(AddRespondentRouteItem ri)
        {
            this.routeLocationPicker.Items.Clear();
            this.routeLocationPicker.IsEnabled = true;
            this.routeLocationPicker.Title = "Please select a respondent location";

            // Loaded before the picker is filled, so the picker items and the array share indexes.
            this.routeLocations = UtilityAddRespondentViewModel.loadRouteLocations(ri.Id);

            foreach (var d in this.routeLocations)
            {
                this.routeLocationPicker.Items.Add(d.Location);
            }

        }

        private void BindRoutePicker()
        {
            // Must be set before any route change, since the handler indexes this.routes.Routes.
            this.routes = UtilityAddRespondentViewModel.getSelectLocationViewModel();

            foreach (var r in routes.Routes)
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
