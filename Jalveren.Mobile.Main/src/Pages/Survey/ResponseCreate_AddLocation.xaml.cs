/*
 * Lets the user create a new location under a chosen parent and return to the location-picking
 * step. The constructor builds the view model from the workflow info, fills the parent picker,
 * then wires the buttons. Submit validates, saves through the view model, stores the new id on
 * WorkflowInfo and sends it under the ResponseCreate_GetLocation message, which cancel and back
 * also use.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalveren.Mobile.Main.Viewmodels;
using Jalveren.Core.Mobile;

namespace Jalveren.Mobile.Main.Pages.Survey
{
    public partial class ResponseCreate_AddLocation : ContentPage
    {
        SurveyResponseCreate_CreateLocationViewModel _vm;
        public ResponseCreate_AddLocation(SurveyResponseCreateWorkflowInfo workflowInfo)
        {
            InitializeComponent();
            _vm = new SurveyResponseCreate_CreateLocationViewModel(workflowInfo);
            BindingContext = _vm;
            // Must run after _vm is created, since the picker title and items come from it; items
            // are added in ParentLocations order, so a picker index maps straight to that list.
            BindParentLocationPicker();
            btnSubmit.Clicked += BtnSubmit_Clicked;
            btnCancel.Clicked += BtnCancel_Clicked;
        }

        private void BtnCancel_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(_vm.WorkflowInfo, MenuType.ResponseCreate_GetLocation.ToString());
        }

        private async void BtnSubmit_Clicked(object sender, EventArgs e)
        {
            //Validation
            if (string.IsNullOrWhiteSpace(_vm.Name))
            {
                await this.DisplayAlert("Invalid Name", "Invalid Name", "OK");
                return;
            }
            if (parentLocationPicker.SelectedIndex == -1)
            {
                await this.DisplayAlert("Invalid Parent Location", "Please pick a valid parent location", "OK");
                return;
            }
            // The selected item's Id must be a Guid string, because Guid.Parse throws otherwise.
            var plid = Guid.Parse(_vm.ParentLocations[parentLocationPicker.SelectedIndex].Id);

            var newLocationIdResult = _vm.Save(plid);
            if (newLocationIdResult.Status != OperationStatus.OK)
            {
                await this.DisplayAlert("Failed to save location", "Failed to save location", "OK");
                return;
            }
            await this.DisplayAlert("Success", "Location has been saved", "OK");
            var newLocationId = newLocationIdResult.Result;

            var info = _vm.WorkflowInfo;
            // Setting LocationId lets the location picker, which preselects the entry matching
            // LocationId, show the new location.
            info.LocationId = newLocationId;
            MessagingCenter.Send(info, MenuType.ResponseCreate_GetLocation.ToString());
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        
            // Runs again each time the page appears, and the page stays usable while it is
            // pending.
            await _vm.AttemptGetGeoRefPosition();
        }

        void BindParentLocationPicker()
        {
            parentLocationPicker.Title = $"Please select the {_vm.ParentLocationLabel}";
            foreach (var pl in _vm.ParentLocations)
            {
                parentLocationPicker.Items.Add(pl.Name);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation; only the route id is passed to
            // With for the location step.
            MessagingCenter.Send(_vm.WorkflowInfo.With(_vm.WorkflowInfo.RouteId), MenuType.ResponseCreate_GetLocation.ToString());
            return true;
        }
    }
}
