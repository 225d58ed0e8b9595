/*
 * Lets the user name a new location under a chosen route and parent location, fills in longitude
 * and latitude from the device when the page appears, and saves it. The page builds
 * AddLocationEditViewModel from the two ids, binds to it, and calls Save on submit. A rejected
 * name shows an alert; a saved location shows a success alert and sends the Home menu message.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Jalveren.Core.Mobile;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Core.Mobile.ViewModels;

namespace Jalveren.Mobile.Main.Pages.UtilitiesSync
{

    public partial class AddLocation_Edit : ContentPage
    {
        AddLocationEditViewModel vm;
        public AddLocation_Edit(Guid routeId, Guid parentLocationId)
        {
            InitializeComponent();

            this.vm = new AddLocationEditViewModel(routeId, parentLocationId);

            this.BindingContext = this.vm;

            this.btnSubmit.Clicked += BtnSubmit_Clicked;
        }

        private async void BtnSubmit_Clicked(object sender, System.EventArgs e)
        {
            // Save runs synchronously, and its only failure is an empty or whitespace name, so a
            // false Result is reported as an invalid name.
            var res=this.vm.Save().Result;
            if (!res)
            {
                await DisplayAlert("Invalid Name", "Invalid Name", "OK");
                return;
            }

            await DisplayAlert("Success", "Location has been saved", "OK");
            MessagingCenter.Send(new MessageInfo(), MenuType.Home.ToString());
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance. If no position is obtained, the coordinates keep their
            // previous values, which are 0 on first display.
            await this.vm.AttemptGetGeoRefPosition();
        }
        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send(new MessageInfo(), MenuType.Utility.ToString());
            return true;
        }
    }

    public class AddLocationEditViewModel : ViewModelBaseWithCommonProperties
    {
        /// <summary>
        /// Holds the route and parent ids and the display names looked up from the constructor
        /// arguments; Save takes its ids from here.
        /// </summary>
        AddLocationEdit fvm;
        private double longitude = 0;
        private double latitude = 0;

        private Guid parentLocationId = Guid.Empty;
        private Guid routeId = Guid.Empty;
        private string name = String.Empty;
        private string description = String.Empty;


        public AddLocationEditViewModel(Guid routeId, Guid parentLocationId) : base()
        {
            this.Title = "Add New Location";

            fvm = UtilityAddLocationViewModel.addLocationEditViewModel(routeId, parentLocationId);
            this.RouteName = fvm.RouteName;
            this.ParentLocationName = fvm.ParentLocationName;
            this.LocationStructureName = fvm.LocationStructurename;

        }

        /// <summary>
        /// Returns false and leaves the coordinates untouched when the platform service reports
        /// location disabled, returns no position, or throws. On success it sets both properties,
        /// which raises change notifications for the bound view.
        /// </summary>
        public async Task<bool> AttemptGetGeoRefPosition()
        {
            var service = DependencyService.Get<IJalverenGeoLocation>();
            try
            {
                if (!service.IsGeoLocationEnabledOnDevice())
                {
                    return false;
                }
                var loc = await service.GetGeoPositionAsync();
                if (loc == null)
                {
                    return false;
                }

                this.Longitude = loc.Longitude;
                this.Latitude = loc.Latitude;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public string Name
        {
            get { return name; }
            set { SetProperty(ref this.name, value, nameof(this.Name)); }
        }
        public string Description
        {
            get { return description; }
            set { SetProperty(ref this.description, value, nameof(this.Description)); }
        }

        public double Longitude
        {
            get { return longitude; }
            set { SetProperty(ref this.longitude, value, nameof(this.Longitude)); }
        }

        public double Latitude
        {
            get { return latitude; }
            set { SetProperty(ref this.latitude, value, nameof(this.Latitude)); }
        }

        public string ParentLocationName { get; set; }

        public string RouteName { get; set; }

        public string LocationStructureName { get; set; }

        public OperationResult<bool> Save()
        {


            if (String.IsNullOrWhiteSpace(this.Name))
            {
                // Null, empty or whitespace-only names stop here before anything is written.
                return OperationResult<bool>.FailResult(new[] { "Name is null" });
            }

            // The double coordinates are cast to decimal, a cast that throws OverflowException for
            // NaN or infinite values. When no position was obtained, coordinates of 0 are saved as
            // they are.
            UtilityAddLocationViewModel.saveLocation(this.Name, this.Description, (decimal)this.Longitude, 
                                                    (decimal)this.Latitude, this.fvm.ParentLocationId, this.fvm.RouteId);
            return OperationResult<bool>.OkResult(true);

        }
    }
}
